/*
 * Packs the meter configuration into a single byte and unpacks it again. Bit 0 marks barcode
 * required, bit 1 printer enabled, and bit 4 selects an IEC test current of 10.0 instead of 0.2.
 * Bits 2–3 encode the nominal voltage as 220, 230 or 240. Serialize starts from a zero byte and
 * ORs in each bit, and Deserialize fills the shared meter config object cast in the constructor.
 */
namespace FentaTro.PAT80X.MeterConfig
{
    class SettingSetSerializerPAT80XMeterConfig : IByteSerializer
    {
        protected const byte m_IECTestMask = 0x10;
        protected const byte m_UnTypeMask  = 0x0C;
        protected const byte m_PrinterMask = 0x02;
        protected const byte m_BarCodeMask = 0x01;
        /// <summary>
        /// The bits 2–3 code maps 0x00 to 220, 0x04 to 230 and 0x08 to 240; 0x0C has no voltage.
        /// </summary>
        protected enum UnBitValue { UnBitValue_220V = 0x00, UnBitValue_230V = 0x04, UnBitValue_240V = 0x08 };

        protected SettingSetPAT80XMeterConfig m_MeterConfig;

        public SettingSetSerializerPAT80XMeterConfig(SettingSetPAT80X settingSet)
        {
            m_MeterConfig = (SettingSetPAT80XMeterConfig)settingSet;
        }

        #region IByteSerializer Members

        /// <summary>
        /// data must hold at least one byte; null or empty input throws rather than returning
        /// false.
        /// </summary>
        public bool Deserialize(byte[] data)
        {
            m_MeterConfig.PrinterEnabled = (data[0] & (byte)m_PrinterMask) > 0;
            m_MeterConfig.BarCodeRequired = (data[0] & (byte)m_BarCodeMask) > 0;
            // Any set bit 4 gives 10.0, otherwise 0.2, so no other current can come out.
            m_MeterConfig.IECTestCurrent = ((data[0] & (byte)m_IECTestMask) > 0) ? 10.0f : 0.2f;

            // For example, data[0] = 0x16 gives 0x16 & 0x0C = 0x04, so Un is 230, with printer on,
            // current 10.0 and barcode off.
            switch((data[0] & (byte)m_UnTypeMask))
            {
                case (byte)UnBitValue.UnBitValue_220V: m_MeterConfig.Un = 220.0f; break;
                case (byte)UnBitValue.UnBitValue_230V: m_MeterConfig.Un = 230.0f; break;
                case (byte)UnBitValue.UnBitValue_240V: m_MeterConfig.Un = 240.0f; break;
                // Code 0x0C returns false, but the printer, barcode and current fields above have
                // already been written.
                default: return false;
            }

            return true;
        }

        public byte[] Serialize()
        {
            byte[] data = new byte[1];

            if (m_MeterConfig.PrinterEnabled) data[0] |= (byte)m_PrinterMask;
            if (m_MeterConfig.BarCodeRequired) data[0] |= (byte)m_BarCodeMask;
            // This is an exact float comparison: only 10.0 sets bit 4, and any other value, 0.2
            // included, leaves it clear.
            if (m_MeterConfig.IECTestCurrent == 10.0f) data[0] |= (byte)m_IECTestMask;

            // Un is truncated to a whole number first, so 230.7 becomes 230. A value matching no
            // case leaves bits 2–3 at 00, which reads back as 220.
            switch((uint)m_MeterConfig.Un)
            {
                case 220: data[0] |= (byte)UnBitValue.UnBitValue_220V; break;
                case 230: data[0] |= (byte)UnBitValue.UnBitValue_230V; break;
                case 240: data[0] |= (byte)UnBitValue.UnBitValue_240V; break;
            }

            return data;
        }

        #endregion
    }
}
