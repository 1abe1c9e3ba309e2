/*
 * Reads a settings XML file, validated against the schema that SettingXmlDocument generates, and
 * returns the object and measurement point description sets. A single forward pass fills a
 * SettingSet and its logical, numeric and text settings from their start elements, and adds each
 * setting to the current set when its end element arrives. Reading a setting's children moves the
 * reader past them, so the loop tracks whether the reader already stands on the next element. Only
 * sets named like SettingFetcherMPI530's two set names are returned; all others are dropped.
 */
namespace FentaTro.Fullwypas.MPI530
{
    using System;
    using System.Xml;
    using System.IO;
    using FentaTro.SettingsXmlModel;

    public class SettingsXmlParserMPI530
    {
        public static void ParseSettingsFromXmlFile(string xmlFilePath, out SettingSet ObjectDescriptions, out SettingSet MeasurementPointDescriptions)
        {
            // Both outputs stay null when the file has no set with the matching name.
            ObjectDescriptions = null;
            MeasurementPointDescriptions = null;
            LogicalSetting logicalSetting = null;
            NumericSetting numericSetting = null;
            TextSetting textSetting = null;
            SettingSet currentSettingSet = null;
            
            XmlReaderSettings settings = new XmlReaderSettings();
            // With ValidationType.Schema and no validation event handler, a schema violation
            // throws XmlSchemaValidationException while reading, so an invalid file ends the parse
            // with an exception.
            settings.Schemas.Add(null, XmlReader.Create(new StringReader(SettingXmlDocument.GenerateSchema())));
            settings.ValidationType = ValidationType.Schema;
            settings.IgnoreComments = true;
            settings.IgnoreWhitespace = true;
            settings.IgnoreProcessingInstructions = true;

            using XmlReader reader = XmlReader.Create(xmlFilePath, settings);
            // ReadInnerXml and ReadElementContentAs* leave the reader on the node after the
            // element they read. When that node is already a start element, this flag makes the
            // loop handle it without calling Read, which would step past it.
            bool readNextDone = false;

            string text;

            while (readNextDone || reader.Read())
            {
                readNextDone = false;
                if (reader.NodeType == XmlNodeType.Element)
                    switch (reader.Name)
                    {
                        case "meter":
                            break;
                        case "settingSet":
                            // Clears the last numeric setting, so a flag met before any numeric
                            // setting of this set attaches to the set rather than to a numeric
                            // setting from an earlier set.
                            numericSetting = null;
                            currentSettingSet = new SettingSet();
                            reader.ReadToDescendant("name");
                            // ReadInnerXml returns the name as markup, and child elements such as
                            // sub can carry an xmlns declaration. That declaration is cut out
                            // using the namespace of the node the reader has reached; the sub tags
                            // are then dropped while their text stays, so "I<sub>Δ</sub>" becomes
                            // "IΔ".
                            text = reader.ReadInnerXml().Replace(" xmlns=\"" + reader.NamespaceURI + "\"", "");
                            currentSettingSet.Name = text.Replace("<sub>", "").Replace("</sub>", "");

                            if (reader.NodeType == XmlNodeType.Element)
                                readNextDone = true;

                            break;
                        case "logicalSetting":
                            logicalSetting = new LogicalSetting();
                            reader.ReadToDescendant("name");
                            text = reader.ReadInnerXml().Replace(" xmlns=\"" + reader.NamespaceURI + "\"", "");
                            logicalSetting.Name = text.Replace("<sub>", "").Replace("</sub>", "");

                            // Optional children are read only in this fixed order. Each read moves
                            // to the next sibling, so a child that appears out of this order is
                            // not read into the setting.
                            if (reader.Name == "value")
                                logicalSetting.Value = reader.ReadElementContentAsString();
                            if (reader.Name == "trueValue")
                                logicalSetting.TrueValue = reader.ReadElementContentAsString();
                            if (reader.Name == "falseValue")
                                logicalSetting.FalseValue = reader.ReadElementContentAsString();
                            if (reader.Name == "nilValue")
                                logicalSetting.NilValue = reader.ReadElementContentAsString();
                            if (reader.Name == "settingID")
                                logicalSetting.ID = reader.ReadElementContentAsInt();

                            if (reader.NodeType == XmlNodeType.Element)
                                readNextDone = true;
                            break;
                        case "numericSetting":
                            numericSetting = new NumericSetting();
                            reader.ReadToDescendant("name");
                            text = reader.ReadInnerXml().Replace(" xmlns=\"" + reader.NamespaceURI + "\"", "");
                            numericSetting.Name = text.Replace("<sub>", "").Replace("</sub>", "");

                            if (reader.Name == "baseValue")
                                numericSetting.BaseValue = reader.ReadElementContentAsFloat();
                            if (reader.Name == "baseUnit")
                                numericSetting.BaseUnit = reader.ReadElementContentAsString();
                            if (reader.Name == "value")
                                numericSetting.Value = reader.ReadElementContentAsString();
                            if (reader.Name == "unit")
                                numericSetting.Unit = reader.ReadElementContentAsString();
                            if (reader.Name == "baseUnitMultiplicity")
                                numericSetting.BaseUnitMultiplicity = reader.ReadElementContentAsFloat();
                            if (reader.Name == "settingID")
                                numericSetting.ID = reader.ReadElementContentAsInt();

                            if (reader.NodeType == XmlNodeType.Element)
                                readNextDone = true;
                            break;
                        case "textSetting":
                            textSetting = new TextSetting();
                            reader.ReadToDescendant("name");
                            text = reader.ReadInnerXml().Replace(" xmlns=\"" + reader.NamespaceURI + "\"", "");
                            textSetting.Name = text.Replace("<sub>", "").Replace("</sub>", "");

                            // MinLength, MaxLength, Text and ID become the TextSetting fields that
                            // SettingsXmlGeneratorMPI530 passes to AddTextSetting.
                            if (reader.Name == "minLength")
                                textSetting.MinLength = reader.ReadElementContentAsInt();
                            if (reader.Name == "maxLength")
                                textSetting.MaxLength = reader.ReadElementContentAsInt();
                            if (reader.Name == "text")
                                textSetting.Text = reader.ReadElementContentAsString();
                            if (reader.Name == "settingID")
                                textSetting.ID = reader.ReadElementContentAsInt();

                            if (reader.NodeType == XmlNodeType.Element)
                                readNextDone = true;
                            break;
                        case "flag":
                            // A flag is parsed like a logicalSetting but is not added to the set's
                            // logical settings. Instead it is attached to the numeric setting read
                            // most recently since the last settingSet start, or to the set itself
                            // when there is none.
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

                            // ovde može da se prosledi flag i za numericSetting, ili currentSettingSet, ali strogo od onog na šta pokazuje num
                            if (numericSetting != null)
                                numericSetting.Flag = ls;
                            else if (currentSettingSet != null)
                                currentSettingSet.Flag = ls;

                            if (reader.NodeType == XmlNodeType.Element)
                                readNextDone = true;
                            break;
                        default:
                            break;
                    }
                // End elements are checked in the same pass because reading a setting's children
                // usually leaves the reader on its closing tag, such as </textSetting> right after
                // settingID; the next Read would move past that tag unseen.
                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    switch (reader.Name)
                    {
                        case "settingSet":
                            // Assumes a settingSet start was seen, so currentSettingSet is set; a
                            // second set with the same name replaces the first.
                            if (currentSettingSet.Name == SettingFetcherMPI530.ObjectsDescSettingSetName)
                            {
                                ObjectDescriptions = currentSettingSet;
                            }
                            else if (currentSettingSet.Name == SettingFetcherMPI530.MeasurementPointsDescSettingSetName)
                            {
                                MeasurementPointDescriptions = currentSettingSet;
                            }
                            break;
                        case "logicalSetting":
                            // Settings join the set only at their end tag, after all their
                            // children have been read.
                            currentSettingSet.AddLogicalSetting(logicalSetting);
                            break;
                        case "numericSetting":
                            currentSettingSet.AddNumericSetting(numericSetting);
                            break;
                        case "textSetting":
                            currentSettingSet.AddTextSetting(textSetting);
                            break;
                    }
                }
            }
            reader.Close();

        }
    }
}
