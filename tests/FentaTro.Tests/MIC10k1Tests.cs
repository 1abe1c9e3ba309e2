/*
 * Runs xUnit round trips of MIC-10k1 settings through a MemoryCard over the test's own temporary
 * folder. Main settings records are stored and read with ArchiveReaderSETG, description trees are
 * stored by SettingStorerMIC10k1 and read back by SettingFetcherMIC10k1, and fetched trees are
 * written to XML, validated and parsed back. Tests that store descriptions store main settings
 * first, because Locale records come back named in the language held there. The card, the XML file
 * and the archives all sit in that folder, so a test can delete files directly and check how
 * fetching reacts.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using FentaTro.Fullwypas.MIC10k1;
using FentaTro.Fullwypas.MIC10k1.MainSettings;
using FentaTro.SettingsXmlModel;
using Meters;
using Telbetor.Common;
using Xunit;

namespace FentaTro.Tests
{
    public class MIC10k1Tests : FolderTests
    {
        private const string m_Version = "1.00";
        /// <summary>
        /// Reads and writes under m_Folder, so archives stored by the code under test can be
        /// deleted or checked straight through File and Directory.
        /// </summary>
        private readonly MemoryCard m_Card;

        public MIC10k1Tests()
        {
            m_Card = new MemoryCard(m_Folder);
        }

        /// <summary>
        /// 8 bytes of a main settings record: ID, type (its two letters reversed) and value
        /// </summary>
        internal static byte[] MainSettingsRecord(ushort id, string type, string value)
        {
            // On a little-endian machine, MainSettingsRecord(18287, "ul", "ger") gives 6F 47 for
            // the ID (18287 = 0x476F), then 'l' 'u', then 'g' 'e' 'r', with a zero in the last
            // byte. A value longer than 4 ASCII bytes makes CopyTo throw.
            byte[] data = new byte[8];
            BitConverter.GetBytes(id).CopyTo(data, 0);
            data[2] = (byte)type[1];
            data[3] = (byte)type[0];
            Encoding.ASCII.GetBytes(value).CopyTo(data, 4);
            return data;
        }

        private void StoreMainSettings(string language)
        {
            // A uc record with value byte 1 comes first, then the ID-18287 ul record holding the
            // language code; the first test shows the language name is read from that second
            // record.
            ITreeNode[] records = new ITreeNode[]
            {
                new ArchiveSETGRecord(MainSettingsRecord(1, "uc", "\u0001")),
                new ArchiveSETGRecord(MainSettingsRecord(18287, "ul", language))
            };
            Assert.True(ArchiveReaderSETG.StoreSettings(m_Version, records, "Settings.arch", m_Card));
        }

        private static ArchiveDESCRecord Description(ArchiveDESCRecord.DESCRecordType type, ushort id, string text)
        {
            ArchiveDESCRecord record = new ArchiveDESCRecord(type, id);
            record.Text = text;
            return record;
        }

        /// <summary>
        /// Objects go first and measurement points second, and the tests read them back by those
        /// positions. The root name matters too: a root named for the MPI-530 is refused.
        /// </summary>
        private static ITreeNode Tree(ITreeNode[] objects, ITreeNode[] points)
        {
            return new TreeNode(new ITreeNode[]
            {
                new TreeNode(objects, SettingFetcherMIC10k1.ObjectsDescSettingSetName),
                new TreeNode(points, SettingFetcherMIC10k1.MeasurementPointsDescSettingSetName)
            }, "MIC-10k1 settings");
        }

        private ITreeNode Fetch()
        {
            return new SettingFetcherMIC10k1(m_Version, "", m_Card, null).FetchSettings();
        }

        private bool Store(ITreeNode tree)
        {
            return new SettingStorerMIC10k1(m_Version, "", m_Card, null).StoreSettings(tree);
        }

        private static string[] Texts(ITreeNode descriptions)
        {
            return descriptions.ChildNodes.Select(n => ((ArchiveDESCRecord)n).Text).ToArray();
        }

        private void StoreDescriptions()
        {
            StoreMainSettings("eng");
            // The Locale record's empty text is not what comes back: Fetch names ID 2 in the
            // stored language, "Electrical substation" for "eng".
            Assert.True(Store(Tree(
                new ITreeNode[]
                {
                    Description(ArchiveDESCRecord.DESCRecordType.File, 0, "Łódź, hala 2"),
                    Description(ArchiveDESCRecord.DESCRecordType.Locale, 2, "")
                },
                new ITreeNode[] { Description(ArchiveDESCRecord.DESCRecordType.File, 0, "Gniazdo 1") })));
        }

        private string WriteXml(ITreeNode tree)
        {
            // Every call saves to the same settings.xml, so a second call in one test overwrites
            // the first.
            SettingXmlDocument doc = new SettingXmlDocument("MIC-10k1");
            SettingsXmlGeneratorMIC10k1.GenerateSettings_MIC10k1(doc, tree);
            string path = Path.Combine(m_Folder, "settings.xml");
            doc.Save(path);
            return path;
        }

        [Fact]
        public void MainSettingsComeBackAndNameTheLanguage()
        {
            StoreMainSettings("ger");

            ITreeNode[] records = ArchiveReaderSETG.FetchSettings(m_Version, "Settings.arch", m_Card, null);

            // GetBytes gives back the stored 8 bytes unchanged, and "ger" names the de-DE culture.
            // Without the language record, GetName gives null.
            Assert.Equal(MainSettingsRecord(18287, "ul", "ger"), ((ArchiveSETGRecord)records[1]).GetBytes());
            Assert.Equal(ArchiveSETGRecord.SETGRecordType.uc, ((ArchiveSETGRecord)records[0]).Type);
            Assert.Equal("de-DE", DeviceCulture.GetName(records));
            Assert.Null(DeviceCulture.GetName(new ITreeNode[] { records[0] }));
        }

        [Fact]
        public void StoredDescriptionsComeBackWithLocaleNamesOfTheMeterLanguage()
        {
            StoreDescriptions();

            ITreeNode tree = Fetch();

            Assert.Equal("MIC-10k1 settings", ((TreeNode)tree).Name);
            Assert.Equal(new[] { "Łódź, hala 2", "Electrical substation" }, Texts(tree.ChildNodes[0]));
            Assert.Equal(new[] { "Gniazdo 1" }, Texts(tree.ChildNodes[1]));
        }

        [Fact]
        public void RecordOutsideTheNamesLeavesTheOthersTextsAndMissingTextFileThrows()
        {
            StoreMainSettings("eng");
            // A Locale record with ID 100 comes back with an empty text while the File record
            // keeps its own, so one unnamed ID does not disturb the others.
            Assert.True(Store(Tree(
                new ITreeNode[]
                {
                    Description(ArchiveDESCRecord.DESCRecordType.Locale, 100, ""),
                    Description(ArchiveDESCRecord.DESCRecordType.File, 0, "Łódź, hala 2")
                },
                new ITreeNode[0])));

            Assert.Equal(new[] { "", "Łódź, hala 2" }, Texts(Fetch().ChildNodes[0]));

            // With the objects' desc.arch deleted, the fetch throws the card's
            // FileNotFoundException instead of giving an empty set.
            File.Delete(Path.Combine(m_Folder, SettingFetcherMIC10k1.ObjectsDescPath, "desc.arch"));
            Assert.Throws<FileNotFoundException>(() => Fetch());
        }

        [Fact]
        public void XmlOfFetchedTreeAndOfDefaultsIsValid()
        {
            StoreDescriptions();
            // The stored text must appear in the XML of the fetched tree, and a null tree writes
            // default texts, checked here through one of them.
            string path = WriteXml(Fetch());
            Assert.True(SettingXmlDocument.ValidateXmlFile(path));
            Assert.Contains("<text>Łódź, hala 2</text>", File.ReadAllText(path));

            path = WriteXml(null);
            Assert.True(SettingXmlDocument.ValidateXmlFile(path));
            Assert.Contains("<text>Stacja transformatorowa</text>", File.ReadAllText(path));
        }

        [Fact]
        public void XmlReadBackAndStoredGivesTheSameTexts()
        {
            StoreDescriptions();
            string path = WriteXml(Fetch());

            SettingSet objects, points;
            // Parsing the XML and converting both sets back to records must store the same texts
            // again, including the Locale record, which is named again on fetch.
            SettingsXmlParserMIC10k1.ParseSettingsFromXmlFile(path, out objects, out points);
            Assert.True(Store(Tree(ArchiveDESCRecordConverter.ConvertToRecords(objects), ArchiveDESCRecordConverter.ConvertToRecords(points))));

            ITreeNode tree = Fetch();
            Assert.Equal(new[] { "Łódź, hala 2", "Electrical substation" }, Texts(tree.ChildNodes[0]));
            Assert.Equal(new[] { "Gniazdo 1" }, Texts(tree.ChildNodes[1]));
        }

        [Fact]
        public void ParserClosesFileCutShort()
        {
            SettingSet objects, points;
            AssertParserClosesFileCutShort(path => SettingsXmlParserMIC10k1.ParseSettingsFromXmlFile(path, out objects, out points));
        }

        [Fact]
        public void CardWithoutDescriptionsGivesNoneAndAnotherTreeIsRefused()
        {
            // With only main settings on the card, both description nodes come back with null
            // children, not empty arrays.
            StoreMainSettings("eng");

            ITreeNode tree = Fetch();

            Assert.Null(tree.ChildNodes[0].ChildNodes);
            Assert.Null(tree.ChildNodes[1].ChildNodes);
            // Storing a root named for the MPI-530 returns false before anything is written, so
            // the objects' folder is never created.
            Assert.False(Store(new TreeNode(tree.ChildNodes, "MPI-530 settings")));
            Assert.False(Directory.Exists(Path.Combine(m_Folder, SettingFetcherMIC10k1.ObjectsDescPath)));
        }
    }
}
