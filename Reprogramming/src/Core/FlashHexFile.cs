using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Reprogramming
{
    /// <summary>
    /// A firmware file (Motorola S-record, or Intel HEX when its lines start with ':') read into
    /// blocks of contiguous data, keyed by start address. A block gives its address and length as
    /// eight hex digits and its data as hex text.
    /// </summary>
    public class FlashHexFile
    {
        public class Block
        {
            public string Address;
            public string Length;
            public string Data;
        }

        private readonly SortedDictionary<int, Block> blocks = new SortedDictionary<int, Block>();

        public FlashHexFile(string path)
        {
            uint start = 0, next = 0, upper = 0;
            StringBuilder data = new StringBuilder();
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                uint address;
                string bytes;
                if (line.StartsWith("S1") || line.StartsWith("S2") || line.StartsWith("S3"))
                {
                    int addrLen = (line[1] - '0' + 1) * 2;
                    int count = Convert.ToInt32(line.Substring(2, 2), 16);
                    address = Convert.ToUInt32(line.Substring(4, addrLen), 16);
                    bytes = line.Substring(4 + addrLen, count * 2 - addrLen - 2);
                }
                else if (line.StartsWith(":") && line.Length >= 11)
                {
                    int count = Convert.ToInt32(line.Substring(1, 2), 16);
                    int type = Convert.ToInt32(line.Substring(7, 2), 16);
                    bytes = line.Substring(9, count * 2);
                    if (type == 4 || type == 2)
                    {
                        upper = Convert.ToUInt32(bytes, 16) << (type == 4 ? 16 : 4);
                    }
                    if (type != 0)
                    {
                        continue;
                    }
                    address = upper + Convert.ToUInt32(line.Substring(3, 4), 16);
                }
                else
                {
                    continue;
                }
                if (data.Length > 0 && address != next)
                {
                    Add(start, data);
                }
                if (data.Length == 0)
                {
                    start = address;
                }
                data.Append(bytes.ToUpper());
                next = address + (uint)(bytes.Length / 2);
            }
            if (data.Length > 0)
            {
                Add(start, data);
            }
        }

        private void Add(uint start, StringBuilder data)
        {
            blocks[(int)start] = new Block { Address = start.ToString("X8"), Length = (data.Length / 2).ToString("X8"), Data = data.ToString() };
            TotalBlockLength += data.Length / 2;
            data.Clear();
        }

        /// <summary>Bytes of data in all blocks.</summary>
        public long TotalBlockLength { get; private set; }

        public SortedDictionary<int, Block> getBlocks()
        {
            return blocks;
        }
    }
}
