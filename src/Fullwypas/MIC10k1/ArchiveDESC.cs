/*
 * Supplies the default name lists for description records, chosen by culture and by description
 * kind, plus two lookups between an enum member's numeric value and its position in
 * Enum.GetValues. SettingFetcherMIC10k1 passes the chosen list to ArchiveReaderDESC, where Locale
 * records index into it.
 */
using System;
using Telbetor.Common;

namespace FentaTro.Fullwypas.MIC10k1
{
    class ArchiveDESC : TreeNode
    {
        public ArchiveDESC(ITreeNode[] childNodes, string nodeName)
            : base(childNodes, nodeName)
        { }

        /// <summary>
        /// Returns the position of the first member whose numeric value equals usValue. Comparing
        /// through Convert.ToDecimal lets any underlying integer type work, and ushort.MaxValue
        /// means no match.
        /// </summary>
        private static ushort IndexOf(Type type, ushort usValue)
        {
            Array values = Enum.GetValues(type);
            for (int i = 0; i < values.Length; i++)
            {
                if (Convert.ToDecimal(values.GetValue(i)) == usValue)
                {
                    return (ushort)i;
                }
            }
            return ushort.MaxValue;
        }
        /// <summary>
        /// Works the other way from IndexOf: gives the member at position usIndex, or a boxed
        /// ushort.MaxValue when usIndex is past the end.
        /// </summary>
        private static object ValueOf(Type type, ushort usIndex)
        {
            Array values = Enum.GetValues(type);
            if (usIndex < values.Length)
            {
                return values.GetValue(usIndex);
            }
            return ushort.MaxValue;
        }

        /// <summary>
        /// Any culture other than pl-PL or de-DE, null included, falls back to the English lists.
        /// </summary>
        public static string[] DefaultNames(Description eType, string deviceCultureName)
        {
            switch (deviceCultureName)
            {
                case "pl-PL":
                    if (eType == Description.Object)
                    {
                        return NamesList.PolishObject;
                    }
                    else
                    {
                        return NamesList.PolishPoint;
                    }
                case "de-DE":
                    if (eType == Description.Object)
                    {
                        return NamesList.GermanObject;
                    }
                    else
                    {
                        return NamesList.GermanPoint;
                    }
                default:
                    if (eType == Description.Object)
                    {
                        return NamesList.EnglishObject;
                    }
                    else
                    {
                        return NamesList.EnglishPoint;
                    }
            }
        }
        public enum Description { Object, Point };
    }
}
