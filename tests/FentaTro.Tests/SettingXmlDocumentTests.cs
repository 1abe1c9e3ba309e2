/*
 * Checks that a SettingXmlDocument built through its Add calls saves to a file ValidateXmlFile
 * accepts, while the same document with one element removed, or a path with no file, is rejected.
 */
using System.IO;
using Telbetor.Common;
using Xunit;

namespace FentaTro.Tests
{
    public class SettingXmlDocumentTests : FolderTests
    {
        private SettingXmlDocument CreateFilledDocument()
        {
            SettingXmlDocument doc = new SettingXmlDocument("PAT-806");
            doc.AddSettingSet(new TextWithSubscripts("Printer configuration", null));
            doc.AddLogicalSetting(new TextWithSubscripts("Print tel no", null), "YES", "YES", "NO", "", 1);
            doc.AddTextSetting(new TextWithSubscripts("Tel no", null), 0, 32, "", 2);
            doc.AddSequenceSet(new TextWithSubscripts("AutoTest settings", null));
            doc.AddSequence(new TextWithSubscripts("1", null));
            doc.AddClass(new TextWithSubscripts("Class I", null));
            doc.AddSettingSet(new TextWithSubscripts("RPE", null));
            doc.AddSettingSetFlag(new TextWithSubscripts("Active", null), "YES", "YES", "NO", "", 3);
            // The second TextWithSubscripts argument is written as a sub element, which the test
            // later finds as <sub>nom</sub>.
            doc.AddNumericSetting(new TextWithSubscripts("I", "nom"), 10f, "A", "10", "A", 1f, 4);
            doc.AddNumericSettingFlag(new TextWithSubscripts("Unlimited", null), "NO", "YES", "NO", "", 5);
            return doc;
        }

        [Fact]
        public void SavedDocumentIsValidAndBrokenOneIsRefused()
        {
            string valid = Path.Combine(m_Folder, "valid.xml");
            CreateFilledDocument().Save(valid);
            Assert.True(SettingXmlDocument.ValidateXmlFile(valid));
            Assert.Contains("<sub>nom</sub>", File.ReadAllText(valid));

            SettingXmlDocument broken = CreateFilledDocument();
            // Drops the last child of the only text setting, so validation has exactly one missing
            // element to catch.
            System.Xml.XmlNode settingID = broken.GetElementsByTagName("textSetting")[0].LastChild;
            settingID.ParentNode.RemoveChild(settingID);
            string invalid = Path.Combine(m_Folder, "invalid.xml");
            broken.Save(invalid);
            Assert.False(SettingXmlDocument.ValidateXmlFile(invalid));
            // A path with no file is reported as invalid by a false result, not by an exception.
            Assert.False(SettingXmlDocument.ValidateXmlFile(Path.Combine(m_Folder, "missing.xml")));
        }
    }
}
