/*
 * Holds the four meter configuration values with validation. The IEC test current and the nominal
 * voltage accept only listed values and throw ArgumentOutOfRangeException for anything else, while
 * the printer and bar-code flags take any bool. The constructor names the set Meter configuration,
 * which is the name the XML converter checks for, and sets it to 0.2, 220, false and false.
 */
using Telbetor.Common;
using System;

namespace FentaTro.PAT80X.MeterConfig
{
    /// <summary>
    /// Represents setting set for PAT80X meter
    /// </summary>
    public class SettingSetPAT80XMeterConfig : SettingSetPAT80X
    {
        #region construction

        public SettingSetPAT80XMeterConfig()
            : base("Meter configuration")
        {
            // Assigning through the properties, not the fields, runs the same checks as any later
            // write, and these starting values pass them.
            this.IECTestCurrent = 0.2f;
            this.Un = 220.0f;
            this.PrinterEnabled = false;
            this.BarCodeRequired = false;
        }

        #endregion

        #region public methods

        // members

        protected float m_IECTestCurrent;
        public float IECTestCurrent
        {
            get
            {
                return this.m_IECTestCurrent;
            }
            set
            {
                // This uses exact float equality: 10 and 0.2 are accepted, while 0.20001 throws
                // and leaves the previous value in place.
                if (value == 10.0f || value == 0.2f)
                {
                    this.m_IECTestCurrent = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Only 10.0 & 0.2 values of IEC test current are valid!");
                }
            }
        }

        protected float m_Un;
        public float Un
        {
            get
            {
                return this.m_Un;
            }
            set
            {
                // Only three voltages pass. A value of 225 throws, and m_Un keeps its earlier
                // value.
                if (value == 220.0f || value == 230.0f || value == 240.0f)
                {
                    this.m_Un = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Only 220.0, 230.0 & 240.0 values of Un are valid!");
                }
            }
        }

        protected bool m_PrinterEnabled;
        /// <summary>
        /// This flag and BarCodeRequired are not validated, and the XML converter sets them from
        /// string comparisons.
        /// </summary>
        public bool PrinterEnabled
        {
            get
            {
                return this.m_PrinterEnabled;
            }
            set
            {
                this.m_PrinterEnabled = value;
            }
        }

        protected bool m_BarCodeRequired;
        public bool BarCodeRequired
        {
            get
            {
                return this.m_BarCodeRequired;
            }
            set
            {
                this.m_BarCodeRequired = value;
            }
        }

        #endregion
    }
}
