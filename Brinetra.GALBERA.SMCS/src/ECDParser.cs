/*
 * Reads an ECD XML stream, checked against a caller-supplied schema, and turns each DataBlock,
 * DataField, SubField and Option start element into a model object passed to an IECDVisitor. Parse
 * makes one forward pass over the shared XmlReader. Each Process method reads the attributes of
 * whatever element the reader is on at that moment, so they are meant to be called from Parse.
 * Parse closes the reader when it finishes, so an instance serves a single pass.
 */
using System;
using System.Xml;
using System.IO;
using System.Xml.Schema;


namespace Brinetra.GALBERA.SMCS
{
	/// <summary>
	/// An ECDParser validates and parses an ECD XML file given a FITVisitor object.  The Visitor
	/// object pattern is used to ensure that special actions may be performed without
	/// dependencies on the parser itself.
	/// </summary>
	/// 

	public class ECDParser:IDisposable
	{

      /// <summary>
      /// Shared cursor: its current position decides which element's attributes the Process methods
      /// read.
      /// </summary>
      private XmlReader _reader;
		private bool _disposed = false;

		public ECDParser(FileStream stream, XmlSchema schema)
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			
			settings.Schemas.Add(schema);
			settings.ValidationType = ValidationType.Schema;

			// Schema validation happens as the reader advances, so schema errors are raised from
			// the Read calls inside Parse, not here.
			_reader = XmlReader.Create(stream, settings);

		}

		public void Parse(IECDVisitor visitor)
		{			
			while(_reader.Read())
			{
				if(_reader.IsStartElement())
				{
					// Other element names are skipped, but Read still walks into their children,
					// so nested matches are still visited.
					switch(_reader.Name)
					{
						case "DataBlock":
							ProcessDataBlockType(visitor);
							break;

						// The names cross over: DataField elements become CompositeField objects
						// and SubField elements become DataField objects.
						case "DataField": // DataField
							ProcessCompositeFieldType(visitor);
							break;

						case "SubField": // SubField
							ProcessDataFieldType(visitor);
							break;

						case "Option":
							ProcessOptionType(visitor);
							break;
					}
				}
			}

			_reader.Close();
		}

		public void ProcessDataBlockType(IECDVisitor visitor)
		{
			// Hex text, for example "10" gives 16; a missing attribute yields 0.
			ulong noOfBytes = Convert.ToUInt64(_reader.GetAttribute("noBytes"), 16);

			
			ulong protocolService = Convert.ToUInt64(_reader.GetAttribute("protocolService"), 16);

			bool readFirst = false;

			// Only the exact text "true" sets the flag; "True", "1" or a missing attribute give
			// false.
			if(_reader.GetAttribute("readFirst")=="true")
			{
				readFirst = true;
			}
			else
			{
				readFirst = false;
			}

			string readFirstMask = _reader.GetAttribute("readFirstMask");

			byte[] blockNo = null;
			string blockNoString = _reader.GetAttribute("blockNo");

			// Two hex digits give one byte and four give two bytes, high byte first: "1A2B"
			// becomes {0x1A, 0x2B}. Any other length leaves blockNo null, and a missing attribute
			// throws here because there is no null check.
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

			visitor.Visit(new DataBlock(protocolService, blockNo, noOfBytes, readFirst, readFirstMask));
		}

		public void ProcessCompositeFieldType(IECDVisitor visitor)
		{
			// Both bounds are hex, so "0A" to "0F" gives the range 10 to 15.
			ulong start = Convert.ToUInt64(_reader.GetAttribute("startByte"), 16);
			ulong end = Convert.ToUInt64(_reader.GetAttribute("endByte"), 16);

			visitor.Visit(new CompositeField(new Range(start,end)));
		}

		public void ProcessDataFieldType(IECDVisitor visitor)
		{
			string codeMask = _reader.GetAttribute("codeMask");
			string itemName = _reader.GetAttribute("itemName");

			visitor.Visit(new DataField(codeMask, itemName));
		}

		public void ProcessOptionType(IECDVisitor visitor) 
		{
			string mask		= _reader.GetAttribute("codeMask");
			string logic	= _reader.GetAttribute("logic");
			string comment	= _reader.GetAttribute("comment");

			bool isDefault;
			string attributeValue;

			try
			{
				attributeValue = _reader.GetAttribute("default");

               // A missing default attribute returns null, which is not equal to "true", so the
               // flag ends up false.
               if (attributeValue == "true")
				{
					isDefault = true;
				}
				else
				{
					isDefault = false;
				}
			}
			catch
			{
				isDefault = false;
			}
			 
			Rule		rule;

			RuleParser ruleParser = RuleParser.Default();

			// The logic text becomes a Rule tree, and the Option's mask is parsed from hex by
			// Mask.Create.
			rule = ruleParser.Parse(logic);

			visitor.Visit(new Option(rule, Mask.Create(mask, 16), comment, isDefault));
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
