namespace FentaTro.PAT80X.AutoTest.UR
{
    /// <summary>
    /// Contains auto-test UR settings - similar to manual one but there is no unlimited time
    /// </summary>
    public class SettingSetPAT80XUR : Manual.UR.SettingSetPAT80XUR
    {
        /// <summary>
        /// The base constructor runs first, so the assignment below overrides its unlimited-time
        /// setting.
        /// </summary>
        public SettingSetPAT80XUR() : base() 
        {
            m_SupportsTimeUnlimited = false;    //Auto-test doesn't use unlimited time
        }
    }
}
