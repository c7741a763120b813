/*
 * Holds a list of read bytes and a list of written bytes for one data identifier of a named ECU.
 */
using System;
using System.Collections.Generic;

namespace SYRINEX.ProcessEcuConfiguration
{
    public class DidCompare
    {
        public string ECUName = string.Empty;
        public UInt32 DidNo = 0;
        public List<byte> ReadValue = new List<byte>();
        public List<byte> writeValue = new List<byte>();
    }
}
