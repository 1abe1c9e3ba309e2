namespace FentaTro.PAT80X
{
    using System;
    using Telbetor.Common;

    public class SettingsXmlGeneratorPAT80X
    {
        public static void GenerateSettings_PAT80X(SettingXmlDocument xmlDocument, Telbetor.Common.ITreeNode meterSettings, bool devicePAT806)
        {
            if (meterSettings != null)
            {
                GeneratePrinterConfiguration((Telbetor.Common.TreeNode) meterSettings.ChildNodes[0], xmlDocument);
                GenerateMeterConfiguration((Telbetor.Common.TreeNode) meterSettings.ChildNodes[1], xmlDocument);
                GenerateManualSettings((Telbetor.Common.TreeNode) meterSettings.ChildNodes[2], xmlDocument);
                GenerateAutoTestSettings((Telbetor.Common.TreeNode) meterSettings.ChildNodes[3], xmlDocument);
            }
            else
            {
                GeneratePrinterConfiguration(CreateDefaultPrinterConfiguration(), xmlDocument);
                GenerateMeterConfiguration(CreateDefaultMeterConfiguration(), xmlDocument);
                GenerateManualSettings(CreateDefaultManualSettings(devicePAT806), xmlDocument);
                GenerateAutoTestSettings(CreateDefaultAutoTestSettings(devicePAT806), xmlDocument);
            }
        }

        protected static Telbetor.Common.TreeNode CreateDefaultAutoTestSettings(bool devicePAT806)
        {
            Telbetor.Common.TreeNode[] sequences = new Telbetor.Common.TreeNode[20];
            for (int s = 0; s < sequences.Length; s++)
            {
                Telbetor.Common.TreeNode[] settingClasses = new Telbetor.Common.TreeNode[3];
                for (int c = 0; c < settingClasses.Length; c++)
                {
                    int numSettings = Enum.GetValues(typeof(FentaTro.PAT80X.AutoTest.AutoTestFunction)).Length;
                    Telbetor.Common.ActivableTreeNode[] settingSets = new Telbetor.Common.ActivableTreeNode[numSettings];
                    for (int f = 0; f < numSettings; f++)
                    {
                        Telbetor.Common.ActivableTreeNode settingSet = null;
                        switch ((FentaTro.PAT80X.AutoTest.AutoTestFunction) f)
                        {
                            case FentaTro.PAT80X.AutoTest.AutoTestFunction.RLN:
                                settingSet = new FentaTro.PAT80X.AutoTest.RLN.SettingSetPAT80XRLN();
                                break;

                            case FentaTro.PAT80X.AutoTest.AutoTestFunction.RPE:
                            {
                                FentaTro.PAT80X.AutoTest.RPE.SettingSetPAT80XRPE tmp1 = new FentaTro.PAT80X.AutoTest.RPE.SettingSetPAT80XRPE {
                                    Limit = 0.099999994f,
                                    Time = 5,
                                    Inom = FentaTro.PAT80X.Common.RPE.InomAndMethod.I_10A_3p
                                };
                                settingSet = tmp1;
                                break;
                            }
                            case FentaTro.PAT80X.AutoTest.AutoTestFunction.RISO:
                            {
                                FentaTro.PAT80X.AutoTest.RISO.SettingSetPAT80XRISO tmp2 = new FentaTro.PAT80X.AutoTest.RISO.SettingSetPAT80XRISO {
                                    Limit = 1E+06f,
                                    Time = 60,
                                    Unom = 500f
                                };
                                settingSet = tmp2;
                                break;
                            }
                            case FentaTro.PAT80X.AutoTest.AutoTestFunction.RISO3x:
                                if (devicePAT806)
                                {
                                    FentaTro.PAT80X.AutoTest.RISO3x.SettingSetPAT80XRISO3x tmp3 = new FentaTro.PAT80X.AutoTest.RISO3x.SettingSetPAT80XRISO3x {
                                        LimitLnPe = 1E+06f,
                                        TimeLnPe = 60,
                                        LimitLnS = 1E+06f,
                                        TimeLnS = 60,
                                        LimitPeS = 1E+06f,
                                        TimePeS = 60,
                                        Unom = 500f
                                    };
                                    settingSet = tmp3;
                                }
                                break;

                            case FentaTro.PAT80X.AutoTest.AutoTestFunction.ISUB:
                            {
                                FentaTro.PAT80X.AutoTest.ISUB.SettingSetPAT80XISUB tmp4 = new FentaTro.PAT80X.AutoTest.ISUB.SettingSetPAT80XISUB {
                                    Limit = 0.000100000005f,
                                    Time = 5
                                };
                                settingSet = tmp4;
                                break;
                            }
                            case FentaTro.PAT80X.AutoTest.AutoTestFunction.IPE:
                            {
                                FentaTro.PAT80X.AutoTest.IPE.SettingSetPAT80XIPE tmp5 = new FentaTro.PAT80X.AutoTest.IPE.SettingSetPAT80XIPE {
                                    Limit = 0.000100000005f,
                                    Time = 5
                                };
                                settingSet = tmp5;
                                break;
                            }
                            case FentaTro.PAT80X.AutoTest.AutoTestFunction.IDELTA:
                            {
                                FentaTro.PAT80X.AutoTest.IDELTA.SettingSetPAT80XIDELTA tmp6 = new FentaTro.PAT80X.AutoTest.IDELTA.SettingSetPAT80XIDELTA {
                                    Limit = 0.000100000005f,
                                    Time = 5
                                };
                                settingSet = tmp6;
                                break;
                            }
                            case FentaTro.PAT80X.AutoTest.AutoTestFunction.IT:
                            {
                                FentaTro.PAT80X.AutoTest.IT.SettingSetPAT80XIT tmp7 = new FentaTro.PAT80X.AutoTest.IT.SettingSetPAT80XIT {
                                    Limit = 0.000100000005f,
                                    Time = 5
                                };
                                settingSet = tmp7;
                                break;
                            }
                            case FentaTro.PAT80X.AutoTest.AutoTestFunction.IL:
                                if (devicePAT806)
                                {
                                    FentaTro.PAT80X.AutoTest.IL.SettingSetPAT80XIL tmp8 = new FentaTro.PAT80X.AutoTest.IL.SettingSetPAT80XIL {
                                        Limit = 0.010000001f,
                                        Time = 10
                                    };
                                    settingSet = tmp8;
                                }
                                break;

                            case FentaTro.PAT80X.AutoTest.AutoTestFunction.IP:
                                if (devicePAT806)
                                {
                                    FentaTro.PAT80X.AutoTest.IP.SettingSetPAT80XIP tmp9 = new FentaTro.PAT80X.AutoTest.IP.SettingSetPAT80XIP {
                                        Limit = 0.010000001f,
                                        Time = 10
                                    };
                                    settingSet = tmp9;
                                }
                                break;

                            case FentaTro.PAT80X.AutoTest.AutoTestFunction.UR:
                                if (devicePAT806)
                                {
                                    FentaTro.PAT80X.AutoTest.UR.SettingSetPAT80XUR tmp10 = new FentaTro.PAT80X.AutoTest.UR.SettingSetPAT80XUR {
                                        Limit = 48f
                                    };
                                    settingSet = tmp10;
                                }
                                break;

                            case FentaTro.PAT80X.AutoTest.AutoTestFunction.UP:
                                if (devicePAT806)
                                {
                                    FentaTro.PAT80X.AutoTest.UP.SettingSetPAT80XUP tmp11 = new FentaTro.PAT80X.AutoTest.UP.SettingSetPAT80XUP {
                                        Limit = 68f
                                    };
                                    settingSet = tmp11;
                                }
                                break;

                            case FentaTro.PAT80X.AutoTest.AutoTestFunction.POWER:
                            {
                                FentaTro.PAT80X.AutoTest.POWER.SettingSetPAT80XPOWER tmp12 = new FentaTro.PAT80X.AutoTest.POWER.SettingSetPAT80XPOWER {
                                    Time = 5
                                };
                                settingSet = tmp12;
                                break;
                            }
                        }
                        settingSets[f] = settingSet;
                    }
                    settingClasses[c] = new Telbetor.Common.TreeNode(settingSets, "Class " + (c + 1));
                }
                sequences[s] = new Telbetor.Common.TreeNode(settingClasses, "Sequence " + (s + 1));
            }
            Telbetor.Common.TreeNode result = new Telbetor.Common.TreeNode(sequences, "AutoTest settings");
            return result;
        }

        protected static Telbetor.Common.TreeNode CreateDefaultManualSettings(bool devicePAT806)
        {
            Telbetor.Common.TreeNode manualSetting = new Telbetor.Common.TreeNode(null, "Manual settings");
            int count = Enum.GetValues(typeof(FentaTro.PAT80X.Manual.ManualFunction)).Length;
            for (int i = 0; i < count; i++)
            {
                Telbetor.Common.ITreeNode settingSet = null;
                switch (((FentaTro.PAT80X.Manual.ManualFunction) i))
                {
                    case FentaTro.PAT80X.Manual.ManualFunction.RPE:
                    {
                        FentaTro.PAT80X.Manual.RPE.SettingSetPAT80XRPE tmp1 = new FentaTro.PAT80X.Manual.RPE.SettingSetPAT80XRPE {
                            Limit = 0.099999994f,
                            Time = 5,
                            Inom = FentaTro.PAT80X.Common.RPE.InomAndMethod.I_10A_3p
                        };
                        settingSet = tmp1;
                        break;
                    }
                    case FentaTro.PAT80X.Manual.ManualFunction.RISO:
                    {
                        FentaTro.PAT80X.Manual.RISO.SettingSetPAT80XRISO tmp2 = new FentaTro.PAT80X.Manual.RISO.SettingSetPAT80XRISO {
                            Limit = 1E+06f,
                            Time = 60,
                            Unom = 500f
                        };
                        settingSet = tmp2;
                        break;
                    }
                    case FentaTro.PAT80X.Manual.ManualFunction.RISO3x:
                        if (devicePAT806)
                        {
                            FentaTro.PAT80X.Manual.RISO3x.SettingSetPAT80XRISO3x tmp3 = new FentaTro.PAT80X.Manual.RISO3x.SettingSetPAT80XRISO3x {
                                LimitLnPe = 1E+06f,
                                TimeLnPe = 60,
                                LimitLnS = 1E+06f,
                                TimeLnS = 30,
                                LimitPeS = 1E+06f,
                                TimePeS = 30,
                                Unom = 500f
                            };
                            settingSet = tmp3;
                        }
                        break;

                    case FentaTro.PAT80X.Manual.ManualFunction.ISUB:
                    {
                        FentaTro.PAT80X.Manual.ISUB.SettingSetPAT80XISUB tmp4 = new FentaTro.PAT80X.Manual.ISUB.SettingSetPAT80XISUB {
                            Limit = 0.000100000005f,
                            Time = 5
                        };
                        settingSet = tmp4;
                        break;
                    }
                    case FentaTro.PAT80X.Manual.ManualFunction.IPE:
                    {
                        FentaTro.PAT80X.Manual.IPE.SettingSetPAT80XIPE tmp5 = new FentaTro.PAT80X.Manual.IPE.SettingSetPAT80XIPE {
                            Limit = 0.000100000005f,
                            Time = 5
                        };
                        settingSet = tmp5;
                        break;
                    }
                    case FentaTro.PAT80X.Manual.ManualFunction.IDELTA:
                    {
                        FentaTro.PAT80X.Manual.IDELTA.SettingSetPAT80XIDELTA tmp6 = new FentaTro.PAT80X.Manual.IDELTA.SettingSetPAT80XIDELTA {
                            Limit = 0.000100000005f,
                            Time = 5
                        };
                        settingSet = tmp6;
                        break;
                    }
                    case FentaTro.PAT80X.Manual.ManualFunction.IT:
                    {
                        FentaTro.PAT80X.Manual.IT.SettingSetPAT80XIT tmp7 = new FentaTro.PAT80X.Manual.IT.SettingSetPAT80XIT {
                            Limit = 0.000100000005f,
                            Time = 5
                        };
                        settingSet = tmp7;
                        break;
                    }
                    case FentaTro.PAT80X.Manual.ManualFunction.IL:
                        if (devicePAT806)
                        {
                            FentaTro.PAT80X.Manual.IL.SettingSetPAT80XIL tmp8 = new FentaTro.PAT80X.Manual.IL.SettingSetPAT80XIL {
                                Limit = 0.010000001f,
                                Time = 10
                            };
                            settingSet = tmp8;
                        }
                        break;

                    case FentaTro.PAT80X.Manual.ManualFunction.IP:
                        if (devicePAT806)
                        {
                            FentaTro.PAT80X.Manual.IP.SettingSetPAT80XIP tmp9 = new FentaTro.PAT80X.Manual.IP.SettingSetPAT80XIP {
                                Limit = 0.010000001f,
                                Time = 10
                            };
                            settingSet = tmp9;
                        }
                        break;

                    case FentaTro.PAT80X.Manual.ManualFunction.UR:
                        if (devicePAT806)
                        {
                            FentaTro.PAT80X.Manual.UR.SettingSetPAT80XUR tmp10 = new FentaTro.PAT80X.Manual.UR.SettingSetPAT80XUR {
                                Limit = 48f
                            };
                            settingSet = tmp10;
                        }
                        break;

                    case FentaTro.PAT80X.Manual.ManualFunction.UP:
                        if (devicePAT806)
                        {
                            FentaTro.PAT80X.Manual.UP.SettingSetPAT80XUP tmp11 = new FentaTro.PAT80X.Manual.UP.SettingSetPAT80XUP {
                                Limit = 68f
                            };
                            settingSet = tmp11;
                        }
                        break;

                    case FentaTro.PAT80X.Manual.ManualFunction.POWER:
                    {
                        FentaTro.PAT80X.Manual.POWER.SettingSetPAT80XPOWER tmp12 = new FentaTro.PAT80X.Manual.POWER.SettingSetPAT80XPOWER {
                            Time = 5
                        };
                        settingSet = tmp12;
                        break;
                    }
                    case FentaTro.PAT80X.Manual.ManualFunction.IECTEST:
                    {
                        FentaTro.PAT80X.Manual.IECTEST.SettingSetPAT80XIECTEST tmp13 = new FentaTro.PAT80X.Manual.IECTEST.SettingSetPAT80XIECTEST {
                            Limit1 = 0.099999994f,
                            Time1 = 5,
                            Limit2 = 1E+06f,
                            Time2 = 60
                        };
                        settingSet = tmp13;
                        break;
                    }
                }
                manualSetting.SetChild(i, settingSet);
            }
            return manualSetting;
        }

        protected static Telbetor.Common.TreeNode CreateDefaultMeterConfiguration()
        {
            FentaTro.PAT80X.MeterConfig.SettingSetPAT80XMeterConfig meterConfig = new FentaTro.PAT80X.MeterConfig.SettingSetPAT80XMeterConfig {
                BarCodeRequired = false,
                PrinterEnabled = false,
                Un = 230f,
                IECTestCurrent = 0.2f
            };
            Telbetor.Common.TreeNode result = new Telbetor.Common.TreeNode(new Telbetor.Common.ITreeNode[] { meterConfig }, "Meter configuration");
            return result;
        }

        protected static Telbetor.Common.TreeNode CreateDefaultPrinterConfiguration()
        {
            FentaTro.PAT80X.PrinterConfig.SettingSetPAT80XPrinterConfig printerSetting = new FentaTro.PAT80X.PrinterConfig.SettingSetPAT80XPrinterConfig {
                LabelCompanyName_Line_1 = "EXAMPLE COMPANY",
                LabelCompanyName_Line_2 = "Example Street 1",
                LabelTelNo = "Tel. +00 000 000 000",
                PrintGlobalResult = true,
                PrintCompanyName = true,
                PrintTelNo = true,
                PrintTestDate = true,
                PrintBarCode = true,
                PrintPATSerialNumber = true
            };
            Telbetor.Common.TreeNode result = new Telbetor.Common.TreeNode(new Telbetor.Common.ITreeNode[] { printerSetting }, "Printer configuration");
            return result;
        }

        protected static void GenerateAutoTestSettings(Telbetor.Common.TreeNode autoTestSettings, SettingXmlDocument xmlDocument)
        {
            if ((autoTestSettings != null) && (autoTestSettings.ChildNodes != null))
            {
                xmlDocument.AddSequenceSet(new TextWithSubscripts("AutoTest settings", null));
                for (int s = 0; s < 20; s++)
                {
                    Telbetor.Common.ITreeNode sequence = autoTestSettings.ChildNodes[s];
                    if ((sequence == null) || (sequence.ChildNodes == null))
                    {
                        throw new ArgumentNullException("[GenerateAutoTestSettings] Null sequence or sequence child nodes!");
                    }
                    xmlDocument.AddSequence(new TextWithSubscripts((s + 1).ToString(), null));
                    string[] classNames = new string[] { "I", "II", "III" };
                    for (int c = 0; c < 3; c++)
                    {
                        Telbetor.Common.ITreeNode settingClass = sequence.ChildNodes[c];
                        if ((settingClass == null) || (settingClass.ChildNodes == null))
                        {
                            throw new ArgumentNullException("[GenerateAutoTestSettings] Null settingClass or settingClass child nodes!");
                        }
                        xmlDocument.AddClass(new TextWithSubscripts(classNames[c], null));
                        if (settingClass.ChildNodes[0] != null)
                        {
                            FentaTro.PAT80X.AutoTest.RLN.SettingSetPAT80XRLN rln = (FentaTro.PAT80X.AutoTest.RLN.SettingSetPAT80XRLN) settingClass.ChildNodes[0];
                            xmlDocument.AddSettingSet(new TextWithSubscripts("RLN", null));
                            xmlDocument.AddSettingSetFlag(new TextWithSubscripts("Active", null), rln.Active ? "YES" : "NO", "YES", "NO", "", 0x4e5f);
                        }
                        if (settingClass.ChildNodes[1] != null)
                        {
                            FentaTro.PAT80X.AutoTest.RPE.SettingSetPAT80XRPE rpe = (FentaTro.PAT80X.AutoTest.RPE.SettingSetPAT80XRPE) settingClass.ChildNodes[1];
                            xmlDocument.AddSettingSet(new TextWithSubscripts("RPE", null));
                            xmlDocument.AddSettingSetFlag(new TextWithSubscripts("Active", null), rpe.Active ? "YES" : "NO", "YES", "NO", "", 0x4e3b);
                            GenerateRLimitSetting(rpe.Limit, "", PAT80XRanges.PAT80XLowRLimitRanges, xmlDocument, 0x4e3c);
                            GenerateTimeSetting(rpe.Time, PAT80XRanges.PAT80XTIME1_60Ranges, xmlDocument, 0x4e3d);
                            GenerateInomSetting(rpe.Inom, xmlDocument, 0x4e3e, 0x4e3f);
                        }
                        if (settingClass.ChildNodes[2] != null)
                        {
                            FentaTro.PAT80X.AutoTest.RISO.SettingSetPAT80XRISO riso = (FentaTro.PAT80X.AutoTest.RISO.SettingSetPAT80XRISO) settingClass.ChildNodes[2];
                            xmlDocument.AddSettingSet(new TextWithSubscripts("RISO", null));
                            xmlDocument.AddSettingSetFlag(new TextWithSubscripts("Active", null), riso.Active ? "YES" : "NO", "YES", "NO", "", 0x4e40);
                            GenerateRLimitSetting(riso.Limit, "", PAT80XRanges.PAT80XHighRLimitRanges, xmlDocument, 0x4e41);
                            GenerateTimeSetting(riso.Time, PAT80XRanges.PAT80XTIME4_180Ranges, xmlDocument, 0x4e42);
                            GenerateUnomSetting(riso.Unom, xmlDocument, 0x4e43);
                        }
                        if (settingClass.ChildNodes[3] != null)
                        {
                            FentaTro.PAT80X.AutoTest.RISO3x.SettingSetPAT80XRISO3x riso3x = (FentaTro.PAT80X.AutoTest.RISO3x.SettingSetPAT80XRISO3x) settingClass.ChildNodes[3];
                            xmlDocument.AddSettingSet(new TextWithSubscripts("RISO3x", null));
                            xmlDocument.AddSettingSetFlag(new TextWithSubscripts("Active", null), riso3x.Active ? "YES" : "NO", "YES", "NO", "", 0x4e76);
                            GenerateRLimitSetting(riso3x.LimitLnPe, "LnPe", PAT80XRanges.PAT80XHighRLimitRanges, xmlDocument, 0x4e77);
                            GenerateTimeSetting(riso3x.TimeLnPe, "LnPe", PAT80XRanges.PAT80XTIME4_180Ranges, xmlDocument, 0x4e78);
                            GenerateRLimitSetting(riso3x.LimitLnS, "LnS", PAT80XRanges.PAT80XHighRLimitRanges, xmlDocument, 0x4e79);
                            GenerateTimeSetting(riso3x.TimeLnS, "LnS", PAT80XRanges.PAT80XTIME4_180Ranges, xmlDocument, 0x4e7a);
                            GenerateRLimitSetting(riso3x.LimitPeS, "PeS", PAT80XRanges.PAT80XHighRLimitRanges, xmlDocument, 0x4e7b);
                            GenerateTimeSetting(riso3x.TimePeS, "PeS", PAT80XRanges.PAT80XTIME4_180Ranges, xmlDocument, 0x4e7c);
                            GenerateUnomSetting(riso3x.Unom, xmlDocument, 0x4e7d);
                        }
                        if (settingClass.ChildNodes[4] != null)
                        {
                            FentaTro.PAT80X.AutoTest.ISUB.SettingSetPAT80XISUB isub = (FentaTro.PAT80X.AutoTest.ISUB.SettingSetPAT80XISUB) settingClass.ChildNodes[4];
                            xmlDocument.AddSettingSet(new TextWithSubscripts("ISUB", null));
                            xmlDocument.AddSettingSetFlag(new TextWithSubscripts("Active", null), isub.Active ? "YES" : "NO", "YES", "NO", "", 0x4e44);
                            GenerateILimitSetting(isub.Limit, xmlDocument, 0x4e45);
                            GenerateTimeSetting(isub.Time, PAT80XRanges.PAT80XTIME4_60Ranges, xmlDocument, 0x4e46);
                        }
                        if (settingClass.ChildNodes[5] != null)
                        {
                            FentaTro.PAT80X.AutoTest.IPE.SettingSetPAT80XIPE ipe = (FentaTro.PAT80X.AutoTest.IPE.SettingSetPAT80XIPE) settingClass.ChildNodes[5];
                            xmlDocument.AddSettingSet(new TextWithSubscripts("IPE", null));
                            xmlDocument.AddSettingSetFlag(new TextWithSubscripts("Active", null), ipe.Active ? "YES" : "NO", "YES", "NO", "", 0x4e47);
                            GenerateILimitSetting(ipe.Limit, xmlDocument, 0x4e48);
                            GenerateTimeSetting(ipe.Time, PAT80XRanges.PAT80XTIME4_60Ranges, xmlDocument, 0x4e49);
                        }
                        if (settingClass.ChildNodes[6] != null)
                        {
                            FentaTro.PAT80X.AutoTest.IDELTA.SettingSetPAT80XIDELTA idelta = (FentaTro.PAT80X.AutoTest.IDELTA.SettingSetPAT80XIDELTA) settingClass.ChildNodes[6];
                            xmlDocument.AddSettingSet(new TextWithSubscripts("IDELTA", null));
                            xmlDocument.AddSettingSetFlag(new TextWithSubscripts("Active", null), idelta.Active ? "YES" : "NO", "YES", "NO", "", 0x4e4a);
                            GenerateILimitSetting(idelta.Limit, xmlDocument, 0x4e4b);
                            GenerateTimeSetting(idelta.Time, PAT80XRanges.PAT80XTIME4_60Ranges, xmlDocument, 0x4e4c);
                        }
                        if (settingClass.ChildNodes[7] != null)
                        {
                            FentaTro.PAT80X.AutoTest.IT.SettingSetPAT80XIT it = (FentaTro.PAT80X.AutoTest.IT.SettingSetPAT80XIT) settingClass.ChildNodes[7];
                            xmlDocument.AddSettingSet(new TextWithSubscripts("IT", null));
                            xmlDocument.AddSettingSetFlag(new TextWithSubscripts("Active", null), it.Active ? "YES" : "NO", "YES", "NO", "", 0x4e4d);
                            GenerateILimitSetting(it.Limit, PAT80XRanges.PAT80XItLimitRanges, xmlDocument, 0x4e4e);
                            GenerateTimeSetting(it.Time, PAT80XRanges.PAT80XTIME4_60Ranges, xmlDocument, 0x4e4f);
                        }
                        if (settingClass.ChildNodes[8] != null)
                        {
                            FentaTro.PAT80X.AutoTest.IL.SettingSetPAT80XIL il = (FentaTro.PAT80X.AutoTest.IL.SettingSetPAT80XIL) settingClass.ChildNodes[8];
                            xmlDocument.AddSettingSet(new TextWithSubscripts("IL", null));
                            xmlDocument.AddSettingSetFlag(new TextWithSubscripts("Active", null), il.Active ? "YES" : "NO", "YES", "NO", "", 0x4e7e);
                            GenerateILimitSetting(il.Limit, PAT80XRanges.PAT80XILLimitRanges, xmlDocument, 0x4e7f);
                            GenerateTimeSetting(il.Time, PAT80XRanges.PAT80XTIME6_60Ranges, xmlDocument, 0x4e80);
                        }
                        if (settingClass.ChildNodes[9] != null)
                        {
                            FentaTro.PAT80X.AutoTest.IP.SettingSetPAT80XIP ip = (FentaTro.PAT80X.AutoTest.IP.SettingSetPAT80XIP) settingClass.ChildNodes[9];
                            xmlDocument.AddSettingSet(new TextWithSubscripts("IP", null));
                            xmlDocument.AddSettingSetFlag(new TextWithSubscripts("Active", null), ip.Active ? "YES" : "NO", "YES", "NO", "", 0x4e81);
                            GenerateILimitSetting(ip.Limit, PAT80XRanges.PAT80XIPLimitRanges, xmlDocument, 0x4e82);
                            GenerateTimeSetting(ip.Time, PAT80XRanges.PAT80XTIME4_60Ranges, xmlDocument, 0x4e83);
                        }
                        if (settingClass.ChildNodes[10] != null)
                        {
                            FentaTro.PAT80X.AutoTest.UR.SettingSetPAT80XUR ur = (FentaTro.PAT80X.AutoTest.UR.SettingSetPAT80XUR) settingClass.ChildNodes[10];
                            xmlDocument.AddSettingSet(new TextWithSubscripts("UR", null));
                            xmlDocument.AddSettingSetFlag(new TextWithSubscripts("Active", null), ur.Active ? "YES" : "NO", "YES", "NO", "", 0x4e84);
                            GenerateURLimitSetting(ur.Limit, xmlDocument, 0x4e85);
                        }
                        if (settingClass.ChildNodes[11] != null)
                        {
                            FentaTro.PAT80X.AutoTest.UP.SettingSetPAT80XUP up = (FentaTro.PAT80X.AutoTest.UP.SettingSetPAT80XUP) settingClass.ChildNodes[11];
                            xmlDocument.AddSettingSet(new TextWithSubscripts("UP", null));
                            xmlDocument.AddSettingSetFlag(new TextWithSubscripts("Active", null), up.Active ? "YES" : "NO", "YES", "NO", "", 0x4e87);
                            GenerateUPLimitSetting(up.Limit, xmlDocument, 0x4e88);
                        }
                        if (settingClass.ChildNodes[12] != null)
                        {
                            FentaTro.PAT80X.AutoTest.POWER.SettingSetPAT80XPOWER power = (FentaTro.PAT80X.AutoTest.POWER.SettingSetPAT80XPOWER) settingClass.ChildNodes[12];
                            xmlDocument.AddSettingSet(new TextWithSubscripts("POWER", null));
                            xmlDocument.AddSettingSetFlag(new TextWithSubscripts("Active", null), power.Active ? "YES" : "NO", "YES", "NO", "", 0x4e50);
                            GenerateTimeSetting(power.Time, PAT80XRanges.PAT80XTIME1_60Ranges, xmlDocument, 0x4e51);
                        }
                    }
                }
            }
        }

        protected static void GenerateILimitSetting(float limit, SettingXmlDocument xmlDocument, int id)
        {
            FentaTro.SettingsXmlModel.NumericSetting limitILabelIntelliHex = FentaTro.SettingsXmlModel.NumericSetting.Format("Limit", PAT80XRanges.PAT80XILimitRanges, limit);
            xmlDocument.AddNumericSetting(new TextWithSubscripts("Limit", null), limitILabelIntelliHex.BaseValue, limitILabelIntelliHex.BaseUnit, limitILabelIntelliHex.Value, limitILabelIntelliHex.Unit, limitILabelIntelliHex.BaseUnitMultiplicity, id);
        }

        protected static void GenerateILimitSetting(float limit, NumericSettingRangeFormat[] ranges, SettingXmlDocument xmlDocument, int id)
        {
            FentaTro.SettingsXmlModel.NumericSetting limitILabelIntelliHex = FentaTro.SettingsXmlModel.NumericSetting.Format("Limit", ranges, limit);
            xmlDocument.AddNumericSetting(new TextWithSubscripts("Limit", null), limitILabelIntelliHex.BaseValue, limitILabelIntelliHex.BaseUnit, limitILabelIntelliHex.Value, limitILabelIntelliHex.Unit, limitILabelIntelliHex.BaseUnitMultiplicity, id);
        }

        protected static void GenerateInomSetting(FentaTro.PAT80X.Common.RPE.InomAndMethod Inom, SettingXmlDocument xmlDocument, int idCurrent, int idMethod)
        {
            float nominalCurrentValue = 0f;
            string method = "";
            switch (Inom)
            {
                case FentaTro.PAT80X.Common.RPE.InomAndMethod.I_200mA:
                    nominalCurrentValue = 0.2f;
                    method = "";
                    break;

                case FentaTro.PAT80X.Common.RPE.InomAndMethod.I_10A_2p:
                    nominalCurrentValue = 10f;
                    method = "2p";
                    break;

                case FentaTro.PAT80X.Common.RPE.InomAndMethod.I_10A_3p:
                    nominalCurrentValue = 10f;
                    method = "3p";
                    break;

                case FentaTro.PAT80X.Common.RPE.InomAndMethod.I_10A_4p:
                    nominalCurrentValue = 10f;
                    method = "4p";
                    break;

                case FentaTro.PAT80X.Common.RPE.InomAndMethod.I_25A_2p:
                    nominalCurrentValue = 25f;
                    method = "2p";
                    break;

                case FentaTro.PAT80X.Common.RPE.InomAndMethod.I_25A_3p:
                    nominalCurrentValue = 25f;
                    method = "3p";
                    break;

                case FentaTro.PAT80X.Common.RPE.InomAndMethod.I_25A_4p:
                    nominalCurrentValue = 25f;
                    method = "4p";
                    break;
            }
            FentaTro.SettingsXmlModel.NumericSetting nominalCurrent = FentaTro.SettingsXmlModel.NumericSetting.Format("Inom", PAT80XRanges.PAT80XINOMRanges, nominalCurrentValue);
            xmlDocument.AddNumericSetting(new TextWithSubscripts("Inom", null), nominalCurrent.BaseValue, nominalCurrent.BaseUnit, nominalCurrent.Value, nominalCurrent.Unit, nominalCurrent.BaseUnitMultiplicity, idCurrent);
            if (Inom != FentaTro.PAT80X.Common.RPE.InomAndMethod.I_200mA)
            {
                xmlDocument.AddNumericSettingFlag(new TextWithSubscripts("Method", null), method, "3p", "4p", "2p", idMethod);
            }
        }

        protected static void GenerateManualSettings(Telbetor.Common.TreeNode manualSettings, SettingXmlDocument xmlDocument)
        {
            if ((manualSettings != null) && (manualSettings.ChildNodes != null))
            {
                xmlDocument.AddClass(new TextWithSubscripts("Manual settings", null));
                if (manualSettings.ChildNodes[0] != null)
                {
                    FentaTro.PAT80X.Manual.RPE.SettingSetPAT80XRPE rpe = (FentaTro.PAT80X.Manual.RPE.SettingSetPAT80XRPE) manualSettings.ChildNodes[0];
                    xmlDocument.AddSettingSet(new TextWithSubscripts("RPE", null));
                    GenerateRLimitSetting(rpe.Limit, "", PAT80XRanges.PAT80XLowRLimitRanges, xmlDocument, 0x4e20);
                    GenerateTimeSetting(rpe.TimeUnlimited, rpe.Time, PAT80XRanges.PAT80XTIME1_60Ranges, xmlDocument, 0x4e21, 0x4e22);
                    GenerateInomSetting(rpe.Inom, xmlDocument, 0x4e23, 0x4e24);
                }
                if (manualSettings.ChildNodes[1] != null)
                {
                    FentaTro.PAT80X.Manual.RISO.SettingSetPAT80XRISO riso = (FentaTro.PAT80X.Manual.RISO.SettingSetPAT80XRISO) manualSettings.ChildNodes[1];
                    xmlDocument.AddSettingSet(new TextWithSubscripts("RISO", null));
                    GenerateRLimitSetting(riso.Limit, "", PAT80XRanges.PAT80XHighRLimitRanges, xmlDocument, 0x4e25);
                    GenerateTimeSetting(riso.TimeUnlimited, riso.Time, PAT80XRanges.PAT80XTIME4_180Ranges, xmlDocument, 0x4e26, 0x4e27);
                    GenerateUnomSetting(riso.Unom, xmlDocument, 0x4e28);
                }
                if (manualSettings.ChildNodes[2] != null)
                {
                    FentaTro.PAT80X.Manual.RISO3x.SettingSetPAT80XRISO3x riso3x = (FentaTro.PAT80X.Manual.RISO3x.SettingSetPAT80XRISO3x) manualSettings.ChildNodes[2];
                    xmlDocument.AddSettingSet(new TextWithSubscripts("RISO3x", null));
                    GenerateRLimitSetting(riso3x.LimitLnPe, "LnPe", PAT80XRanges.PAT80XHighRLimitRanges, xmlDocument, 0x4e60);
                    GenerateTimeSetting(riso3x.TimeLnPeUnlimited, riso3x.TimeLnPe, "LnPe", PAT80XRanges.PAT80XTIME4_180Ranges, xmlDocument, 0x4e61, 0x4e62);
                    GenerateRLimitSetting(riso3x.LimitLnS, "LnS", PAT80XRanges.PAT80XHighRLimitRanges, xmlDocument, 0x4e63);
                    GenerateTimeSetting(riso3x.TimeLnSUnlimited, riso3x.TimeLnS, "LnS", PAT80XRanges.PAT80XTIME4_180Ranges, xmlDocument, 0x4e64, 0x4e65);
                    GenerateRLimitSetting(riso3x.LimitPeS, "PeS", PAT80XRanges.PAT80XHighRLimitRanges, xmlDocument, 0x4e66);
                    GenerateTimeSetting(riso3x.TimePeSUnlimited, riso3x.TimePeS, "PeS", PAT80XRanges.PAT80XTIME4_180Ranges, xmlDocument, 0x4e67, 0x4e68);
                    GenerateUnomSetting(riso3x.Unom, xmlDocument, 0x4e69);
                }
                if (manualSettings.ChildNodes[3] != null)
                {
                    FentaTro.PAT80X.Manual.ISUB.SettingSetPAT80XISUB isub = (FentaTro.PAT80X.Manual.ISUB.SettingSetPAT80XISUB) manualSettings.ChildNodes[3];
                    xmlDocument.AddSettingSet(new TextWithSubscripts("ISUB", null));
                    GenerateILimitSetting(isub.Limit, xmlDocument, 0x4e29);
                    GenerateTimeSetting(isub.TimeUnlimited, isub.Time, PAT80XRanges.PAT80XTIME4_60Ranges, xmlDocument, 0x4e2a, 0x4e2b);
                }
                if (manualSettings.ChildNodes[4] != null)
                {
                    FentaTro.PAT80X.Manual.IPE.SettingSetPAT80XIPE ipe = (FentaTro.PAT80X.Manual.IPE.SettingSetPAT80XIPE) manualSettings.ChildNodes[4];
                    xmlDocument.AddSettingSet(new TextWithSubscripts("IPE", null));
                    GenerateILimitSetting(ipe.Limit, xmlDocument, 0x4e2c);
                    GenerateTimeSetting(ipe.TimeUnlimited, ipe.Time, PAT80XRanges.PAT80XTIME4_60Ranges, xmlDocument, 0x4e2d, 0x4e2e);
                }
                if (manualSettings.ChildNodes[5] != null)
                {
                    FentaTro.PAT80X.Manual.IDELTA.SettingSetPAT80XIDELTA idelta = (FentaTro.PAT80X.Manual.IDELTA.SettingSetPAT80XIDELTA) manualSettings.ChildNodes[5];
                    xmlDocument.AddSettingSet(new TextWithSubscripts("IDELTA", null));
                    GenerateILimitSetting(idelta.Limit, xmlDocument, 0x4e2f);
                    GenerateTimeSetting(idelta.TimeUnlimited, idelta.Time, PAT80XRanges.PAT80XTIME4_60Ranges, xmlDocument, 0x4e30, 0x4e31);
                }
                if (manualSettings.ChildNodes[6] != null)
                {
                    FentaTro.PAT80X.Manual.IT.SettingSetPAT80XIT it = (FentaTro.PAT80X.Manual.IT.SettingSetPAT80XIT) manualSettings.ChildNodes[6];
                    xmlDocument.AddSettingSet(new TextWithSubscripts("IT", null));
                    GenerateILimitSetting(it.Limit, PAT80XRanges.PAT80XItLimitRanges, xmlDocument, 0x4e32);
                    GenerateTimeSetting(it.TimeUnlimited, it.Time, PAT80XRanges.PAT80XTIME4_60Ranges, xmlDocument, 0x4e33, 0x4e34);
                }
                if (manualSettings.ChildNodes[7] != null)
                {
                    FentaTro.PAT80X.Manual.IL.SettingSetPAT80XIL il = (FentaTro.PAT80X.Manual.IL.SettingSetPAT80XIL) manualSettings.ChildNodes[7];
                    xmlDocument.AddSettingSet(new TextWithSubscripts("IL", null));
                    GenerateILimitSetting(il.Limit, PAT80XRanges.PAT80XILLimitRanges, xmlDocument, 0x4e6a);
                    GenerateTimeSetting(il.TimeUnlimited, il.Time, PAT80XRanges.PAT80XTIME6_60Ranges, xmlDocument, 0x4e6b, 0x4e6c);
                }
                if (manualSettings.ChildNodes[8] != null)
                {
                    FentaTro.PAT80X.Manual.IP.SettingSetPAT80XIP ip = (FentaTro.PAT80X.Manual.IP.SettingSetPAT80XIP) manualSettings.ChildNodes[8];
                    xmlDocument.AddSettingSet(new TextWithSubscripts("IP", null));
                    GenerateILimitSetting(ip.Limit, PAT80XRanges.PAT80XIPLimitRanges, xmlDocument, 0x4e6d);
                    GenerateTimeSetting(ip.TimeUnlimited, ip.Time, PAT80XRanges.PAT80XTIME4_60Ranges, xmlDocument, 0x4e6e, 0x4e6f);
                }
                if (manualSettings.ChildNodes[9] != null)
                {
                    FentaTro.PAT80X.Manual.UR.SettingSetPAT80XUR ur = (FentaTro.PAT80X.Manual.UR.SettingSetPAT80XUR) manualSettings.ChildNodes[9];
                    xmlDocument.AddSettingSet(new TextWithSubscripts("UR", null));
                    GenerateURLimitSetting(ur.Limit, xmlDocument, 0x4e70);
                }
                if (manualSettings.ChildNodes[10] != null)
                {
                    FentaTro.PAT80X.Manual.UP.SettingSetPAT80XUP up = (FentaTro.PAT80X.Manual.UP.SettingSetPAT80XUP) manualSettings.ChildNodes[10];
                    xmlDocument.AddSettingSet(new TextWithSubscripts("UP", null));
                    GenerateUPLimitSetting(up.Limit, xmlDocument, 0x4e73);
                }
                if (manualSettings.ChildNodes[11] != null)
                {
                    FentaTro.PAT80X.Manual.POWER.SettingSetPAT80XPOWER power = (FentaTro.PAT80X.Manual.POWER.SettingSetPAT80XPOWER) manualSettings.ChildNodes[11];
                    xmlDocument.AddSettingSet(new TextWithSubscripts("POWER", null));
                    GenerateTimeSetting(power.TimeUnlimited, power.Time, PAT80XRanges.PAT80XTIME4_60Ranges, xmlDocument, 0x4e35, 0x4e36);
                }
                if (manualSettings.ChildNodes[12] != null)
                {
                    FentaTro.PAT80X.Manual.IECTEST.SettingSetPAT80XIECTEST ecTest = (FentaTro.PAT80X.Manual.IECTEST.SettingSetPAT80XIECTEST) manualSettings.ChildNodes[12];
                    xmlDocument.AddSettingSet(new TextWithSubscripts("IEC", "TEST"));
                    GenerateRLimitSetting(ecTest.Limit1, "1", PAT80XRanges.PAT80XLowRLimitRanges, xmlDocument, 0x4e37);
                    GenerateTimeSetting(ecTest.Time1, "1", PAT80XRanges.PAT80XTIME1_60Ranges, xmlDocument, 0x4e38);
                    GenerateRLimitSetting(ecTest.Limit2, "2", PAT80XRanges.PAT80XHighRLimitRanges, xmlDocument, 0x4e39);
                    GenerateTimeSetting(ecTest.Time2, "2", PAT80XRanges.PAT80XTIME4_180Ranges, xmlDocument, 0x4e3a);
                }
            }
        }

        protected static void GenerateMeterConfiguration(Telbetor.Common.TreeNode meterConfiguration, SettingXmlDocument xmlDocument)
        {
            if (meterConfiguration != null)
            {
                FentaTro.PAT80X.MeterConfig.SettingSetPAT80XMeterConfig meterConfig = (FentaTro.PAT80X.MeterConfig.SettingSetPAT80XMeterConfig) meterConfiguration.ChildNodes[0];
                xmlDocument.AddSettingSet(new TextWithSubscripts("Meter configuration", null));
                xmlDocument.AddLogicalSetting(new TextWithSubscripts("Printer", null), meterConfig.PrinterEnabled ? "Enabled" : "Disabled", "Enabled", "Disabled", "", 0x4e53);
                xmlDocument.AddLogicalSetting(new TextWithSubscripts("Barcode reader", null), meterConfig.BarCodeRequired ? "Required" : "Not required", "Required", "Not required", "", 0x4e52);
                FentaTro.SettingsXmlModel.NumericSetting iectestCurentLabelIntelliHex = FentaTro.SettingsXmlModel.NumericSetting.Format("IEC Test current", PAT80XRanges.PAT80XINOMRanges, meterConfig.IECTestCurrent);
                xmlDocument.AddNumericSetting(new TextWithSubscripts("IEC Test current", null), iectestCurentLabelIntelliHex.BaseValue, iectestCurentLabelIntelliHex.BaseUnit, iectestCurentLabelIntelliHex.Value, iectestCurentLabelIntelliHex.Unit, iectestCurentLabelIntelliHex.BaseUnitMultiplicity, 0x4e55);
                FentaTro.SettingsXmlModel.NumericSetting unLabelIntelliHex = FentaTro.SettingsXmlModel.NumericSetting.Format("Un", PAT80XRanges.PAT80XUNOMRanges, meterConfig.Un);
                xmlDocument.AddNumericSetting(new TextWithSubscripts("U", "n"), unLabelIntelliHex.BaseValue, unLabelIntelliHex.BaseUnit, unLabelIntelliHex.Value, unLabelIntelliHex.Unit, unLabelIntelliHex.BaseUnitMultiplicity, 0x4e54);
            }
        }

        protected static void GeneratePrinterConfiguration(Telbetor.Common.TreeNode printerConfiguration, SettingXmlDocument xmlDocument)
        {
            if (printerConfiguration != null)
            {
                FentaTro.PAT80X.PrinterConfig.SettingSetPAT80XPrinterConfig printerSetting = (FentaTro.PAT80X.PrinterConfig.SettingSetPAT80XPrinterConfig) printerConfiguration.ChildNodes[0];
                xmlDocument.AddSettingSet(new TextWithSubscripts("Printer configuration", null));
                xmlDocument.AddLogicalSetting(new TextWithSubscripts("Print global result", null), printerSetting.PrintGlobalResult ? "YES" : "NO", "YES", "NO", "", 0x4e56);
                xmlDocument.AddLogicalSetting(new TextWithSubscripts("Print company name", null), printerSetting.PrintCompanyName ? "YES" : "NO", "YES", "NO", "", 0x4e57);
                xmlDocument.AddLogicalSetting(new TextWithSubscripts("Print tel no", null), printerSetting.PrintTelNo ? "YES" : "NO", "YES", "NO", "", 0x4e58);
                xmlDocument.AddLogicalSetting(new TextWithSubscripts("Print test date", null), printerSetting.PrintTestDate ? "YES" : "NO", "YES", "NO", "", 0x4e59);
                xmlDocument.AddLogicalSetting(new TextWithSubscripts("Print barcode", null), printerSetting.PrintBarCode ? "YES" : "NO", "YES", "NO", "", 0x4e5a);
                xmlDocument.AddLogicalSetting(new TextWithSubscripts("Print PAT serial number", null), printerSetting.PrintPATSerialNumber ? "YES" : "NO", "YES", "NO", "", 0x4e5b);
                xmlDocument.AddTextSetting(new TextWithSubscripts("Company name line 1", null), 0, 0x1f, printerSetting.LabelCompanyName_Line_1, 0x4e5c);
                xmlDocument.AddTextSetting(new TextWithSubscripts("Company name line 2", null), 0, 0x1f, printerSetting.LabelCompanyName_Line_2, 0x4e5d);
                xmlDocument.AddTextSetting(new TextWithSubscripts("Tel no", null), 0, 0x1f, printerSetting.LabelTelNo, 0x4e5e);
            }
        }

        protected static void GenerateRLimitSetting(float limit, string suffix, NumericSettingRangeFormat[] ranges, SettingXmlDocument xmlDocument, int id)
        {
            FentaTro.SettingsXmlModel.NumericSetting limitLabelIntelliHex = FentaTro.SettingsXmlModel.NumericSetting.Format("Limit" + suffix, ranges, limit);
            xmlDocument.AddNumericSetting(new TextWithSubscripts("Limit" + suffix, null), limitLabelIntelliHex.BaseValue, limitLabelIntelliHex.BaseUnit, limitLabelIntelliHex.Value, limitLabelIntelliHex.Unit, limitLabelIntelliHex.BaseUnitMultiplicity, id);
        }

        protected static void GenerateTimeSetting(byte time, NumericSettingRangeFormat[] ranges, SettingXmlDocument xmlDocument, int timeId)
        {
            GenerateTimeSetting(time, "", ranges, xmlDocument, timeId);
        }

        protected static void GenerateTimeSetting(byte time, string suffix, NumericSettingRangeFormat[] ranges, SettingXmlDocument xmlDocument, int timeId)
        {
            FentaTro.SettingsXmlModel.NumericSetting timeLabelIntelliHex = FentaTro.SettingsXmlModel.NumericSetting.Format("Time" + suffix, ranges, time);
            xmlDocument.AddNumericSetting(new TextWithSubscripts("Time" + suffix, null), timeLabelIntelliHex.BaseValue, timeLabelIntelliHex.BaseUnit, timeLabelIntelliHex.Value, timeLabelIntelliHex.Unit, timeLabelIntelliHex.BaseUnitMultiplicity, timeId);
        }

        protected static void GenerateTimeSetting(bool unlimitedTime, byte time, NumericSettingRangeFormat[] ranges, SettingXmlDocument xmlDocument, int timeId, int timeUnlimitedId)
        {
            GenerateTimeSetting(unlimitedTime, time, "", ranges, xmlDocument, timeId, timeUnlimitedId);
        }

        protected static void GenerateTimeSetting(bool unlimitedTime, byte time, string suffix, NumericSettingRangeFormat[] ranges, SettingXmlDocument xmlDocument, int timeId, int timeUnlimitedId)
        {
            FentaTro.SettingsXmlModel.NumericSetting timeLabelIntelliHex = FentaTro.SettingsXmlModel.NumericSetting.Format("Time" + suffix, ranges, time);
            xmlDocument.AddNumericSetting(new TextWithSubscripts("Time" + suffix, null), timeLabelIntelliHex.BaseValue, timeLabelIntelliHex.BaseUnit, timeLabelIntelliHex.Value, timeLabelIntelliHex.Unit, timeLabelIntelliHex.BaseUnitMultiplicity, timeId);
            xmlDocument.AddNumericSettingFlag(new TextWithSubscripts("Time unlimited" + suffix, null), unlimitedTime ? "YES" : "NO", "YES", "NO", "", timeUnlimitedId);
        }

        protected static void GenerateUnomSetting(float Unom, SettingXmlDocument xmlDocument, int id)
        {
            FentaTro.SettingsXmlModel.NumericSetting uRlimitLabelIntelliHex = FentaTro.SettingsXmlModel.NumericSetting.Format("Unom", PAT80XRanges.PAT80XUNOMRanges, Unom);
            xmlDocument.AddNumericSetting(new TextWithSubscripts("Unom", null), uRlimitLabelIntelliHex.BaseValue, uRlimitLabelIntelliHex.BaseUnit, uRlimitLabelIntelliHex.Value, uRlimitLabelIntelliHex.Unit, uRlimitLabelIntelliHex.BaseUnitMultiplicity, id);
        }

        protected static void GenerateUPLimitSetting(float limit, SettingXmlDocument xmlDocument, int id)
        {
            FentaTro.SettingsXmlModel.NumericSetting uPLimitLabelIntelliHex = FentaTro.SettingsXmlModel.NumericSetting.Format("Limit", PAT80XRanges.PAT80XUPLimitRanges, limit);
            xmlDocument.AddNumericSetting(new TextWithSubscripts("Limit", null), uPLimitLabelIntelliHex.BaseValue, uPLimitLabelIntelliHex.BaseUnit, uPLimitLabelIntelliHex.Value, uPLimitLabelIntelliHex.Unit, uPLimitLabelIntelliHex.BaseUnitMultiplicity, id);
        }

        protected static void GenerateURLimitSetting(float limit, SettingXmlDocument xmlDocument, int id)
        {
            FentaTro.SettingsXmlModel.NumericSetting uRlimitLabelIntelliHex = FentaTro.SettingsXmlModel.NumericSetting.Format("Limit", PAT80XRanges.PAT80XURLimitRanges, limit);
            xmlDocument.AddNumericSetting(new TextWithSubscripts("Limit", null), uRlimitLabelIntelliHex.BaseValue, uRlimitLabelIntelliHex.BaseUnit, uRlimitLabelIntelliHex.Value, uRlimitLabelIntelliHex.Unit, uRlimitLabelIntelliHex.BaseUnitMultiplicity, id);
        }
    }
}
