using System;

namespace FentaTro.PAT80X.PrinterConfig
{
    /// <summary>
    /// Printer options and label texts. The base name must stay "Printer configuration", because
    /// the XML converter matches the set by that exact string.
    /// </summary>
    public class SettingSetPAT80XPrinterConfig : SettingSetPAT80X
    {
        /// <summary>
        /// All print flags start false, so an option that is missing from the XML stays disabled.
        /// </summary>
        private bool m_PrintGlobalResult;
        private bool m_PrintCompanyName;
        private bool m_PrintTelNo;
        private bool m_PrintTestDate;
        private bool m_PrintBarCode;
        private bool m_PrintPATSerialNumber;
        /// <summary>
        /// Labels default to a single space rather than empty text. Each label allows zero to 31
        /// characters by default.
        /// </summary>
        private String m_LabelCompanyName_Line_1 = " ";
        /// <summary>
        /// The minimum and maximum lengths are only stored; the label setters do not check text
        /// against them.
        /// </summary>
        private Int32 m_LabelCompanyName_Line_1MinLength;
        private Int32 m_LabelCompanyName_Line_1MaxLength = 31;
        private String m_LabelCompanyName_Line_2 = " ";
        private Int32 m_LabelCompanyName_Line_2MinLength;
        private Int32 m_LabelCompanyName_Line_2MaxLength = 31;
        private String m_LabelTelNo = " ";
        private Int32 m_LabelTelNoMinLength;
        private Int32 m_LabelTelNoMaxLength = 31;
      
        /// <summary>
        /// No defaults are set beyond the field initialisers above.
        /// </summary>
        public SettingSetPAT80XPrinterConfig()
            : base("Printer configuration")
        {
            
        }

        /// <summary>
        /// Lower printer status bar label for PAT
        /// </summary>
        public String LabelCompanyName_Line_1 { get { return m_LabelCompanyName_Line_1; } set { m_LabelCompanyName_Line_1 = value; } }
        /// <summary>
        /// Minimum length of the company name line 1 label
        /// </summary>
        public Int32 LabelCompanyName_Line_1MinLength { get { return m_LabelCompanyName_Line_1MinLength; } set { m_LabelCompanyName_Line_1MinLength = value; } }
        /// <summary>
        /// Maximum length of the company name line 1 label
        /// </summary>
        public Int32 LabelCompanyName_Line_1MaxLength { get { return m_LabelCompanyName_Line_1MaxLength; } set { m_LabelCompanyName_Line_1MaxLength = value; } }
        /// <summary>
        /// Lower printer status bar label for PAT
        /// </summary>
        public String LabelCompanyName_Line_2 { get { return m_LabelCompanyName_Line_2; } set { m_LabelCompanyName_Line_2 = value; } }
        /// <summary>
        /// Minimum length of the company name line 2 label
        /// </summary>
        public Int32 LabelCompanyName_Line_2MinLength { get { return m_LabelCompanyName_Line_2MinLength; } set { m_LabelCompanyName_Line_2MinLength = value; } }
        /// <summary>
        /// Maximum length of the company name line 2 label
        /// </summary>
        public Int32 LabelCompanyName_Line_2MaxLength { get { return m_LabelCompanyName_Line_2MaxLength; } set { m_LabelCompanyName_Line_2MaxLength = value; } }
        /// <summary>
        /// Lower printer status bar label for PAT
        /// </summary>
        public String LabelTelNo { get { return m_LabelTelNo; } set { m_LabelTelNo = value; } }
        /// <summary>
        /// Minimum length of the phone no label
        /// </summary>
        public Int32 LabelTelNoMinLength { get { return m_LabelTelNoMinLength; } set { m_LabelTelNoMinLength = value; } }
        /// <summary>
        /// Maximum length of the phone no label
        /// </summary>
        public Int32 LabelTelNoMaxLength { get { return m_LabelTelNoMaxLength; } set { m_LabelTelNoMaxLength = value; } }
        /// <summary>
        /// Is print global measurement result allowed
        /// </summary>
        public Boolean PrintGlobalResult { get { return m_PrintGlobalResult; } set { m_PrintGlobalResult = value; } }
        /// <summary>
        /// Is print company name allowed
        /// </summary>
        public Boolean PrintCompanyName { get { return m_PrintCompanyName; } set { m_PrintCompanyName = value; } }
        /// <summary>
        /// Is print company phone no allowed
        /// </summary>
        public Boolean PrintTelNo { get { return m_PrintTelNo; } set { m_PrintTelNo = value; } }
        /// <summary>
        /// Is print test date allowed
        /// </summary>
        public Boolean PrintTestDate { get { return m_PrintTestDate; } set { m_PrintTestDate = value; } }
        /// <summary>
        /// Is print barcode information allowed
        /// </summary>
        public Boolean PrintBarCode { get { return m_PrintBarCode; } set { m_PrintBarCode = value; } }
        /// <summary>
        /// Is print PAT serial number allowed
        /// </summary>
        public Boolean PrintPATSerialNumber { get { return m_PrintPATSerialNumber; } set { m_PrintPATSerialNumber = value; } }
        
    }
}
