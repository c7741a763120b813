/*
 * Groups the records of an IntelHexFile into FlashBlocks of contiguous data, one block per
 * NextDataBlock call. The current record, the extended base address and a pending-offset flag stay
 * in fields between calls. So a record that closes one block is handled first by the next call. A
 * block's start address is the extended base plus the offset of its first data record.
 */
using TELDAREL.Flash.IntelHex;
using TELDAREL.Messaging.Results;
using TELDAREL.Support.Functions;
using System;
using System.Text.RegularExpressions;

namespace TELDAREL.Flash.FlashExtractors
{
    public class HexRecordExtractor : FlashBlockExtractor
    {
        /// <summary>
        /// Record carried between calls; null before the first call, so the first pass skips the
        /// switch and only reads.
        /// </summary>
        protected HexRecord _record;

        /// <summary>
        /// Set when the next data record's offset still has to be added to the block address;
        /// cleared once it is added.
        /// </summary>
        private bool _addOffset = false;
        /// <summary>
        /// Base address from the last extended address record; a data record's address is this plus
        /// its offset.
        /// </summary>
        private uint _base = 0;
		private readonly Regex RECORD_REGEX = new Regex(":[a-fA-F0-9]+");

        public HexRecordExtractor()
        {

        }

        /// <summary>
        /// A block opens at an extended address record and collects the data records that follow
        /// it. The next extended address record, a gap in addresses, or end of file closes the block.
        /// </summary>
        public override TeldarelResult NextDataBlock(out FlashBlock dataBlock)
        {
            TeldarelResult result = new TeldarelResult();
            // True once a data record has been added; only then can an address record or
            // end-of-file close the block.
            bool foundLinearAddress = false;
            bool foundEnd = false;
			HexRecordType lastRecordType = HexRecordType.EndOfFileRecord;

            FlashBlock block = null;

            dataBlock = null;

            try
            {
                //Get the Next Record
                do
                {
					if (_record != null)
					{
						switch (this._record.Type)
						{
							case HexRecordType.DataRecord:
								{
									// A gap in addresses ends the block, as in the S19 extractor. The
									// record after the gap stays in _record and starts the next block.
									if (block != null && block.HasData() && block.Address + block.DataSize != _base + _record.Offset)
									{
										foundEnd = true;
										break;
									}
									if (block == null)
									{
										block = new FlashBlock();
										block.Address = _base;
										// Block opened by a data record with no extended record in
										// this call, as after a gap: with _base 0x08000000 and
										// offset 0x0020 it starts at 0x08000020.
										foundLinearAddress = _addOffset = true;
									}

									// A data record right after an extended address record marks
									// the block as holding data and has its offset added to the
									// address that record set.
									if (lastRecordType == HexRecordType.ExtendedSegmentAddressRecord ||
										lastRecordType == HexRecordType.ExtendedLinearAddressRecord)
									{
										foundLinearAddress = true;
										_addOffset = true;
									}

									block.Add(_record.Data);

									if (_addOffset)
									{
										// With _base 0x08000000 and a first offset of 0x0100 the
										// block starts at 0x08000100; later offsets are not added.
										block.Address += _record.Offset;
										_addOffset = false;
									}

									lastRecordType = HexRecordType.DataRecord;

									break;
								}
							case HexRecordType.EndOfFileRecord:
								{
									// Closes only a block that holds data; otherwise reading goes
									// on, and with no records left the call ends with NextRecord's
									// error.
									if (foundLinearAddress)
									{
										foundEnd = true;
									}

									lastRecordType = HexRecordType.EndOfFileRecord;
									break;
								}
							case HexRecordType.ExtendedLinearAddressRecord:
								{
									// Data already collected: this record stays in _record and
									// opens the next block.
									if (foundLinearAddress)
									{
										foundEnd = true;
									}
									else
									{
										ExtendedLinearAddressRecord ExtAddRec = (ExtendedLinearAddressRecord)_record;

										block = new FlashBlock();

										uint address;

										result = ExtAddRec.GetAddress(out address);

										if (!result.ErrorOccurred)
										{
											block.Address = _base = address;
										}
										else
										{
											// GetAddress failed: result keeps its error and the
											// loop stops with the block opened so far.
											foundEnd = true;
										}
									}

									lastRecordType = HexRecordType.ExtendedLinearAddressRecord;

									break;
								}
							case HexRecordType.ExtendedSegmentAddressRecord:
								{
									if (foundLinearAddress)
									{
										// Closes the block only when the last counted record was
										// data; start records in between do not change
										// lastRecordType.
										if (lastRecordType == HexRecordType.DataRecord)
										{
											foundEnd = true;
										}
									}
									else
									{
										ExtendedSegmentAddressRecord ExtAddRec = (ExtendedSegmentAddressRecord)this._record;

										block = new FlashBlock();

										uint address;

										result = ExtAddRec.GetAddress(out address);

										if (!result.ErrorOccurred)
										{
											block.Address = _base = address;
										}
										else
										{
											foundEnd = true;
										}
									}

									lastRecordType = HexRecordType.ExtendedSegmentAddressRecord;

									break;
								}
							case HexRecordType.StartLinearAddressRecord:
								{
									break;
								}
							case HexRecordType.StartSegmentAddressRecord:
								{
									break;
								}
							default:
								{
									result = new TeldarelResult(null, ExceptionClassification.Error, ExceptionNumber._09_B0_1007, "Invalid Hex Record Type", "");
									break;
								}
						}
					}

                    // After a close nothing is read, so the closing record survives for the next
                    // call.
                    if (!foundEnd)
                    {
                        HexRecord record;
                        
                        // Requires DataFile to be an IntelHexFile, since another type throws and
                        // ends in the exception result; at end of input NextRecord reports an
                        // error, which stops the loop.
                        result = ((IntelHexFile)_dataFile).NextRecord(out record);

						_record = record;
					}
				} while (!result.ErrorOccurred && _record != null && !foundEnd);
            }
            catch (Exception e)
            {
                result = new TeldarelResult(e, ExceptionClassification.Error, ExceptionNumber._09_B0_1005, "Exception in NextDataBlock", "");
            }

            dataBlock = block;

            // No block was opened, as when a call starts with no records left.
            if (dataBlock == null) { result = new TeldarelResult(null, ExceptionClassification.Error, ExceptionNumber._09_B0_1005, "DataBlock is null", ""); }

            return (result);
        }
    }
}
