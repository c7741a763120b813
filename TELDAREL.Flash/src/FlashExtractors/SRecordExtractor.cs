/*
 * Groups the records of an SRecordFile into FlashBlocks of contiguous data, one block per
 * NextDataBlock call. The record field keeps the record that closed the previous block, so the
 * next call starts from it. Only S1, S2 and S3 records add data; the other listed types are passed
 * over.
 */
using TELDAREL.Flash.S19;
using TELDAREL.Messaging.Results;
using TELDAREL.Support.Functions;
using System;

namespace TELDAREL.Flash.FlashExtractors
{
    public class SRecordExtractor : FlashBlockExtractor
    {
        /// <summary>
        /// Null before the first read; afterwards holds the last record read, including one that
        /// ended the previous block.
        /// </summary>
        protected SRecord record = null;

		public SRecordExtractor()
        {

        }

        /// <summary>
        /// Sets the file directly; the parameterless constructor relies on the DataFile setter
        /// instead.
        /// </summary>
        public SRecordExtractor(SRecordFile file)
        {
            _dataFile = file;
        }

        public override TeldarelResult NextDataBlock(out FlashBlock dataBlock)
        {
            // Stays null on success, so a null return means no error was recorded.
            TeldarelResult result = null;
            bool firstRec = true;
            bool foundEnd = false;

            FlashBlock block = null;

            dataBlock = null;

            try
            {
                //Get the Next Record
                do
                {
                    if (record != null)
                    {
                        switch (record.Type)
                        {
                            case SRecordType.S0:
                                {
                                    break;
                                }
                            case SRecordType.S1:
                            case SRecordType.S2:
                            case SRecordType.S3:
                                {
                                    DataRecord rec = (DataRecord)record;

                                    if (block != null)
                                    {
                                        // Gap check: a block at 0x1000 with DataSize 0x20 accepts
                                        // a record at 0x1020; any other address closes it and the
                                        // record waits for the next call.
                                        if (rec.Address != (block.Address + block.DataSize))
                                        {
                                            dataBlock = block;
                                            foundEnd = true;
                                            break;
                                        }
                                    }

                                    // The record that starts a block sets its address, whether it
                                    // was carried over or just read.
                                    if (firstRec)
                                    {
                                        block = new FlashBlock();
                                        block.Address = rec.Address;
                                        firstRec = false;
                                    }

                                    block.Add(rec.Data);

                                    break;
                                }
                            case SRecordType.S5:
                                {
                                    break;
                                }
                            case SRecordType.S7:
                            case SRecordType.S8:
                            case SRecordType.S9:
                                {
                                    break;
                                }
                            default:
                                {
                                    // Only records the error; the loop still goes on reading.
                                    result = new TeldarelResult(null, ExceptionClassification.Error, ExceptionNumber._09_B0_1006, "Invalid SRecord Type", "");
                                    break;
                                }
                        }
                        
                        // Leaves the loop before reading on; the record stays in the field, so a
                        // later call meets it again and stops without reading further.
                        if (record.IsTerminationRecord()) { break; }
                    }

                    if (!foundEnd)
                    { record = ((SRecordFile)_dataFile).NextRecord(); }


                } while (record != null && !foundEnd);

                dataBlock = block;
            }
            catch (Exception e)
            {
                result = new TeldarelResult(e, ExceptionClassification.Error, ExceptionNumber._09_B0_1005, "Exception in NextDataBlock", "");
            }

            // Replaces any earlier result when no data record was seen.
            if (block == null) { result = new TeldarelResult(null, ExceptionClassification.Error, ExceptionNumber._09_B0_1005, "DataBlock is null", ""); }

            return (result);
        }
    }
}
