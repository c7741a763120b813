/*
 * Classes that Newtonsoft.Json can bind an ECU list reply to. Root wraps a return code and an
 * EcuListAndA5A6, whose Ecus holds every Ecu. Each Ecu's Logistics holds Signal entries, and a
 * Signal can carry an A5A6 listing File1 entries with name, size, url and crc32.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GALBERA.VDS.Web.Untils.OnlineVehInfo
{
    public class File1
    {
        public string fileName { get; set; }
        public string fileSize { get; set; }
        public string url { get; set; }
        public string crc32 { get; set; }
    }

    public class A5A6
    {
        public List<File1> file { get; set; }
    }



    public class Signal
    {
        public string value { get; set; }
        public string name { get; set; }
        public string signalShowName { get; set; }
        /// <summary>
        /// Left null when the signal JSON has no a5A6 object. Unlike Signal_ in the Entity
        /// namespace, this Signal can carry file entries.
        /// </summary>
        public A5A6 a5A6 { get; set; }
    }


    public class Logistics
    {
        public List<Signal> signal { get; set; }
    }


    public class Ecu
    {
        public string ecuName { get; set; }
        public Logistics logistics { get; set; }
        public string showName { get; set; }
    }

    public class Ecus
    {
        public List<Ecu> ecu { get; set; }
    }


    public class EcuListAndA5A6
    {
        public int responseCode { get; set; }
        public Ecus ecus { get; set; }
    }

    /// <summary>
    /// Outer reply wrapper whose retObj carries the ECU list. GALBERA.VDS.Web.Entity also defines
    /// a Root, so code importing both namespaces must qualify the name.
    /// </summary>
    public class Root
    {
        public int retCode { get; set; }
        public EcuListAndA5A6 retObj { get; set; }
    }
}
