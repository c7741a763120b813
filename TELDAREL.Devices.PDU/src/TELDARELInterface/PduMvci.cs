/*
 * Describes one diagnostic interface entry: it holds its names and library/MDF/CDF URIs, derives
 * local file paths and short display and series labels from them, and loads the PDU library to
 * list the modules that are present. ShortName and LibraryUri must be set before LoadModules is
 * called. LoadModules builds a PduLibrary from LibraryPath, keeps it in _pduLibrary and copies the
 * module IDs it returns into Modules. _loaded records whether that library is still constructed,
 * so later calls reuse it.
 */
using System;
using System.Collections.Generic;
using NLog;
using TELDAREL.Devices.PDU.DataTypes;
using TELDAREL.Devices.PDU.Configuration;
using TELDAREL.Devices.PDU.DeviceInterface;

namespace TELDAREL.Devices.PDU.TELDARELInterface
{
	public class PduMvci
	{
		private string _shortName = string.Empty;
        /// <summary>
        /// Returns the first matching fixed fragment contained in the short name, checked in the
        /// order shown, or the full short name when none matches; this value names the library and
        /// appears in log messages.
        /// </summary>
        public string MvciName {
            get {
                if (_shortName.Contains("6520-GALBERA-Roewe")) {
                    return "6520-GALBERA-Roewe";
                } else if (_shortName.Contains("6517-Bosch-CN")) {
                    return "6517-Bosch-CN";
                } else if (_shortName.Contains("EDIC")) {
                    return "EDIC";
                } else {
                    return _shortName;
                }
            }
        }

        public string ShortName {
            get {
                return _shortName;
            }
            set {
                _shortName = value;
            }
        }
		
		private string _description = string.Empty;
		public string Description {
			get {
				return _description;
			}
			set {
				_description = value;
			}
		}
				
		private string _supplierName = string.Empty;
		public string SupplierName {
			get {
				return _supplierName;
			}
			set {
				_supplierName = value;
			}
		}
				
		private string _libraryUri = string.Empty;
		public string LibraryUri {
			get {
				return _libraryUri;
			}
			set {
				_libraryUri = value;
			}
		}
		
		private string _mdfUri = string.Empty;
		public string MdfUri {
			get {
				return _mdfUri;
			}
			set {
				_mdfUri = value;
			}
		}
		
		private string _cdfUri = string.Empty;
		public string CdfUri {
			get {
				return _cdfUri;
			}
			set {
				_cdfUri = value;
			}
		}
				
		/// <summary>
		/// Each path getter returns an empty string when its URI is unset; otherwise it converts
		/// the URI through ConvertUriToPath.
		/// </summary>
		public string LibraryPath {
			get {
				string result = string.Empty;
				if (!string.IsNullOrEmpty(_libraryUri)) {
					result = ConvertUriToPath(_libraryUri);
				}
				return result;
			}
		}
		
		public string MdfPath {
			get {
				string result = string.Empty;
				if (!string.IsNullOrEmpty(_mdfUri)) {
					result = ConvertUriToPath(_mdfUri);
				}
				return result;
			}
		}
		
		public string CdfPath {
			get {
				string result = string.Empty;
				if (!string.IsNullOrEmpty(_cdfUri)) {
					result = ConvertUriToPath(_cdfUri);
				}
				return result;
			}
		}		
				
		/// <summary>
		/// LoadModules replaces this list on every call, so a reference taken earlier keeps the old
		/// contents.
		/// </summary>
		private List<ModuleData> _modules = new List<ModuleData>();
		public List<ModuleData> Modules {
			get { return _modules; }
		}
				
		private bool _loaded = false;
		private PduLibrary _pduLibrary = null;	
		
		public PduLibrary PduLibraryFunctions {
			get { return _pduLibrary; }
		}
        /// <summary>
        /// The test is case-insensitive because ShortName is upper-cased first. It returns empty
        /// when either ShortName or SupplierName is empty.
        /// </summary>
        public string MvciSeries{
            get{
                if (string.IsNullOrEmpty(ShortName)){
                    return string.Empty;
                }
                else if (string.IsNullOrEmpty(SupplierName)){
                    return string.Empty;
                }
                else if (ShortName.ToUpper().StartsWith("D_PDU_API_BOSCH_6520")){
                    return "ES6520";
                }
                else if (ShortName.ToUpper().Contains("VDI_III")){
                    return "VDI_III_6531";
                }
                else if (ShortName.ToUpper().Contains("VDI_II")){
                    return "VDI_II_6517";
                }
                else if (ShortName.ToUpper().StartsWith("EDIC_D_PDU_API")){
                    return "EDIC";
                }
                else return ShortName;         
            }
        }        		
		
		public PduMvci()
		{
			_shortName = string.Empty;
			_description = string.Empty;
			_supplierName = string.Empty;
			_libraryUri = string.Empty;
			_mdfUri = string.Empty;
			_cdfUri = string.Empty;
			
			_modules = new List<ModuleData>();
		
			_loaded = false;
			_pduLibrary = null;
		}
		
		public bool LoadModules()
		{
			// Modules is emptied first, so every failing path below leaves it empty.
			_modules = new List<ModuleData>();
			
			T_PDU_ERROR error = T_PDU_ERROR.PDU_STATUS_NOERROR;
						
			// The library is constructed only if no earlier call left it loaded; otherwise the
			// existing instance is queried again.
			if (!_loaded) {
				if (string.IsNullOrEmpty(LibraryPath)) {
					_logger.Error("Failed to get library path for MVCI Module [{0}]", MvciName);
					return false;
				}
				
				_pduLibrary = new PduLibrary(MvciName, LibraryPath);
				
				error = _pduLibrary.Construct();
				if (error != T_PDU_ERROR.PDU_STATUS_NOERROR) {
					_logger.Error("Construct PDU API library error");
					return false;
				}
			}
			
			List<ModuleData> modules = new List<ModuleData>();
			error = _pduLibrary.GetModuleIds(out modules);
			if (error != T_PDU_ERROR.PDU_STATUS_NOERROR) {
				_logger.Error("GetModuleIds error");
				return false;
			}
			
			// If no modules are found, the library is destructed and _loaded is cleared, so the
			// next call constructs a new one.
			if (modules.Count > 0) {
				foreach (ModuleData module in modules) {
					_modules.Add(module);
				}
			}
			else {
				_logger.Warn("Can't find available device of [{0}]", MvciName);
				_pduLibrary.Destruct();
				_loaded = false;
				return false;
			}
			
			_loaded = true;
			
			return true;
		}	
            
		private string ConvertUriToPath(string uri)
		{
			string result = uri;
			if (result.StartsWith("file:")) {
				result = result.Replace("file:", "");
				while (result.StartsWith("/")) {
					result = result.Remove(0, 1);
				}
				result = result.Replace("/", "\\");
			}
			return result;
		}
		
    	private static Logger _logger = LogManager.GetCurrentClassLogger();
            
	}
}
