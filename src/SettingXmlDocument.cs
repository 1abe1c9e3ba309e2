/*
 * Builds a settings XML document in one fixed namespace, rooted at a meter element that carries a
 * model attribute, and checks saved files against an embedded schema. Callers add nodes top-down:
 * sequence set, sequence, class, setting set, then logical, text, numeric and flag settings, with
 * further flags possible under a numeric setting. The Add methods append under the current node of
 * the level above, and those that create containers record the new node as the current one, so the
 * order of calls decides the nesting. Missing parents are handled per method: classes and setting
 * sets fall back to the root, while sequences and settings are silently skipped. ValidateXmlFile
 * is static and works on a file path, independent of any instance.
 */
using System;
using System.IO;
using System.Globalization;
using System.Xml;
using Telbetor.Common;

namespace FentaTro
{
	public class SettingXmlDocument : XmlDocument
	{
		/// <summary>
		/// Every element the builder creates, and the schema registered for validation, use this
		/// namespace; ValidateXmlFile also rejects files whose root lies in any other namespace.
		/// </summary>
		private const string SettingsNamespaceURI = "http://www.meter-vendor.example/FentaTro.xsd";

		//przechowywanie XmlNode ew. danych bieżących elementów
		private XmlNode m_CurrentSettingSequenceSet;
		/// <summary>
		/// Each cursor points at the node last appended at its level and is never cleared, so a
		/// later child lands under the most recent parent even after a higher-level parent was
		/// added; after a second AddSequenceSet, m_CurrentSettingSequence still points into the
		/// first set.
		/// </summary>
		private XmlNode m_CurrentSettingSequence;
		private XmlNode m_CurrentSettingClass;
		private XmlNode m_CurrentSettingSet;
		private XmlNode m_CurrentNumericSetting;
		private XmlNode m_CurrentTextSetting;

		/// <summary>
		/// The declaration is appended before the meter root so it stays the first node; the root
		/// starts empty and the builder methods hang everything below it.
		/// </summary>
		public SettingXmlDocument(string modelName)
			: base()
		{
			// Adding the schema to Schemas checks nothing by itself; it only makes the schema
			// available for validating this document.
			XmlReader schema = XmlReader.Create(new StringReader(GenerateSchema()));
			Schemas.Add(SettingsNamespaceURI, schema);

			XmlDeclaration xmldecl = CreateXmlDeclaration("1.0", "utf-8", "");
			AppendChild(xmldecl);

			XmlElement meter = CreateElement("meter", SettingsNamespaceURI);
			meter.SetAttributeNode("model", "").Value = modelName;
			AppendChild(meter);
		}

		/// <summary>
		/// Dodaje zestaw sekwencji i ustawia jako bieżący
		/// </summary>
		/// <param name="name">Nazwa zestawu sekwencji</param>
		public void AddSequenceSet(TextWithSubscripts name)
		{
			XmlElement sequenceSet = CreateElement("settingSequenceSet", SettingsNamespaceURI);

			sequenceSet.AppendChild(CreateElementSubscript("name", name));

			// Sequence sets always go directly under the root element.
			m_CurrentSettingSequenceSet = DocumentElement.AppendChild(sequenceSet);
		}

		/// <summary>
		/// Dodaje sekwencję i ustawia jako bieżącą
		/// </summary>
		/// <param name="name">Nazwa sekwencji</param>
		public void AddSequence(TextWithSubscripts name)
		{
			// Without a sequence set nothing is added and m_CurrentSettingSequence keeps its
			// earlier value, so a following AddClass may attach to an older sequence or to the
			// root.
			if (m_CurrentSettingSequenceSet == null)
			{
				return;
			}
			else
			{
				XmlElement sequence = CreateElement("settingSequence", SettingsNamespaceURI);

				sequence.AppendChild(CreateElementSubscript("name", name));

				m_CurrentSettingSequence = m_CurrentSettingSequenceSet.AppendChild(sequence);
			}
		}

		/// <summary>
		/// Dodaje klasę i ustawia ją jako bieżącą
		/// </summary>
		/// <param name="name">Nazwa klasy</param>
		public void AddClass(TextWithSubscripts name)
		{
			XmlElement Class = CreateElement("settingClass", SettingsNamespaceURI);

			Class.AppendChild(CreateElementSubscript("name", name));

			// Falls back to the root only while no sequence has been added; once one exists, every
			// later class goes under the last sequence.
			if (m_CurrentSettingSequence == null)
			{
				m_CurrentSettingClass = DocumentElement.AppendChild(Class);
			}
			else
			{
				m_CurrentSettingClass = m_CurrentSettingSequence.AppendChild(Class);
			}
		}

		/// <summary>
		/// Dodaje zestaw ustawień (settingSet) i ustawia go jako bieżący
		/// </summary>
		/// <param name="name">Nazwa zestawu ustawień</param>
		public void AddSettingSet(TextWithSubscripts name)
		{
			XmlElement SettingSet = CreateElement("settingSet", SettingsNamespaceURI);

			SettingSet.AppendChild(CreateElementSubscript("name", name));

			// Falls back to the root only while no class has been added; after that, every setting
			// set goes under the last class.
			if (m_CurrentSettingClass == null)
			{
				m_CurrentSettingSet = DocumentElement.AppendChild(SettingSet);
			}
			else
			{
				m_CurrentSettingSet = m_CurrentSettingClass.AppendChild(SettingSet);
			}
		}

		/// <summary>
		/// Dodaje ustawienie z flagą do aktualnego zestawu ustawień
		/// </summary>
		/// <param name="name">Nazwa ustawienia</param>
		public void AddSettingSetFlag(TextWithSubscripts name, string value, string trueValue, string falseValue, string nilValue, int settingID)
		{
			// Flags added here sit directly in the setting set beside the other settings; flags
			// belonging to a numeric setting go through AddNumericSettingFlag instead.
			if (m_CurrentSettingSet == null)
			{
				//jeżeli nie istnieje żaden zestaw ustawień - nie dodaj nawet domyślnego
				return;
			}

			XmlElement flag = CreateElement("flag", SettingsNamespaceURI);
			XmlElement element;
			XmlText text;

			flag.AppendChild(CreateElementSubscript("name", name));

			element = CreateElement("value", SettingsNamespaceURI);
			text = CreateTextNode(value);
			element.AppendChild(text);
			flag.AppendChild(element);

			// trueValue and falseValue are written even when empty, unlike in AddLogicalSetting,
			// where empty labels are left out.
			element = CreateElement("trueValue", SettingsNamespaceURI);
			text = CreateTextNode(trueValue);
			element.AppendChild(text);
			flag.AppendChild(element);

			element = CreateElement("falseValue", SettingsNamespaceURI);
			text = CreateTextNode(falseValue);
			element.AppendChild(text);
			flag.AppendChild(element);

			if (nilValue != null && nilValue.Length > 0)
			{
				//element nilValue może nie istnieć - element jest opcjonalny
				element = CreateElement("nilValue", SettingsNamespaceURI);
				text = CreateTextNode(nilValue);
				element.AppendChild(text);
				flag.AppendChild(element);
			}

			element = CreateElement("settingID", SettingsNamespaceURI);
			text = CreateTextNode(settingID.ToString());
			element.AppendChild(text);
			flag.AppendChild(element);

			m_CurrentSettingSet.AppendChild(flag);
		}

		/// <summary>
		/// Dodaje ustawienie z wartością logiczną do aktualnego zestawu ustawień
		/// </summary>
		/// <param name="name">Nazwa ustawienia</param>
		public void AddLogicalSetting(TextWithSubscripts name, string value, string trueValue, string falseValue, string nilValue, int settingID)
		{
			if (m_CurrentSettingSet == null)
			{
				//jeżeli nie istnieje żaden zestaw ustawień - nie dodaj nawet domyślnego
				return;
			}

			bool hasTrue = (trueValue != null && trueValue.Length > 0);
			bool hasFalse = (falseValue != null && falseValue.Length > 0);
			bool hasNil = (nilValue != null && nilValue.Length > 0);

			// Accepted combinations are both trueValue and falseValue non-empty, with nilValue
			// optional, or all three empty; any other mix is dropped silently. Example: trueValue
			// "1", falseValue "", nilValue "" gives hasTrue only, so the inner test returns
			// without adding anything.
			if (!hasTrue || !hasFalse)
			{
				if (hasTrue || hasFalse || hasNil)
				{
					return;
				}
			}

			XmlElement logicalSetting = CreateElement("logicalSetting", SettingsNamespaceURI);
			XmlElement element;
			XmlText text;

			logicalSetting.AppendChild(CreateElementSubscript("name", name));

			element = CreateElement("value", SettingsNamespaceURI);
			text = CreateTextNode(value);
			element.AppendChild(text);
			logicalSetting.AppendChild(element);

			// Only non-empty labels are written, so with all three empty the element holds just
			// name, value and settingID.
			if (hasTrue)
			{
				element = CreateElement("trueValue", SettingsNamespaceURI);
				text = CreateTextNode(trueValue);
				element.AppendChild(text);
				logicalSetting.AppendChild(element);
			}

			if (hasFalse)
			{
				element = CreateElement("falseValue", SettingsNamespaceURI);
				text = CreateTextNode(falseValue);
				element.AppendChild(text);
				logicalSetting.AppendChild(element);
			}

			if (hasNil)
			{
				//element nilValue może nie istnieć - element jest opcjonalny
				element = CreateElement("nilValue", SettingsNamespaceURI);
				text = CreateTextNode(nilValue);
				element.AppendChild(text);
				logicalSetting.AppendChild(element);
			}

			element = CreateElement("settingID", SettingsNamespaceURI);
			text = CreateTextNode(settingID.ToString());
			element.AppendChild(text);
			logicalSetting.AppendChild(element);

			m_CurrentSettingSet.AppendChild(logicalSetting);
		}

		/// <summary>
		/// Dodaje do aktualnego zestawu ustawień ustawienie liczbowe i ustawia je jako aktualne (można do nich dodawać flagi)
		/// </summary>
		/// <param name="name">Nazwa</param>
		/// <param name="value">Wartość</param>
		public void AddNumericSetting(TextWithSubscripts name, float baseValue, string baseUnit,
										string value, string unit, float baseUnitMultiplicity, int settingID)
		{
			if (m_CurrentSettingSet == null)
			{
				//jeżeli nie istnieje żaden zestaw ustawień - nie dodaj nawet domyślnego
				return;
			}

			// A fixed culture with a dot decimal separator keeps the float text the same on every
			// machine, whatever its locale would otherwise write.
			CultureInfo info = new CultureInfo("en-US");
			info.NumberFormat.NumberDecimalSeparator = ".";
			info.NumberFormat.NumberGroupSeparator = "";

			XmlElement setting = CreateElement("numericSetting", SettingsNamespaceURI);
			XmlElement element;
			XmlText text;

			setting.AppendChild(CreateElementSubscript("name", name));

			element = CreateElement("baseValue", SettingsNamespaceURI);
			// The "E" format writes six decimals and a three-digit exponent: 230f becomes
			// 2.300000E+002 and 0.001f becomes 1.000000E-003.
			text = CreateTextNode(baseValue.ToString("E", info));
			element.AppendChild(text);
			setting.AppendChild(element);

			element = CreateElement("baseUnit", SettingsNamespaceURI);
			text = CreateTextNode(baseUnit);
			element.AppendChild(text);
			setting.AppendChild(element);

			element = CreateElement("value", SettingsNamespaceURI);
			text = CreateTextNode(value);
			element.AppendChild(text);
			setting.AppendChild(element);

			element = CreateElement("unit", SettingsNamespaceURI);
			text = CreateTextNode(unit);
			element.AppendChild(text);
			setting.AppendChild(element);

			element = CreateElement("baseUnitMultiplicity", SettingsNamespaceURI);
			text = CreateTextNode(baseUnitMultiplicity.ToString("E", info));
			element.AppendChild(text);
			setting.AppendChild(element);

			element = CreateElement("settingID", SettingsNamespaceURI);
			text = CreateTextNode(settingID.ToString());
			element.AppendChild(text);
			setting.AppendChild(element);

			// Becoming the current numeric setting lets AddNumericSettingFlag attach flags to it
			// until another numeric setting is added.
			m_CurrentNumericSetting = m_CurrentSettingSet.AppendChild(setting);
		}

		/// <summary>
		/// Dodaje flagę do aktualnego ustawienia liczbowego
		/// </summary>
		/// <param name="name">Nazwa</param>
		/// <param name="value">Wartość</param>
		public void AddNumericSettingFlag(TextWithSubscripts name, string value, string trueValue, string falseValue, string nilValue, int settingID)
		{
			// Guards only against there being no numeric setting at all; since the cursor is not
			// cleared when a new setting set begins, flags go to the last numeric setting wherever
			// it lies.
			if (m_CurrentNumericSetting == null)
			{
				//jeżeli nie istnieje żadna wartość numeryczna - nie dodawaj flagi
				return;
			}

			XmlElement flag = CreateElement("flag", SettingsNamespaceURI);
			XmlElement element;
			XmlText text;

			flag.AppendChild(CreateElementSubscript("name", name));

			element = CreateElement("value", SettingsNamespaceURI);
			text = CreateTextNode(value);
			element.AppendChild(text);
			flag.AppendChild(element);

			element = CreateElement("trueValue", SettingsNamespaceURI);
			text = CreateTextNode(trueValue);
			element.AppendChild(text);
			flag.AppendChild(element);

			element = CreateElement("falseValue", SettingsNamespaceURI);
			text = CreateTextNode(falseValue);
			element.AppendChild(text);
			flag.AppendChild(element);

			if (nilValue != null && nilValue.Length > 0)
			{
				//element nilValue może nie istnieć - element jest opcjonalny
				element = CreateElement("nilValue", SettingsNamespaceURI);
				text = CreateTextNode(nilValue);
				element.AppendChild(text);
				flag.AppendChild(element);
			}

			element = CreateElement("settingID", SettingsNamespaceURI);
			text = CreateTextNode(settingID.ToString());
			element.AppendChild(text);
			flag.AppendChild(element);

			m_CurrentNumericSetting.AppendChild(flag);
		}

		/// <summary>
		/// Dodaje do aktualnego zestawu ustawień ustawienie tekstowe
		/// </summary>
		/// <param name="name">Nazwa</param>
		public void AddTextSetting(TextWithSubscripts name, int minLength, int maxLength, string text, int settingID)
		{
			if (m_CurrentSettingSet == null)
			{
				//jeżeli nie istnieje żaden zestaw ustawień - nie dodawaj nawet domyślnego
				return;
			}

			XmlElement setting = CreateElement("textSetting", SettingsNamespaceURI);
			XmlElement element;
			XmlText xmlText;

			setting.AppendChild(CreateElementSubscript("name", name));

			// minLength and maxLength are written as given; nothing here checks them against each
			// other or against the length of text.
			element = CreateElement("minLength", SettingsNamespaceURI);
			xmlText = CreateTextNode(minLength.ToString());
			element.AppendChild(xmlText);
			setting.AppendChild(element);

			element = CreateElement("maxLength", SettingsNamespaceURI);
			xmlText = CreateTextNode(maxLength.ToString());
			element.AppendChild(xmlText);
			setting.AppendChild(element);

			element = CreateElement("text", SettingsNamespaceURI);
			xmlText = CreateTextNode(text);
			element.AppendChild(xmlText);
			setting.AppendChild(element);

			element = CreateElement("settingID", SettingsNamespaceURI);
			xmlText = CreateTextNode(settingID.ToString());
			element.AppendChild(xmlText);
			setting.AppendChild(element);

			m_CurrentTextSetting = m_CurrentSettingSet.AppendChild(setting);
		}

		/// <summary>
		/// Dodaje do aktualnego elementu (klasy) komentarz
		/// </summary>
		/// <param name="text">Tekst komentarza</param>
		public void AddClassComment(string text)
		{
			XmlComment comment = CreateComment(text);

			// Requires AddClass to have run first: unlike the Add methods, this uses the cursor
			// without a null check and throws NullReferenceException when no class exists.
			m_CurrentSettingClass.AppendChild(comment);
		}

		/// <summary>
		/// Dodaje do aktualnego elementu (ustawień) komentarz
		/// </summary>
		/// <param name="text">Tekst komentarza</param>
		public void AddSettingSetComment(string text)
		{
			XmlComment comment = CreateComment(text);

			// Requires AddSettingSet to have run first, since the cursor is used without a null
			// check.
			m_CurrentSettingSet.AppendChild(comment);
		}

		/// <summary>
		/// Walks the chunks of the text in order, wrapping subscript chunks in sub elements and
		/// appending the rest as plain text nodes, which gives mixed content; chunks "U" and
		/// subscript "n" yield a name element holding U followed by sub containing n.
		/// </summary>
		private XmlElement CreateElementSubscript(string name, TextWithSubscripts text)
		{
			XmlElement xmlElement = CreateElement(name, SettingsNamespaceURI);
			while (text.MoveNext())
			{
				if (text.Subscript)
				{
					XmlElement xmlElementSubscript = CreateElement("sub", SettingsNamespaceURI);
					XmlText xmlTextSubscript = CreateTextNode(text.Current);
					xmlElementSubscript.AppendChild(xmlTextSubscript);
					xmlElement.AppendChild(xmlElementSubscript);
				}
				else
				{
					XmlText xmlText = CreateTextNode(text.Current);
					xmlElement.AppendChild(xmlText);
				}
			}
			return xmlElement;
		}

		public static string GenerateSchema()
		{
			// Both the constructor and ValidateXmlFile parse this resource text afresh on each
			// call.
			return FentaTro.Properties.Resources.FentaTroXmlSchema;
		}

		/// <summary>
		/// Sprawdza plik xml względem definicji schematu xsd ustawień
		/// </summary>
		public static bool ValidateXmlFile(string path)
		{
			XmlReaderSettings schemaSettings = new XmlReaderSettings();
			// With ValidationType.Schema and no ValidationEventHandler, a schema error raises an
			// exception during Load, which the catch below turns into false, just like a missing
			// file or malformed XML.
			schemaSettings.ValidationType = ValidationType.Schema;

			XmlReader schemaReader = XmlReader.Create(new StringReader(GenerateSchema()));
			schemaSettings.Schemas.Add(SettingsNamespaceURI, schemaReader);

			XmlReader reader = null;
			XmlDocument document = new XmlDocument();
			try
			{
				reader = XmlReader.Create(path, schemaSettings);
				document.Load(reader);
			}
			catch (Exception)
			{
				return false;
			}
			finally
			{
				// The reader is closed whether loading succeeded or failed.
				if (reader != null)
					reader.Close();
			}

			XmlElement rootElement = document.DocumentElement;
			// Schema validation only reports errors for elements in a namespace that has a
			// registered schema, so a well-formed file in another namespace would load without
			// errors; comparing the root's namespace rejects it.
			if (rootElement == null || rootElement.NamespaceURI != SettingsNamespaceURI)//walidacja względem nazwy przestrzeni nazw
			{
				return false;
			}

			return true;
		}
	}
}
