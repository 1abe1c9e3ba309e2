/*
 * Holds the test settings for several measurement types as tree nodes and converts them to and
 * from device byte frames. The base model keeps a byte time that is checked against an ordered
 * range table, and a subclass adds a float limit. Each checked setter replaces an out-of-range
 * value with the range minimum instead of rejecting it. For each type, a Manual serializer writes
 * a frame with reserved leading bytes, and an AutoTest serializer derived from it overrides both
 * methods to drop those bytes and move the fields forward. Converters build AutoTest models from
 * named XML numeric settings through the same checked setters.
 */
using System;
using System.Collections.Generic;
using Telbetor.Common;
using FentaTro.SettingsXmlModel;

namespace FentaTro.PAT80X
{
    #region Base

    /// <summary>
    /// Base model with a byte time and an optional unlimited flag. Subclasses must fill
    /// m_TimeRanges and m_SupportsTimeUnlimited, because the min/max getters and the flag setter
    /// read them.
    /// </summary>
    public class SettingSetPAT80X : ActivableTreeNode
    {
        protected byte m_Time;
        protected bool m_TimeUnlimited;
        /// <summary>
        /// The range table must be ordered from low to high: TimeMin comes from its first entry and
        /// TimeMax from its last.
        /// </summary>
        protected NumericSettingRangeFormat[] m_TimeRanges;
        protected bool m_SupportsTimeUnlimited;
       

        public SettingSetPAT80X(string name) : base(null, name) { }

        #region Time

        public byte Time
        {
            get { return m_Time; }
            // Out-of-range values are replaced rather than clamped. With ranges spanning 6 to 60,
            // setting 70 stores 6, not 60.
            set
            {
                if (ValidateTime(value))
                {
                    m_Time = value;
                }
                else
                {
                    m_Time = TimeMin;
                }
            }
        }
        /// <summary>
        /// The float minimum is cast to byte, which drops any fraction. With no range table the
        /// result is 0.
        /// </summary>
        public byte TimeMin
        {
            get { return (byte)GetMin(m_TimeRanges); }
        }
        public byte TimeMax
        {
            get { return (byte)GetMax(m_TimeRanges); }
        }
        public bool TimeUnlimited
        {
            get { return m_TimeUnlimited; }
            // Writes are ignored while SupportsTimeUnlimited is false, so the flag keeps its
            // earlier value.
            set
            {
                if (SupportsTimeUnlimited)
                {
                    m_TimeUnlimited = value;
                }
            }
        }
        /// <summary>
        /// Returns the stored array reference itself, so changing its entries changes TimeMin,
        /// TimeMax and validation for this node.
        /// </summary>
        public NumericSettingRangeFormat[] TimeRanges
        {
            get { return m_TimeRanges; }
        }
        public bool SupportsTimeUnlimited
        {
            get { return m_SupportsTimeUnlimited; }
        }

        /// <summary>
        /// Both bounds are inclusive, so TimeMin and TimeMax themselves pass.
        /// </summary>
        public bool ValidateTime(byte time)
        {
            return time < TimeMin || time > TimeMax ? false : true;
        }

        #endregion

        /// <summary>
        /// Reads only the first entry. A null table yields 0, while a non-null table must have at
        /// least one element.
        /// </summary>
        protected float GetMin(NumericSettingRangeFormat[] ranges)
        {
            if (ranges != null) return ranges[0].MinValue;
            else return 0;
        }
        /// <summary>
        /// Reads the last entry's MaxValue. A null table yields 0, and because the minimum is then
        /// also 0, only 0 validates.
        /// </summary>
        protected float GetMax(NumericSettingRangeFormat[] ranges)
        {
            if (ranges != null) return ranges[ranges.Length - 1].MaxValue;
            else return 0;
        }
    }

    /// <summary>
    /// Adds a float limit that follows the same replace-with-minimum rule as Time. Subclasses must
    /// set m_LimitRanges.
    /// </summary>
    public class SettingSetPAT80XLimited : SettingSetPAT80X
    {
        protected float m_Limit;
        protected NumericSettingRangeFormat[] m_LimitRanges;

        public SettingSetPAT80XLimited(string name) : base(name) { }

        #region Limit

        public float Limit
        {
            get { return m_Limit; }
            // A rejected value becomes LimitMin. For example, with ranges from 0.5 to 20, setting
            // 25 stores 0.5.
            set
            {
                if (ValidateLimit(value))
                {
                    m_Limit = value;
                }
                else
                {
                    m_Limit = LimitMin;
                }
            }
        }
        /// <summary>
        /// With no limit table, both LimitMin and LimitMax are 0.
        /// </summary>
        public float LimitMin
        {
            get { return GetMin(m_LimitRanges); }
        }
        public float LimitMax
        {
            get { return GetMax(m_LimitRanges); }
        }
        public NumericSettingRangeFormat[] LimitRanges
        {
            get { return m_LimitRanges; }
        }

        public bool ValidateLimit(float limit)
        {
            return limit < LimitMin || limit > LimitMax ? false : true;
        }

        #endregion
    }

    #endregion
}
namespace FentaTro.PAT80X.Manual.IL
{
    /// <summary>
    /// Manual IL model. Its constructor calls Init, so each new instance starts at the minimum
    /// limit and time.
    /// </summary>
    public class SettingSetPAT80XIL : SettingSetPAT80XLimited
    {
        public SettingSetPAT80XIL() : base("IL")
        {
            Init();
        }

        /// <summary>
        /// Order matters here: each range table is assigned before its value is read from LimitMin
        /// or TimeMin, because those getters read the table. The fields are written directly,
        /// bypassing the setters, and calling Init again resets both values.
        /// </summary>
        public void Init()
        {
            m_LimitRanges = PAT80XRanges.PAT80XILLimitRanges;
            m_Limit = LimitMin;

            m_TimeRanges = PAT80XRanges.PAT80XTIME6_60Ranges;
            m_SupportsTimeUnlimited = false;
            m_Time = TimeMin;
        }

    }

    #region Serializers

    /// <summary>
    /// Manual IL frame layout: two reserved bytes, the limit, the time, then one reserved byte.
    /// </summary>
    internal class SettingSetSerializerPAT80XIL : SettingSetSerializerPAT80XLimited, IByteSerializer
    {
        public SettingSetSerializerPAT80XIL(SettingSetPAT80XIL settingSet)
            : base(settingSet)
        {
            // These inherited fields are set in the constructor so they are in place before any
            // Serialize or Deserialize call. IL and IP use 0.0001; IPE, ISUB and IT use 0.00001.
            m_LimitSerializationMultiplier = 0.0001F;

            m_LimitDefaultValue = settingSet.LimitMin;
        }

        /// <summary>
        /// Returns false only for a null array; any other array gives true.
        /// </summary>
        public virtual bool Deserialize(byte[] data)
        {
            if (data == null)
                return false;

            // The limit is the 16-bit unsigned value at bytes 2–3 in platform byte order, and the
            // time is the byte at index 4. An array that is too short makes BitConverter or the
            // indexer throw.
            DeserializeLimit(BitConverter.ToUInt16(data, 2));

            DeserializeTime(data[4]);

            return true;
        }
        public virtual byte[] Serialize()
        {
            List<byte> list = new List<byte>();

            // These leading bytes keep the limit at index 2, which is where Deserialize reads it.
            list.AddRange(new byte[2]);   // rezerwowe

            list.AddRange(SerializeLimit());
            list.AddRange(SerializeTime());

            list.AddRange(new byte[1]);   // ostatnie bajty rezerwowe

            return list.ToArray();
        }
    }

    #endregion

}
namespace FentaTro.PAT80X.AutoTest.IL
{
    using Telbetor.Common;
    using FentaTro.SettingsXmlModel;
    using FentaTro.PAT80X.Manual.IL;
    using System;

    #region tree model

    /// <summary>
    /// AutoTest IL model. The base constructor runs Init first, so this assignment comes after the
    /// range tables and values are loaded.
    /// </summary>
    public class SettingSetPAT80XIL : Manual.IL.SettingSetPAT80XIL
    {
        public SettingSetPAT80XIL()
        {
            m_SupportsTimeUnlimited = false;
        }
    }

    #endregion


    #region Serializers

    /// <summary>
    /// AutoTest IL frame: the same fields as the manual frame without the two leading reserved
    /// bytes.
    /// </summary>
    internal class SettingSetSerializerPAT80XIL : Manual.IL.SettingSetSerializerPAT80XIL
    {
        public SettingSetSerializerPAT80XIL(SettingSetPAT80XIL settingSet)
            : base(settingSet)
        {
        }

        public override bool Deserialize(byte[] data)
        {
            if (data == null)
                return false;

            // The limit is read from bytes 0–1 and the time from byte 2, matching the order
            // Serialize writes below.
            DeserializeLimit(BitConverter.ToUInt16(data, 0));

            DeserializeTime(data[2]);

            return true;
        }
        public override byte[] Serialize()
        {
            List<byte> list = new List<byte>();

            list.AddRange(SerializeLimit());
            list.AddRange(SerializeTime());

            // A trailing zero byte, in the place of the manual frame's final reserved byte.
            list.Add(0);

            return list.ToArray();
        }

    }

    #endregion

    /// <summary>
    /// Builds an AutoTest IL model only from an XML set named exactly IL. A null set or any other
    /// name yields null.
    /// </summary>
    internal class SettingXmlModelToPAT80XAutoTestILConverter
    {
        public static ITreeNode ConvertXmlModelToAutoTestILSettings(SettingSet settingSet)
        {
            if (settingSet != null && settingSet.Name == "IL")
            {
                // Inside this namespace the name resolves to the AutoTest IL model, not the Manual
                // one brought in by the using directive.
                SettingSetPAT80XIL s = new SettingSetPAT80XIL();

                foreach (NumericSetting ns in settingSet.NumericSettings)
                {
                    switch (ns.Name)
                    {
                        case "Limit":
                            s.Limit = ns.BaseValue;
                            break;

                        case "Time":
                            s.Time = (byte)ns.BaseValue;
                            break;

                        default:
                            throw new System.ArgumentOutOfRangeException("Bad manual IL numeric setting name! -> " + ns.Name);
                    }
                }

                return s;
            }
            else
            {
                return null;
            }
        }
    }
}
namespace FentaTro.PAT80X.Manual.IPE
{
    #region serializers

    /// <summary>
    /// Manual IPE frame: the same layout as IL, with a limit multiplier ten times smaller.
    /// </summary>
    internal class SettingSetSerializerPAT80XIPE : SettingSetSerializerPAT80XLimited, IByteSerializer
    {
        public SettingSetSerializerPAT80XIPE(SettingSetPAT80XIPE settingSet)
            : base(settingSet)
        {
            m_LimitSerializationMultiplier = 0.00001F;

            m_LimitDefaultValue = settingSet.LimitMin;
        }

        public virtual bool Deserialize(byte[] data)
        {
            if (data == null)
                return false;

            // Same positions as IL: the limit at bytes 2–3 and the time at index 4.
            DeserializeLimit(BitConverter.ToUInt16(data, 2));

            DeserializeTime(data[4]);

            return true;
        }
        public virtual byte[] Serialize()
        {
            List<byte> list = new List<byte>();

            list.AddRange(new byte[2]);

            list.AddRange(SerializeLimit());
            list.AddRange(SerializeTime());

            list.AddRange(new byte[1]);

            return list.ToArray();
        }
    }

    #endregion

}
namespace FentaTro.PAT80X.AutoTest.IPE
{
    using Telbetor.Common;

    #region serializer

    /// <summary>
    /// AutoTest IPE frame: the two leading reserved bytes are dropped, so the limit starts at index
    /// 0 and the time is at index 2.
    /// </summary>
    internal class SettingSetSerializerPAT80XIPE : Manual.IPE.SettingSetSerializerPAT80XIPE
    {
        public SettingSetSerializerPAT80XIPE(SettingSetPAT80XIPE settingSet) : base(settingSet) { }

        public override bool Deserialize(byte[] data)
        {
            if (data == null)
                return false;

            DeserializeLimit(BitConverter.ToUInt16(data, 0));
            
            DeserializeTime(data[2]);

            return true;

        }
        public override byte[] Serialize()
        {
            List<byte> list = new List<byte>();

            list.AddRange(SerializeLimit());
            list.AddRange(SerializeTime());

            list.Add(0);

            return list.ToArray();
        }
    }

    #endregion

}
namespace FentaTro.PAT80X.Manual.IP
{
    #region baseModel

    /// <summary>
    /// Manual IP model. It is built like IL but loads its own limit table and a different time
    /// range table.
    /// </summary>
    public class SettingSetPAT80XIP : SettingSetPAT80XLimited
    {
        public SettingSetPAT80XIP() : base("IP")
        {
            Init();
        }

        /// <summary>
        /// The same ordering rule as the IL Init applies: each table is assigned before its minimum
        /// is read.
        /// </summary>
        public void Init()
        {
            m_LimitRanges = PAT80XRanges.PAT80XIPLimitRanges;
            m_Limit = LimitMin;

            m_TimeRanges = PAT80XRanges.PAT80XTIME4_60Ranges;
            m_SupportsTimeUnlimited = false;
            m_Time = TimeMin;
        }
    }

    #endregion

    #region serializers

    /// <summary>
    /// Manual IP frame: the same layout and multiplier as IL.
    /// </summary>
    internal class SettingSetSerializerPAT80XIP : SettingSetSerializerPAT80XLimited, IByteSerializer
    {
        public SettingSetSerializerPAT80XIP(SettingSetPAT80XIP settingSet)
            : base(settingSet)
        {
            m_LimitSerializationMultiplier = 0.0001F;

            m_LimitDefaultValue = settingSet.LimitMin;
        }

        public virtual bool Deserialize(byte[] data)
        {
            if (data == null)
                return false;

            DeserializeLimit(BitConverter.ToUInt16(data, 2));

            DeserializeTime(data[4]);

            return true;
        }

        public virtual byte[] Serialize()
        {
            List<byte> list = new List<byte>();

            list.AddRange(new byte[2]);

            list.AddRange(SerializeLimit());
            list.AddRange(SerializeTime());

            list.AddRange(new byte[1]);

            return list.ToArray();
        }
    }

    #endregion

}

namespace FentaTro.PAT80X.AutoTest.IP
{
    using System;
    using Telbetor.Common;
    using FentaTro.SettingsXmlModel;

    #region tree model

    /// <summary>
    /// Construction order matches the AutoTest IL model: the base Init runs before this body.
    /// </summary>
    public class SettingSetPAT80XIP : Manual.IP.SettingSetPAT80XIP
    {
        public SettingSetPAT80XIP() 
        {
            m_SupportsTimeUnlimited = false;
        }
    }

    #endregion

    #region serializer

    /// <summary>
    /// AutoTest IP frame: the limit at bytes 0–1, the time at index 2, then a zero byte.
    /// </summary>
    internal class SettingSetSerializerPAT80XIP : Manual.IP.SettingSetSerializerPAT80XIP
    {
        public SettingSetSerializerPAT80XIP(SettingSetPAT80XIP settingSet) : base(settingSet) { }

        public override bool Deserialize(byte[] data)
        {
            if (data == null)
                return false;

            DeserializeLimit(BitConverter.ToUInt16(data, 0));
            
            DeserializeTime(data[2]);

            return true;

        }
        public override byte[] Serialize()
        {
            List<byte> list = new List<byte>();

            list.AddRange(SerializeLimit());
            list.AddRange(SerializeTime());

            list.Add(0);

            return list.ToArray();
        }
    }

    #endregion

    /// <summary>
    /// Same mapping as the IL converter, for a set named exactly IP. The name resolves to the
    /// AutoTest IP model in this namespace.
    /// </summary>
    internal class SettingXmlModelToPAT80XAutoTestIPConverter
    {
        public static ITreeNode ConvertXmlModelToAutoTestIPSettings(SettingSet settingSet)
        {
            if (settingSet != null && settingSet.Name == "IP")
            {
                SettingSetPAT80XIP s = new SettingSetPAT80XIP();

                foreach (NumericSetting ns in settingSet.NumericSettings)
                {
                    switch (ns.Name)
                    {
                        case "Limit":
                            s.Limit = ns.BaseValue;
                            break;

                        case "Time":
                            s.Time = (byte)ns.BaseValue;
                            break;

                        default:
                            throw new System.ArgumentOutOfRangeException("Bad manual IP numeric setting name! -> " + ns.Name);
                    }
                }

                return s;
            }
            else
            {
                return null;
            }
        }
    }

}
namespace FentaTro.PAT80X.Manual.ISUB
{
    #region serializers

    /// <summary>
    /// Manual ISUB frame: the same layout as IPE, including the 0.00001 multiplier.
    /// </summary>
    internal class SettingSetSerializerPAT80XISUB : SettingSetSerializerPAT80XLimited, IByteSerializer
    {
        public SettingSetSerializerPAT80XISUB(SettingSetPAT80XISUB settingSet)
            : base(settingSet)
        {
            m_LimitSerializationMultiplier = 0.00001F;

            m_LimitDefaultValue = settingSet.LimitMin;
        }

        public virtual bool Deserialize(byte[] data)
        {
            if (data == null)
                return false;

            DeserializeLimit(BitConverter.ToUInt16(data, 2));

            DeserializeTime(data[4]);

            return true;
        }
        public virtual byte[] Serialize()
        {
            List<byte> list = new List<byte>();

            list.AddRange(new byte[2]);

            list.AddRange(SerializeLimit());
            list.AddRange(SerializeTime());

            list.AddRange(new byte[1]);

            return list.ToArray();
        }
    }

    #endregion
}
namespace FentaTro.PAT80X.AutoTest.ISUB
{
    using Telbetor.Common;

    #region serializer

    /// <summary>
    /// AutoTest ISUB frame: the leading reserved bytes are dropped, moving the limit to index 0 and
    /// the time to index 2.
    /// </summary>
    internal class SettingSetSerializerPAT80XISUB : Manual.ISUB.SettingSetSerializerPAT80XISUB
    {
        public SettingSetSerializerPAT80XISUB(SettingSetPAT80XISUB settingSet) : base(settingSet) { }

        public override bool Deserialize(byte[] data)
        {
            if (data == null)
                return false;

            DeserializeLimit(BitConverter.ToUInt16(data, 0));
            
            DeserializeTime(data[2]);

            return true;

        }
        public override byte[] Serialize()
        {
            List<byte> list = new List<byte>();

            list.AddRange(SerializeLimit());
            list.AddRange(SerializeTime());

            list.Add(0);

            return list.ToArray();
        }
    }

    #endregion

}

namespace FentaTro.PAT80X.Manual.IT
{
    #region serializers

    /// <summary>
    /// Manual IT frame: the same layout and multiplier as IPE.
    /// </summary>
    internal class SettingSetSerializerPAT80XIT : SettingSetSerializerPAT80XLimited, IByteSerializer
    {
        public SettingSetSerializerPAT80XIT(SettingSetPAT80XIT settingSet)
            : base(settingSet)
        {
            m_LimitSerializationMultiplier = 0.00001F;

            m_LimitDefaultValue = settingSet.LimitMin;
        }

        public virtual bool Deserialize(byte[] data)
        {
            if (data == null)
                return false;

            DeserializeLimit(BitConverter.ToUInt16(data, 2));

            DeserializeTime(data[4]);

            return true;
        }
        public virtual byte[] Serialize()
        {
            List<byte> list = new List<byte>();

            list.AddRange(new byte[2]);

            list.AddRange(SerializeLimit());
            list.AddRange(SerializeTime());

            list.AddRange(new byte[1]);

            return list.ToArray();
        }
    }

    #endregion
}
namespace FentaTro.PAT80X.AutoTest.IT
{
    using System;
    using Telbetor.Common;

    #region serializer

    /// <summary>
    /// AutoTest IT frame: the same shortened layout as the other AutoTest limited frames.
    /// </summary>
    internal class SettingSetSerializerPAT80XIT : Manual.IT.SettingSetSerializerPAT80XIT
    {
        public SettingSetSerializerPAT80XIT(SettingSetPAT80XIT settingSet) : base(settingSet) { }

        public override bool Deserialize(byte[] data)
        {
            if (data == null)
                return false;

            DeserializeLimit(BitConverter.ToUInt16(data, 0));
            
            DeserializeTime(data[2]);

            return true;

        }
        public override byte[] Serialize()
        {
            List<byte> list = new List<byte>();

            list.AddRange(SerializeLimit());
            list.AddRange(SerializeTime());

            list.Add(0);

            return list.ToArray();
        }
    }

    #endregion

}
namespace FentaTro.PAT80X.Manual.POWER
{
    #region serializers

    /// <summary>
    /// Manual POWER frame, which has no limit: four zero bytes, the time, then one zero byte.
    /// </summary>
    internal class SettingSetSerializerPAT80XPOWER : SettingSetSerializerPAT80X, IByteSerializer
    {
        public SettingSetSerializerPAT80XPOWER(SettingSetPAT80XPOWER settingSet) : base(settingSet) { }

        public virtual bool Deserialize(byte[] data)
        {
            if (data == null)
                return false;

            // Bytes 0 to 3 are skipped; only the time at index 4 is read, the same position as in
            // the limited manual frames.
            DeserializeTime(data[4]);

            return true;
        }
        public virtual byte[] Serialize()
        {
            List<byte> list = new List<byte>();

            list.AddRange(new byte[4]);

            list.AddRange(SerializeTime());

            list.AddRange(new byte[1]);
           
            return list.ToArray();
        }
    }

    #endregion
}
namespace FentaTro.PAT80X.AutoTest.POWER
{
    using Telbetor.Common;

    #region serializer

    /// <summary>
    /// AutoTest POWER frame: two zero bytes, the time at index 2, then a zero byte.
    /// </summary>
    internal class SettingSetSerializerPAT80XPOWER : Manual.POWER.SettingSetSerializerPAT80XPOWER
    {
        public SettingSetSerializerPAT80XPOWER(SettingSetPAT80XPOWER settingSet) : base(settingSet) { }

        public override bool Deserialize(byte[] data)
        {
            if (data == null)
                return false;

            DeserializeTime(data[2]);

            return true;

        }
        public override byte[] Serialize()
        {
            List<byte> list = new List<byte>();

            // These two zero bytes fill the place the limit takes in the limited AutoTest frames,
            // which keeps the time at index 2.
            list.AddRange(new byte[2]);

            list.AddRange(SerializeTime());
            list.Add(0);

            return list.ToArray();
        }
    }

    #endregion

}

namespace FentaTro.PAT80X.Manual.RISO3x
{
    #region baseModel

    /// <summary>
    /// RISO3x model: three elements that share identical limit and time range tables, plus one
    /// nominal voltage. The LnPe, LnS and PeS properties forward to elements 1, 2 and 3.
    /// </summary>
    public class SettingSetPAT80XRISO3x : ActivableTreeNode
    {
        protected SettingSetPAT80XRISO3xElement m_Element1;
        protected SettingSetPAT80XRISO3xElement m_Element2;
        protected SettingSetPAT80XRISO3xElement m_Element3;

        protected float m_Unom;
        /// <summary>
        /// Assigned by the field initializer, which runs before any constructor body.
        /// </summary>
        protected NumericSettingRangeFormat[] m_UnomRanges = PAT80XRanges.PAT80XUNOMRanges;

        /// <summary>
        /// The parameterless constructor allows unlimited time on every element; the AutoTest model
        /// passes false instead.
        /// </summary>
        public SettingSetPAT80XRISO3x() : base(null, "RISO3x")
        {
            Init(true);
        }
        public SettingSetPAT80XRISO3x(bool supportsUnlimitedTime)
            : base(null, "RISO3x")
        {
            Init(supportsUnlimitedTime);
        }

        protected void Init(bool supportsUnlimitedTime)
        {
            // The elements differ only by name. m_Unom starts at 100, one of the three accepted
            // values.
            m_Element1 = new SettingSetPAT80XRISO3xElement("Riso LnPe", PAT80XRanges.PAT80XHighRLimitRanges, PAT80XRanges.PAT80XTIME4_180Ranges, supportsUnlimitedTime);
            m_Element2 = new SettingSetPAT80XRISO3xElement("Riso LnS", PAT80XRanges.PAT80XHighRLimitRanges, PAT80XRanges.PAT80XTIME4_180Ranges, supportsUnlimitedTime);
            m_Element3 = new SettingSetPAT80XRISO3xElement("Riso PeS", PAT80XRanges.PAT80XHighRLimitRanges, PAT80XRanges.PAT80XTIME4_180Ranges, supportsUnlimitedTime);
            m_Unom = 100;
        }


        /// <summary>
        /// Builds a new three-slot array on each call, in element order 1, 2, 3. The serializer
        /// indexes it in that order.
        /// </summary>
        public SettingSetPAT80XRISO3xElement[] Element
        {
            get { SettingSetPAT80XRISO3xElement[] arr = new SettingSetPAT80XRISO3xElement[3]; arr[0] = m_Element1; arr[1] = m_Element2; arr[2] = m_Element3; return arr; }
        }

        #region LnPE

        public float LimitLnPe
        {
            get { return m_Element1.Limit; }
            set { m_Element1.Limit = value; }
        }
        public float LimitLnPeMin
        {
            get { return m_Element1.LimitMin; }
        }
        public float LimitLnPeMax
        {
            get { return m_Element1.LimitMax; }
        }
        public NumericSettingRangeFormat[] LimitLnPeRanges
        {
            get { return m_Element1.LimitRanges; }
        }

        public byte TimeLnPe
        {
            get { return m_Element1.Time; }
            set { m_Element1.Time = value; }
        }
        public bool TimeLnPeUnlimited
        {
            get { return m_Element1.TimeUnlimited; }
            set { m_Element1.TimeUnlimited = value; }
        }
        public byte TimeLnPeMin
        {
            get { return m_Element1.TimeMin; }
        }
        public byte TimeLnPeMax
        {
            get { return m_Element1.TimeMax; }
        }
        public NumericSettingRangeFormat[] TimeLnPeRange
        {
            get { return m_Element1.TimeRanges; }
        }

        #endregion

        #region LnS

        public float LimitLnS
        {
            get { return m_Element2.Limit; }
            set { m_Element2.Limit = value; }
        }
        public float LimitLnSMin
        {
            get { return m_Element2.LimitMin; }
        }
        public float LimitLnSMax
        {
            get { return m_Element2.LimitMax; }
        }
        public NumericSettingRangeFormat[] LimitLnSRanges
        {
            get { return m_Element2.LimitRanges; }
        }

        public byte TimeLnS
        {
            get { return m_Element2.Time; }
            set { m_Element2.Time = value; }
        }
        public bool TimeLnSUnlimited
        {
            get { return m_Element2.TimeUnlimited; }
            set { m_Element2.TimeUnlimited = value; }
        }
        public byte TimeLnSMin
        {
            get { return m_Element2.TimeMin; }
        }
        public byte TimeLnSMax
        {
            get { return m_Element2.TimeMax; }
        }
        public NumericSettingRangeFormat[] TimeLnSRange
        {
            get { return m_Element2.TimeRanges; }
        }

        #endregion

        #region PeS

        public float LimitPeS
        {
            get { return m_Element3.Limit; }
            set { m_Element3.Limit = value; }
        }
        public float LimitPeSMin
        {
            get { return m_Element3.LimitMin; }
        }
        public float LimitPeSMax
        {
            get { return m_Element3.LimitMax; }
        }
        public NumericSettingRangeFormat[] LimitPeSRanges
        {
            get { return m_Element3.LimitRanges; }
        }

        public byte TimePeS
        {
            get { return m_Element3.Time; }
            set { m_Element3.Time = value; }
        }
        public bool TimePeSUnlimited
        {
            get { return m_Element3.TimeUnlimited; }
            set { m_Element3.TimeUnlimited = value; }
        }
        public byte TimePeSMin
        {
            get { return m_Element3.TimeMin; }
        }
        public byte TimePeSMax
        {
            get { return m_Element3.TimeMax; }
        }
        public NumericSettingRangeFormat[] TimePeSRange
        {
            get { return m_Element3.TimeRanges; }
        }

        #endregion

        public float Unom
        {
            get { return m_Unom; }
            // Only 100, 250 and 500 are kept; any other value, such as 300, stores 100.
            set
            {
                if (ValidateUnom(value))
                {
                    m_Unom = value;
                }
                else
                {
                    m_Unom = 100;
                }
            }
        }
        public bool ValidateUnom(float unom)
        {
            // Uses exact float comparison, so 250.0001 fails.
            return unom == 100 || unom == 250 || unom == 500 ? true : false;
        }
        public NumericSettingRangeFormat[] UnomRanges
        {
            get { return m_UnomRanges; }
        }
    }

    #endregion

    #region serializers

    /// <summary>
    /// Writes the three element blocks in order, then one Unom code byte, then three zero bytes.
    /// </summary>
    internal class SettingSetSerializerPAT80XRISO3x : IByteSerializer
    {
        protected SettingSetSerializerPAT80XRISO3xElement m_Element1Serializer;
        protected SettingSetSerializerPAT80XRISO3xElement m_Element2Serializer;
        protected SettingSetSerializerPAT80XRISO3xElement m_Element3Serializer;

        protected SettingSetPAT80XRISO3x m_SettingSet;

        public SettingSetSerializerPAT80XRISO3x(SettingSetPAT80XRISO3x settingSet)
        {
            // Each element gets its own serializer, built with the same 100000 argument and a
            // distinct pair of numbers that rises by 4 per element.
            m_Element1Serializer = new SettingSetSerializerPAT80XRISO3xElement(settingSet.Element[0], 100000, 0, 2);
            m_Element2Serializer = new SettingSetSerializerPAT80XRISO3xElement(settingSet.Element[1], 100000, 4, 6);
            m_Element3Serializer = new SettingSetSerializerPAT80XRISO3xElement(settingSet.Element[2], 100000, 8, 10);

            m_SettingSet = settingSet;
        }

        /// <summary>
        /// Returns false only for null. Each element serializer receives the whole array.
        /// </summary>
        public bool Deserialize(byte[] data)
        {
            if (data == null) return false;

            m_Element1Serializer.Deserialize(data);
            m_Element2Serializer.Deserialize(data);
            m_Element3Serializer.Deserialize(data);

            // The Unom code is read from index 12 and goes through the checked setter, so an
            // unknown code ends up as 100.
            m_SettingSet.Unom = DeserializeUnom(data[12]);

            return true;
        }
        public virtual byte[] Serialize()
        {
            List<byte> list = new List<byte>();

            // Together the element blocks must fill indexes 0 to 11, so that the Unom code lands
            // at index 12, where Deserialize reads it.
            list.AddRange(m_Element1Serializer.Serialize());
            list.AddRange(m_Element2Serializer.Serialize());
            list.AddRange(m_Element3Serializer.Serialize());

            list.Add(SerializeUnom(m_SettingSet.Unom));

            // Three trailing zero bytes pad the frame after the Unom code.
            list.AddRange(new byte[1]);
            list.AddRange(new byte[1]);
            list.AddRange(new byte[1]);

            return list.ToArray();
        }

        /// <summary>
        /// Maps 100, 250 and 500 to codes 1, 2 and 3. Any other value encodes as 1, the code for
        /// 100.
        /// </summary>
        protected byte SerializeUnom(float unom)
        {
            if (unom == 100) { return 1; }
            if (unom == 250) { return 2; }
            if (unom == 500) { return 3; }
            else return 1;
        }
        /// <summary>
        /// The inverse of SerializeUnom. Codes outside 1 to 3, including 0, decode as 100, so a
        /// round trip of any unaccepted value yields 100.
        /// </summary>
        protected float DeserializeUnom(byte Unom)
        {
            switch (Unom)
            {
                case 1: return 100;
                case 2: return 250;
                case 3: return 500;
                default: return 100;
            }
        }
    }

    #endregion
}
namespace FentaTro.PAT80X.AutoTest.RISO3x
{
    #region baseModel

    /// <summary>
    /// AutoTest RISO3x model: all three elements are built with unlimited time disabled.
    /// </summary>
    public class SettingSetPAT80XRISO3x : Manual.RISO3x.SettingSetPAT80XRISO3x
    {
        public SettingSetPAT80XRISO3x() : base(false) { }

    }

    #endregion

    #region serializers

    /// <summary>
    /// Uses the manual RISO3x frame layout unchanged.
    /// </summary>
    internal class SettingSetSerializerPAT80XRISO3x : Manual.RISO3x.SettingSetSerializerPAT80XRISO3x
    {
        public SettingSetSerializerPAT80XRISO3x(SettingSetPAT80XRISO3x settingSet)
            : base(settingSet)
        {
        }
    }

    #endregion

    #region converters

    /// <summary>
    /// Maps seven named settings onto the AutoTest RISO3x model, but only for a set named exactly
    /// RISO3x; anything else returns null.
    /// </summary>
    internal class SettingXmlModelToPAT80XAutoTestRISO3xConverter
    {
        public static ITreeNode ConvertXmlModelToAutoTestRISO3xSettings(SettingSet settingSet)
        {
            if (settingSet != null && settingSet.Name == "RISO3x")
            {
                SettingSetPAT80XRISO3x s = new SettingSetPAT80XRISO3x();

                foreach (NumericSetting ns in settingSet.NumericSettings)
                {
                    switch (ns.Name)
                    {
                        case "LimitLnPe":
                            s.LimitLnPe = ns.BaseValue;
                            break;

                        case "TimeLnPe":
                            // Time values are truncated to byte before the element applies its own
                            // range check.
                            s.TimeLnPe = (byte)ns.BaseValue;
                            break;

                        case "LimitLnS":
                            s.LimitLnS = ns.BaseValue;
                            break;

                        case "TimeLnS":
                            s.TimeLnS = (byte)ns.BaseValue;
                            break;

                        case "LimitPeS":
                            s.LimitPeS = ns.BaseValue;
                            break;

                        case "TimePeS":
                            s.TimePeS = (byte)ns.BaseValue;
                            break;

                        case "Unom":
                            s.Unom = ns.BaseValue;
                            break;

                        default:
                            throw new System.ArgumentOutOfRangeException("Bad manual RISO3x numeric setting name! -> " + ns.Name);
                    }
                }

                return s;
            }
            else
            {
                return null;
            }
        }
    }

    #endregion

}
