/*
 * Holds an I/O-control group's ID, name and parameter entries, all initially empty.
 */
using System.Collections.Generic;

namespace SYMELOR.Application.Interface
{
    public class IOControlGroup
    {
        public string GroupID = "";
        public string GroupName = "";
        public List<IOControlParameters> IOCtrlItems = new List<IOControlParameters>();
    }
}
