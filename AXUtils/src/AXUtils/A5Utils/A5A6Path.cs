/*
 * Pairs an ECU name with its hardware numbers; each number holds two path strings, one named for
 * A5 and one for A6.
 */
using System.Collections.Generic;

namespace AXUtils.A5Utils
{
    public class A5A6Path
    {
        public string ecuName { get; set; }

        public List<HdNumbers> hdNumbers { get; set; }
    }

    public class HdNumbers
    {
        public string Number { get; set; }
        public string a5Path { get; set; }
        public string a6Path { get; set; }
    }

}
