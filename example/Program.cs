/*
 * Runs three settings round trips in turn inside one temporary folder that is removed at the end.
 * For the PAT-806 it fetches settings from a meter object, writes them to XML, validates the file,
 * parses it back into a four-part tree and stores that tree into the meter. For the MPI-530 and
 * MIC-10k1 it first writes a language record to a memory card folder. It then writes description
 * XML, parses the object and measurement-point sets, stores them to the card as description
 * records and fetches them back to print their texts.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using FentaTro;
using FentaTro.PAT80X;
using FentaTro.PAT80X.AutoTest;
using FentaTro.PAT80X.Manual;
using FentaTro.PAT80X.MeterConfig;
using FentaTro.PAT80X.PrinterConfig;
using FentaTro.SettingsXmlModel;
using Meters;
using Telbetor.Common;
using MIC10k1 = FentaTro.Fullwypas.MIC10k1;
using MPI530 = FentaTro.Fullwypas.MPI530;

namespace Example
{
    /// <summary>
    /// What a calling program does with FentaTro, on the stand-in meters from stubs/
    /// </summary>
    class Program
    {
        static void Main()
        {
            // All output goes under one fresh temporary folder. The PAT-806 files sit at its top
            // and the other two meters get their own subfolders, so their memory card contents
            // stay apart.
            string folder = Directory.CreateTempSubdirectory("fentatro-example").FullName;
            try
            {
                RunPAT806(folder);
                RunMPI530(Path.Combine(folder, "MPI-530"));
                RunMIC10k1(Path.Combine(folder, "MIC-10k1"));
            }
            finally
            {
                // Deleting recursively in finally removes everything the runs wrote, even when one
                // of them throws, though a throwing run still skips the runs after it.
                Directory.Delete(folder, true);
            }
        }

        static void RunPAT806(string folder)
        {
            Console.WriteLine("PAT-806");
            PAT80XMeter meter = new PAT80XMeter(true);

            // The fetched tree is read by position: child 1 holds the meter configuration and
            // child 2 the manual settings, each with the wanted set as its first child, so a
            // different layout makes the index or cast throw.
            ITreeNode settings = new SettingFetcherPAT80X(meter, meter.Query, true).FetchSettings();
            FentaTro.PAT80X.Manual.RPE.SettingSetPAT80XRPE rpe = (FentaTro.PAT80X.Manual.RPE.SettingSetPAT80XRPE)settings.ChildNodes[2].ChildNodes[0];
            SettingSetPAT80XMeterConfig config = (SettingSetPAT80XMeterConfig)settings.ChildNodes[1].ChildNodes[0];
            Console.WriteLine("  fetched: manual RPE limit {0} Ohm, time {1} s, Inom {2}; Un {3} V", rpe.Limit, rpe.Time, rpe.Inom, config.Un);

            string path = Path.Combine(folder, "PAT-806.xml");
            SettingXmlDocument document = new SettingXmlDocument("PAT-806");
            SettingsXmlGeneratorPAT80X.GenerateSettings_PAT80X(document, settings, true);
            document.Save(path);
            // The validation result is only printed; the parse below runs whatever it says.
            Console.WriteLine("  written to XML, valid: {0}", SettingXmlDocument.ValidateXmlFile(path));

            SettingSet printerConfiguration, meterConfiguration;
            SettingClass manualSettings;
            SettingSequenceSet autoTestSettings;
            // The four parts come back separately and the tree below rebuilds them in the fetched
            // order, wrapping both configuration sets in their own nodes, so child 3 is the
            // auto-test node counted below.
            SettingsXmlParserPAT80X.ParseSettingsFromXmlFile(path, out printerConfiguration, out meterConfiguration, out manualSettings, out autoTestSettings);
            ITreeNode parsed = new TreeNode(new ITreeNode[]
            {
                new TreeNode(new ITreeNode[] { SettingXmlModelToPAT80XPrinterConfigConverter.Convert(printerConfiguration) }, "Printer configuration"),
                new TreeNode(new ITreeNode[] { SettingXmlModelToPAT80XMeterConfigConverter.Convert(meterConfiguration) }, "Meter configuration"),
                SettingXmlModelToPAT80XManualConverter.Convert(manualSettings),
                SettingXmlModelToPAT80XAutoTestConverter.Convert(autoTestSettings)
            }, "Meter settings");
            Console.WriteLine("  read back: {0} auto-test sequences", parsed.ChildNodes[3].ChildNodes.Length);
            // The storer receives the parsed tree, not the fetched one, so what reaches the meter
            // is what came through the XML round trip.
            Console.WriteLine("  stored into the meter: {0}", new SettingStorerPAT80X(meter, meter.Query, true).StoreSettings(parsed));
        }

        /// <summary>
        /// Language record of the main settings file: ID 18287, type "ul" (its letters reversed), value "eng"
        /// </summary>
        static byte[] LanguageRecord()
        {
            // The record is eight bytes: the ID as two bytes at offset 0 in the machine's byte
            // order, then five ASCII bytes from offset 2, leaving byte 7 zero.
            byte[] record = new byte[8];
            BitConverter.GetBytes((ushort)18287).CopyTo(record, 0);
            Encoding.ASCII.GetBytes("lueng").CopyTo(record, 2);
            return record;
        }

        static void RunMPI530(string folder)
        {
            Console.WriteLine("MPI-530");
            MemoryCard card = new MemoryCard(folder);
            // The language record goes to Settings.arch on the card first, with the same version
            // string that the storer and fetcher get later.
            MPI530.MainSettings.ArchiveReaderSETG.StoreSettings("1.04", new ITreeNode[] { new MPI530.MainSettings.ArchiveSETGRecord(LanguageRecord()) }, "Settings.arch", card);

            string path = Path.Combine(folder, "MPI-530.xml");
            SettingXmlDocument document = new SettingXmlDocument("MPI-530");
            MPI530.SettingsXmlGeneratorMPI530.GenerateSettings_MPI530(document, null);
            document.Save(path);
            Console.WriteLine("  default descriptions written to XML, valid: {0}", SettingXmlDocument.ValidateXmlFile(path));

            SettingSet objects, points;
            MPI530.SettingsXmlParserMPI530.ParseSettingsFromXmlFile(path, out objects, out points);
            // Each parsed set becomes a node of description records named by the fetcher's
            // set-name constants, the names the fetch loop prints.
            ITreeNode descriptions = new TreeNode(new ITreeNode[]
            {
                new TreeNode(MPI530.ArchiveDESCRecordConverter.ConvertToRecords(objects), MPI530.SettingFetcherMPI530.ObjectsDescSettingSetName),
                new TreeNode(MPI530.ArchiveDESCRecordConverter.ConvertToRecords(points), MPI530.SettingFetcherMPI530.MeasurementPointsDescSettingSetName)
            }, "MPI-530 settings");
            Console.WriteLine("  stored to the memory card: {0}", new MPI530.SettingStorerMPI530("1.04", "", card, null).StoreSettings(descriptions));

            ISettingFetcher fetcher = new MPI530.SettingFetcherMPI530("1.04", "", card, null);
            // Each fetched child is cast to TreeNode and each of its children to the description
            // record type, so another node type throws; the Text of each record is joined with
            // commas.
            foreach (TreeNode node in fetcher.FetchSettings().ChildNodes)
            {
                Console.WriteLine("  fetched {0}: {1}", node.Name, string.Join(", ", node.ChildNodes.Select(n => ((MPI530.ArchiveDESCRecord)n).Text)));
            }
        }

        static void RunMIC10k1(string folder)
        {
            Console.WriteLine("MIC-10k1");
            MemoryCard card = new MemoryCard(folder);
            // Same steps as the MPI-530 run, with version 1.00 and the MIC-10k1 types, and the
            // same language record bytes.
            MIC10k1.MainSettings.ArchiveReaderSETG.StoreSettings("1.00", new ITreeNode[] { new MIC10k1.MainSettings.ArchiveSETGRecord(LanguageRecord()) }, "Settings.arch", card);

            string path = Path.Combine(folder, "MIC-10k1.xml");
            SettingXmlDocument document = new SettingXmlDocument("MIC-10k1");
            MIC10k1.SettingsXmlGeneratorMIC10k1.GenerateSettings_MIC10k1(document, null);
            document.Save(path);
            Console.WriteLine("  default descriptions written to XML, valid: {0}", SettingXmlDocument.ValidateXmlFile(path));

            SettingSet objects, points;
            MIC10k1.SettingsXmlParserMIC10k1.ParseSettingsFromXmlFile(path, out objects, out points);
            ITreeNode descriptions = new TreeNode(new ITreeNode[]
            {
                new TreeNode(MIC10k1.ArchiveDESCRecordConverter.ConvertToRecords(objects), MIC10k1.SettingFetcherMIC10k1.ObjectsDescSettingSetName),
                new TreeNode(MIC10k1.ArchiveDESCRecordConverter.ConvertToRecords(points), MIC10k1.SettingFetcherMIC10k1.MeasurementPointsDescSettingSetName)
            }, "MIC-10k1 settings");
            Console.WriteLine("  stored to the memory card: {0}", new MIC10k1.SettingStorerMIC10k1("1.00", "", card, null).StoreSettings(descriptions));

            foreach (TreeNode node in new MIC10k1.SettingFetcherMIC10k1("1.00", "", card, null).FetchSettings().ChildNodes)
            {
                Console.WriteLine("  fetched {0}: {1}", node.Name, string.Join(", ", node.ChildNodes.Select(n => ((MIC10k1.ArchiveDESCRecord)n).Text)));
            }
        }
    }
}
