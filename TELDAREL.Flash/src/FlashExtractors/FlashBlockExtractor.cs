/*
 * Base for extractors that pull flash data out of a FlashFile one block per call, holding the file
 * and an end-of-file flag.
 */
using TELDAREL.Messaging.Results;
using TELDAREL.Support.Functions;

namespace TELDAREL.Flash.FlashExtractors
{
    public abstract class FlashBlockExtractor:IFlashBlockExtractor
    {
        protected bool _eof = false;

        protected FlashFile _dataFile;
        public FlashFile DataFile
        {
            set { _dataFile = value; }
        }

		public abstract TeldarelResult NextDataBlock(out FlashBlock dataBlock);

		public bool EOF
		{
			get { return (_eof); }
		}
    }
}
