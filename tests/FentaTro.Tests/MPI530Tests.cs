/*
 * Runs xUnit round trips of MPI-530 settings through a MemoryCard over the test's temporary
 * folder, reusing MainSettingsRecord from the MIC-10k1 tests but passing a firmware version to
 * each fetch and store. The version decides what comes back: "1.00" loses letters that "1.04"
 * keeps, reads the stored File record with ID 1 back as a Locale record, and refuses an archive
 * stored under "1.04". Main settings are stored first so Locale records are named in the stored
 * language, and English names are used when Settings.arch is missing.
 */
using System;
using System.IO;
using System.Linq;
using FentaTro.Fullwypas.MPI530;
using FentaTro.Fullwypas.MPI530.MainSettings;
using FentaTro.SettingsXmlModel;
using Meters;
using Telbetor.Common;
using Xunit;

namespace FentaTro.Tests
{
    public class MPI530Tests : FolderTests
    {
        private readonly MemoryCard m_Card;

        public MPI530Tests()
        {
            m_Card = new MemoryCard(m_Folder);
        }

        private void StoreMainSettings(string language)
        {
            // Here the language record comes first and the ID-2 sl record with value byte 5
            // second, the reverse of the MIC-10k1 order. Both are written under version "1.04".
            ITreeNode[] records = new ITreeNode[]
            {
                new ArchiveSETGRecord(MIC10k1Tests.MainSettingsRecord(18287, "ul", language)),
                new ArchiveSETGRecord(MIC10k1Tests.MainSettingsRecord(2, "sl", "\u0005"))
            };
            Assert.True(ArchiveReaderSETG.StoreSettings("1.04", records, "Settings.arch", m_Card));
        }

        private static ArchiveDESCRecord Description(ArchiveDESCRecord.DESCRecordType type, ushort id, string text)
        {
            ArchiveDESCRecord record = new ArchiveDESCRecord(type, id);
            record.Text = text;
            return record;
        }

        private static ITreeNode Tree(ITreeNode[] objects, ITreeNode[] points)
        {
            return new TreeNode(new ITreeNode[]
            {
                new TreeNode(objects, SettingFetcherMPI530.ObjectsDescSettingSetName),
                new TreeNode(points, SettingFetcherMPI530.MeasurementPointsDescSettingSetName)
            }, "MPI-530 settings");
        }

        private ITreeNode Fetch(string version)
        {
            ISettingFetcher fetcher = new SettingFetcherMPI530(version, "", m_Card, null);
            return fetcher.FetchSettings();
        }

        private bool Store(string version, ITreeNode tree)
        {
            return new SettingStorerMPI530(version, "", m_Card, null).StoreSettings(tree);
        }

        private static string[] Texts(ITreeNode descriptions)
        {
            return descriptions.ChildNodes.Select(n => ((ArchiveDESCRecord)n).Text).ToArray();
        }

        private void StoreDescriptions(string version)
        {
            StoreMainSettings("eng");
            Assert.True(Store(version, Tree(
                new ITreeNode[]
                {
                    Description(ArchiveDESCRecord.DESCRecordType.File, 0, "Hala Łódź"),
                    Description(ArchiveDESCRecord.DESCRecordType.File, 1, "Stockroom"),
                    Description(ArchiveDESCRecord.DESCRecordType.Locale, 1, "")
                },
                new ITreeNode[] { Description(ArchiveDESCRecord.DESCRecordType.File, 0, "Gniazdo 1") })));
        }

        private void StoreObjectDescriptions(string language, params ITreeNode[] objects)
        {
            StoreMainSettings(language);
            // Only object descriptions are stored; the points set is an empty array, not null.
            Assert.True(Store("1.04", Tree(objects, new ITreeNode[0])));
        }

        private string WriteXml(ITreeNode tree)
        {
            SettingXmlDocument doc = new SettingXmlDocument("MPI-530");
            SettingsXmlGeneratorMPI530.GenerateSettings_MPI530(doc, tree);
            // Every call saves to the same settings.xml, so a second call in one test overwrites
            // the first.
            string path = Path.Combine(m_Folder, "settings.xml");
            doc.Save(path);
            return path;
        }

        [Theory]
        [InlineData("gre", "el-GR")]
        [InlineData("dut", "nl-NL")]
        public void MainSettingsComeBackAndNameTheLanguage(string language, string cultureName)
        {
            StoreMainSettings(language);

            ITreeNode[] records = ArchiveReaderSETG.FetchSettings("1.04", "Settings.arch", m_Card, null);

            // The ID-2 record comes back byte for byte, and its Value reads the byte 5 as 5. The
            // list holding only that record has no language record, so GetName gives null.
            Assert.Equal(MIC10k1Tests.MainSettingsRecord(2, "sl", "\u0005"), ((ArchiveSETGRecord)records[1]).GetBytes());
            Assert.Equal(5u, ((ArchiveSETGRecord)records[1]).Value);
            Assert.Equal(cultureName, DeviceCulture.GetName(records));
            Assert.Null(DeviceCulture.GetName(new ITreeNode[] { records[1] }));
        }

        /// <summary>
        /// Under "1.00", ó (0xF3) survives while Ł (0x141) and ź (0x17A) become '?', matching a
        /// character table that ends at 0xFF; under "1.04" all three survive. defaultNameType is
        /// the type that the File record with ID 1 comes back with.
        /// </summary>
        [Theory]
        [InlineData("1.00", "Hala ?ód?", ArchiveDESCRecord.DESCRecordType.Locale)]
        [InlineData("1.04", "Hala Łódź", ArchiveDESCRecord.DESCRecordType.File)]
        public void WhatTheStorerWritesTheFetcherOfThatVersionReadsBack(string version, string text, ArchiveDESCRecord.DESCRecordType defaultNameType)
        {
            StoreDescriptions(version);

            ITreeNode tree = Fetch(version);

            Assert.Equal("MPI-530 settings", ((TreeNode)tree).Name);
            Assert.Equal(new[] { text, "Stockroom", "Building" }, Texts(tree.ChildNodes[0]));
            Assert.Equal(defaultNameType, ((ArchiveDESCRecord)tree.ChildNodes[0].ChildNodes[1]).Type);
            Assert.Equal(new[] { "Gniazdo 1" }, Texts(tree.ChildNodes[1]));
        }

        [Fact]
        public void CardWithoutMainSettingsGivesEnglishNames()
        {
            StoreDescriptions("1.04");
            // With Settings.arch deleted, the Locale record with ID 1 is still named, in English.
            File.Delete(Path.Combine(m_Folder, "Settings.arch"));

            Assert.Equal(new[] { "Hala Łódź", "Stockroom", "Building" }, Texts(Fetch("1.04").ChildNodes[0]));
        }

        [Fact]
        public void RomanianCardNamesTheHallApartFromTheBuilding()
        {
            // Under "rom", Locale IDs 1 and 5 come back as two different names, in the order they
            // were stored.
            StoreObjectDescriptions("rom",
                Description(ArchiveDESCRecord.DESCRecordType.Locale, 1, ""),
                Description(ArchiveDESCRecord.DESCRecordType.Locale, 5, ""));

            Assert.Equal(new[] { "Clădire", "Hală" }, Texts(Fetch("1.04").ChildNodes[0]));
        }

        [Fact]
        public void RecordOutsideTheNamesLeavesTheOthersTextsAndMissingTextFileThrows()
        {
            // A Locale record with ID 100 comes back with an empty text while the File record
            // keeps its own.
            StoreObjectDescriptions("eng",
                Description(ArchiveDESCRecord.DESCRecordType.Locale, 100, ""),
                Description(ArchiveDESCRecord.DESCRecordType.File, 0, "Hala Łódź"));

            Assert.Equal(new[] { "", "Hala Łódź" }, Texts(Fetch("1.04").ChildNodes[0]));

            // With the objects' desc.arch deleted, the fetch throws the card's
            // FileNotFoundException instead of giving an empty set.
            File.Delete(Path.Combine(m_Folder, SettingFetcherMPI530.ObjectsDescPath, "desc.arch"));
            Assert.Throws<FileNotFoundException>(() => Fetch("1.04"));
        }

        [Fact]
        public void HeaderRevisionNotFittingTheFirmwareThrows()
        {
            // An archive stored under "1.04" and fetched as "1.00" throws IOException instead of
            // being read under the other version.
            StoreDescriptions("1.04");

            Assert.Throws<IOException>(() => Fetch("1.00"));
        }

        [Fact]
        public void XmlOfFetchedTreeAndOfDefaultsIsValid()
        {
            StoreDescriptions("1.04");
            string path = WriteXml(Fetch("1.04"));
            Assert.True(SettingXmlDocument.ValidateXmlFile(path));
            Assert.Contains("<text>Hala Łódź</text>", File.ReadAllText(path));

            // A null tree writes the generator's default texts, checked here through one of them.
            path = WriteXml(null);
            Assert.True(SettingXmlDocument.ValidateXmlFile(path));
            Assert.Contains("<text>Złącze kontrolne</text>", File.ReadAllText(path));
        }

        [Fact]
        public void XmlReadBackAndStoredGivesTheSameTexts()
        {
            StoreDescriptions("1.04");
            string path = WriteXml(Fetch("1.04"));

            SettingSet objects, points;
            // Parsing the XML and converting both sets back to records must store the same texts
            // again, with the Locale record named again on fetch.
            SettingsXmlParserMPI530.ParseSettingsFromXmlFile(path, out objects, out points);
            Assert.True(Store("1.04", Tree(ArchiveDESCRecordConverter.ConvertToRecords(objects), ArchiveDESCRecordConverter.ConvertToRecords(points))));

            ITreeNode tree = Fetch("1.04");
            Assert.Equal(new[] { "Hala Łódź", "Stockroom", "Building" }, Texts(tree.ChildNodes[0]));
            Assert.Equal(new[] { "Gniazdo 1" }, Texts(tree.ChildNodes[1]));
        }

        [Fact]
        public void ParserClosesFileCutShort()
        {
            SettingSet objects, points;
            // The lambda ignores both out values; only the XmlException and the released file are
            // checked.
            AssertParserClosesFileCutShort(path => SettingsXmlParserMPI530.ParseSettingsFromXmlFile(path, out objects, out points));
        }
    }
}
