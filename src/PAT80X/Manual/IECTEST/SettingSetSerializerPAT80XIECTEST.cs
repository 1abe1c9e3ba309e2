/*
 * Serializes the manual IEC test settings as a two-byte reserved header followed by two element
 * records, each written by its own element serializer. Each element serializer has its own limit
 * multiplier and offsets. Deserialize hands the whole buffer to both element serializers, and each
 * picks its fields out at the offsets fixed here.
 */
using System.Collections.Generic;
using System.Linq;

namespace FentaTro.PAT80X.Manual.IECTEST
{
    class SettingSetSerializerPAT80XIECTEST : IByteSerializer
    {
        SettingSetSerializerPAT80XIECTESTElement m_Element1Serializer;
        SettingSetSerializerPAT80XIECTESTElement m_Element2Serializer;

        public SettingSetSerializerPAT80XIECTEST(SettingSetPAT80XIECTEST settingSet)
        {
            // Element 0 reads its limit at offset 2 and its time at 4, and element 1 reads them at
            // 6 and 8. These match Serialize only while each element record is four bytes long:
            // limit, time and one pad byte.
            m_Element1Serializer = new SettingSetSerializerPAT80XIECTESTElement(settingSet.Element[0], 0.01f, 2, 4);   //Unom
            m_Element2Serializer = new SettingSetSerializerPAT80XIECTESTElement(settingSet.Element[1], 100000f, 6, 8); //Idiff
        }

        #region IByteSerializer Members

        public bool Deserialize(byte[] data)
        {
            if (data == null) return false;

            // The element results are ignored, so true comes back whenever data is non-null.
            m_Element1Serializer.Deserialize(data);
            m_Element2Serializer.Deserialize(data);
            return true;
        }

        public byte[] Serialize()
        {
            List<byte> serializedData = new List<byte>();

            // These two bytes shift the first element to offset 2, where Deserialize expects it.
            serializedData.AddRange(new byte[2]); //Reserved bytes

            serializedData.AddRange(m_Element1Serializer.Serialize()); //Unom
            serializedData.AddRange(m_Element2Serializer.Serialize()); //Idiff

            return serializedData.ToArray();
        }

        #endregion
    }
}
