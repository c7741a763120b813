/*
 * Holds a growing run of bytes for one flash address and hands them out from the front in chunks.
 * Callers append with Add, then call GetData with a block size until HasData turns false. Each
 * GetData call removes what it returns, so DataSize shrinks as chunks are taken.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELDAREL.Messaging.Results;


namespace TELDAREL.Flash
{
    public class FlashBlock
    {
        private uint _address;
        private List<byte> _data;

        public uint Address
        {
            get { return _address; }
            set { _address = value; }
        }

        public FlashBlock()
        {
           _data = new List<byte>();
        }


        public byte[] Data
        {
            get
            {
                return _data.ToArray();
            }
        }
        
        /// <param name="data">The source of the copy operation.</param>
        public TeldarelResult Add( byte[] data )
        {
            // Stays null when the append succeeds, so a null return means no error. A null data
            // array makes AddRange throw, and the catch turns that into a FlashBlockAddError
            // result.
            TeldarelResult result = null;

            try
            {
                if (_data == null)
                {
                    result = new TeldarelResult(null, ExceptionClassification.Critical, ExceptionNumber.DataContainerInitError, "Data Container not initialised", "");
                }
                else
                {
                    _data.AddRange(data);
                }
            }

            catch (Exception ex)
            {
                result = new TeldarelResult(ex, ExceptionClassification.Critical, ExceptionNumber.FlashBlockAddError, "Exception - Unable to add data to data block", "");
            }

            return result;
        }

        public uint DataSize
        {
            get { return (uint)_data.Count;  }
        }

        // get block of specified size
        public byte[] GetData( uint blockSize )
        {
            // if the data block size is less than the required block size, return the whole block
            if (_data.Count < blockSize)
            {
                // Short tail: with 10 bytes held and blockSize 4, successive calls return 4 bytes,
                // 4 bytes, then these last 2, and the list is left empty.
                byte[] retVal = _data.ToArray();
                _data.Clear();
                return retVal;
            }
            else
            {
                // return the first blocksize bytes from the data container
                return DequeueData(blockSize);
            }
        }

        /// <summary>
        /// Only reached when at least blockSize bytes are held, including an exact match, so the
        /// copy and removal never run past the end of the list.
        /// </summary>
        private byte[] DequeueData(uint blockSize)
        {
            byte[] dst = new byte[blockSize];
            _data.CopyTo(0, dst, 0, (int)blockSize);
            _data.RemoveRange(0, (int)blockSize);

            return dst;
        }

        public bool HasData()
        {
            return (_data.Count != 0);
        }

    }
}
