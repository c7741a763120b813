/*
 * Holds one vehicle match as four plain string properties: country, brand, platform and online
 * state. Each property only reads or writes its private field, with no checks or conversion.
 */
using VDS;

namespace VDS
{ 
    public class VehicleMatch
    {
        private string vehicleCountry;

        public string VehicleCountry
        {
            get { return vehicleCountry; }
            set { vehicleCountry = value; }
        }
        private string vehicleBrand;

        public string VehicleBrand
        {
            get { return vehicleBrand; }
            set { vehicleBrand = value; }
        }
        private string vehiclePlatform;

        public string VehiclePlatform
        {
            get { return vehiclePlatform; }
            set { vehiclePlatform = value; }
        }
        /// <summary>
        /// The online state is kept as a string, not a bool, so whatever text a caller assigns is
        /// stored and returned unchanged.
        /// </summary>
        private string isOnline;

        public string IsOnline
        {
            get { return isOnline; }
            set { isOnline = value; }
        }
        
    }
}
