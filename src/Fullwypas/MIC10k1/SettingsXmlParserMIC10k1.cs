/*
 * Reads a schema-validated settings XML file in one forward pass and returns two setting groups,
 * picked by their names, through the out parameters. The loop acts on start tags by building a set
 * or a logical, numeric, text or flag setting, reading that element's children in a fixed order.
 * On end tags it files the finished setting into the current set, or the finished set into an
 * output. The content-reading calls leave the reader already on the next element, so FlagaMacha2k
 * makes the loop handle that node before calling Read again.
 */
using System;
using System.IO;
using System.Xml;
using FentaTro.SettingsXmlModel;

namespace FentaTro.Fullwypas.MIC10k1
{
    /// <summary>
    /// All parse state lives in locals of the one static method, so the class has no fields to set
    /// up or reset between calls.
    /// </summary>
    public class SettingsXmlParserMIC10k1
    {
        #region Parsowanie pliku XML z ustawieniami
        /// <summary>
        /// Metoda parsująca plik XML z ustawieniami urządzenia MIC-10k.
        /// Plik XML jest dostarczany razem z DLL-ką FentaTro.
        /// </summary>
        /// <param name="xmlFilePath">Ścieżka do pliku XML z opisami ustawień.</param>
        /// <param name="ObjectDescriptions">Ustawienia zawierające opisy obiektów urządzenia wypełnione odczytanymi wartościami.</param>
        /// <param name="MeasurementPointDescriptions">Ustawienia zawierające opisy punktów urządzenia wypełnione odczytanymi wartościami.</param>
        public static void ParseSettingsFromXmlFile(string xmlFilePath, out SettingSet ObjectDescriptions, out SettingSet MeasurementPointDescriptions)
        {
            // Both outputs stay null when the file has no set with the matching name.
            ObjectDescriptions = null;//zeruj wynik
            MeasurementPointDescriptions = null;
            // These temporaries carry the object being built from its start tag, handled in one
            // iteration, to its end tag, handled in a later one.
            LogicalSetting logicalSetting = null;//zmienne tymczasowe przechowujące grupy ustawień logicznych, numerycznych i tekstowych
            NumericSetting numericSetting = null;
            TextSetting textSetting = null;
            SettingSet currentSettingSet = null;
            //ustawienia parsera XML
            XmlReaderSettings xmlSettings = new XmlReaderSettings();
            //walidacja wg schematu, treść schematu dostarczana w SettingXmlDocument.GenerateSchema() zwracającej plik schematu w postaci tekstu
            xmlSettings.Schemas.Add(null, XmlReader.Create(new StringReader(SettingXmlDocument.GenerateSchema())));
            // With schema validation and no ValidationEventHandler, a document that breaks the
            // schema throws while the loop reads it, and neither output is assigned.
            xmlSettings.ValidationType = ValidationType.Schema;
            //reszta parametrów domyślnych wartości
            xmlSettings.IgnoreComments = true;
            // With whitespace ignored, each ReadElementContentAs call lands straight on the next
            // sibling element or on the parent's end tag, which the Name checks below rely on.
            xmlSettings.IgnoreWhitespace = true;
            xmlSettings.IgnoreProcessingInstructions = true;
            //utwórz czytnik XML i czytaj dokument
            using XmlReader xmlReader = XmlReader.Create(xmlFilePath, xmlSettings);
            //Zadziana za każdym razem jak Read przeczyta tag, ReadDescendant nie dociera do w/w tagu to musi być
            //inaczej dlatego istnieje FlagaMacha2k.
            bool FlagaMacha2k = false;
            string retValue;
            // When the flag is set, the reader already sits on an unhandled element, and a Read
            // here would step past it.
            while (FlagaMacha2k || xmlReader.Read())
            {
                // The flag is cleared at once, so it only ever skips the Read of a single
                // iteration.
                FlagaMacha2k = false;
                if (xmlReader.NodeType == XmlNodeType.Element)
                {
                    switch (xmlReader.Name)
                    {
                        //wyodrębnij grupę ustawień
                        case "settingSet":
                            // Cleared so that a flag placed directly in this new set is attached
                            // to the set, not to a numeric setting from the previous set.
                            numericSetting = null;
                            currentSettingSet = new SettingSet();
                            // ReadToDescendant moves to the first name child, and ReadInnerXml
                            // returns its content as markup and moves past the closing name tag.
                            xmlReader.ReadToDescendant("name");
                            retValue = xmlReader.ReadInnerXml();
                            //usuwania namespace'ów z wycianego XML'a z opisem - buga SoftPC MIC - 419
                            retValue = retValue.Replace(" xmlns=\"" + xmlReader.NamespaceURI + "\"", "");
                            currentSettingSet.Name = retValue.Replace("<sub>", "").Replace("</sub>", "");
                            // If the reader already stands on the next element, such as the set's
                            // first setting, it is flagged for the next iteration.
                            if (xmlReader.NodeType == XmlNodeType.Element)
                                FlagaMacha2k = true; 
                            break;
                        //wyodrębnij ustawienie logiczne
                        case "logicalSetting":
                            logicalSetting = new LogicalSetting();
                            xmlReader.ReadToDescendant("name");
                            retValue = xmlReader.ReadInnerXml();
                            //usuwania namespace'ów z wycianego XML'a z opisem - buga SoftPC MIC - 419
                            retValue = retValue.Replace(" xmlns=\"" + xmlReader.NamespaceURI + "\"", "");
                            logicalSetting.Name = retValue.Replace("<sub>", "").Replace("</sub>", "");
                            // Each check only matches the element the reader stands on, and each
                            // read moves on to the next sibling, so children must come in this
                            // order. A child that is missing or out of order is not read, and its
                            // property keeps the object's default.
                            if (xmlReader.Name == "value")
                                logicalSetting.Value = xmlReader.ReadElementContentAsString();
                            if (xmlReader.Name == "trueValue")
                                logicalSetting.TrueValue = xmlReader.ReadElementContentAsString();
                            if (xmlReader.Name == "falseValue")
                                logicalSetting.FalseValue = xmlReader.ReadElementContentAsString();
                            if (xmlReader.Name == "nilValue")
                                logicalSetting.NilValue = xmlReader.ReadElementContentAsString();
                            if (xmlReader.Name == "settingID")
                                logicalSetting.ID = xmlReader.ReadElementContentAsInt();
                            // If the reader instead stands on the closing logicalSetting tag, the
                            // end-tag block below adds the setting in this same iteration.
                            if (xmlReader.NodeType == XmlNodeType.Element)
                                FlagaMacha2k = true; 
                            break;
                        //wyodrębnij ustawienie numeryczne
                        case "numericSetting":
                            numericSetting = new NumericSetting();
                            xmlReader.ReadToDescendant("name");
                            retValue = xmlReader.ReadInnerXml();
                            //usuwania namespace'ów z wycianego XML'a z opisem - buga SoftPC MIC - 419
                            retValue = retValue.Replace(" xmlns=\"" + xmlReader.NamespaceURI + "\"", "");
                            numericSetting.Name = retValue.Replace("<sub>", "").Replace("</sub>", "");
                            // Numeric children are read in the order baseValue, baseUnit, value,
                            // unit, baseUnitMultiplicity, settingID, with the same skip-if-absent
                            // rule as above.
                            if (xmlReader.Name == "baseValue")
                                numericSetting.BaseValue = xmlReader.ReadElementContentAsFloat();
                            if (xmlReader.Name == "baseUnit")
                                numericSetting.BaseUnit = xmlReader.ReadElementContentAsString();
                            if (xmlReader.Name == "value")
                                numericSetting.Value = xmlReader.ReadElementContentAsString();
                            if (xmlReader.Name == "unit")
                                numericSetting.Unit = xmlReader.ReadElementContentAsString();
                            if (xmlReader.Name == "baseUnitMultiplicity")
                                numericSetting.BaseUnitMultiplicity = xmlReader.ReadElementContentAsFloat();
                            if (xmlReader.Name == "settingID")
                                numericSetting.ID = xmlReader.ReadElementContentAsInt();
                            if (xmlReader.NodeType == XmlNodeType.Element)
                                FlagaMacha2k = true;
                            break;
                        //wyodrębnij ustawienie tekstowe
                        case "textSetting":
                            textSetting = new TextSetting();
                            xmlReader.ReadToDescendant("name");
                            retValue = xmlReader.ReadInnerXml();
                            //usuwania namespace'ów z wycianego XML'a z opisem - buga SoftPC MIC - 419
                            retValue = retValue.Replace(" xmlns=\"" + xmlReader.NamespaceURI + "\"", "");     
                            textSetting.Name = retValue.Replace("<sub>", "").Replace("</sub>", "");                            
                            // Text children are read in the order minLength, maxLength, text,
                            // settingID.
                            if (xmlReader.Name == "minLength")
                                textSetting.MinLength = xmlReader.ReadElementContentAsInt();
                            if (xmlReader.Name == "maxLength")
                                textSetting.MaxLength = xmlReader.ReadElementContentAsInt();
                            if (xmlReader.Name == "text")
                                textSetting.Text = xmlReader.ReadElementContentAsString();
                            if (xmlReader.Name == "settingID")
                                textSetting.ID = xmlReader.ReadElementContentAsInt();
                            if (xmlReader.NodeType == XmlNodeType.Element)
                                FlagaMacha2k = true;
                            break;
                        //wyodrębnij znacznik
                        case "flag":
                            // A flag is read like a logical setting, but it is never added to a
                            // set's list; it is only attached as a Flag below.
                            LogicalSetting flag = new LogicalSetting();
                            xmlReader.ReadToDescendant("name");
                            retValue = xmlReader.ReadInnerXml();
                            //usuwania namespace'ów z wycianego XML'a z opisem - buga SoftPC MIC - 419
                            retValue = retValue.Replace(" xmlns=\"" + xmlReader.NamespaceURI + "\"", "");                            
                            flag.Name = retValue.Replace("<sub>", "").Replace("</sub>", "");                            
                            if (xmlReader.Name == "value")
                                flag.Value = xmlReader.ReadElementContentAsString();
                            if (xmlReader.Name == "trueValue")
                                flag.TrueValue = xmlReader.ReadElementContentAsString();
                            if (xmlReader.Name == "falseValue")
                                flag.FalseValue = xmlReader.ReadElementContentAsString();
                            if (xmlReader.Name == "nilValue")
                                flag.NilValue = xmlReader.ReadElementContentAsString();
                             if (xmlReader.Name == "settingID")
                                flag.ID = xmlReader.ReadElementContentAsInt();
                             // The flag goes to the latest numeric setting of the current set, if
                             // there is one, otherwise to the set itself.
                             if (null != numericSetting)
                                numericSetting.Flag = flag;
                             else if (null != currentSettingSet)
                                currentSettingSet.Flag = flag;
                             //dzięki temu przeczyta znacznik nastepny
                             if (xmlReader.NodeType == XmlNodeType.Element)
                                FlagaMacha2k = true;
                            break;
                    }
                }
                // This check also runs right after a start-tag case, when reading the children
                // left the reader on the parent's closing tag.
                if (xmlReader.NodeType == XmlNodeType.EndElement)
                {
                    switch (xmlReader.Name)
                    {
                        case "settingSet":
                            // The name is compared after the sub tags are stripped. Sets matching
                            // neither name are dropped, and a later set with the same name
                            // replaces an earlier one.
                            if (currentSettingSet.Name == SettingFetcherMIC10k1.ObjectsDescSettingSetName)
                                ObjectDescriptions = currentSettingSet;
                            else if (currentSettingSet.Name == SettingFetcherMIC10k1.MeasurementPointsDescSettingSetName)
                                MeasurementPointDescriptions = currentSettingSet;
                            break;
                        case "logicalSetting":
                            // Settings must sit inside a settingSet, because currentSettingSet is
                            // only assigned on a settingSet start tag and is null before the first
                            // one.
                            currentSettingSet.AddLogicalSetting(logicalSetting);
                            break;
                        case "numericSetting":
                            currentSettingSet.AddNumericSetting(numericSetting);
                            break;
                        case "textSetting":
                            currentSettingSet.AddTextSetting(textSetting);
                            break;
                    }//switch
                }
            }//while
            xmlReader.Close();
        }
        #endregion
    }
}
