/*
 * Identifies the flash tasks that steps track in their task-state maps, and the step phases a
 * task-state query can cover.
 */
namespace TELDAREL.Flash.FlashHandlers
{
    public enum FlashTasks : uint
    {
        PROGRAMMING_IDLE = 0,
        INITIALISING_DOWNLOAD,
		CHECKING_PRECONDITIONS,
		CHECKING_PROGRAMMING_DEPENDANCIES,
        SECURITY_ACCESS,
        ERASING_BOOTLOADER,
        DOWNLOADING_SECONDARY_BOOTLOADER,
        DOWNLOADING_BOOTLOADER,
        VALIDATING_BOOTLOADER_CHECKSUM,
        ERASING_PROGRAM,
        DOWNLOADING_PROGRAM,
        DOWNLOADING_PROGRAM1,
        DOWNLOADING_PROGRAM2,
        DOWNLOADING_PROGRAM3,
        DOWNLOADING_PROGRAM4,
        DOWNLOADING_PROGRAM5,
        VALIDATING_PROGRAM_CHECKSUM,
        ERASING_CALIBRATION,
        DOWNLOADING_CALIBRATION,
        VALIDATING_CALIBRATION_CHECKSUM,
        CHECKING_ECU_CHECKSUM,
        CALCULATING_CHECKSUM,
        VALIDATING_CHECKSUM,
        VERIFYING_DOWNLOAD,
        WRITING_TUNE_HISTORY,
        RESETTING_ECU,
        CHECKING_FAULT_CODES,
        PROGRAMMING_COMPLETE
    }

	/// <summary>
	/// Filter for FlashHandler.GetDownloadTaskStates: AllTasks takes every step's map, and each
	/// other value takes only that step's map.
	/// </summary>
	public enum FlashTaskStates : uint
	{
    	AllTasks = 0,
		FlashPreStepTasks,
		FlashStepTasks,
		FlashPostStepTasks	
	}
}
