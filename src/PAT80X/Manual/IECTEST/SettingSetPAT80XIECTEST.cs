/*
 * Holds the two elements of a manual IECTEST setting set and exposes each element's limit and
 * time, with their bounds and range formats, as flat numbered properties.
 */
using Telbetor.Common;
namespace FentaTro.PAT80X.Manual.IECTEST
{
	public class SettingSetPAT80XIECTEST : TreeNode
	{
		/// <summary>
		/// Both elements are created in Init, called from the constructor, and are not replaced
		/// afterwards within this class.
		/// </summary>
		protected SettingSetPAT80XIECTESTElement m_Element1;

		protected SettingSetPAT80XIECTESTElement m_Element2;

		public SettingSetPAT80XIECTEST()
			: base(null, "IECTEST")
		{
			Init();
		}

		/// <summary>
		/// Element 1 uses PAT80XLowRLimitRanges with PAT80XTIME1_60Ranges, element 2 uses
		/// PAT80XHighRLimitRanges with PAT80XTIME4_180Ranges, and both pass false as the last
		/// argument.
		/// </summary>
		protected void Init()
		{
			m_Element1 = new SettingSetPAT80XIECTESTElement("IECTEST_1", PAT80XRanges.PAT80XLowRLimitRanges, PAT80XRanges.PAT80XTIME1_60Ranges, false);
			m_Element2 = new SettingSetPAT80XIECTESTElement("IECTEST_2", PAT80XRanges.PAT80XHighRLimitRanges, PAT80XRanges.PAT80XTIME4_180Ranges, false);
		}

		/// <summary>
		/// Returns a new two-item array on each call, but the items are the same element objects,
		/// so changes made through them change this set.
		/// </summary>
		public SettingSetPAT80XIECTESTElement[] Element
		{
			get
			{
				return new SettingSetPAT80XIECTESTElement[2] { m_Element1, m_Element2 };
			}
		}

		/// <summary>
		/// The numbered properties only forward to m_Element1 (suffix 1) or m_Element2 (suffix 2);
		/// this class adds no checks of its own.
		/// </summary>
		public float Limit1
		{
			get
			{
				return m_Element1.Limit;
			}
			set
			{
				m_Element1.Limit = value;
			}
		}

		public float Limit1Min
		{
			get
			{
				return m_Element1.LimitMin;
			}
		}

		public float Limit1Max
		{
			get
			{
				return m_Element1.LimitMax;
			}
		}

		public NumericSettingRangeFormat[] Limit1Ranges
		{
			get
			{
				return m_Element1.LimitRanges;
			}
		}

		public byte Time1
		{
			get
			{
				return m_Element1.Time;
			}
			set
			{
				m_Element1.Time = value;
			}
		}

		public byte Time1Min
		{
			get
			{
				return m_Element1.TimeMin;
			}
		}

		public byte Time1Max
		{
			get
			{
				return m_Element1.TimeMax;
			}
		}

		public NumericSettingRangeFormat[] Time1Ranges
		{
			get
			{
				return m_Element1.TimeRanges;
			}
		}

		public float Limit2
		{
			get
			{
				return m_Element2.Limit;
			}
			set
			{
				m_Element2.Limit = value;
			}
		}

		public float Limit2Min
		{
			get
			{
				return m_Element2.LimitMin;
			}
		}

		public float Limit2Max
		{
			get
			{
				return m_Element2.LimitMax;
			}
		}

		public NumericSettingRangeFormat[] Limit2Ranges
		{
			get
			{
				return m_Element2.LimitRanges;
			}
		}

		public byte Time2
		{
			get
			{
				return m_Element2.Time;
			}
			set
			{
				m_Element2.Time = value;
			}
		}

		public byte Time2Min
		{
			get
			{
				return m_Element2.TimeMin;
			}
		}

		public byte Time2Max
		{
			get
			{
				return m_Element2.TimeMax;
			}
		}

		public NumericSettingRangeFormat[] Time2Ranges
		{
			get
			{
				return m_Element2.TimeRanges;
			}
		}
	}
}
