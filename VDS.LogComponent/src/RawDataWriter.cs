/*
 * Turns queued raw frames into lines of ItemS and ItemT elements appended to a text file. Frames
 * starting with Q become ItemS lines carrying the ECU's source ID; the others become ItemT lines
 * with its target ID. Both IDs come from the ECUAddressMapping loaded from ECUMapping.xml beside
 * the assembly.
 */
using System.Collections.Generic;
using System.IO;

namespace VDS.LogComponent{
/*************************************************
Function:       RawDataWriter
Description:    RawData类;类型名：RawDataWriter，用于原始数据写入
*************************************************/
internal class RawDataWriter
{

    /// <summary>
    /// Appends to path one ItemS or ItemT line per frame; an unknown family and name pair
    /// gives 0 for both IDs.
    /// </summary>
    public void Write(string path, string family, string name, List<string> rawData)
    {
        ECUAddress ecuAddr;
        if (m_ecuAddressMapping.GetECUAddress(family, name, out ecuAddr) != 0)
        {
            ecuAddr.source = ecuAddr.target = 0;
        }

        // Opens in append mode, creating the file if missing; the lines are element fragments, not
        // a whole XML document.
        StreamWriter sw = new StreamWriter(path, true);
        for (int i = 0; i < rawData.Count; i++)
        {
            string xmlLine;
            if (rawData[i].StartsWith("Q"))
            {
                // Drops the first five characters of a Q frame and writes the ID in decimal.
                xmlLine = "<ItemS ID=\"" + System.Convert.ToString(ecuAddr.source).ToUpper() + "\" Command=\"" + rawData[i].Substring(5) + "\"/>";
                sw.WriteLine(xmlLine);
                // An empty ItemT follows a Q frame when the next frame is also Q or none is left,
                // so each ItemS gets an ItemT; for example frames Q, Q, R give ItemS, empty ItemT,
                // ItemS, then ItemT with R's command.
                if ((i + 1) < rawData.Count)
                {
                    if (rawData[i + 1].StartsWith("Q"))
                    {
                        xmlLine = "<ItemT ID=\"" + System.Convert.ToString(ecuAddr.target).ToUpper() + "\" Command=\"\"/>";
                        sw.WriteLine(xmlLine);
                    }
                }
                else
                {
                    xmlLine = "<ItemT ID=\"" + System.Convert.ToString(ecuAddr.target).ToUpper() + "\" Command=\"\"/>";
                    sw.WriteLine(xmlLine);
                }
            }
            else
            {
                // Other frames lose only their first character.
                xmlLine = "<ItemT ID=\"" + System.Convert.ToString(ecuAddr.target).ToUpper() + "\" Command=\"" + rawData[i].Substring(1) + "\"/>";
                sw.WriteLine(xmlLine);
            }
        }
        sw.Close();
    }

    //ECU地址映射
    private ECUAddressMapping m_ecuAddressMapping = new ECUAddressMapping();
};
}
