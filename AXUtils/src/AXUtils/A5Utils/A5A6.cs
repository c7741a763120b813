/*
 * Data classes for a per-ECU list of hardware numbers; each number carries two file descriptors,
 * and each descriptor has a file type, a URL and a CRC32 string.
 */
using System.Collections.Generic;

namespace AXUtils.A5Utils
{
    public class Ecus_Hd
    {
        public string ecuName { get; set; }

        public List<HdNumbers_> hdNumbers { get; set; }
    }

    public class HdNumbers_
    {
        public string Number { get; set; }
        public A5A6s a5 { get; set; }
        public A5A6s a6 { get; set; }
    }

    public class A5A6s
    {
        public string fileType { get; set; }

        public string url { get; set; }

        public string crc32 { get; set; }
    }
}
