using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace Brinetra.GALBERA.SMCS
{
    /// <summary>
    /// Class to import a FIT file.
    /// </summary>
    public class FITImporter : IFITVisitor, IDisposable
    {
        /// <summary>
        /// Receives parse callbacks in document order; ECU-level callbacks always apply to the most
        /// recently visited ECU.
        /// </summary>
        private FITParser _parser;
        private FileStream _fileStream;
        private Vehicle _vehicle;
        private ECU _ecu;
    
        /// <summary>
        /// Return the vehicle model.
        /// </summary>
        public Vehicle VehicleModel
        {
            get{ return _vehicle; }
        }
        private bool _disposed = false;
        /// <summary>
        /// The constructor 
        /// </summary>        
        /// <param name="fitFilePath">XML FIT file path</param>
        /// <param name="schemaPath">FIT schema file path</param>
        public FITImporter(string fitFilePath, string schemaPath)
        {
            // Read the schema
            XmlSchema schema;
            using (XmlTextReader schemaReader = new XmlTextReader(schemaPath))
            {
                // With no resolver, external references in the schema are not fetched.
                schemaReader.XmlResolver = null;
                // A non-null handler makes schema errors go to it instead of throwing, so an empty
                // handler drops them.
                schema = XmlSchema.Read(schemaReader,
                    delegate(object sender, ValidationEventArgs args)
                    {
                    });
            }
            // Throws if the file is missing; the stream stays open until Dispose.
            _fileStream = File.Open(fitFilePath, FileMode.Open);
            _parser = new FITParser(_fileStream, schema);
        }
        /// <summary>
        /// Sets no parser or stream, so Import cannot be called on an instance built this way.
        /// </summary>
        public FITImporter()
        {
            
        }

        /// <summary>
        /// Import and process the FIT information.
        /// </summary>
        public void Import()
        {            
            _parser.Parse(this);
        }

        /// <summary>
        /// Processes the vehicle information.
        /// </summary>        
        ///<param name="vehicle">The <see cref="Vehicle"/></param>
        public void Visit(Vehicle vehicle)
        {
            // Must come before any ECU, since each ECU is added to this vehicle.
            _vehicle = vehicle;                        
        }

        /// <summary>
        /// Processes the ecu information.
        /// </summary>        
        ///<param name="ecu">The <see cref="ECU"/></param>
        public void Visit(ECU ecu)
        {
            // Becomes the target for the coding files, keys, addressing and VIN that follow.
            _ecu = ecu;            
            _vehicle.Add(_ecu);
        }

        /// <summary>
        /// Processes the coding file information.
        /// </summary>        
        ///<param name="codingFile">The <see cref="CodingFile"/></param>
        public void Visit(CodingFile codingFile)
        {
            _ecu.Add(codingFile);
        }

        /// <summary>
        /// Processes the feature key information.
        /// </summary>        
        ///<param name="codingFeatureKey">The <see cref="CodingFeatureKey"/></param>
        public void Visit(CodingFeatureKey codingFeatureKey)
        {
            _ecu.Add(codingFeatureKey);
        }

        /// <summary>
        /// Overwrites the addressing of the current ECU; a second call replaces the first.
        /// </summary>
        public void Visit(byte[] ecuAddress, byte[] testerAddress, string protocol, string physicalLink)
        {
            _ecu.ECUAddress = ecuAddress;
            _ecu.TesterAddress = testerAddress;
            _ecu.Protocol = protocol;
            _ecu.PhysicalLink = physicalLink;
        }

        public void Visit(CodingVIN codingVIN)
        {
            _ecu.Add(codingVIN);
        }

        #region IDisposable Members
        /// <summary>
        /// Release the resources
        /// </summary>	    
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Implementation of Dispose pattern. 
        /// </summary>            
        /// <param name="disposing">Boolean</param> 
        private void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls a no-op.
            if (!_disposed)
            {
                if (disposing)
                {
                    // Both may be null after the parameterless constructor.
                    if (_fileStream != null)
                        _fileStream.Dispose();
                    if (_parser != null)
                        _parser.Dispose();
                }
                _disposed = true;
            }
        }

        #endregion
    }
}
