namespace FentaTro.Fullwypas.MPI530
{
    using System;
    using System.Globalization;
    using System.Xml;
    using System.IO;
    using FentaTro.SettingsXmlModel;

    public class SettingsXmlParserMPI530
    {
        public static void ParseSettingsFromXmlFile(string xmlFilePath, out SettingSet ObjectDescriptions, out SettingSet MeasurementPointDescriptions)
        {
            ObjectDescriptions = null;
            MeasurementPointDescriptions = null;
            LogicalSetting LogSetting = null;
            NumericSetting NumSetting = null;
            TextSetting TextTetting = null;
            SettingSet SetSetting = null;
            
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.Schemas.Add(null, XmlReader.Create(new StringReader(SettingXmlDocument.GenerateSchema())));
            settings.ValidationType = ValidationType.Schema;
            settings.IgnoreComments = true;
            settings.IgnoreWhitespace = true;
            settings.IgnoreProcessingInstructions = true;

            XmlReader reader = XmlReader.Create(xmlFilePath, settings);
            bool readNextDone = false;

            string text;
            NumberFormatInfo format = new NumberFormatInfo();
            format.NumberDecimalSeparator = ".";

            while (readNextDone || reader.Read())
            {
                readNextDone = false;
                if (reader.NodeType == XmlNodeType.Element)
                    switch (reader.Name)
                    {
                        case "meter":
                            break;
                        case "settingSet":
                            NumSetting = null;
                            SetSetting = new SettingSet();
                            reader.ReadToDescendant("name");
                            text = reader.ReadInnerXml().Replace(" xmlns=\"" + reader.NamespaceURI + "\"", "");
                            SetSetting.Name = text.Replace("<sub>", "").Replace("</sub>", "");

                            if (reader.NodeType == XmlNodeType.Element)
                                readNextDone = true;

                            break;
                        case "logicalSetting":
                            LogSetting = new LogicalSetting();
                            reader.ReadToDescendant("name");
                            text = reader.ReadInnerXml().Replace(" xmlns=\"" + reader.NamespaceURI + "\"", "");
                            LogSetting.Name = text.Replace("<sub>", "").Replace("</sub>", "");

                            if (reader.Name == "value")
                                LogSetting.Value = reader.ReadElementContentAsString();
                            if (reader.Name == "trueValue")
                                LogSetting.TrueValue = reader.ReadElementContentAsString();
                            if (reader.Name == "falseValue")
                                LogSetting.FalseValue = reader.ReadElementContentAsString();
                            if (reader.Name == "nilValue")
                                LogSetting.NilValue = reader.ReadElementContentAsString();
                            if (reader.Name == "settingID")
                                LogSetting.ID = reader.ReadElementContentAsInt();

                            if (reader.NodeType == XmlNodeType.Element)
                                readNextDone = true;
                            break;
                        case "numericSetting":
                            NumSetting = new NumericSetting();
                            reader.ReadToDescendant("name");
                            text = reader.ReadInnerXml().Replace(" xmlns=\"" + reader.NamespaceURI + "\"", "");
                            NumSetting.Name = text.Replace("<sub>", "").Replace("</sub>", "");

                            if (reader.Name == "baseValue")
                                NumSetting.BaseValue = reader.ReadElementContentAsFloat();
                            if (reader.Name == "baseUnit")
                                NumSetting.BaseUnit = reader.ReadElementContentAsString();
                            if (reader.Name == "value")
                                NumSetting.Value = reader.ReadElementContentAsString();
                            if (reader.Name == "unit")
                                NumSetting.Unit = reader.ReadElementContentAsString();
                            if (reader.Name == "baseUnitMultiplicity")
                                NumSetting.BaseUnitMultiplicity = reader.ReadElementContentAsFloat();
                            if (reader.Name == "settingID")
                                NumSetting.ID = reader.ReadElementContentAsInt();

                            if (reader.NodeType == XmlNodeType.Element)
                                readNextDone = true;
                            break;
                        case "textSetting":
                            TextTetting = new TextSetting();
                            reader.ReadToDescendant("name");
                            text = reader.ReadInnerXml().Replace(" xmlns=\"" + reader.NamespaceURI + "\"", "");
                            TextTetting.Name = text.Replace("<sub>", "").Replace("</sub>", "");

                            if (reader.Name == "minLength")
                                TextTetting.MinLength = reader.ReadElementContentAsInt();
                            if (reader.Name == "maxLength")
                                TextTetting.MaxLength = reader.ReadElementContentAsInt();
                            if (reader.Name == "text")
                                TextTetting.Text = reader.ReadElementContentAsString();
                            if (reader.Name == "settingID")
                                TextTetting.ID = reader.ReadElementContentAsInt();

                            if (reader.NodeType == XmlNodeType.Element)
                                readNextDone = true;
                            break;
                        case "flag":
                            LogicalSetting ls = new LogicalSetting();
                            reader.ReadToDescendant("name");
                            text = reader.ReadInnerXml().Replace(" xmlns=\"" + reader.NamespaceURI + "\"", "");
                            ls.Name = text.Replace("<sub>", "").Replace("</sub>", "");

                            if (reader.Name == "value")
                                ls.Value = reader.ReadElementContentAsString();
                            if (reader.Name == "trueValue")
                                ls.TrueValue = reader.ReadElementContentAsString();
                            if (reader.Name == "falseValue")
                                ls.FalseValue = reader.ReadElementContentAsString();
                            if (reader.Name == "nilValue")
                                ls.NilValue = reader.ReadElementContentAsString();
                            if (reader.Name == "settingID")
                                ls.ID = reader.ReadElementContentAsInt();

                            // ovde može da se prosledi flag i za numSetting, ili setSetting, ali strogo od onog na šta pokazuje num
                            if (NumSetting != null)
                                NumSetting.Flag = ls;
                            else if (SetSetting != null)
                                SetSetting.Flag = ls;

                            if (reader.NodeType == XmlNodeType.Element)
                                readNextDone = true;
                            break;
                        default:
                            break;
                    }
                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    switch (reader.Name)
                    {
                        case "settingSet":
                            if (SetSetting.Name == SettingFetcherMPI530.ObjectsDescSettingSetName)
                            {
                                ObjectDescriptions = SetSetting;
                            }
                            else if (SetSetting.Name == SettingFetcherMPI530.MeasurementPointsDescSettingSetName)
                            {
                                MeasurementPointDescriptions = SetSetting;
                            }
                            break;
                        case "logicalSetting":
                            SetSetting.AddLogicalSetting(LogSetting);
                            break;
                        case "numericSetting":
                            SetSetting.AddNumericSetting(NumSetting);
                            break;
                        case "textSetting":
                            SetSetting.AddTextSetting(TextTetting);
                            break;
                    }
                }
            }
            reader.Close();

        }
    }
}
