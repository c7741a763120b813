/*
 * Status values for the download flow and its failure outcomes, stored as a byte.
 */
namespace TELDAREL.Flash.FlashHandlers
{
	public enum FlashStatus : byte
	{
	    /// <summary>
	    /// Numbered implicitly from 0 in declaration order, so DOWNLOAD_FAILED is 0, and inserting
	    /// or reordering members changes every later value.
	    /// </summary>
	    DOWNLOAD_FAILED, 
	    DOWNLOAD_PASSED,
	    DOWNLOAD_CANCEL,

	    //ECU Connection Information
	    WAITING_FOR_CONNECTION,

	    //Static flow information
	    INITIALISING_DOWNLOAD,

	    ERASING_PROGRAM,
	    DOWNLOADING_PROGRAM,

	    ERASING_CALIBRATION,
	    DOWNLOADING_CALIBRATION,

	    CALCULATING_CHECKSUM,
	    CHECKING_ECU_CHECKSUM,
	    CHECKING_PROGRAM_STATUS,

	    VERIFYING_DOWNLOAD,

	    WRITING_TUNE_HISTORY,

	    DOWNLOADING_SECONDARY_BOOTLOADER,
	    DOWNLOADING_SECONDARY_BOOTLOADER_PASSED,
	    WRITING_INTERNAL_DATA,


	    VALIDATING_CHECKSUM,

	    FINALISING_DOWNLOAD,


	    COMMUNICATIONS_FAILURE,
	    INVALID_PROGRAM_FILE_CHECKSUM,
	    INVALID_CALIBRATION_FILE_CHECKSUM,
	    TUNE_HISTORY_BLOCK_FULL,
	    MEMS_PROG_ZCS_BLOCK_FULL,
	    DATASET_MISMATCH,
	    INVALID_VEHICLE_CONFIGURATION_FOR_TUNE,
	    DOWNLOADING_SECONDARY_BOOTLOADER_FAILED,
	}
}
