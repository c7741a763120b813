using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace Brinetra.GALBERA.SMCS
{
    /// <summary>
    /// Class to import a FCF file.
    /// </summary>
    public class FCFImporter : IFCFVisitor, IDisposable
    {
        /// <summary>
        /// Receives parse callbacks in document order; each feature goes to the group visited last.
        /// </summary>
        private FeatureKeyType _type;
        private FCFParser _parser;
        FileStream _fileStream;
        /// <summary>
        /// Return the feature key type.
        /// </summary>
        public FeatureKeyType FeatureKeyType
        {
            get { return _type; }
        }
        private FeatureGroup _currentGroup;
        private bool _disposed = false;
        /// <summary>
        /// The constructor 
        /// </summary>        
        /// <param name="fcfFilePath">XML FCF file path</param>
        /// <param name="schemaPath">FCF schema file path</param>
        public FCFImporter(string fcfFilePath, string schemaPath)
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
            // Throws if the file is missing; the stream stays open until Dispose, read-only and shared
            // (an importer a failed conversion left undisposed no longer locks the file for the next).
            _fileStream = File.Open(fcfFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            _parser = new FCFParser(_fileStream, schema);
        }

        /// <summary>
        /// Import and process the FCF information.
        /// </summary>
        public void Import()
        {
            _parser.Parse(this);
        }

        /// <summary>
        /// Processes the feature key type information.
        /// </summary>        
        ///<param name="type">The <see cref="FeatureKeyType"/></param>
        public void Visit(FeatureKeyType type)
        {
            // Must be visited before any group, because groups and features are added to this
            // type.
            _type = type;
        }

        /// <summary>
        /// Processes the feature group information.
        /// </summary>        
        ///<param name="group">The <see cref="FeatureGroup"/></param>
        public void Visit(FeatureGroup group)
        {
            // Features visited after this belong to this group until the next group arrives.
            _currentGroup = group;
            _type.AddGroup(group);
        }

        /// <summary>
        /// Processes the feature information.
        /// </summary>        
        ///<param name="feature">The <see cref="Feature"/></param>
        public void Visit(Feature feature)
        {
            // If no group has been visited yet, null is passed as the group.
            _type.AddFeatureToGroup(feature, _currentGroup);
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
                    // Not null-checked; the only constructor always sets both fields.
                    _parser.Dispose();
                    _fileStream.Close();
                    _fileStream.Dispose();
                }
                _disposed = true;
            }
        }

        #endregion
    }
}
