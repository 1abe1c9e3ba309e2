/*
 * Reads a settings XML file in one forward pass, validates it against a schema, and builds the
 * model tree. Sequence sets hold sequences, sequences hold classes, classes hold sets, and sets
 * hold logical, numeric and text settings; sets and numeric settings can also carry a flag. Each
 * start tag creates a new object in the local variable for its nesting level and reads its name
 * and leaf values. Each end tag attaches the finished object to the parent object one level up, so
 * a parent stays open until its own end tag. Classes and sets with certain names, and the sequence
 * set, are returned through out parameters instead.
 */
using System;
using System.IO;
using FentaTro.SettingsXmlModel;
using System.Xml;

namespace FentaTro.PAT80X
{
    public class SettingsXmlParserPAT80X
    {
        /// <summary>
        /// Returns four roots through out parameters. Only elements named in the switch cases are
        /// stored; any other element falls into a default branch and is passed over.
        /// </summary>
        public static void ParseSettingsFromXmlFile(string xmlFilePath, out SettingSet PrinterConfiguration, out SettingSet MeterConfiguration, out SettingClass ManualSettings, out SettingSequenceSet AutoTestSettings)
        {
            // Each output starts as null and stays null if its element or special name never
            // appears in the file; if several elements match one output, the last end tag read
            // wins.
            PrinterConfiguration = null;
            MeterConfiguration = null;
            ManualSettings = null;
            AutoTestSettings = null;

            // One variable per nesting level holds the object being built. A new start tag at that
            // level replaces it, and the matching end tag hands it to the parent variable one
            // level up.
            LogicalSetting newLogicalSetting = null;
            NumericSetting newNumericSetting = null;
            TextSetting newTextSetting = null;
            SettingSet newSettingSet = null;
            SettingClass newSettingClass = null;
            SettingSequence newSettingSequence = null;
            SettingSequenceSet newSettingSequenceSet = null;

            // Validation uses the schema text from SettingXmlDocument. With no
            // ValidationEventHandler set, a schema error throws XmlSchemaValidationException out
            // of the read loop.
            StringReader sr = new StringReader(SettingXmlDocument.GenerateSchema());
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.Schemas.Add(null, XmlReader.Create(sr));
            settings.ValidationType = ValidationType.Schema;
            // Comments, whitespace and processing instructions are skipped, so after one child is
            // read the reader lands directly on the next element or end tag, which the position
            // checks below rely on.
            settings.IgnoreComments = true;
            settings.IgnoreWhitespace = true;
            settings.IgnoreProcessingInstructions = true;
            using XmlReader reader = XmlReader.Create(xmlFilePath, settings);

            // Set when a Read* call has already moved the reader onto the next element; the loop
            // then handles that node without calling Read(), which would otherwise skip it.
            bool NoReadNeeded = false;
            string tempText;

            while (NoReadNeeded || reader.Read())
            {
                NoReadNeeded = false;

                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        // A meter start tag stores nothing; the next Read() moves on into its
                        // children.
                        case "meter":
                            {
                                break;
                            }
                        case "settingSequenceSet":
                            {
                                newSettingSequenceSet = new SettingSequenceSet();
                                // Moves to the name child; ReadInnerXml then returns that
                                // element's content as markup and leaves the reader on the node
                                // after name's end tag.
                                reader.ReadToDescendant("name");
                                // The namespace is read after ReadInnerXml has already moved the
                                // reader, so it belongs to the following node. The Replace strips
                                // the xmlns attribute that ReadInnerXml writes onto nested sub
                                // elements, e.g. U<sub xmlns="ns">n</sub> becomes U<sub>n</sub>.
                                tempText = reader.ReadInnerXml().Replace(" xmlns=\"" + reader.NamespaceURI + "\"", "");
                                // The sub tags are removed but their text is kept, so
                                // U<sub>n</sub> is stored as Un.
                                newSettingSequenceSet.Name = tempText.Replace("<sub>", "").Replace("</sub>", "");
                                // If the node after name is an element (a child container or the
                                // next sibling), the loop runs again on it without Read().
                                // Otherwise control falls through to the end-tag check in the same
                                // pass.
                                if (reader.NodeType == XmlNodeType.Element)
                                {
                                    NoReadNeeded = true;
                                    continue;
                                }
                                break;
                            }
                        case "settingSequence":
                            {
                                newSettingSequence = new SettingSequence();
                                reader.ReadToDescendant("name");
                                tempText = reader.ReadInnerXml().Replace(" xmlns=\"" + reader.NamespaceURI + "\"", "");
                                newSettingSequence.Name = tempText.Replace("<sub>", "").Replace("</sub>", "");
                                if (reader.NodeType == XmlNodeType.Element)
                                {
                                    NoReadNeeded = true;
                                    continue;
                                }
                                break;
                            }
                        case "settingClass":
                            {
                                newSettingClass = new SettingClass();
                                reader.ReadToDescendant("name");
                                tempText = reader.ReadInnerXml().Replace(" xmlns=\"" + reader.NamespaceURI + "\"", "");
                                newSettingClass.Name = tempText.Replace("<sub>", "").Replace("</sub>", "");
                                if (reader.NodeType == XmlNodeType.Element)
                                {
                                    NoReadNeeded = true;
                                    continue;
                                }
                                break;
                            }
                        case "settingSet":
                            {
                                // Clearing this makes a flag that comes before any numeric setting
                                // in this set attach to the set, not to a numeric setting from an
                                // earlier set.
                                newNumericSetting = null;
                                newSettingSet = new SettingSet();
                                reader.ReadToDescendant("name");
                                tempText = reader.ReadInnerXml().Replace(" xmlns=\"" + reader.NamespaceURI + "\"", "");
                                newSettingSet.Name = tempText.Replace("<sub>", "").Replace("</sub>", "");
                                if (reader.NodeType == XmlNodeType.Element)
                                {
                                    NoReadNeeded = true;
                                    continue;
                                }
                                break;
                            }
                        case "logicalSetting":
                            {
                                newLogicalSetting = new LogicalSetting();
                                reader.ReadToDescendant("name");
                                tempText = reader.ReadInnerXml().Replace(" xmlns=\"" + reader.NamespaceURI + "\"", "");
                                newLogicalSetting.Name = tempText.Replace("<sub>", "").Replace("</sub>", "");
                                // Optional children are checked in this fixed order. Each
                                // ReadElementContentAs* call consumes one element and leaves the
                                // reader on the next node, so a child that appears out of this
                                // order is not read into the object.
                                if (reader.Name == "value") newLogicalSetting.Value = reader.ReadElementContentAsString();
                                if (reader.Name == "trueValue") newLogicalSetting.TrueValue = reader.ReadElementContentAsString();
                                if (reader.Name == "falseValue") newLogicalSetting.FalseValue = reader.ReadElementContentAsString();
                                if (reader.Name == "nilValue") newLogicalSetting.NilValue = reader.ReadElementContentAsString();
                                // settingID must parse as an integer, or ReadElementContentAsInt
                                // throws.
                                if (reader.Name == "settingID") newLogicalSetting.ID = reader.ReadElementContentAsInt();
                                if (reader.NodeType == XmlNodeType.Element)
                                {
                                    NoReadNeeded = true;
                                    continue;
                                }
                                break;
                            }
                        case "numericSetting":
                            {
                                newNumericSetting = new NumericSetting();
                                reader.ReadToDescendant("name");
                                tempText = reader.ReadInnerXml().Replace(" xmlns=\"" + reader.NamespaceURI + "\"", "");
                                newNumericSetting.Name = tempText.Replace("<sub>", "").Replace("</sub>", "");
                                // These float values are parsed with XML number rules rather than
                                // the current culture, so the decimal point is always a dot.
                                if (reader.Name == "baseValue") newNumericSetting.BaseValue = reader.ReadElementContentAsFloat();
                                if (reader.Name == "baseUnit") newNumericSetting.BaseUnit = reader.ReadElementContentAsString();
                                if (reader.Name == "value") newNumericSetting.Value = reader.ReadElementContentAsString();
                                if (reader.Name == "unit") newNumericSetting.Unit = reader.ReadElementContentAsString();
                                if (reader.Name == "baseUnitMultiplicity") newNumericSetting.BaseUnitMultiplicity = reader.ReadElementContentAsFloat();
                                if (reader.Name == "settingID") newNumericSetting.ID = reader.ReadElementContentAsInt();
                                if (reader.NodeType == XmlNodeType.Element)
                                {
                                    NoReadNeeded = true;
                                    continue;
                                }
                                break;
                            }
                        case "textSetting":
                            {
                                newTextSetting = new TextSetting();
                                reader.ReadToDescendant("name");
                                tempText = reader.ReadInnerXml().Replace(" xmlns=\"" + reader.NamespaceURI + "\"", "");
                                newTextSetting.Name = tempText.Replace("<sub>", "").Replace("</sub>", "");
                                if (reader.Name == "minLength") newTextSetting.MinLength = reader.ReadElementContentAsInt();
                                if (reader.Name == "maxLength") newTextSetting.MaxLength = reader.ReadElementContentAsInt();
                                if (reader.Name == "text") newTextSetting.Text = reader.ReadElementContentAsString();
                                if (reader.Name == "settingID") newTextSetting.ID = reader.ReadElementContentAsInt();
                                if (reader.NodeType == XmlNodeType.Element)
                                {
                                    NoReadNeeded = true;
                                    continue;
                                }
                                break;
                            }
                        case "flag":
                            {
                                // A flag has no level variable of its own. It is attached here at
                                // its start tag, so its end tag needs no case below.
                                LogicalSetting flag = new LogicalSetting();
                                reader.ReadToDescendant("name");
                                tempText = reader.ReadInnerXml().Replace(" xmlns=\"" + reader.NamespaceURI + "\"", "");
                                flag.Name = tempText.Replace("<sub>", "").Replace("</sub>", "");
                                if (reader.Name == "value") flag.Value = reader.ReadElementContentAsString();
                                if (reader.Name == "trueValue") flag.TrueValue = reader.ReadElementContentAsString();
                                if (reader.Name == "falseValue") flag.FalseValue = reader.ReadElementContentAsString();
                                if (reader.Name == "nilValue") flag.NilValue = reader.ReadElementContentAsString();
                                if (reader.Name == "settingID") flag.ID = reader.ReadElementContentAsInt();
                                // The flag goes to the numeric setting started most recently since
                                // the current settingSet began, or to that set if none has
                                // started.
                                if (newNumericSetting != null) newNumericSetting.Flag = flag;
                                else if (newSettingSet != null) newSettingSet.Flag = flag;
                                if (reader.NodeType == XmlNodeType.Element)
                                {
                                    NoReadNeeded = true;
                                    continue;
                                }
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                }

                // This is a separate if, not an else-if. After a start case reads its children,
                // the reader may already sit on that element's end tag, and that tag must be
                // handled in the same pass because the next Read() would step past it.
                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    switch (reader.Name)
                    {
                        case "settingSequenceSet":
                            {
                                // The sequence set becomes the auto-test output; if the file holds
                                // more than one, the last one read is returned.
                                AutoTestSettings = newSettingSequenceSet;
                                break;
                            }
                        case "settingSequence":
                            {
                                // This relies on a settingSequenceSet having started earlier, so
                                // that newSettingSequenceSet holds the open parent.
                                newSettingSequenceSet.AddSettingSequence(newSettingSequence);
                                break;
                            }
                        case "settingClass":
                            {
                                // A class named exactly "Manual settings" is returned on its own
                                // and is not added to any sequence. Every other class is appended
                                // to the open sequence.
                                if (newSettingClass.Name == "Manual settings")
                                {
                                    ManualSettings = newSettingClass;
                                    break;
                                }
                                newSettingSequence.AddSettingCass(newSettingClass);
                                break;
                            }
                        case "settingSet":
                            {
                                // Two set names are sent to the printer and meter outputs. The
                                // comparison is exact and case-sensitive, so any other name,
                                // including a differently cased one, is added to the open class.
                                if (newSettingSet.Name == "Printer configuration")
                                {
                                    PrinterConfiguration = newSettingSet;
                                    break;
                                }
                                if (newSettingSet.Name == "Meter configuration")
                                {
                                    MeterConfiguration = newSettingSet;
                                    break;
                                }
                                newSettingClass.AddSettingSet(newSettingSet);
                                break;
                            }
                        case "logicalSetting":
                            {
                                // Leaf settings attach to the set that is currently open. No
                                // object is reused, because each start tag creates a fresh one.
                                newSettingSet.AddLogicalSetting(newLogicalSetting);
                                break;
                            }
                        case "numericSetting":
                            {
                                newSettingSet.AddNumericSetting(newNumericSetting);
                                break;
                            }
                        case "textSetting":
                            {
                                newSettingSet.AddTextSetting(newTextSetting);
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                }
            }
            reader.Close();
        }
    }
}
