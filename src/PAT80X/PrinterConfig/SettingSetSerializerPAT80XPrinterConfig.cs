/*
 * Maps the printer settings onto the 2048-byte configuration image. Six print flags share one
 * status byte at offset 176. Three labels are stored as windows-1250 bytes in 32-byte slots at
 * 1280, 1312 and 1344, with their lengths in single bytes at 113, 116 and 119. Deserialize reads
 * all of these from an image. Serialize patches them into a caller-supplied image in place,
 * leaving every other byte as it was, and returns that same array.
 */
using System;
using System.Text;

namespace FentaTro.PAT80X.PrinterConfig
{
    class SettingSetSerializerPAT80XPrinterConfig
    {
        const int m_PageSize = 256;
        /// <summary>
        /// The three label slots lie 32 bytes apart, matching the 32-character padding in
        /// Serialize.
        /// </summary>
        const int m_CompanyNameLine1Offset = 1280;
        const int m_CompanyNameLine2Offset = 1312;
        const int m_TelNoOffset = 1344;
        const int m_CompanyNameLine1StringLengthOffset = 113;
        const int m_CompanyNameLine2StringLengthOffset = 116;
        const int m_TelNoStringLengthOffset = 119;
        const int m_PrintStatusOffset = 176;
        /// <summary>
        /// A set bit means the item is not printed, so each flag is true when its bit is 0.
        /// </summary>
        const byte m_PrintGlobalResultMask = 0x01;
        const byte m_PrintCompanyNameMask = 0x02;
        const byte m_PrintTelNoMask = 0x04;
        const byte m_PrintTestDateMask = 0x08;
        const byte m_PrintBarCodeMask = 0x10;
        const byte m_PrintPATSerialNumberMask = 0x20;
        /// <summary>
        /// Bits 6–7 are not print flags; Serialize keeps them as read from the device.
        /// </summary>
        const byte m_PrintStatusResetMask = 0xC0;

        SettingSetPAT80XPrinterConfig m_PrinterConfig;

        static SettingSetSerializerPAT80XPrinterConfig()
        {
            // windows-1250 is given only by the code pages provider
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        public SettingSetSerializerPAT80XPrinterConfig(SettingSetPAT80X settingSet)
        {
            m_PrinterConfig = (SettingSetPAT80XPrinterConfig)settingSet;
        }

        #region IByteSerializer Members

        public bool Deserialize(byte[] data)
        {
            // data must be the full image, since fixed offsets up to 1375 are read.
            byte printStatus = data[m_PrintStatusOffset];

            // The sense is inverted. For example, status 0x05 turns global result and tel no off
            // and leaves the other four on.
            m_PrinterConfig.PrintGlobalResult = (printStatus & m_PrintGlobalResultMask) == 0;
            m_PrinterConfig.PrintCompanyName = (printStatus & m_PrintCompanyNameMask) == 0;
            m_PrinterConfig.PrintTelNo = (printStatus & m_PrintTelNoMask) == 0;
            m_PrinterConfig.PrintTestDate = (printStatus & m_PrintTestDateMask) == 0;
            m_PrinterConfig.PrintBarCode = (printStatus & m_PrintBarCodeMask) == 0;
            m_PrinterConfig.PrintPATSerialNumber = (printStatus & m_PrintPATSerialNumberMask) == 0;

            // The stored length byte decides how many bytes are decoded, so NUL padding after that
            // length is ignored.
            m_PrinterConfig.LabelCompanyName_Line_1 = Encoding.GetEncoding("windows-1250").GetString(data, m_CompanyNameLine1Offset, data[m_CompanyNameLine1StringLengthOffset]);
            m_PrinterConfig.LabelCompanyName_Line_2 = Encoding.GetEncoding("windows-1250").GetString(data, m_CompanyNameLine2Offset, data[m_CompanyNameLine2StringLengthOffset]);
            m_PrinterConfig.LabelTelNo = Encoding.GetEncoding("windows-1250").GetString(data, m_TelNoOffset, data[m_TelNoStringLengthOffset]);

            return true;
        }

        /// <summary>
        /// data must be the complete image fetched from the device, because bytes outside these
        /// fields are written back unchanged.
        /// </summary>
        public byte[] Serialize(byte[] data)
        {
            byte printStatus = data[m_PrintStatusOffset];
            // Clears bits 0–5 and keeps bits 6–7, so the flags below start from zero.
            printStatus &= m_PrintStatusResetMask;

            // A false setting sets its bit, the reverse of Deserialize. For example, only
            // PrintTestDate false gives low bits 0x08.
            if (!m_PrinterConfig.PrintGlobalResult)  printStatus |= m_PrintGlobalResultMask;
            if (!m_PrinterConfig.PrintCompanyName)   printStatus |= m_PrintCompanyNameMask;
            if (!m_PrinterConfig.PrintTelNo)         printStatus |= m_PrintTelNoMask;
            if (!m_PrinterConfig.PrintTestDate)      printStatus |= m_PrintTestDateMask;
            if (!m_PrinterConfig.PrintBarCode)        printStatus |= m_PrintBarCodeMask;
            if (!m_PrinterConfig.PrintPATSerialNumber)  printStatus |= m_PrintPATSerialNumberMask;
            data[m_PrintStatusOffset] = printStatus;

            // The character count equals the byte count because windows-1250 is a single-byte
            // encoding.
            data[m_CompanyNameLine1StringLengthOffset] = (byte)m_PrinterConfig.LabelCompanyName_Line_1.Length;
            data[m_CompanyNameLine2StringLengthOffset] = (byte)m_PrinterConfig.LabelCompanyName_Line_2.Length;
            data[m_TelNoStringLengthOffset] = (byte)m_PrinterConfig.LabelTelNo.Length;

            byte[] bytes = null;

            // PadRight fills with NUL up to 32 characters, so "Shop" becomes 4 text bytes followed
            // by 28 zero bytes, clearing any older longer text in the slot.
            bytes = Encoding.GetEncoding("windows-1250").GetBytes(m_PrinterConfig.LabelCompanyName_Line_1.PadRight(32, '\0'));
            Array.Copy(bytes, 0, data, m_CompanyNameLine1Offset, bytes.Length);

            bytes = Encoding.GetEncoding("windows-1250").GetBytes(m_PrinterConfig.LabelCompanyName_Line_2.PadRight(32, '\0'));
            Array.Copy(bytes, 0, data, m_CompanyNameLine2Offset, bytes.Length);

            bytes = Encoding.GetEncoding("windows-1250").GetBytes(m_PrinterConfig.LabelTelNo.PadRight(32, '\0'));
            Array.Copy(bytes, 0, data, m_TelNoOffset, bytes.Length);

            return data;
        }

        #endregion
    }
}
