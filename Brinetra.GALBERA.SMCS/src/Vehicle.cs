/*
 * Models a vehicle as its series, model year, VIN and a dictionary of ECUs keyed by name. ECUS
 * builds a fresh set from the dictionary's values on each call, and ApplyToECUs runs an action
 * over that copy.
 */
using C5;

namespace Brinetra.GALBERA.SMCS {
	public class Vehicle {
		private C5.IDictionary<string, ECU> _ecus;
		private string _series;
		private int _modelYear;
		private string _vin;

		public C5.ICollection<ECU> ECUS {
			get {
				C5.ICollection<ECU> ecuList = new C5.HashSet<ECU>();
				ecuList.AddAll(_ecus.Values);
				return ecuList;
			}
		}

		public string Series {
			get {
				return _series;
			}
		}

		public int ModelYear {
			get {
				return _modelYear;
			}
		}

		public string VIN {
			get {
				return _vin;
			}
			set {
				_vin = value;
			}
		}

		public Vehicle() {
			_ecus = new C5.HashDictionary<string, ECU>();
		}

		public Vehicle(string series, int modelYear) {
			_series = series;
			_modelYear = modelYear;
			_ecus = new C5.HashDictionary<string, ECU>();
		}

		/// <summary>
		/// The C5 dictionary rejects a duplicate key, so adding a second ECU with the same name
		/// throws.
		/// </summary>
		public void Add(ECU ecu) {
			_ecus.Add(ecu.Name, ecu);
		}

		public void ApplyToECUs(C5.Act<ECU> action) {
			ECUS.Apply(action);
		}
	}
}
