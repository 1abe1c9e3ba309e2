/*
 * Reads the meter configuration from the device over a serial port and turns the reply into a
 * setting set. A one-byte 'G' command is passed through Crc.Add and sent with the injected query
 * delegate. The returned bytes are deserialized into a new SettingSetPAT80XMeterConfig, which is
 * wrapped as the only child of a tree node named Meter configuration.
 */
using Telbetor.Common;
using System.IO;
using System.Linq;

namespace FentaTro.PAT80X.MeterConfig
{
    class SettingFetcherPAT80XMeterConfig : ISettingFetcher
    {
        /// <summary>
        /// The port and query delegate are supplied once at construction and reused for every read;
        /// the delegate performs the actual exchange.
        /// </summary>
        protected ISerialPort m_SerialPort;
        protected Query.SimpleQueryDelegate m_Query;

        public SettingFetcherPAT80XMeterConfig(ISerialPort serialPort, Query.SimpleQueryDelegate query)
        {
            this.m_SerialPort = serialPort;
            this.m_Query = query;
        }

        // ISettingFetcher members implementation

        public ITreeNode FetchSettings()
        {
            byte[] l_configurationData = this.ReadConfigurationData();

            // A null reply gives a null result instead of a node, and that null is passed up
            // unchanged to SettingFetcherPAT80X.
            if (l_configurationData != null)
            {
                SettingSetPAT80XMeterConfig l_settingSetPAT80XMeterConfig = new SettingSetPAT80XMeterConfig();
                SettingSetSerializerPAT80XMeterConfig l_settingSetSerializerPAT80XMeterConfig = new SettingSetSerializerPAT80XMeterConfig(l_settingSetPAT80XMeterConfig);
                // The serializer writes into the set given to its constructor, so after this call
                // the set holds the device's values instead of the constructor defaults.
                l_settingSetSerializerPAT80XMeterConfig.Deserialize(l_configurationData);

                // The set sits one level below the group node, which is why SettingStorerPAT80X
                // reads it back through ChildNodes[0].
                return new TreeNode(new ITreeNode[] { l_settingSetPAT80XMeterConfig }, "Meter configuration");
            }

            return null;
        }

        // implementation details

        protected byte[] ReadConfigurationData()
        {
            // command data
            MemoryStream l_commandDataStream = new MemoryStream();
            BinaryWriter l_commandDataWriter = new BinaryWriter(l_commandDataStream);

            // Read command
            l_commandDataWriter.Write((byte)'G');

            // The command is only the single 'G' byte. After Crc.Add it is passed to the query
            // together with the array holding 3 and the true flag, and the reply is returned
            // unchanged.
            byte[] l_commandData = l_commandDataStream.ToArray();

            // query
            return this.m_Query(this.m_SerialPort, Crc.Add(l_commandData), new int[] { 3 }, true);
        }
    }
}
