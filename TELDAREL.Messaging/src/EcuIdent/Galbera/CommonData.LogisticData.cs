/*
 * Builds a list of EcuIdentData by walking the descriptor dictionary and, for each name, looking
 * up an identifier and an encoding under the same key. The encoding falls back to GenericHex when
 * absent, and names with no identifier (left at 0) are dropped. A new list is built on every
 * access, in the descriptor dictionary's enumeration order.
 */
#region

using System.Collections.Generic;

#endregion

namespace TELDAREL.Messaging.EcuIdent.Galbera
{
    public static class CommonData
    {
        public static List<EcuIdentData> LogisticData
        {
            get
            {
                List<EcuIdentData> Data = new List<EcuIdentData>();
                // here we fill dictionaries for Ecu Ident calls
                foreach (string entry in CommonDataDescriptors.DataDescriptionDictionary.Keys)
                {
                    string name = CommonDataDescriptors.DataDescriptionDictionary[entry];
                    ushort dataIdentifier = 0;
                    EcuIdentEncodingTypes encodingType = EcuIdentEncodingTypes.GenericHex;
                    foreach (string dId in CommonDataIdentifiers.DataIdDictionary.Keys)
                    {
                        if (dId == entry)
                        {
                            dataIdentifier = CommonDataIdentifiers.DataIdDictionary[entry];
                            break;
                        }
                    }
                    foreach (string eType in CommonDataEncodings.DataEncodingDictionary.Keys)
                    {
                        if (eType == entry)
                        {
                            encodingType = CommonDataEncodings.DataEncodingDictionary[entry];
                            break;
                        }
                    }
                    // DataIdDictionary holds only ConfigTraceField and EcuIndexInfo, so at most
                    // those two names can pass this test.
                    if (dataIdentifier > 0)
                    {
                        Data.Add(new EcuIdentData(name, dataIdentifier, encodingType));
                    }
                }
                return Data;
            }
        }
    }
}
