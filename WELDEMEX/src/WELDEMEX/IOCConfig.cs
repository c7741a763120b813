/*
 * Plain data holders: IOCConfig names a service and a service unit and carries a list of
 * IOCParameter entries, each pairing a parameter name with a value name.
 */
using System.Collections.Generic;

namespace WELDEMEX
{
    public class IOCConfig
    {
        public string IOCServiceName;
        public string IOCServiceUnitName;
        public List<IOCParameter> IOCParameters = new List<IOCParameter>();
        public IOCConfig()
        {

        }

    }
    public class IOCParameter
    {
        public string ParameterName;
        public string ParameterValueName;
        public IOCParameter()
        {

        }
    }

}
