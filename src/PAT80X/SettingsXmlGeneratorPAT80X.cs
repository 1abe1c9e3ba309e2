/*
 * Turns a tree of PAT80X meter settings into entries of a SettingXmlDocument. When no tree is
 * given, it builds a default tree and writes that instead. GenerateSettings_PAT80X hands four
 * subtrees (printer configuration, meter configuration, manual settings, AutoTest settings) to
 * four Generate methods, and each appends its section to the same document. The CreateDefault
 * methods build subtrees in the same positional layout that the Generate methods read back by
 * fixed child index and cast, so builders and writers must change together. Small helpers format
 * each value through NumericSetting.Format with a range table and pass the formatted parts and a
 * SettingID to the document.
 */
namespace FentaTro.PAT80X
{
    using System;
    using Telbetor.Common;
    using FentaTro.PAT80X.Common.RPE;
    using FentaTro.SettingsXmlModel;

    /// <summary>
    /// Holds only protected and public static builders and writers with no fields, so calls share
    /// no state other than the document passed in and appended to.
    /// </summary>
    public class SettingsXmlGeneratorPAT80X
    {
        /// <summary>
        /// The order of the four calls fixes the order of the sections in the document.
        /// devicePAT806 matters only on the default path; a supplied tree is written as it stands,
        /// with whatever device-specific sets it holds or lacks.
        /// </summary>
        public static void GenerateSettings_PAT80X(SettingXmlDocument xmlDocument, ITreeNode meterSettings, bool devicePAT806)
        {
            // A supplied tree must hold TreeNode children at positions 0 to 3. Otherwise the casts
            // or indexing below fail, possibly after earlier sections were already appended.
            if (meterSettings != null)
            {
                // Child 0 is printer configuration, 1 meter configuration, 2 manual settings and 3
                // AutoTest settings, which is the layout the CreateDefault methods produce;
                // children past position 3 are ignored.
                GeneratePrinterConfiguration((TreeNode) meterSettings.ChildNodes[0], xmlDocument);
                GenerateMeterConfiguration((TreeNode) meterSettings.ChildNodes[1], xmlDocument);
                GenerateManualSettings((TreeNode) meterSettings.ChildNodes[2], xmlDocument);
                GenerateAutoTestSettings((TreeNode) meterSettings.ChildNodes[3], xmlDocument);
            }
            else
            {
                // Each default section is built fresh and written at once; the default tree is not
                // kept or returned to the caller.
                GeneratePrinterConfiguration(CreateDefaultPrinterConfiguration(), xmlDocument);
                GenerateMeterConfiguration(CreateDefaultMeterConfiguration(), xmlDocument);
                // Only the manual and AutoTest defaults depend on the device flag. With it false,
                // the RISO3x, IL, IP, UR and UP slots stay null and the writers skip them.
                GenerateManualSettings(CreateDefaultManualSettings(devicePAT806), xmlDocument);
                GenerateAutoTestSettings(CreateDefaultAutoTestSettings(devicePAT806), xmlDocument);
            }
        }

        /// <summary>
        /// Builds 20 sequences, each with three classes, each class holding one slot per
        /// AutoTest.AutoTestFunction value. The switch casts the loop index to the enum, so slot f
        /// holds the set for enum value f. GenerateAutoTestSettings reads slots 0 to 12 by position
        /// and casts them to fixed types (0 RLN, 1 RPE, through 12 POWER), so the enum order and
        /// this switch must stay in step with it. Every class gets its own newly created objects,
        /// so editing one class never changes another.
        /// </summary>
        protected static TreeNode CreateDefaultAutoTestSettings(bool devicePAT806)
        {
            // The count of 20 matches the fixed loop bound in GenerateAutoTestSettings, which
            // indexes exactly 20 sequences.
            TreeNode[] sequences = new TreeNode[20];
            for (int s = 0; s < sequences.Length; s++)
            {
                // Three classes per sequence, matching the writer's fixed bound of 3 and its
                // labels I, II and III.
                TreeNode[] settingClasses = new TreeNode[3];
                for (int c = 0; c < settingClasses.Length; c++)
                {
                    // The array length follows the number of enum values, so a new enum value adds
                    // a slot; a value with no case below leaves its slot null, and the writer
                    // treats that as absent.
                    int numSettings = Enum.GetValues(typeof(AutoTest.AutoTestFunction)).Length;
                    ActivableTreeNode[] settingSets = new ActivableTreeNode[numSettings];
                    for (int f = 0; f < numSettings; f++)
                    {
                        ActivableTreeNode settingSet = null;
                        // Each case assigns a new set with its defaults. The device-specific cases
                        // assign only when devicePAT806 is true, and otherwise break with
                        // settingSet still null.
                        switch ((AutoTest.AutoTestFunction) f)
                        {
                            case AutoTest.AutoTestFunction.RLN:
                                // RLN gets no initializer, so its values, Active included, are
                                // whatever its constructor sets.
                                settingSet = new AutoTest.RLN.SettingSetPAT80XRLN();
                                break;

                            case AutoTest.AutoTestFunction.RPE:
                            {
                                // Same limit, time and Inom as the manual RPE default. I_10A_3p is
                                // later written by GenerateInomSetting as a nominal current of 10
                                // with method "3p".
                                settingSet = new AutoTest.RPE.SettingSetPAT80XRPE {
                                    Limit = 0.099999994f,
                                    Time = 5,
                                    Inom = InomAndMethod.I_10A_3p
                                };
                                break;
                            }
                            case AutoTest.AutoTestFunction.RISO:
                            {
                                settingSet = new AutoTest.RISO.SettingSetPAT80XRISO {
                                    Limit = 1E+06f,
                                    Time = 60,
                                    Unom = 500f
                                };
                                break;
                            }
                            // RISO3x, IL, IP, UR and UP are the five AutoTest functions created
                            // only when devicePAT806 is true.
                            case AutoTest.AutoTestFunction.RISO3x:
                                if (devicePAT806)
                                {
                                    // All three AutoTest RISO3x times default to 60, whereas the
                                    // manual RISO3x default uses 60, 30 and 30.
                                    settingSet = new AutoTest.RISO3x.SettingSetPAT80XRISO3x {
                                        LimitLnPe = 1E+06f,
                                        TimeLnPe = 60,
                                        LimitLnS = 1E+06f,
                                        TimeLnS = 60,
                                        LimitPeS = 1E+06f,
                                        TimePeS = 60,
                                        Unom = 500f
                                    };
                                }
                                break;

                            case AutoTest.AutoTestFunction.ISUB:
                            {
                                settingSet = new AutoTest.ISUB.SettingSetPAT80XISUB {
                                    Limit = 0.000100000005f,
                                    Time = 5
                                };
                                break;
                            }
                            case AutoTest.AutoTestFunction.IPE:
                            {
                                settingSet = new AutoTest.IPE.SettingSetPAT80XIPE {
                                    Limit = 0.000100000005f,
                                    Time = 5
                                };
                                break;
                            }
                            case AutoTest.AutoTestFunction.IDELTA:
                            {
                                settingSet = new AutoTest.IDELTA.SettingSetPAT80XIDELTA {
                                    Limit = 0.000100000005f,
                                    Time = 5
                                };
                                break;
                            }
                            case AutoTest.AutoTestFunction.IT:
                            {
                                settingSet = new AutoTest.IT.SettingSetPAT80XIT {
                                    Limit = 0.000100000005f,
                                    Time = 5
                                };
                                break;
                            }
                            case AutoTest.AutoTestFunction.IL:
                                if (devicePAT806)
                                {
                                    settingSet = new AutoTest.IL.SettingSetPAT80XIL {
                                        Limit = 0.010000001f,
                                        Time = 10
                                    };
                                }
                                break;

                            case AutoTest.AutoTestFunction.IP:
                                if (devicePAT806)
                                {
                                    settingSet = new AutoTest.IP.SettingSetPAT80XIP {
                                        Limit = 0.010000001f,
                                        Time = 10
                                    };
                                }
                                break;

                            case AutoTest.AutoTestFunction.UR:
                                if (devicePAT806)
                                {
                                    settingSet = new AutoTest.UR.SettingSetPAT80XUR {
                                        Limit = 48f
                                    };
                                }
                                break;

                            case AutoTest.AutoTestFunction.UP:
                                if (devicePAT806)
                                {
                                    settingSet = new AutoTest.UP.SettingSetPAT80XUP {
                                        Limit = 68f
                                    };
                                }
                                break;

                            // POWER sets only Time; it has no limit, and the writer emits only a
                            // time for it.
                            case AutoTest.AutoTestFunction.POWER:
                            {
                                settingSet = new AutoTest.POWER.SettingSetPAT80XPOWER {
                                    Time = 5
                                };
                                break;
                            }
                        }
                        // Stored even when null, so each slot's position keeps matching its enum
                        // index.
                        settingSets[f] = settingSet;
                    }
                    // Classes are named "Class 1" to "Class 3" in the tree, but the writer ignores
                    // these names and uses I, II, III: c = 2 gives "Class 3" here and "III" in the
                    // document.
                    settingClasses[c] = new TreeNode(settingSets, "Class " + (c + 1));
                }
                // Likewise "Sequence 1" to "Sequence 20"; the writer labels each sequence by its
                // position plus one, not by this name.
                sequences[s] = new TreeNode(settingClasses, "Sequence " + (s + 1));
            }
            // This root is passed straight to GenerateAutoTestSettings, which checks only that it
            // and its child list are non-null.
            TreeNode result = new TreeNode(sequences, "AutoTest settings");
            return result;
        }

        /// <summary>
        /// Builds one node with a slot per Manual.ManualFunction value, placed with SetChild at the
        /// enum's index. GenerateManualSettings reads slots 0 to 12 by position as RPE, RISO,
        /// RISO3x, ISUB, IPE, IDELTA, IT, IL, IP, UR, UP, POWER and IECTEST, so the enum order must
        /// keep that layout.
        /// </summary>
        protected static TreeNode CreateDefaultManualSettings(bool devicePAT806)
        {
            // Created with no children; the slots are filled one at a time through SetChild below.
            TreeNode manualSetting = new TreeNode(null, "Manual settings");
            // The manual layout has no RLN slot and adds IECTEST, so each shared function sits one
            // position lower than in an AutoTest class: RPE is read at 0 here but at 1 there.
            int count = Enum.GetValues(typeof(Manual.ManualFunction)).Length;
            for (int i = 0; i < count; i++)
            {
                // Typed as ITreeNode rather than ActivableTreeNode; manual sets are written
                // without an Active flag.
                ITreeNode settingSet = null;
                switch (((Manual.ManualFunction) i))
                {
                    case Manual.ManualFunction.RPE:
                    {
                        settingSet = new Manual.RPE.SettingSetPAT80XRPE {
                            Limit = 0.099999994f,
                            Time = 5,
                            Inom = InomAndMethod.I_10A_3p
                        };
                        break;
                    }
                    case Manual.ManualFunction.RISO:
                    {
                        settingSet = new Manual.RISO.SettingSetPAT80XRISO {
                            Limit = 1E+06f,
                            Time = 60,
                            Unom = 500f
                        };
                        break;
                    }
                    // Without devicePAT806, this case and the IL, IP, UR and UP cases leave their
                    // slots null, and the writer skips them.
                    case Manual.ManualFunction.RISO3x:
                        if (devicePAT806)
                        {
                            // The LnS and PeS times default to 30 here, against 60 in the AutoTest
                            // RISO3x default.
                            settingSet = new Manual.RISO3x.SettingSetPAT80XRISO3x {
                                LimitLnPe = 1E+06f,
                                TimeLnPe = 60,
                                LimitLnS = 1E+06f,
                                TimeLnS = 30,
                                LimitPeS = 1E+06f,
                                TimePeS = 30,
                                Unom = 500f
                            };
                        }
                        break;

                    case Manual.ManualFunction.ISUB:
                    {
                        settingSet = new Manual.ISUB.SettingSetPAT80XISUB {
                            Limit = 0.000100000005f,
                            Time = 5
                        };
                        break;
                    }
                    case Manual.ManualFunction.IPE:
                    {
                        settingSet = new Manual.IPE.SettingSetPAT80XIPE {
                            Limit = 0.000100000005f,
                            Time = 5
                        };
                        break;
                    }
                    case Manual.ManualFunction.IDELTA:
                    {
                        settingSet = new Manual.IDELTA.SettingSetPAT80XIDELTA {
                            Limit = 0.000100000005f,
                            Time = 5
                        };
                        break;
                    }
                    case Manual.ManualFunction.IT:
                    {
                        settingSet = new Manual.IT.SettingSetPAT80XIT {
                            Limit = 0.000100000005f,
                            Time = 5
                        };
                        break;
                    }
                    case Manual.ManualFunction.IL:
                        if (devicePAT806)
                        {
                            settingSet = new Manual.IL.SettingSetPAT80XIL {
                                Limit = 0.010000001f,
                                Time = 10
                            };
                        }
                        break;

                    case Manual.ManualFunction.IP:
                        if (devicePAT806)
                        {
                            settingSet = new Manual.IP.SettingSetPAT80XIP {
                                Limit = 0.010000001f,
                                Time = 10
                            };
                        }
                        break;

                    case Manual.ManualFunction.UR:
                        if (devicePAT806)
                        {
                            settingSet = new Manual.UR.SettingSetPAT80XUR {
                                Limit = 48f
                            };
                        }
                        break;

                    case Manual.ManualFunction.UP:
                        if (devicePAT806)
                        {
                            settingSet = new Manual.UP.SettingSetPAT80XUP {
                                Limit = 68f
                            };
                        }
                        break;

                    // Manual POWER sets only Time, which the writer pairs with a time-unlimited
                    // flag.
                    case Manual.ManualFunction.POWER:
                    {
                        settingSet = new Manual.POWER.SettingSetPAT80XPOWER {
                            Time = 5
                        };
                        break;
                    }
                    // IECTEST holds two limit/time pairs: the first with the RPE default limit and
                    // time, the second with the RISO default limit and time.
                    // GenerateManualSettings formats them with the low and high resistance range
                    // tables respectively.
                    case Manual.ManualFunction.IECTEST:
                    {
                        settingSet = new Manual.IECTEST.SettingSetPAT80XIECTEST {
                            Limit1 = 0.099999994f,
                            Time1 = 5,
                            Limit2 = 1E+06f,
                            Time2 = 60
                        };
                        break;
                    }
                }
                // SetChild runs for every index, null or not, so an unused function still occupies
                // its position as an empty slot.
                manualSetting.SetChild(i, settingSet);
            }
            return manualSetting;
        }

        /// <summary>
        /// Returns a one-child node; GenerateMeterConfiguration reads child 0 and casts it to this
        /// settings type.
        /// </summary>
        protected static TreeNode CreateDefaultMeterConfiguration()
        {
            // These defaults are written as "Disabled" for the printer and "Not required" for the
            // barcode reader, followed by the two numeric values.
            MeterConfig.SettingSetPAT80XMeterConfig meterConfig = new MeterConfig.SettingSetPAT80XMeterConfig {
                BarCodeRequired = false,
                PrinterEnabled = false,
                Un = 230f,
                IECTestCurrent = 0.2f
            };
            TreeNode result = new TreeNode(new ITreeNode[] { meterConfig }, "Meter configuration");
            return result;
        }

        /// <summary>
        /// Returns a one-child node, read back at child 0 by GeneratePrinterConfiguration.
        /// </summary>
        protected static TreeNode CreateDefaultPrinterConfiguration()
        {
            // Fills the three label text lines with fixed example text and turns on all six print
            // flags.
            PrinterConfig.SettingSetPAT80XPrinterConfig printerSetting = new PrinterConfig.SettingSetPAT80XPrinterConfig {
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
            TreeNode result = new TreeNode(new ITreeNode[] { printerSetting }, "Printer configuration");
            return result;
        }

        /// <summary>
        /// Writes the AutoTest hierarchy: one sequence set, then for each of 20 sequences a
        /// sequence entry, three classes, and one setting set per non-null function slot. Each
        /// setting set starts with its Active flag and follows with that function's formatted
        /// values. A null root or null child list writes nothing. A null sequence or class throws
        /// after earlier entries have already been appended.
        /// </summary>
        protected static void GenerateAutoTestSettings(TreeNode autoTestSettings, SettingXmlDocument xmlDocument)
        {
            if ((autoTestSettings != null) && (autoTestSettings.ChildNodes != null))
            {
                // The top-level entry is added once, before any sequence.
                xmlDocument.AddSequenceSet(new TextWithSubscripts("AutoTest settings", null));
                // The bounds are fixed at 20 sequences and 3 classes rather than read from the
                // tree, so a shorter tree fails on indexing and extra children are never written.
                for (int s = 0; s < 20; s++)
                {
                    ITreeNode sequence = autoTestSettings.ChildNodes[s];
                    // The check comes before any entry for this sequence is added, so a failing
                    // sequence leaves no partial sequence entry of its own.
                    if ((sequence == null) || (sequence.ChildNodes == null))
                    {
                        throw new ArgumentNullException("[GenerateAutoTestSettings] Null sequence or sequence child nodes!");
                    }
                    // The sequence label is its one-based position: s = 0 writes "1" and s = 19
                    // writes "20".
                    xmlDocument.AddSequence(new TextWithSubscripts((s + 1).ToString(), null));
                    // The Roman labels are picked by c, so c = 0 writes "I" and c = 2 writes
                    // "III".
                    string[] classNames = new string[] { "I", "II", "III" };
                    for (int c = 0; c < 3; c++)
                    {
                        // Each class must hold at least 13 slots, because indices 0 to 12 are read
                        // below.
                        ITreeNode settingClass = sequence.ChildNodes[c];
                        if ((settingClass == null) || (settingClass.ChildNodes == null))
                        {
                            throw new ArgumentNullException("[GenerateAutoTestSettings] Null settingClass or settingClass child nodes!");
                        }
                        xmlDocument.AddClass(new TextWithSubscripts(classNames[c], null));
                        // Each fixed index is cast to one concrete type, and a set of another type
                        // there throws InvalidCastException. Null slots, such as the
                        // device-specific ones built with devicePAT806 false, are skipped with no
                        // entry at all.
                        if (settingClass.ChildNodes[0] != null)
                        {
                            AutoTest.RLN.SettingSetPAT80XRLN rln = (AutoTest.RLN.SettingSetPAT80XRLN) settingClass.ChildNodes[0];
                            xmlDocument.AddSettingSet(new TextWithSubscripts("RLN", null));
                            // Every AutoTest set writes its Active state first as "YES" or "NO",
                            // passing "YES" and "NO" as the two options.
                            xmlDocument.AddSettingSetFlag(new TextWithSubscripts("Active", null), rln.Active ? "YES" : "NO", "YES", "NO", "", (int)SettingID.PAT80X_AUTOTEST_RLN_ACTIVE);
                        }
                        if (settingClass.ChildNodes[1] != null)
                        {
                            AutoTest.RPE.SettingSetPAT80XRPE rpe = (AutoTest.RPE.SettingSetPAT80XRPE) settingClass.ChildNodes[1];
                            xmlDocument.AddSettingSet(new TextWithSubscripts("RPE", null));
                            xmlDocument.AddSettingSetFlag(new TextWithSubscripts("Active", null), rpe.Active ? "YES" : "NO", "YES", "NO", "", (int)SettingID.PAT80X_AUTOTEST_RPE_ACTIVE);
                            // RPE uses the low resistance table with an empty suffix, so its label
                            // is plain "Limit".
                            GenerateRLimitSetting(rpe.Limit, "", PAT80XRanges.PAT80XLowRLimitRanges, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_RPE_LIMIT);
                            GenerateTimeSetting(rpe.Time, PAT80XRanges.PAT80XTIME1_60Ranges, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_RPE_TIME);
                            // Writes Inom and, except for I_200mA, a method flag, under the
                            // AutoTest RPE INOM and METHOD ids.
                            GenerateInomSetting(rpe.Inom, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_RPE_INOM, (int)SettingID.PAT80X_AUTOTEST_RPE_METHOD);
                        }
                        if (settingClass.ChildNodes[2] != null)
                        {
                            AutoTest.RISO.SettingSetPAT80XRISO riso = (AutoTest.RISO.SettingSetPAT80XRISO) settingClass.ChildNodes[2];
                            xmlDocument.AddSettingSet(new TextWithSubscripts("RISO", null));
                            xmlDocument.AddSettingSetFlag(new TextWithSubscripts("Active", null), riso.Active ? "YES" : "NO", "YES", "NO", "", (int)SettingID.PAT80X_AUTOTEST_RISO_ACTIVE);
                            // RISO uses the high resistance table and PAT80XTIME4_180Ranges, where
                            // RPE uses the low table and PAT80XTIME1_60Ranges.
                            GenerateRLimitSetting(riso.Limit, "", PAT80XRanges.PAT80XHighRLimitRanges, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_RISO_LIMIT);
                            GenerateTimeSetting(riso.Time, PAT80XRanges.PAT80XTIME4_180Ranges, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_RISO_TIME);
                            GenerateUnomSetting(riso.Unom, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_RISO_UNOM);
                        }
                        if (settingClass.ChildNodes[3] != null)
                        {
                            AutoTest.RISO3x.SettingSetPAT80XRISO3x riso3x = (AutoTest.RISO3x.SettingSetPAT80XRISO3x) settingClass.ChildNodes[3];
                            xmlDocument.AddSettingSet(new TextWithSubscripts("RISO3x", null));
                            xmlDocument.AddSettingSetFlag(new TextWithSubscripts("Active", null), riso3x.Active ? "YES" : "NO", "YES", "NO", "", (int)SettingID.PAT80X_AUTOTEST_RISO3X_ACTIVE);
                            // The three RISO3x pairs are told apart by suffix: "LnPe" yields the
                            // labels "LimitLnPe" and "TimeLnPe", and "LnS" and "PeS" work the same
                            // way.
                            GenerateRLimitSetting(riso3x.LimitLnPe, "LnPe", PAT80XRanges.PAT80XHighRLimitRanges, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_RISO3X_LNPE_LIMIT);
                            GenerateTimeSetting(riso3x.TimeLnPe, "LnPe", PAT80XRanges.PAT80XTIME4_180Ranges, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_RISO3X_LNPE_TIME);
                            GenerateRLimitSetting(riso3x.LimitLnS, "LnS", PAT80XRanges.PAT80XHighRLimitRanges, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_RISO3X_LNS_LIMIT);
                            GenerateTimeSetting(riso3x.TimeLnS, "LnS", PAT80XRanges.PAT80XTIME4_180Ranges, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_RISO3X_LNS_TIME);
                            GenerateRLimitSetting(riso3x.LimitPeS, "PeS", PAT80XRanges.PAT80XHighRLimitRanges, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_RISO3X_PES_LIMIT);
                            GenerateTimeSetting(riso3x.TimePeS, "PeS", PAT80XRanges.PAT80XTIME4_180Ranges, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_RISO3X_PES_TIME);
                            GenerateUnomSetting(riso3x.Unom, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_RISO3X_UNOM);
                        }
                        if (settingClass.ChildNodes[4] != null)
                        {
                            AutoTest.ISUB.SettingSetPAT80XISUB isub = (AutoTest.ISUB.SettingSetPAT80XISUB) settingClass.ChildNodes[4];
                            xmlDocument.AddSettingSet(new TextWithSubscripts("ISUB", null));
                            xmlDocument.AddSettingSetFlag(new TextWithSubscripts("Active", null), isub.Active ? "YES" : "NO", "YES", "NO", "", (int)SettingID.PAT80X_AUTOTEST_ISUB_ACTIVE);
                            // ISUB, IPE and IDELTA use the GenerateILimitSetting overload that
                            // applies the default PAT80XILimitRanges.
                            GenerateILimitSetting(isub.Limit, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_ISUB_LIMIT);
                            GenerateTimeSetting(isub.Time, PAT80XRanges.PAT80XTIME4_60Ranges, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_ISUB_TIME);
                        }
                        if (settingClass.ChildNodes[5] != null)
                        {
                            AutoTest.IPE.SettingSetPAT80XIPE ipe = (AutoTest.IPE.SettingSetPAT80XIPE) settingClass.ChildNodes[5];
                            xmlDocument.AddSettingSet(new TextWithSubscripts("IPE", null));
                            xmlDocument.AddSettingSetFlag(new TextWithSubscripts("Active", null), ipe.Active ? "YES" : "NO", "YES", "NO", "", (int)SettingID.PAT80X_AUTOTEST_IPE_ACTIVE);
                            GenerateILimitSetting(ipe.Limit, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_IPE_LIMIT);
                            GenerateTimeSetting(ipe.Time, PAT80XRanges.PAT80XTIME4_60Ranges, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_IPE_TIME);
                        }
                        if (settingClass.ChildNodes[6] != null)
                        {
                            AutoTest.IDELTA.SettingSetPAT80XIDELTA idelta = (AutoTest.IDELTA.SettingSetPAT80XIDELTA) settingClass.ChildNodes[6];
                            xmlDocument.AddSettingSet(new TextWithSubscripts("IDELTA", null));
                            xmlDocument.AddSettingSetFlag(new TextWithSubscripts("Active", null), idelta.Active ? "YES" : "NO", "YES", "NO", "", (int)SettingID.PAT80X_AUTOTEST_IDELTA_ACTIVE);
                            GenerateILimitSetting(idelta.Limit, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_IDELTA_LIMIT);
                            GenerateTimeSetting(idelta.Time, PAT80XRanges.PAT80XTIME4_60Ranges, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_IDELTA_TIME);
                        }
                        if (settingClass.ChildNodes[7] != null)
                        {
                            AutoTest.IT.SettingSetPAT80XIT it = (AutoTest.IT.SettingSetPAT80XIT) settingClass.ChildNodes[7];
                            xmlDocument.AddSettingSet(new TextWithSubscripts("IT", null));
                            xmlDocument.AddSettingSetFlag(new TextWithSubscripts("Active", null), it.Active ? "YES" : "NO", "YES", "NO", "", (int)SettingID.PAT80X_AUTOTEST_IT_ACTIVE);
                            // IT, IL and IP each pass their own range table to the other overload.
                            GenerateILimitSetting(it.Limit, PAT80XRanges.PAT80XItLimitRanges, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_IT_LIMIT);
                            GenerateTimeSetting(it.Time, PAT80XRanges.PAT80XTIME4_60Ranges, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_IT_TIME);
                        }
                        if (settingClass.ChildNodes[8] != null)
                        {
                            AutoTest.IL.SettingSetPAT80XIL il = (AutoTest.IL.SettingSetPAT80XIL) settingClass.ChildNodes[8];
                            xmlDocument.AddSettingSet(new TextWithSubscripts("IL", null));
                            xmlDocument.AddSettingSetFlag(new TextWithSubscripts("Active", null), il.Active ? "YES" : "NO", "YES", "NO", "", (int)SettingID.PAT80X_AUTOTEST_IL_ACTIVE);
                            GenerateILimitSetting(il.Limit, PAT80XRanges.PAT80XILLimitRanges, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_IL_LIMIT);
                            // IL is the only function that uses PAT80XTIME6_60Ranges.
                            GenerateTimeSetting(il.Time, PAT80XRanges.PAT80XTIME6_60Ranges, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_IL_TIME);
                        }
                        if (settingClass.ChildNodes[9] != null)
                        {
                            AutoTest.IP.SettingSetPAT80XIP ip = (AutoTest.IP.SettingSetPAT80XIP) settingClass.ChildNodes[9];
                            xmlDocument.AddSettingSet(new TextWithSubscripts("IP", null));
                            xmlDocument.AddSettingSetFlag(new TextWithSubscripts("Active", null), ip.Active ? "YES" : "NO", "YES", "NO", "", (int)SettingID.PAT80X_AUTOTEST_IP_ACTIVE);
                            GenerateILimitSetting(ip.Limit, PAT80XRanges.PAT80XIPLimitRanges, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_IP_LIMIT);
                            GenerateTimeSetting(ip.Time, PAT80XRanges.PAT80XTIME4_60Ranges, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_IP_TIME);
                        }
                        if (settingClass.ChildNodes[10] != null)
                        {
                            AutoTest.UR.SettingSetPAT80XUR ur = (AutoTest.UR.SettingSetPAT80XUR) settingClass.ChildNodes[10];
                            xmlDocument.AddSettingSet(new TextWithSubscripts("UR", null));
                            xmlDocument.AddSettingSetFlag(new TextWithSubscripts("Active", null), ur.Active ? "YES" : "NO", "YES", "NO", "", (int)SettingID.PAT80X_AUTOTEST_UR_ACTIVE);
                            // UR and UP write only a limit, each through its own helper and range
                            // table, with no time entry.
                            GenerateURLimitSetting(ur.Limit, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_UR_LIMIT);
                        }
                        if (settingClass.ChildNodes[11] != null)
                        {
                            AutoTest.UP.SettingSetPAT80XUP up = (AutoTest.UP.SettingSetPAT80XUP) settingClass.ChildNodes[11];
                            xmlDocument.AddSettingSet(new TextWithSubscripts("UP", null));
                            xmlDocument.AddSettingSetFlag(new TextWithSubscripts("Active", null), up.Active ? "YES" : "NO", "YES", "NO", "", (int)SettingID.PAT80X_AUTOTEST_UP_ACTIVE);
                            GenerateUPLimitSetting(up.Limit, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_UP_LIMIT);
                        }
                        if (settingClass.ChildNodes[12] != null)
                        {
                            AutoTest.POWER.SettingSetPAT80XPOWER power = (AutoTest.POWER.SettingSetPAT80XPOWER) settingClass.ChildNodes[12];
                            xmlDocument.AddSettingSet(new TextWithSubscripts("POWER", null));
                            xmlDocument.AddSettingSetFlag(new TextWithSubscripts("Active", null), power.Active ? "YES" : "NO", "YES", "NO", "", (int)SettingID.PAT80X_AUTOTEST_POWER_ACTIVE);
                            // AutoTest POWER uses PAT80XTIME1_60Ranges, while manual POWER uses
                            // PAT80XTIME4_60Ranges.
                            GenerateTimeSetting(power.Time, PAT80XRanges.PAT80XTIME1_60Ranges, xmlDocument, (int)SettingID.PAT80X_AUTOTEST_POWER_TIME);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Current-limit overload that fixes the range table to PAT80XILimitRanges; otherwise it
        /// behaves like the overload below.
        /// </summary>
        protected static void GenerateILimitSetting(float limit, SettingXmlDocument xmlDocument, int id)
        {
            NumericSetting limitSetting = NumericSetting.Format("Limit", PAT80XRanges.PAT80XILimitRanges, limit);
            xmlDocument.AddNumericSetting(new TextWithSubscripts("Limit", null), limitSetting.BaseValue, limitSetting.BaseUnit, limitSetting.Value, limitSetting.Unit, limitSetting.BaseUnitMultiplicity, id);
        }

        /// <summary>
        /// Formats the limit with the given table and writes it under the label "Limit". The same
        /// string serves as the Format name and the displayed text, and the formatted parts are
        /// passed through unchanged with the id.
        /// </summary>
        protected static void GenerateILimitSetting(float limit, NumericSettingRangeFormat[] ranges, SettingXmlDocument xmlDocument, int id)
        {
            NumericSetting limitSetting = NumericSetting.Format("Limit", ranges, limit);
            xmlDocument.AddNumericSetting(new TextWithSubscripts("Limit", null), limitSetting.BaseValue, limitSetting.BaseUnit, limitSetting.Value, limitSetting.Unit, limitSetting.BaseUnitMultiplicity, id);
        }

        /// <summary>
        /// Splits an InomAndMethod value into a numeric current and a method text. It writes the
        /// current through PAT80XINOMRanges under idCurrent, then the method flag under idMethod.
        /// Example: I_25A_4p gives 25 and "4p"; I_200mA gives 0.2 and no method entry.
        /// </summary>
        protected static void GenerateInomSetting(InomAndMethod Inom, SettingXmlDocument xmlDocument, int idCurrent, int idMethod)
        {
            float nominalCurrentValue = 0f;
            string method = "";
            // A value with no case keeps 0 and an empty method string and still reaches the writes
            // below.
            switch (Inom)
            {
                case InomAndMethod.I_200mA:
                    nominalCurrentValue = 0.2f;
                    method = "";
                    break;

                case InomAndMethod.I_10A_2p:
                    nominalCurrentValue = 10f;
                    method = "2p";
                    break;

                case InomAndMethod.I_10A_3p:
                    nominalCurrentValue = 10f;
                    method = "3p";
                    break;

                case InomAndMethod.I_10A_4p:
                    nominalCurrentValue = 10f;
                    method = "4p";
                    break;

                case InomAndMethod.I_25A_2p:
                    nominalCurrentValue = 25f;
                    method = "2p";
                    break;

                case InomAndMethod.I_25A_3p:
                    nominalCurrentValue = 25f;
                    method = "3p";
                    break;

                case InomAndMethod.I_25A_4p:
                    nominalCurrentValue = 25f;
                    method = "4p";
                    break;
            }
            // The label "Inom" is used both as the Format name and as the displayed text.
            NumericSetting nominalCurrent = NumericSetting.Format("Inom", PAT80XRanges.PAT80XINOMRanges, nominalCurrentValue);
            xmlDocument.AddNumericSetting(new TextWithSubscripts("Inom", null), nominalCurrent.BaseValue, nominalCurrent.BaseUnit, nominalCurrent.Value, nominalCurrent.Unit, nominalCurrent.BaseUnitMultiplicity, idCurrent);
            // Only I_200mA skips the method entry; every other value writes it, including one not
            // handled by the switch.
            if (Inom != InomAndMethod.I_200mA)
            {
                // After the current method text, the three options are passed in the order "3p",
                // "4p", "2p".
                xmlDocument.AddNumericSettingFlag(new TextWithSubscripts("Method", null), method, "3p", "4p", "2p", idMethod);
            }
        }

        /// <summary>
        /// Writes the manual section as one class entry named "Manual settings", with one setting
        /// set per non-null slot. Manual sets carry no Active flag, and most of their times carry
        /// an extra time-unlimited flag. A null node or child list writes nothing; otherwise the
        /// node must hold at least 13 children, read by fixed index and cast to fixed types.
        /// </summary>
        protected static void GenerateManualSettings(TreeNode manualSettings, SettingXmlDocument xmlDocument)
        {
            if ((manualSettings != null) && (manualSettings.ChildNodes != null))
            {
                // Added with AddClass directly, with no sequence set or sequence above it, unlike
                // the AutoTest section.
                xmlDocument.AddClass(new TextWithSubscripts("Manual settings", null));
                // A null slot, such as a device-specific function built with devicePAT806 false,
                // writes no set.
                if (manualSettings.ChildNodes[0] != null)
                {
                    Manual.RPE.SettingSetPAT80XRPE rpe = (Manual.RPE.SettingSetPAT80XRPE) manualSettings.ChildNodes[0];
                    xmlDocument.AddSettingSet(new TextWithSubscripts("RPE", null));
                    GenerateRLimitSetting(rpe.Limit, "", PAT80XRanges.PAT80XLowRLimitRanges, xmlDocument, (int)SettingID.PAT80X_MANUAL_RPE_LIMIT);
                    // This overload writes the time and then a YES/NO unlimited flag; the time
                    // value is written even when unlimited is set.
                    GenerateTimeSetting(rpe.TimeUnlimited, rpe.Time, PAT80XRanges.PAT80XTIME1_60Ranges, xmlDocument, (int)SettingID.PAT80X_MANUAL_RPE_TIME, (int)SettingID.PAT80X_MANUAL_RPE_TIME_UNLIMITED);
                    GenerateInomSetting(rpe.Inom, xmlDocument, (int)SettingID.PAT80X_MANUAL_RPE_INOM, (int)SettingID.PAT80X_MANUAL_RPE_METHOD);
                }
                if (manualSettings.ChildNodes[1] != null)
                {
                    Manual.RISO.SettingSetPAT80XRISO riso = (Manual.RISO.SettingSetPAT80XRISO) manualSettings.ChildNodes[1];
                    xmlDocument.AddSettingSet(new TextWithSubscripts("RISO", null));
                    GenerateRLimitSetting(riso.Limit, "", PAT80XRanges.PAT80XHighRLimitRanges, xmlDocument, (int)SettingID.PAT80X_MANUAL_RISO_LIMIT);
                    GenerateTimeSetting(riso.TimeUnlimited, riso.Time, PAT80XRanges.PAT80XTIME4_180Ranges, xmlDocument, (int)SettingID.PAT80X_MANUAL_RISO_TIME, (int)SettingID.PAT80X_MANUAL_RISO_TIME_UNLIMITED);
                    GenerateUnomSetting(riso.Unom, xmlDocument, (int)SettingID.PAT80X_MANUAL_RISO_UNOM);
                }
                if (manualSettings.ChildNodes[2] != null)
                {
                    Manual.RISO3x.SettingSetPAT80XRISO3x riso3x = (Manual.RISO3x.SettingSetPAT80XRISO3x) manualSettings.ChildNodes[2];
                    xmlDocument.AddSettingSet(new TextWithSubscripts("RISO3x", null));
                    GenerateRLimitSetting(riso3x.LimitLnPe, "LnPe", PAT80XRanges.PAT80XHighRLimitRanges, xmlDocument, (int)SettingID.PAT80X_MANUAL_RISO3X_LNPE_LIMIT);
                    // Example: the suffix "LnPe" produces the labels "TimeLnPe" and "Time
                    // unlimitedLnPe", with the suffix appended directly and no space.
                    GenerateTimeSetting(riso3x.TimeLnPeUnlimited, riso3x.TimeLnPe, "LnPe", PAT80XRanges.PAT80XTIME4_180Ranges, xmlDocument, (int)SettingID.PAT80X_MANUAL_RISO3X_LNPE_TIME, (int)SettingID.PAT80X_MANUAL_RISO3X_LNPE_TIME_UNLIMITED);
                    GenerateRLimitSetting(riso3x.LimitLnS, "LnS", PAT80XRanges.PAT80XHighRLimitRanges, xmlDocument, (int)SettingID.PAT80X_MANUAL_RISO3X_LNS_LIMIT);
                    GenerateTimeSetting(riso3x.TimeLnSUnlimited, riso3x.TimeLnS, "LnS", PAT80XRanges.PAT80XTIME4_180Ranges, xmlDocument, (int)SettingID.PAT80X_MANUAL_RISO3X_LNS_TIME, (int)SettingID.PAT80X_MANUAL_RISO3X_LNS_TIME_UNLIMITED);
                    GenerateRLimitSetting(riso3x.LimitPeS, "PeS", PAT80XRanges.PAT80XHighRLimitRanges, xmlDocument, (int)SettingID.PAT80X_MANUAL_RISO3X_PES_LIMIT);
                    GenerateTimeSetting(riso3x.TimePeSUnlimited, riso3x.TimePeS, "PeS", PAT80XRanges.PAT80XTIME4_180Ranges, xmlDocument, (int)SettingID.PAT80X_MANUAL_RISO3X_PES_TIME, (int)SettingID.PAT80X_MANUAL_RISO3X_PES_TIME_UNLIMITED);
                    GenerateUnomSetting(riso3x.Unom, xmlDocument, (int)SettingID.PAT80X_MANUAL_RISO3X_UNOM);
                }
                if (manualSettings.ChildNodes[3] != null)
                {
                    Manual.ISUB.SettingSetPAT80XISUB isub = (Manual.ISUB.SettingSetPAT80XISUB) manualSettings.ChildNodes[3];
                    xmlDocument.AddSettingSet(new TextWithSubscripts("ISUB", null));
                    // Uses the same current-limit overloads and range tables as the AutoTest
                    // versions; only the SettingIDs and the added unlimited flag differ.
                    GenerateILimitSetting(isub.Limit, xmlDocument, (int)SettingID.PAT80X_MANUAL_ISUB_LIMIT);
                    GenerateTimeSetting(isub.TimeUnlimited, isub.Time, PAT80XRanges.PAT80XTIME4_60Ranges, xmlDocument, (int)SettingID.PAT80X_MANUAL_ISUB_TIME, (int)SettingID.PAT80X_MANUAL_ISUB_TIME_UNLIMITED);
                }
                if (manualSettings.ChildNodes[4] != null)
                {
                    Manual.IPE.SettingSetPAT80XIPE ipe = (Manual.IPE.SettingSetPAT80XIPE) manualSettings.ChildNodes[4];
                    xmlDocument.AddSettingSet(new TextWithSubscripts("IPE", null));
                    GenerateILimitSetting(ipe.Limit, xmlDocument, (int)SettingID.PAT80X_MANUAL_IPE_LIMIT);
                    GenerateTimeSetting(ipe.TimeUnlimited, ipe.Time, PAT80XRanges.PAT80XTIME4_60Ranges, xmlDocument, (int)SettingID.PAT80X_MANUAL_IPE_TIME, (int)SettingID.PAT80X_MANUAL_IPE_TIME_UNLIMITED);
                }
                if (manualSettings.ChildNodes[5] != null)
                {
                    Manual.IDELTA.SettingSetPAT80XIDELTA idelta = (Manual.IDELTA.SettingSetPAT80XIDELTA) manualSettings.ChildNodes[5];
                    xmlDocument.AddSettingSet(new TextWithSubscripts("IDELTA", null));
                    GenerateILimitSetting(idelta.Limit, xmlDocument, (int)SettingID.PAT80X_MANUAL_IDELTA_LIMIT);
                    GenerateTimeSetting(idelta.TimeUnlimited, idelta.Time, PAT80XRanges.PAT80XTIME4_60Ranges, xmlDocument, (int)SettingID.PAT80X_MANUAL_IDELTA_TIME, (int)SettingID.PAT80X_MANUAL_IDELTA_TIME_UNLIMITED);
                }
                if (manualSettings.ChildNodes[6] != null)
                {
                    Manual.IT.SettingSetPAT80XIT it = (Manual.IT.SettingSetPAT80XIT) manualSettings.ChildNodes[6];
                    xmlDocument.AddSettingSet(new TextWithSubscripts("IT", null));
                    GenerateILimitSetting(it.Limit, PAT80XRanges.PAT80XItLimitRanges, xmlDocument, (int)SettingID.PAT80X_MANUAL_IT_LIMIT);
                    GenerateTimeSetting(it.TimeUnlimited, it.Time, PAT80XRanges.PAT80XTIME4_60Ranges, xmlDocument, (int)SettingID.PAT80X_MANUAL_IT_TIME, (int)SettingID.PAT80X_MANUAL_IT_TIME_UNLIMITED);
                }
                if (manualSettings.ChildNodes[7] != null)
                {
                    Manual.IL.SettingSetPAT80XIL il = (Manual.IL.SettingSetPAT80XIL) manualSettings.ChildNodes[7];
                    xmlDocument.AddSettingSet(new TextWithSubscripts("IL", null));
                    GenerateILimitSetting(il.Limit, PAT80XRanges.PAT80XILLimitRanges, xmlDocument, (int)SettingID.PAT80X_MANUAL_IL_LIMIT);
                    GenerateTimeSetting(il.TimeUnlimited, il.Time, PAT80XRanges.PAT80XTIME6_60Ranges, xmlDocument, (int)SettingID.PAT80X_MANUAL_IL_TIME, (int)SettingID.PAT80X_MANUAL_IL_TIME_UNLIMITED);
                }
                if (manualSettings.ChildNodes[8] != null)
                {
                    Manual.IP.SettingSetPAT80XIP ip = (Manual.IP.SettingSetPAT80XIP) manualSettings.ChildNodes[8];
                    xmlDocument.AddSettingSet(new TextWithSubscripts("IP", null));
                    GenerateILimitSetting(ip.Limit, PAT80XRanges.PAT80XIPLimitRanges, xmlDocument, (int)SettingID.PAT80X_MANUAL_IP_LIMIT);
                    GenerateTimeSetting(ip.TimeUnlimited, ip.Time, PAT80XRanges.PAT80XTIME4_60Ranges, xmlDocument, (int)SettingID.PAT80X_MANUAL_IP_TIME, (int)SettingID.PAT80X_MANUAL_IP_TIME_UNLIMITED);
                }
                if (manualSettings.ChildNodes[9] != null)
                {
                    Manual.UR.SettingSetPAT80XUR ur = (Manual.UR.SettingSetPAT80XUR) manualSettings.ChildNodes[9];
                    xmlDocument.AddSettingSet(new TextWithSubscripts("UR", null));
                    // Manual UR and UP, like their AutoTest forms, have only a limit.
                    GenerateURLimitSetting(ur.Limit, xmlDocument, (int)SettingID.PAT80X_MANUAL_UR_LIMIT);
                }
                if (manualSettings.ChildNodes[10] != null)
                {
                    Manual.UP.SettingSetPAT80XUP up = (Manual.UP.SettingSetPAT80XUP) manualSettings.ChildNodes[10];
                    xmlDocument.AddSettingSet(new TextWithSubscripts("UP", null));
                    GenerateUPLimitSetting(up.Limit, xmlDocument, (int)SettingID.PAT80X_MANUAL_UP_LIMIT);
                }
                if (manualSettings.ChildNodes[11] != null)
                {
                    Manual.POWER.SettingSetPAT80XPOWER power = (Manual.POWER.SettingSetPAT80XPOWER) manualSettings.ChildNodes[11];
                    xmlDocument.AddSettingSet(new TextWithSubscripts("POWER", null));
                    // Uses PAT80XTIME4_60Ranges, not the PAT80XTIME1_60Ranges used by AutoTest
                    // POWER.
                    GenerateTimeSetting(power.TimeUnlimited, power.Time, PAT80XRanges.PAT80XTIME4_60Ranges, xmlDocument, (int)SettingID.PAT80X_MANUAL_POWER_TIME, (int)SettingID.PAT80X_MANUAL_POWER_TIME_UNLIMITED);
                }
                if (manualSettings.ChildNodes[12] != null)
                {
                    Manual.IECTEST.SettingSetPAT80XIECTEST iecTest = (Manual.IECTEST.SettingSetPAT80XIECTEST) manualSettings.ChildNodes[12];
                    // The set label is built from the two text parts "IEC" and "TEST".
                    xmlDocument.AddSettingSet(new TextWithSubscripts("IEC", "TEST"));
                    // Pair 1 uses the RPE tables (low resistance, PAT80XTIME1_60Ranges) and pair 2
                    // the RISO tables (high resistance, PAT80XTIME4_180Ranges). The suffixes "1"
                    // and "2" give labels such as "Limit1" and "Time2".
                    GenerateRLimitSetting(iecTest.Limit1, "1", PAT80XRanges.PAT80XLowRLimitRanges, xmlDocument, (int)SettingID.PAT80X_MANUAL_IECTEST_LIMIT1);
                    GenerateTimeSetting(iecTest.Time1, "1", PAT80XRanges.PAT80XTIME1_60Ranges, xmlDocument, (int)SettingID.PAT80X_MANUAL_IECTEST_TIME1);
                    GenerateRLimitSetting(iecTest.Limit2, "2", PAT80XRanges.PAT80XHighRLimitRanges, xmlDocument, (int)SettingID.PAT80X_MANUAL_IECTEST_LIMIT2);
                    // IECTEST times use the plain time overload, so they carry no unlimited flag.
                    GenerateTimeSetting(iecTest.Time2, "2", PAT80XRanges.PAT80XTIME4_180Ranges, xmlDocument, (int)SettingID.PAT80X_MANUAL_IECTEST_TIME2);
                }
            }
        }

        /// <summary>
        /// Writes the meter configuration set: two logical settings, then the IEC test current and
        /// Un as numeric settings. Only a null node is checked; its child list must exist, and
        /// child 0 must be the meter config type, or the cast fails.
        /// </summary>
        protected static void GenerateMeterConfiguration(TreeNode meterConfiguration, SettingXmlDocument xmlDocument)
        {
            if (meterConfiguration != null)
            {
                MeterConfig.SettingSetPAT80XMeterConfig meterConfig = (MeterConfig.SettingSetPAT80XMeterConfig) meterConfiguration.ChildNodes[0];
                xmlDocument.AddSettingSet(new TextWithSubscripts("Meter configuration", null));
                // Each logical setting passes its current text followed by both option texts:
                // "Enabled"/"Disabled" and "Required"/"Not required".
                xmlDocument.AddLogicalSetting(new TextWithSubscripts("Printer", null), meterConfig.PrinterEnabled ? "Enabled" : "Disabled", "Enabled", "Disabled", "", (int)SettingID.PAT80X_CONFIGURATION_PRINTER);
                xmlDocument.AddLogicalSetting(new TextWithSubscripts("Barcode reader", null), meterConfig.BarCodeRequired ? "Required" : "Not required", "Required", "Not required", "", (int)SettingID.PAT80X_CONFIGURATION_BARCODE);
                // The IEC test current is formatted with the same PAT80XINOMRanges table as the
                // RPE Inom.
                NumericSetting iecTestCurrentSetting = NumericSetting.Format("IEC Test current", PAT80XRanges.PAT80XINOMRanges, meterConfig.IECTestCurrent);
                xmlDocument.AddNumericSetting(new TextWithSubscripts("IEC Test current", null), iecTestCurrentSetting.BaseValue, iecTestCurrentSetting.BaseUnit, iecTestCurrentSetting.Value, iecTestCurrentSetting.Unit, iecTestCurrentSetting.BaseUnitMultiplicity, (int)SettingID.PAT80X_CONFIGURATION_I_IECTEST);
                // Un shares PAT80XUNOMRanges with the RISO Unom. The Format name is "Un", while
                // the display label is built from the two parts "U" and "n".
                NumericSetting unSetting = NumericSetting.Format("Un", PAT80XRanges.PAT80XUNOMRanges, meterConfig.Un);
                xmlDocument.AddNumericSetting(new TextWithSubscripts("U", "n"), unSetting.BaseValue, unSetting.BaseUnit, unSetting.Value, unSetting.Unit, unSetting.BaseUnitMultiplicity, (int)SettingID.PAT80X_CONFIGURATION_UN);
            }
        }

        /// <summary>
        /// Writes the printer configuration set: six YES/NO logical settings, then three text
        /// settings. As in the meter section, only a null node is guarded, and child 0 must be the
        /// printer config type.
        /// </summary>
        protected static void GeneratePrinterConfiguration(TreeNode printerConfiguration, SettingXmlDocument xmlDocument)
        {
            if (printerConfiguration != null)
            {
                PrinterConfig.SettingSetPAT80XPrinterConfig printerSetting = (PrinterConfig.SettingSetPAT80XPrinterConfig) printerConfiguration.ChildNodes[0];
                xmlDocument.AddSettingSet(new TextWithSubscripts("Printer configuration", null));
                // The flags are written in a fixed order, each with its own SettingID, and this
                // order is the order they appear in the document.
                xmlDocument.AddLogicalSetting(new TextWithSubscripts("Print global result", null), printerSetting.PrintGlobalResult ? "YES" : "NO", "YES", "NO", "", (int)SettingID.PAT80X_PRINTER_GLOBAL_RESULT);
                xmlDocument.AddLogicalSetting(new TextWithSubscripts("Print company name", null), printerSetting.PrintCompanyName ? "YES" : "NO", "YES", "NO", "", (int)SettingID.PAT80X_PRINTER_COMPANY_NAME);
                xmlDocument.AddLogicalSetting(new TextWithSubscripts("Print tel no", null), printerSetting.PrintTelNo ? "YES" : "NO", "YES", "NO", "", (int)SettingID.PAT80X_PRINTER_TEL_NO);
                xmlDocument.AddLogicalSetting(new TextWithSubscripts("Print test date", null), printerSetting.PrintTestDate ? "YES" : "NO", "YES", "NO", "", (int)SettingID.PAT80X_PRINTER_TEST_DATE);
                xmlDocument.AddLogicalSetting(new TextWithSubscripts("Print barcode", null), printerSetting.PrintBarCode ? "YES" : "NO", "YES", "NO", "", (int)SettingID.PAT80X_PRINTER_BARCODE);
                xmlDocument.AddLogicalSetting(new TextWithSubscripts("Print PAT serial number", null), printerSetting.PrintPATSerialNumber ? "YES" : "NO", "YES", "NO", "", (int)SettingID.PAT80X_PRINTER_PAT_SERIAL_NUMBER);
                // Each of the three text settings passes the same 0 and 0x1f arguments ahead of
                // its text and id.
                xmlDocument.AddTextSetting(new TextWithSubscripts("Company name line 1", null), 0, 0x1f, printerSetting.LabelCompanyName_Line_1, (int)SettingID.PAT80X_PRINTER_LABEL_COMPANY_NAME_LINE_1);
                xmlDocument.AddTextSetting(new TextWithSubscripts("Company name line 2", null), 0, 0x1f, printerSetting.LabelCompanyName_Line_2, (int)SettingID.PAT80X_PRINTER_LABEL_COMPANY_NAME_LINE_2);
                xmlDocument.AddTextSetting(new TextWithSubscripts("Tel no", null), 0, 0x1f, printerSetting.LabelTelNo, (int)SettingID.PAT80X_PRINTER_LABEL_TEL_NO);
            }
        }

        /// <summary>
        /// Shared by every resistance limit. The suffix is appended to both the Format name and the
        /// label, so "" gives "Limit" and "1" gives "Limit1". The range table passed in decides
        /// between low and high resistance formatting.
        /// </summary>
        protected static void GenerateRLimitSetting(float limit, string suffix, NumericSettingRangeFormat[] ranges, SettingXmlDocument xmlDocument, int id)
        {
            NumericSetting limitSetting = NumericSetting.Format("Limit" + suffix, ranges, limit);
            xmlDocument.AddNumericSetting(new TextWithSubscripts("Limit" + suffix, null), limitSetting.BaseValue, limitSetting.BaseUnit, limitSetting.Value, limitSetting.Unit, limitSetting.BaseUnitMultiplicity, id);
        }

        /// <summary>
        /// Empty-suffix form, used where a set has a single time and no unlimited flag.
        /// </summary>
        protected static void GenerateTimeSetting(byte time, NumericSettingRangeFormat[] ranges, SettingXmlDocument xmlDocument, int timeId)
        {
            GenerateTimeSetting(time, "", ranges, xmlDocument, timeId);
        }

        /// <summary>
        /// Writes only the formatted time, with no unlimited flag; used by AutoTest sets and
        /// IECTEST.
        /// </summary>
        protected static void GenerateTimeSetting(byte time, string suffix, NumericSettingRangeFormat[] ranges, SettingXmlDocument xmlDocument, int timeId)
        {
            NumericSetting timeSetting = NumericSetting.Format("Time" + suffix, ranges, time);
            xmlDocument.AddNumericSetting(new TextWithSubscripts("Time" + suffix, null), timeSetting.BaseValue, timeSetting.BaseUnit, timeSetting.Value, timeSetting.Unit, timeSetting.BaseUnitMultiplicity, timeId);
        }

        /// <summary>
        /// Empty-suffix form of the unlimited overload, used by manual sets with a single time.
        /// </summary>
        protected static void GenerateTimeSetting(bool unlimitedTime, byte time, NumericSettingRangeFormat[] ranges, SettingXmlDocument xmlDocument, int timeId, int timeUnlimitedId)
        {
            GenerateTimeSetting(unlimitedTime, time, "", ranges, xmlDocument, timeId, timeUnlimitedId);
        }

        /// <summary>
        /// Writes two entries in order: the formatted time under timeId, then a YES/NO flag under
        /// timeUnlimitedId.
        /// </summary>
        protected static void GenerateTimeSetting(bool unlimitedTime, byte time, string suffix, NumericSettingRangeFormat[] ranges, SettingXmlDocument xmlDocument, int timeId, int timeUnlimitedId)
        {
            NumericSetting timeSetting = NumericSetting.Format("Time" + suffix, ranges, time);
            xmlDocument.AddNumericSetting(new TextWithSubscripts("Time" + suffix, null), timeSetting.BaseValue, timeSetting.BaseUnit, timeSetting.Value, timeSetting.Unit, timeSetting.BaseUnitMultiplicity, timeId);
            // This flag goes through AddNumericSettingFlag, whereas the AutoTest Active flags use
            // AddSettingSetFlag.
            xmlDocument.AddNumericSettingFlag(new TextWithSubscripts("Time unlimited" + suffix, null), unlimitedTime ? "YES" : "NO", "YES", "NO", "", timeUnlimitedId);
        }

        /// <summary>
        /// Nominal voltage helper that always uses PAT80XUNOMRanges and the label "Unom"; shared by
        /// RISO and RISO3x in both manual and AutoTest modes.
        /// </summary>
        protected static void GenerateUnomSetting(float unom, SettingXmlDocument xmlDocument, int id)
        {
            NumericSetting unomSetting = NumericSetting.Format("Unom", PAT80XRanges.PAT80XUNOMRanges, unom);
            xmlDocument.AddNumericSetting(new TextWithSubscripts("Unom", null), unomSetting.BaseValue, unomSetting.BaseUnit, unomSetting.Value, unomSetting.Unit, unomSetting.BaseUnitMultiplicity, id);
        }

        /// <summary>
        /// Same pattern as GenerateURLimitSetting but with PAT80XUPLimitRanges; both label the
        /// value plain "Limit".
        /// </summary>
        protected static void GenerateUPLimitSetting(float limit, SettingXmlDocument xmlDocument, int id)
        {
            NumericSetting limitSetting = NumericSetting.Format("Limit", PAT80XRanges.PAT80XUPLimitRanges, limit);
            xmlDocument.AddNumericSetting(new TextWithSubscripts("Limit", null), limitSetting.BaseValue, limitSetting.BaseUnit, limitSetting.Value, limitSetting.Unit, limitSetting.BaseUnitMultiplicity, id);
        }

        /// <summary>
        /// Limit helper for UR, formatted with PAT80XURLimitRanges under the label "Limit".
        /// </summary>
        protected static void GenerateURLimitSetting(float limit, SettingXmlDocument xmlDocument, int id)
        {
            NumericSetting limitSetting = NumericSetting.Format("Limit", PAT80XRanges.PAT80XURLimitRanges, limit);
            xmlDocument.AddNumericSetting(new TextWithSubscripts("Limit", null), limitSetting.BaseValue, limitSetting.BaseUnit, limitSetting.Value, limitSetting.Unit, limitSetting.BaseUnitMultiplicity, id);
        }
    }
}
