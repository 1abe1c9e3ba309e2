/*
 * Holds the setting set shared by derived serializers and converts its time to and from one byte.
 */
namespace FentaTro.PAT80X
{
    internal class SettingSetSerializerPAT80X
    {
        protected SettingSetPAT80X m_SettingSet;

        public SettingSetSerializerPAT80X(SettingSetPAT80X settingSet)
        {
            m_SettingSet = settingSet;
        }

        protected void DeserializeTime(byte time)
        {
            if (m_SettingSet.ValidateTime(time))
            {
                m_SettingSet.Time = time;
            }
            else
            {
                // A byte one below TimeMin marks unlimited time; for example, with TimeMin 1, a 0
                // byte sets TimeUnlimited. Any rejected byte still resets Time to TimeMin.
                if (m_SettingSet.SupportsTimeUnlimited)
                    m_SettingSet.TimeUnlimited = time == (m_SettingSet.TimeMin - 1);
                
                m_SettingSet.Time = m_SettingSet.TimeMin;
            }
        }

        protected byte[] SerializeTime()
        {
            if (m_SettingSet.SupportsTimeUnlimited)
            {
                // When unlimited, the marker is written instead of Time, so Deserialize reads it
                // back as unlimited.
                if (m_SettingSet.TimeUnlimited)
                    return new byte[] { (byte)(m_SettingSet.TimeMin - 1) };
                else
                    return new byte[] { m_SettingSet.Time };
            }
            else
            {
                return new byte[] { m_SettingSet.Time };
            }
        }
    }
}
