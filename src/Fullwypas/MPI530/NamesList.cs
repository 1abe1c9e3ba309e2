/*
 * Holds built-in names for objects and measurement points in six languages, each as a 12-entry
 * array, plus enums that number the same 12 slots. Every array and enum keeps one slot order,
 * apartment to stockroom for objects and bus to wire for points, so an enum member minus its first
 * value indexes any language array. Firmware100 and Firmware101 number the objects and then the
 * points in one contiguous block, while Firmware104 starts both at zero.
 * SettingsXmlGeneratorMPI530 uses the Polish arrays as its default descriptions.
 */
namespace FentaTro.Fullwypas.MPI530
{
    public class NamesList
    {

        /// <summary>
        /// Default object texts for SettingsXmlGeneratorMPI530, each built with its index, from
        /// "Pokój" at 0 through "Magazyn" at 11.
        /// </summary>
        public static readonly string[] PolishObject =
        {
            "Pokój",
            "Budynek",
            "Rozdzielnia",
            "Piętro",
            "Parter",
            "Hala",
            "Hol",
            "Biuro",
            "Salon",
            "Korytarz",
            "Pomieszczenie",
            "Magazyn"
        };

        /// <summary>
        /// Default point texts, built the same way, from "Szyna" at 0 through "Kabel" at 11.
        /// </summary>
        public static readonly string[] PolishPoint =
        {
            "Szyna",
            "Złącze kontrolne",
            "Obwód",
            "Zacisk",
            "Bednarka",
            "Rozdzielnica",
            "Uziom",
            "Połączenie wyrównawcze",
            "Oprawa oświetleniowa",
            "Belka montażowa",
            "Gniazdo",
            "Kabel"
        };

        /// <summary>
        /// Index 3, "Floor", is NAMESLIST_OBJECT_FLOOR: 1100 in Firmware100NameListObject, 1103 in
        /// Firmware101NameListObject and 3 in Firmware104NameListObject.
        /// </summary>
        public static readonly string[] EnglishObject =
        {
            "Apartment",
            "Building",
            "Electrical substation",
            "Floor",
            "Ground floor",
            "Hall",
            "Lobby",
            "Office",
            "Parlor",
            "Passageway",
            "Room",
            "Stockroom"
        };

        /// <summary>
        /// Index 10, "Socket", matches NAMESLIST_POINT_SOCKET, since 1119 - 1109 = 10 in
        /// Firmware100NameListPoint.
        /// </summary>
        public static readonly string[] EnglishPoint =
        {
            "Bus",
            "Check connector",
            "Circut",
            "Clamp",
            "Cooperage",
            "Distribution board",
            "Earth electrode",
            "Equipotential bonding",
            "Light fixture",
            "Mounting bar",
            "Socket",
            "Wire"
        };

        /// <summary>
        /// Uses the same 12 slots; removing or reordering an entry would shift every later index
        /// out of line with the enums.
        /// </summary>
        public static readonly string[] GermanObject =
        {
            "Wohnung",
            "Gebäude",
            "Unterverteilung",
            "Stockwerk",
            "Erdgeschoss",
            "Halle",
            "Empfang",
            "Büro",
            "Salon",
            "Durchgang",
            "Zimmer",
            "Lagerhaus"
        };

        /// <summary>
        /// "Steckdose" at index 10 shares the socket slot with "Socket".
        /// </summary>
        public static readonly string[] GermanPoint =
        {
            "Anschluss",
            "Stecker prüfen",
            "Stromkreis",
            "Zange",
            "Böttcherei",
            "Verteiler",
            "Erdspiess",
            "Potentialausgleich",
            "Lichtinstallation",
            "Befestigungsschiene",
            "Steckdose",
            "Kabel"
        };

        /// <summary>
        /// "Přízemí" at index 4 fills the NAMESLIST_OBJECT_GROUNDFLOOR slot.
        /// </summary>
        public static readonly string[] CzechObject =
        {
            "Byt",
            "Budova",
            "Rozvodna",
            "Patro",
            "Přízemí",
            "Hala",
            "Vestibul",
            "Kancelář",
            "Síň",
            "Průjezd",
            "Pokoj",
            "Sklad"
        };

        /// <summary>
        /// Ends with "Zásuvka" (10) and "Drát" (11), the socket and wire slots.
        /// </summary>
        public static readonly string[] CzechPoint =
        {
            "Sběrnice",
            "Zkontrolujte konektor",
            "Obvod",
            "Kleště",
            "Zemnící pás",
            "Rozvaděč",
            "Zemní elektroda",
            "Ochranné pospojování",
            "Svítidla",
            "Montážní lišta",
            "Zásuvka",
            "Drát"
        };

        /// <summary>
        /// "Αποθήκη" at index 11 fills the stockroom slot, as "Stockroom" does in the English list.
        /// </summary>
        public static readonly string[] GreekObject =
        {
            "Διαμέρισμα",
            "Κτίριο",
            "Ηλεκτρικός Υποσταθμός",
            "Όροφος",
            "Ισόγειο",
            "Χόλ",
            "Υποδοχή",
            "Γραφείο",
            "Σαλόνι",
            "Διάδρομος",
            "Υπνοδωμάτιο",
            "Αποθήκη"
        };

        /// <summary>
        /// Index 0 keeps "(bus)" inside the text itself, so it is part of the stored name.
        /// </summary>
        public static readonly string[] GreekPoint =
        {
            "Μεταφορέας(bus)",
            "Έλεγχος σύνδεσης",
            "Κύκλωμα",
            "Τσιμπίδα",
            "Βαρελοποιείο",
            "Πίνακας διανομής",
            "Ηλεκτρόδιο γείωσης",
            "Μπάρα ισοδυναμικών συνδέσεων",
            "Φωτιστικό",
            "Μπάρα τοποθέτησης",
            "Πρίζα",
            "Καλώδιο"
        };

        /// <summary>
        /// "Parter" (4) and "Hol" (6) are the same strings as the Polish entries in those slots;
        /// lookups go by index, not by text.
        /// </summary>
        public static readonly string[] RomanianObject =
        {
            "Apartament",
            "Clădire",
            "Substație Electrică",
            "Etaj",
            "Parter",
            "Hală",
            "Hol",
            "Birou",
            "Salon",
            "Culoar",
            "Cameră",
            "Arhivă"
        };

        /// <summary>
        /// Index 6 is the earth electrode slot, stored in abbreviated form.
        /// </summary>
        public static readonly string[] RomanianPoint =
        {
            "Bus",
            "Verificați conector",
            "Circuit",
            "Clește",
            "Platbandă",
            "Tablou distribuție",
            "Elect. leg. la pam.",
            "Legătură echipotențial",
            "Loc de lampă",
            "Bară de montaj",
            "Priză",
            "Fire"
        };

        /// <summary>
        /// The array index is value - 1097; for example, HALL gives 1102 - 1097 = 5, which is
        /// "Hall".
        /// </summary>
        public enum Firmware100NameListObject
        {
            NAMESLIST_OBJECT_APARTMENT = 1097,
            NAMESLIST_OBJECT_BUILDING = 1098,
            NAMESLIST_OBJECT_ELECTRICAL_SUBSTATION = 1099,
            NAMESLIST_OBJECT_FLOOR = 1100,
            NAMESLIST_OBJECT_GROUNDFLOOR = 1101,
            NAMESLIST_OBJECT_HALL = 1102,
            NAMESLIST_OBJECT_LOBBY = 1103,
            NAMESLIST_OBJECT_OFFICE = 1104,
            NAMESLIST_OBJECT_PARLOR = 1105,
            NAMESLIST_OBJECT_PASSAGEWAY = 1106,
            NAMESLIST_OBJECT_ROOM = 1107,
            NAMESLIST_OBJECT_STOCKROOM = 1108,
        }

        /// <summary>
        /// Starts at 1109, right after the last object; WIRE gives 1120 - 1109 = 11, which is
        /// "Wire".
        /// </summary>
        public enum Firmware100NameListPoint
        {
            NAMESLIST_POINT_BUS = 1109,                         
            NAMESLIST_POINT_CHECK_CONNECTOR = 1110,                             
            NAMESLIST_POINT_CIRCUT = 1111,                         
            NAMESLIST_POINT_CLAMP = 1112,                      
            NAMESLIST_POINT_COOPERAGE = 1113,                         
            NAMESLIST_POINT_DISTRIBUTION_BOARD = 1114,                                
            NAMESLIST_POINT_EARTHELECTRODE = 1115,                             
            NAMESLIST_POINT_EQUIPOTENTIAL_BONDING = 1116,                                  
            NAMESLIST_POINT_LIGHT_FIXTURE = 1117,                             
            NAMESLIST_POINT_MOUNTING_BAR = 1118,                            
            NAMESLIST_POINT_SOCKET = 1119,                          
            NAMESLIST_POINT_WIRE = 1120,
        }

        /// <summary>
        /// Follows the Firmware100 order shifted up by 3, so 1100 is APARTMENT here but FLOOR in
        /// Firmware100NameListObject.
        /// </summary>
        public enum Firmware101NameListObject
        {
            NAMESLIST_OBJECT_APARTMENT = 1100,
            NAMESLIST_OBJECT_BUILDING = 1101,
            NAMESLIST_OBJECT_ELECTRICAL_SUBSTATION = 1102,
            NAMESLIST_OBJECT_FLOOR = 1103,
            NAMESLIST_OBJECT_GROUNDFLOOR = 1104,
            NAMESLIST_OBJECT_HALL = 1105,
            NAMESLIST_OBJECT_LOBBY = 1106,
            NAMESLIST_OBJECT_OFFICE = 1107,
            NAMESLIST_OBJECT_PARLOR = 1108,
            NAMESLIST_OBJECT_PASSAGEWAY = 1109,
            NAMESLIST_OBJECT_ROOM = 1110,
            NAMESLIST_OBJECT_STOCKROOM = 1111,
        }

        /// <summary>
        /// Also 3 above Firmware100NameListPoint: CIRCUT is 1114 here and 1111 there.
        /// </summary>
        public enum Firmware101NameListPoint
        {
            NAMESLIST_POINT_BUS = 1112,                         
            NAMESLIST_POINT_CHECK_CONNECTOR = 1113,                             
            NAMESLIST_POINT_CIRCUT = 1114,                         
            NAMESLIST_POINT_CLAMP = 1115,                      
            NAMESLIST_POINT_COOPERAGE = 1116,                         
            NAMESLIST_POINT_DISTRIBUTION_BOARD = 1117,                                
            NAMESLIST_POINT_EARTHELECTRODE = 1118,                             
            NAMESLIST_POINT_EQUIPOTENTIAL_BONDING = 1119,                                  
            NAMESLIST_POINT_LIGHT_FIXTURE = 1120,                             
            NAMESLIST_POINT_MOUNTING_BAR = 1121,                            
            NAMESLIST_POINT_SOCKET = 1122,                          
            NAMESLIST_POINT_WIRE = 1123,
        }

        /// <summary>
        /// With no explicit values, members count from 0 and equal the array index; for example,
        /// OFFICE is 7, which is "Office".
        /// </summary>
        public enum Firmware104NameListObject
        {
            NAMESLIST_OBJECT_APARTMENT,
            NAMESLIST_OBJECT_BUILDING,
            NAMESLIST_OBJECT_ELECTRICAL_SUBSTATION,
            NAMESLIST_OBJECT_FLOOR,
            NAMESLIST_OBJECT_GROUNDFLOOR,
            NAMESLIST_OBJECT_HALL,
            NAMESLIST_OBJECT_LOBBY,
            NAMESLIST_OBJECT_OFFICE,
            NAMESLIST_OBJECT_PARLOR,
            NAMESLIST_OBJECT_PASSAGEWAY,
            NAMESLIST_OBJECT_ROOM,
            NAMESLIST_OBJECT_STOCKROOM
        }

        /// <summary>
        /// Also runs from 0 to 11, overlapping the object values, so only the enum type tells which
        /// list applies.
        /// </summary>
        public enum Firmware104NameListPoint
        {
            NAMESLIST_POINT_BUS,
            NAMESLIST_POINT_CHECK_CONNECTOR,
            NAMESLIST_POINT_CIRCUT,
            NAMESLIST_POINT_CLAMP,
            NAMESLIST_POINT_COOPERAGE,
            NAMESLIST_POINT_DISTRIBUTION_BOARD,
            NAMESLIST_POINT_EARTHELECTRODE,
            NAMESLIST_POINT_EQUIPOTENTIAL_BONDING,
            NAMESLIST_POINT_LIGHT_FIXTURE,
            NAMESLIST_POINT_MOUNTING_BAR,
            NAMESLIST_POINT_SOCKET,
            NAMESLIST_POINT_WIRE,
        }

    }
}
