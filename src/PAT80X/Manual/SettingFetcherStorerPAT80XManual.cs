using System;
using System.Collections.Generic;
using System.IO;
using Telbetor.Common;
using FentaTro.PAT80X.Common.RPE;

namespace FentaTro.PAT80X.Manual
{
    /// <summary>
    /// Reads and writes the whole manual settings block in one exchange. Slot i of the type,
    /// serializer, size and offset arrays refers to the same setting set, in the order RPE, RISO,
    /// RISO3x, ISUB, IPE, IDELTA, IT, IL, IP, UR, UP, POWER, IECTEST. The manual XML converter uses
    /// the same slots.
    /// </summary>
    class SettingFetcherStorerPAT80XManual : ISettingFetcher, IDataFetcher,
                                             ISettingStorer, IDataStorer
    {
        bool m_DevicePAT806;
        protected ISerialPort m_SerialPort;
        protected Query.SimpleQueryDelegate m_Query;

        #region PAT80X

        #region РПЕ
        protected int RPE_SETTING_SET_SIZE;
        protected int RISO_SETTING_SET_SIZE;
        protected int RISO3X_SETTING_SET_SIZE;
        protected int ISUB_SETTING_SET_SIZE;
        protected int IPE_SETTING_SET_SIZE;
        protected int IDELTA_SETTING_SET_SIZE;
        protected int IT_SETTING_SET_SIZE;
        protected int IL_SETTING_SET_SIZE;
        protected int IP_SETTING_SET_SIZE;
        protected int UR_SETTING_SET_SIZE;
        protected int UP_SETTING_SET_SIZE;
        protected int POWER_SETTING_SET_SIZE;
        protected int IECTEST_SETTING_SET_SIZE;

        protected int RPE_SETTING_SET_OFFSET;
        protected int RISO_SETTING_SET_OFFSET;
        protected int RISO3X_SETTING_SET_OFFSET;
        protected int ISUB_SETTING_SET_OFFSET;
        protected int IPE_SETTING_SET_OFFSET;
        protected int IDELTA_SETTING_SET_OFFSET;
        protected int IT_SETTING_SET_OFFSET;
        protected int IL_SETTING_SET_OFFSET;
        protected int IP_SETTING_SET_OFFSET;
        protected int UR_SETTING_SET_OFFSET;
        protected int UP_SETTING_SET_OFFSET;
        protected int POWER_SETTING_SET_OFFSET;
        protected int IECTEST_SETTING_SET_OFFSET;

        protected int MANUAL_SETTINGS_SIZE;
        #endregion
        #endregion

        protected int[] m_SettingSetSize;
        protected int[] m_SettingSetOffset;

        protected System.Type[] ManualSettingSetType = new System.Type[] { typeof(FentaTro.PAT80X.Manual.RPE.SettingSetPAT80XRPE), 
                            typeof(FentaTro.PAT80X.Manual.RISO.SettingSetPAT80XRISO), typeof(FentaTro.PAT80X.Manual.RISO3x.SettingSetPAT80XRISO3x), 
                            typeof(FentaTro.PAT80X.Manual.ISUB.SettingSetPAT80XISUB), typeof(FentaTro.PAT80X.Manual.IPE.SettingSetPAT80XIPE), 
                            typeof(FentaTro.PAT80X.Manual.IDELTA.SettingSetPAT80XIDELTA), typeof(FentaTro.PAT80X.Manual.IT.SettingSetPAT80XIT), 
                            typeof(FentaTro.PAT80X.Manual.IL.SettingSetPAT80XIL), typeof(FentaTro.PAT80X.Manual.IP.SettingSetPAT80XIP), 
                            typeof(FentaTro.PAT80X.Manual.UR.SettingSetPAT80XUR), typeof(FentaTro.PAT80X.Manual.UP.SettingSetPAT80XUP), 
                            typeof(FentaTro.PAT80X.Manual.POWER.SettingSetPAT80XPOWER), typeof(FentaTro.PAT80X.Manual.IECTEST.SettingSetPAT80XIECTEST)};
        protected System.Type[] ManualSettingSetSerializerType = new System.Type[] { typeof(FentaTro.PAT80X.Manual.RPE.SettingSetSerializerPAT80XRPE), 
                            typeof(FentaTro.PAT80X.Manual.RISO.SettingSetSerializerPAT80XRISO), typeof(FentaTro.PAT80X.Manual.RISO3x.SettingSetSerializerPAT80XRISO3x), 
                            typeof(FentaTro.PAT80X.Manual.ISUB.SettingSetSerializerPAT80XISUB), typeof(FentaTro.PAT80X.Manual.IPE.SettingSetSerializerPAT80XIPE), 
                            typeof(FentaTro.PAT80X.Manual.IDELTA.SettingSetSerializerPAT80XIDELTA), typeof(FentaTro.PAT80X.Manual.IT.SettingSetSerializerPAT80XIT), 
                            typeof(FentaTro.PAT80X.Manual.IL.SettingSetSerializerPAT80XIL), typeof(FentaTro.PAT80X.Manual.IP.SettingSetSerializerPAT80XIP), 
                            typeof(FentaTro.PAT80X.Manual.UR.SettingSetSerializerPAT80XUR), typeof(FentaTro.PAT80X.Manual.UP.SettingSetSerializerPAT80XUP), 
                            typeof(FentaTro.PAT80X.Manual.POWER.SettingSetSerializerPAT80XPOWER), typeof(FentaTro.PAT80X.Manual.IECTEST.SettingSetSerializerPAT80XIECTEST)};

        /// <summary>
        /// Init must run here, because every fetch and store reads the size and offset tables it
        /// fills.
        /// </summary>
        public SettingFetcherStorerPAT80XManual(ISerialPort serialPort, Query.SimpleQueryDelegate query, bool devicePAT806)
        {
            m_SerialPort = serialPort;
            m_Query = query;

            m_DevicePAT806 = devicePAT806;

            Init();
        }

        #region ISettingFetcher Members

        public ITreeNode FetchSettings()
        {
            TreeNode[] setting_sets = null;

            if (m_DevicePAT806)
            {
                setting_sets = new TreeNode[13];//*13 manual setting sets in pat806
            }
            else
            {
                setting_sets = new TreeNode[13];//*13 manual setting sets in pat80x
            }            

            byte[] data = ReadManualSettingsData();

            if (data != null)
            {
                // A one-byte reply is treated as no settings and yields null. A null reply instead
                // yields a tree whose children are all null.
                if (data.Length == 1)
                {
                    return null;
                }

                for (int i = 0; i < m_SettingSetSize.Length; i++)
                {
                    int size = m_SettingSetSize[i];
                    int index = m_SettingSetOffset[i];

                    //This condition is needed because devices other than PAT806
                    //don't support some settings from above, and therefore they
                    //are missing from the serial answer. Hence that Deserialize
                    //functions can't find such settings.
                    if (m_DevicePAT806 ||
                        (!m_DevicePAT806 && i != 2 && i != 8 && i != 9 && i != 10 && i != 7))
                    {
                        // On PAT806 this runs for all 13 sets. On other devices it runs for all
                        // but RISO3x, IL, IP, UR and UP, whose slots stay null.
                        byte[] manual = new byte[size];

                        Array.Copy(data, index, manual, 0, size);

                        System.Reflection.ConstructorInfo cnstructorInfo =
                            ManualSettingSetType[i].GetConstructor(Type.EmptyTypes);
                        // The node is stored before Deserialize runs, so if deserialization
                        // throws, the slot keeps a default-constructed set. Only a failing
                        // constructor leaves the slot null. Exceptions are not passed on.
                        try
                        {
                            setting_sets[i] = cnstructorInfo.Invoke(null) as TreeNode;
                            ((IByteSerializer)(ManualSettingSetSerializerType[i].
                             GetConstructor(new Type[] { ManualSettingSetType[i] }).
                             Invoke(new object[] { setting_sets[i] }))).Deserialize(manual);
                        }
                        catch (Exception) { }
                    }

                }
            }

            TreeNode output = new TreeNode(setting_sets, "Manual settings");

            return output;
        }

        #endregion

        #region ISettingStorer Members

        /// <summary>
        /// Serializes the children in slot order and sends them as one block. Null children add no
        /// bytes, so the total must equal MANUAL_SETTINGS_SIZE exactly. On a non-PAT806 device the
        /// RISO3x, IL, IP, UR and UP slots must be null to reach 0x38 (56) bytes. On any size
        /// mismatch nothing is sent and false is returned.
        /// </summary>
        public bool StoreSettings(ITreeNode tree)
        {
            if ((tree as TreeNode).Name == "Manual settings")
            {
                List<byte> data = new List<byte>();
                for (int i = 0; i < tree.ChildNodes.Length; i++)
                {
                    TreeNode child = tree.ChildNodes[i] as TreeNode;
                    if (child != null)
                    {
                        // The serializer is chosen by position, so a child whose type does not
                        // match its slot makes Invoke throw.
                        System.Reflection.ConstructorInfo  cnstructorInfo = 
                        ManualSettingSetSerializerType[i].GetConstructor(new Type[] { ManualSettingSetType[i] });

                        byte[] settingSetData = ((IByteSerializer)(cnstructorInfo.
                            Invoke(new object[] { child }))).Serialize();
                        data.AddRange(settingSetData);
                    }
                }
                if (data.Count == MANUAL_SETTINGS_SIZE)
                {
                    byte[] error = WriteManualSettingsData(data.ToArray());
                    // A null reply, or one whose first byte is 0x21, counts as failure.
                    if (error != null && error[0] != 0x21)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion

        #region IDataFetcher Members

        /// <summary>
        /// The read request is the single byte 'H' with a CRC appended by Crc.Add. The expected
        /// reply lengths passed to the query grow with MANUAL_SETTINGS_SIZE.
        /// </summary>
        protected byte[] ReadManualSettingsData()
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            
            writer.Write((byte)'H');
            
            byte[] commandData = stream.ToArray();     
            
            return m_Query(m_SerialPort,
                    Crc.Add(commandData), new int[] { 3, MANUAL_SETTINGS_SIZE + 2 }, true);
        }

        /// <summary>
        /// The write request is 'h', followed by the full settings block, then the CRC.
        /// </summary>
        protected byte[] WriteManualSettingsData(byte[] data)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);

            writer.Write((byte)'h');
            writer.Write(data);

            byte[] commandData = stream.ToArray();

            return m_Query(m_SerialPort,
                    Crc.Add(commandData), new int[] { 3 }, true);
        }

        #endregion

        /// <summary>
        /// Fills sizes and offsets for the device type. Each offset is the previous offset plus the
        /// previous size, so on PAT806 the sets start at 0, 8, 16, 32, 38, 44, 50, 56, 62, 68, 74,
        /// 80 and 86, ending at 96 = 0x60.
        /// </summary>
        protected void Init()
        {
            if (m_DevicePAT806)
            {
                MANUAL_SETTINGS_SIZE = 0x60;

                RPE_SETTING_SET_SIZE = 8;
                RISO_SETTING_SET_SIZE = 8;
                RISO3X_SETTING_SET_SIZE = 16;
                ISUB_SETTING_SET_SIZE = 6;
                IPE_SETTING_SET_SIZE = 6;
                IDELTA_SETTING_SET_SIZE = 6;
                IT_SETTING_SET_SIZE = 6;
                IL_SETTING_SET_SIZE = 6;
                IP_SETTING_SET_SIZE = 6;
                UR_SETTING_SET_SIZE = 6;
                UP_SETTING_SET_SIZE = 6;
                POWER_SETTING_SET_SIZE = 6;
                IECTEST_SETTING_SET_SIZE = 10;

                RPE_SETTING_SET_OFFSET = 0;
                RISO_SETTING_SET_OFFSET = RPE_SETTING_SET_OFFSET + RPE_SETTING_SET_SIZE;
                RISO3X_SETTING_SET_OFFSET = RISO_SETTING_SET_OFFSET + RISO_SETTING_SET_SIZE;
                ISUB_SETTING_SET_OFFSET = RISO3X_SETTING_SET_OFFSET + RISO3X_SETTING_SET_SIZE;
                IPE_SETTING_SET_OFFSET = ISUB_SETTING_SET_OFFSET + ISUB_SETTING_SET_SIZE;
                IDELTA_SETTING_SET_OFFSET = IPE_SETTING_SET_OFFSET + IPE_SETTING_SET_SIZE;
                IT_SETTING_SET_OFFSET = IDELTA_SETTING_SET_OFFSET + IDELTA_SETTING_SET_SIZE;
                IL_SETTING_SET_OFFSET = IT_SETTING_SET_OFFSET + IT_SETTING_SET_SIZE;
                IP_SETTING_SET_OFFSET = IL_SETTING_SET_OFFSET + IL_SETTING_SET_SIZE;
                UR_SETTING_SET_OFFSET = IP_SETTING_SET_OFFSET + IP_SETTING_SET_SIZE;
                UP_SETTING_SET_OFFSET = UR_SETTING_SET_OFFSET + UR_SETTING_SET_SIZE;
                POWER_SETTING_SET_OFFSET = UP_SETTING_SET_OFFSET + UP_SETTING_SET_SIZE;
                IECTEST_SETTING_SET_OFFSET = POWER_SETTING_SET_OFFSET + POWER_SETTING_SET_SIZE;
            }
            else
            {
                // Without RISO3x, IL, IP, UR and UP, the sets start at RPE 0, RISO 8, ISUB 16, IPE
                // 22, IDELTA 28, IT 34, POWER 40 and IECTEST 46, ending at 56 = 0x38. Any size
                // change here must be matched in MANUAL_SETTINGS_SIZE.
                MANUAL_SETTINGS_SIZE = 0x38;

                RPE_SETTING_SET_SIZE = 8;
                RISO_SETTING_SET_SIZE = 8;
                ISUB_SETTING_SET_SIZE = 6;
                IPE_SETTING_SET_SIZE = 6;
                IDELTA_SETTING_SET_SIZE = 6;
                IT_SETTING_SET_SIZE = 6;
                POWER_SETTING_SET_SIZE = 6;
                IECTEST_SETTING_SET_SIZE = 10;

                // These sets are absent from the device reply. IP is never assigned in this
                // branch, so its size and offset stay at the field default of 0.
                RISO3X_SETTING_SET_SIZE = 0;
                IL_SETTING_SET_SIZE = 0;
                UR_SETTING_SET_SIZE = 0;
                UP_SETTING_SET_SIZE = 0;

                RPE_SETTING_SET_OFFSET = 0;
                RISO_SETTING_SET_OFFSET = RPE_SETTING_SET_OFFSET + RPE_SETTING_SET_SIZE;
                ISUB_SETTING_SET_OFFSET = RISO_SETTING_SET_OFFSET + RISO_SETTING_SET_SIZE;
                IPE_SETTING_SET_OFFSET = ISUB_SETTING_SET_OFFSET + ISUB_SETTING_SET_SIZE;
                IDELTA_SETTING_SET_OFFSET = IPE_SETTING_SET_OFFSET + IPE_SETTING_SET_SIZE;
                IT_SETTING_SET_OFFSET = IDELTA_SETTING_SET_OFFSET + IDELTA_SETTING_SET_SIZE;

                POWER_SETTING_SET_OFFSET = IT_SETTING_SET_OFFSET + IT_SETTING_SET_SIZE;
                IECTEST_SETTING_SET_OFFSET = POWER_SETTING_SET_OFFSET + POWER_SETTING_SET_SIZE;

                RISO3X_SETTING_SET_OFFSET = IL_SETTING_SET_OFFSET = UR_SETTING_SET_OFFSET 
                    = UP_SETTING_SET_OFFSET = 0;
            }

            // The order must match ManualSettingSetType and ManualSettingSetSerializerType, since
            // all four arrays are indexed by the same i.
            m_SettingSetSize = new int[] {RPE_SETTING_SET_SIZE, 
                    RISO_SETTING_SET_SIZE, RISO3X_SETTING_SET_SIZE, 
                    ISUB_SETTING_SET_SIZE, IPE_SETTING_SET_SIZE,  
                    IDELTA_SETTING_SET_SIZE, IT_SETTING_SET_SIZE, IL_SETTING_SET_SIZE, 
                    IP_SETTING_SET_SIZE, UR_SETTING_SET_SIZE, UP_SETTING_SET_SIZE, 
                    POWER_SETTING_SET_SIZE, IECTEST_SETTING_SET_SIZE};

            m_SettingSetOffset = new int[] {RPE_SETTING_SET_OFFSET, 
                    RISO_SETTING_SET_OFFSET, RISO3X_SETTING_SET_OFFSET, 
                    ISUB_SETTING_SET_OFFSET, IPE_SETTING_SET_OFFSET, IDELTA_SETTING_SET_OFFSET, 
                    IT_SETTING_SET_OFFSET, IL_SETTING_SET_OFFSET, IP_SETTING_SET_OFFSET, 
                    UR_SETTING_SET_OFFSET, UP_SETTING_SET_OFFSET, POWER_SETTING_SET_OFFSET, 
                    IECTEST_SETTING_SET_OFFSET};
        }
    }
}
