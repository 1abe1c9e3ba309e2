/*
 * Writes a meter configuration setting set to the device. The set is serialized, the first
 * serialized byte is sent after a 'g' command byte through Crc.Add and the injected query
 * delegate, and the reply decides success. A non-null reply whose first byte is not 33 counts as
 * stored.
 */
using Telbetor.Common;
using System.IO;
using System.Linq;

namespace FentaTro.PAT80X.MeterConfig
{
    class SettingStorerPAT80XMeterConfig : ISettingStorer
    {
        protected ISerialPort m_SerialPort;
        protected Query.SimpleQueryDelegate m_Query;

        public SettingStorerPAT80XMeterConfig(ISerialPort serialPort, Query.SimpleQueryDelegate query)
        {
            this.m_SerialPort = serialPort;
            this.m_Query = query;
        }

        // ISettingStorer members implementation

        public bool StoreSettings(ITreeNode settingNode)
        {
            // The as-cast gives null for any other node type, so a wrong node returns false
            // without contacting the device.
            SettingSetPAT80XMeterConfig l_settingSetPAT80XMeterConfig = settingNode as SettingSetPAT80XMeterConfig;

            if (l_settingSetPAT80XMeterConfig != null)
            {
                SettingSetSerializerPAT80XMeterConfig l_settingSetSerializerPAT80XMeterConfig = new SettingSetSerializerPAT80XMeterConfig(l_settingSetPAT80XMeterConfig);

                // Only element 0 of the serialized output is written, so any further bytes the
                // serializer produces are not sent.
                byte[] l_configurationData = this.WriteConfigurationData(l_settingSetSerializerPAT80XMeterConfig.Serialize()[0]);

                // check for success
                if (l_configurationData != null && l_configurationData[0] != 33)
                {
                    // A reply whose first byte is 33 counts as failure, and so does a null reply.
                    // An empty, non-null reply throws IndexOutOfRangeException when byte 0 is
                    // read.
                    return true;
                }
            }
            return false;
        }

        // implementation details

        protected byte[] WriteConfigurationData(byte data)
        {
            // command data
            MemoryStream l_commandDataStream = new MemoryStream();
            BinaryWriter l_commandDataWriter = new BinaryWriter(l_commandDataStream);

            // Write command
            l_commandDataWriter.Write((byte)'g');

            // configuration byte
            l_commandDataWriter.Write(data);

            // The command is two bytes, 'g' followed by the configuration byte, before Crc.Add is
            // applied.
            byte[] l_commandData = l_commandDataStream.ToArray();

            // query
            return this.m_Query(this.m_SerialPort, Crc.Add(l_commandData), new int[] { 3 }, true);
        }
    }
}
