/*
 * Exercises the PAT-80x settings path end to end against a simulated PAT80XMeter, once with the
 * PAT-806 layout and once with the other one. CreateMeter writes raw bytes into the meter's memory
 * arrays. The fetcher turns them into a "Meter settings" tree, the storer writes a tree back
 * through the same query delegate, and the XML generator and parser carry a tree to a file and
 * back. Failing swaps in a query delegate that drops or spoils one command, so fetch and store
 * errors can be checked. Memory flattens every area so a round trip can be compared byte for byte.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using FentaTro.PAT80X;
using FentaTro.PAT80X.Common.RPE;
using FentaTro.PAT80X.Manual;
using FentaTro.PAT80X.AutoTest;
using FentaTro.PAT80X.MeterConfig;
using FentaTro.PAT80X.PrinterConfig;
using FentaTro.SettingsXmlModel;
using Meters;
using Telbetor.Common;
using Xunit;
using ManualRPE = FentaTro.PAT80X.Manual.RPE.SettingSetPAT80XRPE;
using ManualRISO = FentaTro.PAT80X.Manual.RISO.SettingSetPAT80XRISO;
using AutoTestRPE = FentaTro.PAT80X.AutoTest.RPE.SettingSetPAT80XRPE;

namespace FentaTro.Tests
{
    /// <summary>
    /// FolderTests supplies m_Folder, where every file of these tests is written, and the shared
    /// cut-short parser check.
    /// </summary>
    public class PAT80XTests : FolderTests
    {
        /// <summary>
        /// Puts settings into the meter's memory as the meter keeps them
        /// </summary>
        private static PAT80XMeter CreateMeter(bool devicePAT806)
        {
            // The flag picks the memory layout, and the sequence offsets below depend on it.
            PAT80XMeter meter = new PAT80XMeter(devicePAT806);
            // manual RPE: limit 0.50 Ohm, time unlimited, 25 A 3p
            meter.Manual[2] = 50;
            meter.Manual[4] = 0;
            meter.Manual[6] = (byte)InomAndMethod.I_25A_3p;
            // manual RISO: limit 2 MOhm, 30 s, 250 V
            meter.Manual[10] = 20;
            meter.Manual[12] = 30;
            meter.Manual[14] = 2;
            // auto-test sequence 1, class I: RPE active, limit 0.25 Ohm
            int flagsOffset = devicePAT806 ? 2 : 1;
            int classOffset = devicePAT806 ? 8 : 4;
            meter.Sequences[0][flagsOffset] = 0x02;
            meter.Sequences[0][classOffset] = 25;
            // printer: company name line 1, "Print tel no" off
            byte[] label = Encoding.ASCII.GetBytes("ACME");
            // The name bytes go at the start of page 5, and page 0 byte 113 is set to their count,
            // 4 for "ACME".
            label.CopyTo(meter.PrinterPages[5], 0);
            meter.PrinterPages[0][113] = (byte)label.Length;
            meter.PrinterPages[0][176] = 0x04;
            // configuration: IEC 10 A, Un 240 V, printer, barcode
            meter.Configuration = 0x1B;
            return meter;
        }

        /// <summary>
        /// Fetch and Store both hand meter.Query over as the link, so they talk to the same
        /// in-memory meter and a store is seen by the next fetch.
        /// </summary>
        private static ITreeNode Fetch(PAT80XMeter meter, bool devicePAT806)
        {
            return new SettingFetcherPAT80X(meter, meter.Query, devicePAT806).FetchSettings();
        }

        private static bool Store(PAT80XMeter meter, bool devicePAT806, ITreeNode tree)
        {
            return new SettingStorerPAT80X(meter, meter.Query, devicePAT806).StoreSettings(tree);
        }

        /// <summary>
        /// A null tree gives the defaults file under its own name, so a fetched file and a defaults
        /// file can sit side by side in m_Folder.
        /// </summary>
        private string WriteXml(ITreeNode tree, bool devicePAT806)
        {
            SettingXmlDocument doc = new SettingXmlDocument(devicePAT806 ? "PAT-806" : "PAT-80x");
            SettingsXmlGeneratorPAT80X.GenerateSettings_PAT80X(doc, tree, devicePAT806);
            string path = Path.Combine(m_Folder, "settings" + (tree == null ? "-defaults" : "") + ".xml");
            doc.Save(path);
            return path;
        }

        /// <summary>
        /// Reads the file back into a "Meter settings" tree, as a calling program does
        /// </summary>
        private static ITreeNode ReadXml(string path)
        {
            SettingSet printer, meterConfig;
            SettingClass manual;
            SettingSequenceSet autoTest;
            // The parser fills four models from the file, and each converter turns one back into a
            // node. The first two are wrapped in named nodes so the tree has the same four named
            // branches, in the same order, as a fetched one.
            SettingsXmlParserPAT80X.ParseSettingsFromXmlFile(path, out printer, out meterConfig, out manual, out autoTest);
            return new TreeNode(new ITreeNode[]
            {
                new TreeNode(new ITreeNode[] { SettingXmlModelToPAT80XPrinterConfigConverter.Convert(printer) }, "Printer configuration"),
                new TreeNode(new ITreeNode[] { SettingXmlModelToPAT80XMeterConfigConverter.Convert(meterConfig) }, "Meter configuration"),
                SettingXmlModelToPAT80XManualConverter.Convert(manual),
                SettingXmlModelToPAT80XAutoTestConverter.Convert(autoTest)
            }, "Meter settings");
        }

        /// <summary>
        /// The meter's link for one command fails: no answer at all, or the frame spoilt on its way so the meter answers '!'
        /// </summary>
        private static Query.SimpleQueryDelegate Failing(PAT80XMeter meter, char command, bool answered)
        {
            return (port, frame, answerLengths, checkCrc) =>
            {
                // Only frames whose first byte is the chosen command letter are touched; every
                // other command reaches the meter unchanged.
                if (frame[0] != (byte)command)
                {
                    return meter.Query(port, frame, answerLengths, checkCrc);
                }
                if (!answered)
                {
                    // A null answer is how this delegate reports that nothing came back.
                    return null;
                }
                // Inverting every bit of the last byte changes it whatever its value, so the frame
                // no longer matches what was built.
                frame[frame.Length - 1] ^= 0xFF;
                return meter.Query(port, frame, answerLengths, checkCrc);
            };
        }

        private static byte[] Memory(PAT80XMeter meter)
        {
            // The order is fixed: printer pages, the configuration byte, the manual area, then
            // every sequence. This lets two snapshots compare byte for byte.
            return meter.PrinterPages.SelectMany(p => p).Concat(new byte[] { meter.Configuration })
                .Concat(meter.Manual).Concat(meter.Sequences.SelectMany(s => s)).ToArray();
        }

        private static T ManualSet<T>(ITreeNode tree, int index)
        {
            // Index 2 of the root is "Manual settings"; the cast goes through object because T has
            // no constraint tying it to ITreeNode.
            return (T)(object)tree.ChildNodes[2].ChildNodes[index];
        }

        private static T AutoTestSet<T>(ITreeNode tree, int sequence, int settingClass, int index)
        {
            // Index 3 is "AutoTest settings". Below it come sequence, class, then setting set, so
            // (0, 0, 1) is the class I RPE set of sequence 1 written in CreateMeter.
            return (T)(object)tree.ChildNodes[3].ChildNodes[sequence].ChildNodes[settingClass].ChildNodes[index];
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void FetchGivesTheMeterMemoryAsTree(bool devicePAT806)
        {
            ITreeNode tree = Fetch(CreateMeter(devicePAT806), devicePAT806);

            Assert.Equal("Meter settings", ((TreeNode)tree).Name);
            Assert.Equal(new[] { "Printer configuration", "Meter configuration", "Manual settings", "AutoTest settings" },
                tree.ChildNodes.Select(n => ((TreeNode)n).Name));
            ManualRPE rpe = ManualSet<ManualRPE>(tree, 0);
            // Manual[2] = 50 reads back as 0.5 Ohm, and Manual[4] = 0 as unlimited time.
            Assert.Equal(0.5f, rpe.Limit, 4);
            Assert.True(rpe.TimeUnlimited);
            Assert.Equal(InomAndMethod.I_25A_3p, rpe.Inom);
            ManualRISO riso = ManualSet<ManualRISO>(tree, 1);
            Assert.Equal(2000000f, riso.Limit);
            Assert.Equal(30, riso.Time);
            Assert.Equal(250f, riso.Unom);
            // The third manual set is only present on PAT-806; on the other devices that slot is
            // null.
            Assert.Equal(devicePAT806, tree.ChildNodes[2].ChildNodes[2] != null);
            Assert.Equal(20, tree.ChildNodes[3].ChildNodes.Length);
            AutoTestRPE autoRpe = AutoTestSet<AutoTestRPE>(tree, 0, 0, 1);
            Assert.True(autoRpe.Active);
            Assert.Equal(0.25f, autoRpe.Limit, 4);
            // The same set under class index 1 must not pick up the active flag given to class I.
            Assert.False(AutoTestSet<ActivableTreeNode>(tree, 0, 1, 1).Active);
            SettingSetPAT80XPrinterConfig printer = (SettingSetPAT80XPrinterConfig)tree.ChildNodes[0].ChildNodes[0];
            Assert.Equal("ACME", printer.LabelCompanyName_Line_1);
            Assert.False(printer.PrintTelNo);
            Assert.True(printer.PrintGlobalResult);
            SettingSetPAT80XMeterConfig config = (SettingSetPAT80XMeterConfig)tree.ChildNodes[1].ChildNodes[0];
            Assert.True(config.PrinterEnabled && config.BarCodeRequired);
            Assert.Equal(10f, config.IECTestCurrent);
            Assert.Equal(240f, config.Un);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void StoredChangesComeBackOnNextFetch(bool devicePAT806)
        {
            PAT80XMeter meter = CreateMeter(devicePAT806);
            ITreeNode tree = Fetch(meter, devicePAT806);
            ManualSet<ManualRPE>(tree, 0).Limit = 1.5f;
            ManualSet<ManualRPE>(tree, 0).TimeUnlimited = false;
            ManualSet<ManualRPE>(tree, 0).Time = 12;
            // Sequence 19 is the last of the 20 and class index 2 is a class CreateMeter never
            // touched. The change can only come back if the store writes that far.
            AutoTestSet<ActivableTreeNode>(tree, 19, 2, 12).Active = true;
            ((SettingSetPAT80XPrinterConfig)tree.ChildNodes[0].ChildNodes[0]).LabelTelNo = "123 456";
            ((SettingSetPAT80XMeterConfig)tree.ChildNodes[1].ChildNodes[0]).Un = 230f;

            Assert.True(Store(meter, devicePAT806, tree));

            ITreeNode again = Fetch(meter, devicePAT806);
            Assert.Equal(1.5f, ManualSet<ManualRPE>(again, 0).Limit, 4);
            Assert.Equal(12, ManualSet<ManualRPE>(again, 0).Time);
            Assert.False(ManualSet<ManualRPE>(again, 0).TimeUnlimited);
            Assert.True(AutoTestSet<ActivableTreeNode>(again, 19, 2, 12).Active);
            // Values left alone in the tree must survive the store too, such as the class I RPE
            // flag and the first company name line.
            Assert.True(AutoTestSet<ActivableTreeNode>(again, 0, 0, 1).Active);
            Assert.Equal("123 456", ((SettingSetPAT80XPrinterConfig)again.ChildNodes[0].ChildNodes[0]).LabelTelNo);
            Assert.Equal("ACME", ((SettingSetPAT80XPrinterConfig)again.ChildNodes[0].ChildNodes[0]).LabelCompanyName_Line_1);
            // Only Un changed in the meter configuration, so the byte moving from 0x1B to 0x17
            // comes from that change alone.
            Assert.Equal(0x17, meter.Configuration);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void XmlOfFetchedTreeAndOfDefaultsIsValid(bool devicePAT806)
        {
            string fetched = WriteXml(Fetch(CreateMeter(devicePAT806), devicePAT806), devicePAT806);
            Assert.True(SettingXmlDocument.ValidateXmlFile(fetched));
            string text = File.ReadAllText(fetched);
            // The company name and the 250 V test voltage from CreateMeter must reach the file.
            Assert.Contains("<text>ACME</text>", text);
            Assert.Contains("<value>250</value>", text);
            Assert.Contains("<value>Enabled</value>", text);
            Assert.Contains("<settingID>20051</settingID>", text);
            // Setting ID 20073 is written only for PAT-806.
            Assert.Equal(devicePAT806, text.Contains("<settingID>20073</settingID>"));

            string defaults = WriteXml(null, devicePAT806);
            Assert.True(SettingXmlDocument.ValidateXmlFile(defaults));
            // With no tree the generator writes defaults, whose company name is "EXAMPLE COMPANY".
            Assert.Contains("<text>EXAMPLE COMPANY</text>", File.ReadAllText(defaults));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void XmlReadBackAndStoredLeavesMemoryAsItWas(bool devicePAT806)
        {
            PAT80XMeter meter = CreateMeter(devicePAT806);
            // The baseline is taken after one store of a fetched tree. Whatever a plain store
            // rewrites is then already in stored form, and only the XML trip is compared.
            Assert.True(Store(meter, devicePAT806, Fetch(meter, devicePAT806)));
            byte[] before = Memory(meter);

            string path = WriteXml(Fetch(meter, devicePAT806), devicePAT806);
            Assert.True(Store(meter, devicePAT806, ReadXml(path)));

            // Every byte of every area must match, so a value lost or rounded on the way through
            // XML fails here.
            Assert.Equal(before, Memory(meter));
        }

        [Fact]
        public void ParserClosesFileCutShort()
        {
            AssertParserClosesFileCutShort(path => ReadXml(path));
        }

        [Fact]
        public void LimitOrTimeOutOfRangeFallsBackToMinimum()
        {
            PAT80XMeter meter = CreateMeter(true);
            // Each byte is set outside what its set accepts, and the fetch still yields a tree
            // with the set's minimum in place.
            meter.Manual[2] = 250;
            meter.Manual[4] = 61;
            meter.Manual[12] = 3;

            ITreeNode tree = Fetch(meter, true);

            ManualRPE rpe = ManualSet<ManualRPE>(tree, 0);
            Assert.Equal(rpe.LimitMin, rpe.Limit);
            Assert.Equal(rpe.TimeMin, rpe.Time);
            Assert.False(rpe.TimeUnlimited);
            ManualRISO riso = ManualSet<ManualRISO>(tree, 1);
            Assert.Equal(riso.TimeMin, riso.Time);
            // Unlike RPE, the RISO set reads as unlimited after its time byte of 3.
            Assert.True(riso.TimeUnlimited);
        }

        [Fact]
        public void StoreRefusesAnotherTreeAndReportsAnErrorAnswer()
        {
            PAT80XMeter meter = CreateMeter(true);
            ITreeNode tree = Fetch(meter, true);
            byte[] before = Memory(meter);

            // A tree whose root is named "Settings" instead of "Meter settings" is refused before
            // anything is written, as the unchanged memory shows.
            Assert.False(Store(meter, true, new TreeNode(tree.ChildNodes, "Settings")));
            Assert.Equal(before, Memory(meter));

            // a write frame spoilt on its way: the meter answers '!'
            Assert.False(new SettingStorerPAT80X(meter, Failing(meter, 'c', true), true).StoreSettings(tree));
        }

        [Theory]
        [InlineData('c')]
        [InlineData('g')]
        [InlineData('h')]
        [InlineData('q')]
        public void StoreReportsAWriteTheMeterDoesNotAnswer(char command)
        {
            PAT80XMeter meter = CreateMeter(true);
            ITreeNode tree = Fetch(meter, true);

            Assert.False(new SettingStorerPAT80X(meter, Failing(meter, command, false), true).StoreSettings(tree));
        }

        [Theory]
        [InlineData('R', false, 0)]
        [InlineData('Q', true, 3)]
        public void FetchLeavesOutWhatTheMeterDoesNotAnswerOrRefuses(char command, bool answered, int index)
        {
            PAT80XMeter meter = CreateMeter(true);

            // With 'R' unanswered, the printer branch at index 0 is left out; with 'Q' answered
            // with '!', the AutoTest branch at index 3 is. The other three branches still come
            // back.
            ITreeNode tree = new SettingFetcherPAT80X(meter, Failing(meter, command, answered), true).FetchSettings();

            Assert.Null(tree.ChildNodes[index]);
            Assert.Equal(3, tree.ChildNodes.Count(n => n != null));
        }
    }
}
