using System;
using System.IO;
using TELDAREL.Flash.FlashExtractors;
using TELDAREL.Messaging.Results;
using System.Collections.Generic;
using NLog;

namespace TELDAREL.Flash
{

    /// <summary>
    /// Provides the capability to parse a FLASH file and store as a series of blocks.
    /// Same class can be used for FLASH files in s-Record and Intel HEX file formats.
    /// </summary>
    public class FlashFile : IDisposable
    {
        /// <summary>
        /// Object for logging messages. Configured through Nlog.Config XML.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Holds the file extractor for the file format.
        /// </summary>
        protected FlashBlockExtractor _extractor;

        /// <summary>
        /// Holds read access in the file to enable transfer to the data store.
        /// </summary>
        protected TextReader _reader;

        /// <summary>
        /// Stores all the file data blocks.
        /// </summary>
        protected IList<FlashBlock> _dataBlocks;

        /// <summary>
        /// Stores the file path with name and extension.
        /// </summary>    
        protected string _filePath;

        ///<summary>
        /// FilePath is an immutable property which stores the file path for the opened file.
        ///</summary>
        public string FilePath
        {
            get { return _filePath; }
        }

        /// <summary>
        /// Number of file blocks.
        /// </summary>    
        public int BlockCount
        {
            get { return _dataBlocks.Count; }
        }

        /// <summary>
        /// Stores the parsed file data blocks.
        /// </summary>           
        public IList<FlashBlock> DataBlocks
        {
            get { return _dataBlocks; }
        }

        /// <summary>
        /// Constructor. Initialise a FlashFile instance.
        /// </summary>
        /// <param name="filePath">Path to the file for this instance.</param>
        /// <param name="extractor">Extractor for the file format.</param>
        public FlashFile(string filePath, FlashBlockExtractor extractor)
        {
            // The file is opened here, so a missing or unreadable path throws from the
            // constructor. The reader stays open until Dispose.
            _reader = new StreamReader(filePath);

            _dataBlocks = new List<FlashBlock>();
            _extractor = extractor;
            _filePath = filePath;
        }

        /// <summary>
        /// Reads the file.
        /// </summary>
        public virtual TeldarelResult Read()
        {
            TeldarelResult result = new TeldarelResult();

            // The extractor is bound to this file before any block is requested.
            _extractor.DataFile = this;

            // Reading stops at the first error result, whether it comes from the extractor or from
            // Add.
            while (!result.ErrorOccurred)
            {
                FlashBlock block;
                result = _extractor.NextDataBlock(out block);
                // A null block marks the end of input: after blocks were read, Read succeeds;
                // with none, the extractor's error for that call is what Read returns.
                if (block == null)
                {
                    if (_dataBlocks.Count != 0) result = new TeldarelResult();
                    break;
                }

                // Zero-size blocks are dropped, so BlockCount and DataBlocks hold only blocks that
                // carry data.
                if (block.DataSize != 0)
                {
                    result = Add(block);
                }
            }

            return result;
        }

        /// <summary>
        /// Adds a data block.
        /// </summary>
        protected TeldarelResult Add(FlashBlock block)
        {
            TeldarelResult result = new TeldarelResult();
            try
            {
                _dataBlocks.Add(block);
                // The logged index is the block's position in the list, so the first block added
                // is logged as 0.
                logger.Trace("DataBlock {0} : Address 0x{1:X8} : Size 0x{2:X8}", _dataBlocks.Count - 1, block.Address, block.DataSize);
            }
            catch (Exception e)
            {
                result = new TeldarelResult(e, ExceptionClassification.Fatal,
                    ExceptionNumber.XFlashFileCantAddDataBlock,
                    "Exception - Unable to add data block to data file",
                    string.Format("Address(0x{0:X}), DataSize(0x{1:X})", block.Address, block.DataSize));
            }
            return result;
        }

        #region IDisposable Members

        /// <summary>
        /// Implementation of IDisposable.
        /// </summary>        
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the resources held by the file.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Only the managed reader is released, and there is no finalizer, so a call with
            // disposing false frees nothing. Nulling the reader makes a second Dispose a no-op.
            if (disposing)
            {
                // Free other state (managed objects).
                if (_reader != null)
                {
                    _reader.Close();
                    _reader = null;
                }
            }
        }

        #endregion
    }
}
