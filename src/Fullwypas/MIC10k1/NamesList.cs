/*
 * Holds the default names for objects and measurement points in Polish, English, German and
 * Russian. Entry order matters, because a Locale description record's ID is used as an index into
 * the list that ArchiveDESC.DefaultNames chooses.
 */
using Telbetor.Common;


namespace FentaTro.Fullwypas.MIC10k1
{
    /// <summary>
    /// Zawiera nazwy obiektów (stacji transformatorowych, transformatorów itp.) oraz punktów pomiarowych (odbiorów, silników itp)
    /// </summary>
    public class NamesList
    {
        /// <summary>
        /// Members follow the order of the *Object arrays; for example, the fourth member matches
        /// the fourth, cable, entry.
        /// </summary>
        public enum NameListObject
        {
            NAMESLIST_OBJECT_TRANSFORMER_STATION,
            NAMESLIST_OBJECT_TRANSFORMER,
            NAMESLIST_OBJECT_ELECTRICAL_SUBSTATION,
            NAMESLIST_OBJECT_CABLE,
            NAMESLIST_OBJECT_WIRE,
            NAMESLIST_OBJECT_ENGINE
        }
        /// <summary>
        /// Members follow the order of the *Point arrays.
        /// </summary>
        public enum NameListPoint
        {
            NAMESLIST_POINT_CABLE,
            NAMESLIST_POINT_WIRE,
            NAMESLIST_POINT_ENGINE,
            NAMESLIST_POINT_ELECTRICAL_SUBSTATION,
            NAMESLIST_POINT_TRANSFORMER
        }

        /// <summary>
        /// Also the source of default object descriptions in SettingsXmlGeneratorMIC10k1, where
        /// entry i becomes the File record with ID i.
        /// </summary>
        public static readonly string[] PolishObject = { "Stacja transformatorowa",
										                 "Transformator",
										                 "Rozdzielnia",
										                 "Kabel",
										                 "Przewód",
										                 "Silnik" };

        /// <summary>
        /// Point lists have five entries, against six for objects, so a Locale point record with ID
        /// 5 finds no name and keeps its previous text.
        /// </summary>
        public static readonly string[] PolishPoint = { "Kabel",
										                 "Przewód",
										                 "Silnik",
										                 "Rozdzielnia",
										                 "Transformator" };

        public static readonly string[] EnglishObject = { "Transformer station",
										                  "Transformer",
										                  "Electrical substation",
										                  "Cable",
										                  "Wire",
										                  "Engine" };

        public static readonly string[] EnglishPoint = { "Cable",
										                 "Wire",
										                 "Engine",
										                 "Electrical substation",
										                 "Transformer" };

        public static readonly string[] GermanObject = { "Ein Umspannwerk",
										                 "Transformator",
										                 "Unterverteilung",
										                 "Masskable",
										                 "Messleitung",
										                 "Motor" };

        public static readonly string[] GermanPoint = { "Messkabel",
										                "Messleitung",
										                "Motor",
										                "Unterverteilung",
										                "Transformator" };

        
        /// <summary>
        /// ArchiveDESC.DefaultNames has no ru-RU case, so a device set to Russian gets the English
        /// lists.
        /// </summary>
        public static readonly string[] RussianObject = { "Трансформаторная подстанция",
									            		  "трансформатор",
									            		  "распределительный",
									            		  "кабель",
									            		  "провол",
	        								           	  "двигатель" };

        public static readonly string[] RussianPoint = { "кабель",
									            		 "провол",
									            		 "двигатель",
									            		 "распределительный",
									            		 "трансформатор" };
    }
}
