/*
 * Reads a FIT XML stream, checked against a caller-supplied schema, and reports each Vehicle, ECU,
 * DiagnosticData, Configure, FeatureKey and VIN start element to an IFITVisitor. Parse makes one
 * forward pass over the shared XmlReader and sends each matching element to a Process method,
 * which reads attributes from the reader's current position. Numeric attributes are parsed as hex,
 * except modelYear, codeOrder and codeGroup, which are decimal. Block numbers and addresses become
 * one- or two-byte arrays, high byte first. The class defines Dispose but does not declare
 * IDisposable, so Dispose must be called directly.
 */
using System;
using System.Xml;
using System.IO;
using System.Xml.Schema;

namespace Brinetra.GALBERA.SMCS
{
	/// <summary>
	/// A FITParser validates and parses an FIT XML file given a FITVisitor object.  The Visitor
	/// object pattern is used to ensure that special actions may be performed without
	/// dependencies on the parser itself.
	/// </summary>
	public class FITParser
	{
		/// <summary>
		/// Shared cursor: its current position decides which element's attributes the Process
		/// methods read.
		/// </summary>
		private XmlReader _reader;
		private bool _disposed = false;

		public FITParser(FileStream stream, XmlSchema schema)
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			
			settings.Schemas.Add(schema);
			settings.ValidationType = ValidationType.Schema;

			// Schema errors surface later, while Parse advances the reader, not in this
			// constructor.
			_reader = XmlReader.Create(stream, settings);
		}

		public void Parse(IFITVisitor visitor)
		{			
			while(_reader.Read())
			{
				if(_reader.IsStartElement())
				{
					// Unlisted elements are ignored, but their children are still read and
					// dispatched.
					switch(_reader.Name)
					{
						case "Vehicle":
							ProcessVehicleType(visitor);
							break;

						case "ECU":
							ProcessECUType(visitor);
							break;

						case "DiagnosticData":
							ProcessDiagnosticDataType(visitor);
							break;

						case "Configure":
							ProcessConfigureType(visitor);
							break;

						case "FeatureKey":
							ProcessFeatureKeyType(visitor);
							break;

						case "VIN":
							ProcessVINType(visitor);
							break;
					}
				}
			}

			_reader.Close();
		}

		public void ProcessVehicleType(IFITVisitor visitor)
		{
			string vehicleSeries = _reader.GetAttribute("vehicleSeries");
			// The default of 2006 is used when modelYear is absent or empty; otherwise the text is
			// parsed as a decimal number.
			int vehicleModelYear = 2006;
			
			if(!string.IsNullOrEmpty(_reader.GetAttribute("modelYear")))
			{
                vehicleModelYear = Convert.ToInt32(_reader.GetAttribute("modelYear"));
			}

			visitor.Visit(new Vehicle(vehicleSeries, vehicleModelYear));
		}
		
		public void ProcessECUType(IFITVisitor visitor)
		{
			string ecuName = _reader.GetAttribute("name");
			// These two values are decimal, unlike the hex attributes in the other elements;
			// codeOrder becomes the ECU priority.
			int ecuPriority =  Convert.ToInt32(_reader.GetAttribute("codeOrder"), 10) ;
			int ecuCodeGroup = Convert.ToInt32(_reader.GetAttribute("codeGroup"), 10);
			string ecuCodeGroupName = _reader.GetAttribute("codeGroupName");
			string ecuLogic = _reader.GetAttribute("logic");

			visitor.Visit(new ECU(ecuName, ecuPriority, ecuCodeGroup, ecuCodeGroupName, ecuLogic));
		}

		public void ProcessDiagnosticDataType(IFITVisitor visitor)
		{
			byte[] ecuAddress = null;
			string ecuAddressString = _reader.GetAttribute("ECUAddress");

			// The address is optional. A missing attribute, or a length other than 2 or 4, leaves
			// it null; "0740" becomes {0x07, 0x40}.
			if (ecuAddressString != null)
			{

				if(ecuAddressString.Length == 2)
				{
					ecuAddress = new byte[1];
					ecuAddress[0] = Convert.ToByte(ecuAddressString, 16);
				}
				else if(ecuAddressString.Length == 4)
				{
					ushort address;
					address = Convert.ToUInt16(ecuAddressString, 16);

					ecuAddress = new byte[2];
					ecuAddress[0] = (byte)((address & 0xFF00) >> 8);
					ecuAddress[1] = (byte)(address & 0xFF);
				}
			}

			byte[] testerAddress = null;
			string testerAddressString = _reader.GetAttribute("TesterAddress");
	
			// The tester address follows the same rules as the ECU address, and either may be
			// null.
			if(testerAddressString!=null)
			{
				if(testerAddressString.Length == 2)
				{
					testerAddress = new byte[1];
					testerAddress[0] = Convert.ToByte(testerAddressString, 16);
				}
				else if(testerAddressString.Length == 4)
				{
					ushort address;
					address = Convert.ToUInt16(testerAddressString, 16);
	

					testerAddress = new byte[2];
					testerAddress[0] = (byte)((address & 0xFF00) >> 8);
					testerAddress[1] = (byte)(address & 0xFF);
				}
			}

			string protocol = _reader.GetAttribute("protocol");

			string physicalLink = _reader.GetAttribute("PhysicalLink");

			// This visitor overload takes the raw values instead of a model object.
			visitor.Visit(ecuAddress, testerAddress, protocol, physicalLink);

		}

		public void ProcessConfigureType(IFITVisitor visitor)
		{
			string logic = _reader.GetAttribute("logic");

			string ecdName = _reader.GetAttribute("ECDName");

			CodingFile codingFile = new CodingFile(logic, ecdName);

			visitor.Visit(codingFile);
		}

		public void ProcessFeatureKeyType(IFITVisitor visitor)
		{
			// Missing hex attributes parse to 0 rather than failing.
			ulong readProtocolService	= Convert.ToUInt64(_reader.GetAttribute("readProtocolService"), 16);
			ulong writeProtocolService	= Convert.ToUInt64(_reader.GetAttribute("writeProtocolService"), 16);
			ulong startByte				= Convert.ToUInt64(_reader.GetAttribute("startByte"), 16);
			ulong endByte				= Convert.ToUInt64(_reader.GetAttribute("endByte"), 16);
			// The byte count is always 0 for feature keys because no attribute supplies it.
			ulong noOfBytes				= 0;

			string logic = _reader.GetAttribute("logic");
			bool verifyItem = (_reader.GetAttribute("verifyItem")=="true");

			Rule appliesRule;

			RuleParser ruleParser = RuleParser.Default();

			// The logic text is parsed into the Rule that decides when this feature key applies.
			appliesRule = ruleParser.Parse(logic);

			byte[] blockNo = null;
			string blockNoString = _reader.GetAttribute("blockNo");
	
			// Unlike ECDParser, this block number is optional and stays null when absent.
			if(blockNoString!=null)
			{
				if(blockNoString.Length == 2)
				{
					blockNo = new byte[1];
					blockNo[0] = Convert.ToByte(blockNoString, 16);
				}
				else if(blockNoString.Length == 4)
				{
					ushort blockNumber;
					blockNumber = Convert.ToUInt16(blockNoString, 16);
	

					blockNo = new byte[2];
					blockNo[0] = (byte)((blockNumber & 0xFF00) >> 8);
					blockNo[1] = (byte)(blockNumber & 0xFF);
				}
			}

			visitor.Visit(new CodingFeatureKey(appliesRule, verifyItem, readProtocolService, writeProtocolService, blockNo, noOfBytes, startByte, endByte));

		}

		public void ProcessVINType(IFITVisitor visitor)
		{
			string logic = _reader.GetAttribute("logic");
			bool verifyItem = (_reader.GetAttribute("verifyItem")=="true");
			string format = _reader.GetAttribute("format");
			// Single-byte hex fields: "22" gives 0x22, and anything above FF throws an
			// OverflowException.
			byte writeProtocolService = Convert.ToByte(_reader.GetAttribute("writeProtocolService"), 16);
			byte readProtocolService = Convert.ToByte(_reader.GetAttribute("readProtocolService"), 16);
			byte startByte = Convert.ToByte(_reader.GetAttribute("startByte"), 16);
			byte endByte = Convert.ToByte(_reader.GetAttribute("endByte"), 16);

			byte[] blockNo = null;
			string blockNoString = _reader.GetAttribute("blockNo");
	
			if(blockNoString!=null)
			{
				if(blockNoString.Length == 2)
				{
					blockNo = new byte[1];
					blockNo[0] = Convert.ToByte(blockNoString, 16);
				}
				else if(blockNoString.Length == 4)
				{
					ushort blockNumber;
					blockNumber = Convert.ToUInt16(blockNoString, 16);
	

					blockNo = new byte[2];
					blockNo[0] = (byte)((blockNumber & 0xFF00) >> 8);
					blockNo[1] = (byte)(blockNumber & 0xFF);
				}
			}

			visitor.Visit(new CodingVIN(logic, verifyItem, format, writeProtocolService, readProtocolService, blockNo, startByte, endByte));
		}
		public void Dispose()
		{
			Dispose(true);
			// Take yourself off the Finalization queue 
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			// The _disposed guard ensures that repeated Dispose calls close the reader only once.
			if (!this._disposed)
			{
				// If disposing equals true, dispose all managed 
				// and unmanaged resources.
				if (disposing)
				{
					_reader.Close();
				}
			}
			
			this._disposed = true;
		}

	}

}
