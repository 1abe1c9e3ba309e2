/*
 * Builds a manual RPE setting set from an XML-model set named RPE, copying Limit, Time with its
 * unlimited flag, and a nominal current. The current is not stored as a number: its float base
 * value, together with a flag named Method, picks one member of InomAndMethod. Only 0.2, 10 and 25
 * are accepted, and 10 and 25 also need a Method value of 4p, 3p, PE or 2p. Anything else throws
 * ArgumentOutOfRangeException, and a null or differently named input returns null.
 */
using Telbetor.Common;
using FentaTro.PAT80X.Common.RPE;
using FentaTro.SettingsXmlModel;
using System;
using System.Linq;

namespace FentaTro.PAT80X.Manual.RPE
{
    class SettingXmlModelToPAT80XManualRPEConverter
    {
        public static ITreeNode ConvertXmlModelToManualRPESettings(SettingSet settingSet)
        {
            // from Xml model to Manual setting set instance
            if (settingSet != null && settingSet.Name == "RPE")
            {
                // Settings absent from the XML keep the new instance's starting values.
                SettingSetPAT80XRPE l_SettingSetPAT80XRPE = new SettingSetPAT80XRPE();

                foreach (NumericSetting ns in settingSet.NumericSettings)
                {
                    switch (ns.Name)
                    {
                        case "Limit": l_SettingSetPAT80XRPE.Limit = ns.BaseValue; break;
                        // Time is truncated to a byte, and TimeUnlimited reads Flag without a null
                        // check, unlike the Inom branch below.
                        case "Time": l_SettingSetPAT80XRPE.Time = (byte)ns.BaseValue; l_SettingSetPAT80XRPE.TimeUnlimited = (ns.Flag.Value == ns.Flag.TrueValue); break;
                        // The branches below select the InomAndMethod member. For example, a base
                        // value of 10 with Method set to 2p gives I_10A_2p.
                        case "Inom":
                            {
                                // This is an exact float comparison, so 25.0 matches but 24.999
                                // falls through to the last else and throws.
                                if (ns.BaseValue == 25.0f) // 25 Amps
                                {
                                    // A 25 A current must carry a flag named Method. A missing or
                                    // differently named flag is rejected rather than given a
                                    // default method.
                                    if (ns.Flag != null && ns.Flag.Name == "Method")
                                    {
                                        if (ns.Flag.Value == "4p")
                                        {
                                            l_SettingSetPAT80XRPE.Inom = InomAndMethod.I_25A_4p;
                                        }
                                        else if (ns.Flag.Value == "3p" || ns.Flag.Value == "PE")
                                        {
                                            // Reached for both 3p and PE, which map to the same
                                            // member.
                                            l_SettingSetPAT80XRPE.Inom = InomAndMethod.I_25A_3p;
                                        }
                                        else if (ns.Flag.Value == "2p")
                                        {
                                            l_SettingSetPAT80XRPE.Inom = InomAndMethod.I_25A_2p;
                                        }
                                        else
                                        {
                                            // An unrecognised Method such as 5p throws. Every Inom
                                            // failure uses the same message, so the message does
                                            // not say which check failed.
                                            throw new ArgumentOutOfRangeException("Bad RPE Inom value!");
                                        }
                                    }
                                    else
                                    {
                                        throw new ArgumentOutOfRangeException("Bad RPE Inom value!");
                                    }
                                }
                                else if (ns.BaseValue == 0.2f)
                                {
                                    // The 200 mA case ignores Flag entirely, so no Method is
                                    // needed or checked.
                                    l_SettingSetPAT80XRPE.Inom = InomAndMethod.I_200mA;
                                }
                                else if (ns.BaseValue == 10.0f)
                                {
                                    // The 10 A branch repeats the 25 A flag handling. A change to
                                    // the accepted method strings has to be made in both branches.
                                    if (ns.Flag != null && ns.Flag.Name == "Method")
                                    {
                                        if (ns.Flag.Value == "4p")
                                        {
                                            l_SettingSetPAT80XRPE.Inom = InomAndMethod.I_10A_4p;
                                        }
                                        else if (ns.Flag.Value == "3p" || ns.Flag.Value == "PE")
                                        {
                                            // PE is accepted here as well and maps to the 3p
                                            // member.
                                            l_SettingSetPAT80XRPE.Inom = InomAndMethod.I_10A_3p;
                                        }
                                        else if (ns.Flag.Value == "2p")
                                        {
                                            l_SettingSetPAT80XRPE.Inom = InomAndMethod.I_10A_2p;
                                        }
                                        else
                                        {
                                            throw new ArgumentOutOfRangeException("Bad RPE Inom value!");
                                        }
                                    }
                                    else
                                    {
                                        throw new ArgumentOutOfRangeException("Bad RPE Inom value!");
                                    }
                                }
                                else
                                {
                                    // Any other current, such as 16, is rejected.
                                    throw new ArgumentOutOfRangeException("Bad RPE Inom value!");
                                }
                            }
                            break;

                        // An unknown setting name aborts the conversion, just as an invalid Inom
                        // does.
                        default: throw new ArgumentOutOfRangeException("Bad manual RPE numeric setting name! -> " + ns.Name);
                    }
                }

                return l_SettingSetPAT80XRPE;
            }

            return null;
        }
    }
}
