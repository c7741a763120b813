/*
 * Contract for reading a flash file block by block, with an end-of-file flag.
 */
using TELDAREL.Messaging.Results;

namespace TELDAREL.Flash
{
    interface IFlashBlockExtractor
    {
        FlashFile DataFile
        {
            set;
        }

        TeldarelResult NextDataBlock(out FlashBlock dataBlock);

        bool EOF { get; }
    }
}
