/*
 * Remaps the IDs of Locale description records between firmware name-list versions and picks
 * localized default name lists. A record's ID is found by position in the initial version's enum,
 * chosen for objects or points. It is then replaced by the value at the same position in the
 * target version's enum. The class itself is a tree node built from child nodes and a name.
 */
using System;
using Telbetor.Common;
using Telbetor.Common.FileSystem;
using Telbetor.Common.Fullwypas.ArchiveSystem;
using Telbetor.Common.Progress;

namespace FentaTro.Fullwypas.MPI530
{
    internal class ArchiveDESC : TreeNode
    {
        /// <summary>
        /// Selects whether the object or the point name-list enums are used.
        /// </summary>
        public enum Description
        {
            Object = 0,
            Point
        }
        /// <summary>
        /// Each member selects the Firmware name-list enums of one firmware version in the
        /// conversions below.
        /// </summary>
        public enum Version
        {
            Version_1_00 = 0,
            Version_1_01,
            Version_1_04,
        }

        public ArchiveDESC(ITreeNode[] childNodes, string nodeName)
            : base(childNodes, nodeName)
        { 
        }

        /// <summary>
        /// Converting to the same version returns at once. Otherwise each record in the list is
        /// changed in place.
        /// </summary>
        public static void ConvertTo(System.Collections.Generic.List<ArchiveDESCRecord> descriptionsList, ArchiveDESC.Description type, ArchiveDESC.Version eInitial, ArchiveDESC.Version eTarget)
        {
            if (eInitial == eTarget)
                return;
            for (int i = 0; i < descriptionsList.Count; i++)
                ConvertTo(descriptionsList[i], type, eInitial, eTarget);
        }

        private static void ConvertTo(ArchiveDESCRecord description, ArchiveDESC.Description type, ArchiveDESC.Version eInitial, ArchiveDESC.Version eTarget)
        {
            // File records keep their IDs; only Locale IDs index the version-specific name lists.
            if (description.Type != ArchiveDESCRecord.DESCRecordType.Locale)
                return;
            // ushort.MaxValue marks "not found". It also stays in place when eInitial matches no
            // case.
            ushort usIndex = ushort.MaxValue;
            if (type == ArchiveDESC.Description.Object)
            {
                switch (eInitial)
                {
                    case Version.Version_1_00:
                        usIndex = IndexOf(typeof(NamesList.Firmware100NameListObject), description.ID);
                        break;
                    case Version.Version_1_01:
                        usIndex = IndexOf(typeof(NamesList.Firmware101NameListObject), description.ID);
                        break;
                    case Version.Version_1_04:
                        usIndex = IndexOf(typeof(NamesList.Firmware104NameListObject), description.ID);
                        break;
                }
            }
            else
            {
                switch (eInitial)
                {
                    case Version.Version_1_00:
                        usIndex = IndexOf(typeof(NamesList.Firmware100NameListPoint), description.ID);
                        break;
                    case Version.Version_1_01:
                        usIndex = IndexOf(typeof(NamesList.Firmware101NameListPoint), description.ID);
                        break;
                    case Version.Version_1_04:
                        usIndex = IndexOf(typeof(NamesList.Firmware104NameListPoint), description.ID);
                        break;
                }

            }
            // An ID that is absent from the initial enum is left unchanged.
            if (usIndex == ushort.MaxValue)
                return;
            if (type == Description.Object)
            {
                switch (eTarget)
                {
                    case Version.Version_1_00:
                        // If the target enum has no value at usIndex, ValueOf returns
                        // ushort.MaxValue and the ID becomes 65535.
                        description.ID = Convert.ToUInt16(ValueOf(typeof(NamesList.Firmware100NameListObject), usIndex));
                        break;
                    case Version.Version_1_01:
                        description.ID = Convert.ToUInt16(ValueOf(typeof(NamesList.Firmware101NameListObject), usIndex));
                        break;
                    case Version.Version_1_04:
                        description.ID = Convert.ToUInt16(ValueOf(typeof(NamesList.Firmware104NameListObject), usIndex));
                        break;
                }
            }
            else
            {
                switch (eTarget)
                {
                    case Version.Version_1_00:
                        description.ID = Convert.ToUInt16(ValueOf(typeof(NamesList.Firmware100NameListPoint), usIndex));
                        break;
                    case Version.Version_1_01:
                        description.ID = Convert.ToUInt16(ValueOf(typeof(NamesList.Firmware101NameListPoint), usIndex));
                        break;
                    case Version.Version_1_04:
                        description.ID = Convert.ToUInt16(ValueOf(typeof(NamesList.Firmware104NameListPoint), usIndex));
                        break;
                }
            }

        }

        /// <summary>
        /// Enum.GetValues orders values by their numeric size, so the position returned is within
        /// that order. Comparing as decimal works for any underlying enum type. For example, with
        /// enum values 0, 5 and 9, an input of 9 gives 2, and an input of 7 gives ushort.MaxValue.
        /// </summary>
        private static ushort IndexOf(Type type, ushort usValue)
        {
            Array values = Enum.GetValues(type);
            for (int i = 0; i < values.Length; i++)
            {
                if (Convert.ToDecimal(values.GetValue(i)) == usValue)
                    return (ushort)i;
            }
            return ushort.MaxValue;
        }

        /// <summary>
        /// Returns the enum value at the given position, or ushort.MaxValue when the position is
        /// past the end.
        /// </summary>
        private static object ValueOf(Type type, ushort usIndex)
        {
            Array values = Enum.GetValues(type);
            if (usIndex < values.Length)
                return values.GetValue(usIndex);
            return ushort.MaxValue;
        }

        /// <summary>
        /// The culture string must match exactly; any other string, including null, falls through
        /// to the English lists.
        /// </summary>
        public static string[] DefaultNames(ArchiveDESC.Description eType, string deviceCultureName)
        {
            switch (deviceCultureName)
            {
                case "pl-PL":
                    if (eType == Description.Object)
                        return NamesList.PolishObject;
                    else
                        return NamesList.PolishPoint;
                case "de-DE":
                    if (eType == Description.Object)
                        return NamesList.GermanObject;
                    else
                        return NamesList.GermanPoint;
                case "cs-CZ":
                    if (eType == Description.Object)
                        return NamesList.CzechObject;
                    else
                        return NamesList.CzechPoint;
                case "el-GR":
                    if (eType == Description.Object)
                        return NamesList.GreekObject;
                    else
                        return NamesList.GreekPoint;
                case "ro-RO":
                    if (eType == Description.Object)
                        return NamesList.RomanianObject;
                    else
                        return NamesList.RomanianPoint;
            }
            if (eType == Description.Object)
                return NamesList.EnglishObject;
            else
                return NamesList.EnglishPoint;
        }

    }
}
