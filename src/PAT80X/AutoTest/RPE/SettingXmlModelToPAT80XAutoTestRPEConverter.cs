/*
 * Converts an XML-model setting set named RPE into an auto-test RPE setting set, and returns null
 * for a null input or another name. Limit and Time are copied as in the other converters. Inom is
 * mapped from a numeric value plus a Method flag to one InomAndMethod value. Any unknown name,
 * value or method throws ArgumentOutOfRangeException, so the conversion either succeeds fully or
 * produces nothing.
 */
using Telbetor.Common;
using FentaTro.PAT80X.AutoTest.RPE;
using FentaTro.SettingsXmlModel;
using System;
using FentaTro.PAT80X.Common.RPE;

namespace FentaTro.PAT80X.AutoTest.RPE
{
    class SettingXmlModelToPAT80XAutoTestRPEConverter
    {
        static public ITreeNode ConvertXmlModelToAutoTestRPESettings(SettingSet settingSet)
        {
            if (settingSet == null)
                return null;
			if(settingSet.Name != "RPE")
				return null;
            
            SettingSetPAT80XRPE result = new SettingSetPAT80XRPE();

            foreach (NumericSetting nset in settingSet.NumericSettings)
            {
                switch (nset.Name)
				{
				case "Limit":
                    result.Limit = (float)nset.BaseValue;
					break;
				case "Time":
                    result.Time = (byte)nset.BaseValue;
					break;
				case "Inom":
                    // Only the exact values 25, 0.2 and 10 are accepted. The values 25 and 10 need
                    // a flag named Method to choose the variant, while 0.2 needs no flag.
                    if (nset.BaseValue == 25)
                    {
                        // A missing flag, or one with a different name, is rejected rather than
                        // defaulted.
                        if (nset.Flag != null && nset.Flag.Name == "Method")
                        {
                            switch (nset.Flag.Value)
                            {
                                case "4p":
                                    result.Inom = InomAndMethod.I_25A_4p;
                                    break;
                                // 3p and PE give the same result, so a value of 25 with Method PE
                                // yields I_25A_3p.
                                case "3p":
                                case "PE":
                                    result.Inom = InomAndMethod.I_25A_3p;
                                    break;
                                case "2p":
                                    result.Inom = InomAndMethod.I_25A_2p;
                                    break;
                                default:
                                    // Any other Method value, for example 5p, throws.
                                    throw new ArgumentOutOfRangeException("Bad RPE Inom value!");
                            }
                        }
                        else
                            throw new ArgumentOutOfRangeException("Bad RPE Inom value!");
                    }
                    else if (nset.BaseValue == 0.2f)
                    {
                        // The 0.2 case maps straight to I_200mA and ignores any flag.
                        result.Inom = InomAndMethod.I_200mA;
                    }
                    else if (nset.BaseValue == 10)
                    {
                        // Same flag check as for 25, but it maps to the 10 A values.
                        if (nset.Flag != null && nset.Flag.Name == "Method")
                        {
                            switch (nset.Flag.Value)
                            {
                                case "4p":
                                    result.Inom = InomAndMethod.I_10A_4p;
                                    break;
                                case "3p":
                                case "PE":
                                    result.Inom = InomAndMethod.I_10A_3p;
                                    break;
                                case "2p":
                                    result.Inom = InomAndMethod.I_10A_2p;
                                    break;
                                default:
                                    throw new ArgumentOutOfRangeException("Bad RPE Inom value!");
                            }
                        }
                        else
                            throw new ArgumentOutOfRangeException("Bad RPE Inom value!");
                    }
                    else
                        throw new ArgumentOutOfRangeException("Bad RPE Inom value!");
					// Only reached after one of the three branches has assigned Inom, because
					// every other path has already thrown.
					break;
				default:
                    throw new ArgumentOutOfRangeException("Bad manual RPE numeric setting name! -> " + nset.Name);
                }
            }

            return result;
        }
    }
}
