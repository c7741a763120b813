namespace Brinetra.GALBERA.SMCS
{
    /// <summary>
    /// Possible return statuses from the SMCS library.
    /// </summary>
    public enum SMCSStatus
    {
        /// <summary>
        /// Successful call to the library function.
        /// </summary>
        Pass = 0,

        /// <summary>
        /// General failing call to the library function.
        /// </summary>
        Fail = 1,

        /// <summary>
        /// The library functions have not been initialised.
        /// </summary>
        LibraryNotInitialised = 2,

        /// <summary>
        /// The given feature code is invalid.
        /// </summary>
        InvalidFeatureCode = 3,

        /// <summary>
        /// The given feature key is invalid.
        /// </summary>
        InvalidFeatureKey = 4,

        /// <summary>
        /// The dataset directory supplied is invalid (doesn't exist or read-only).
        /// </summary>
        InvalidDataSetDirectory = 5,

        /// <summary>
        /// The export directory supplied is invalid (doesn't exist or read-only).
        /// </summary>
        InvalidExportDirectory = 6,

        /// <summary>
        /// The export file could not be created (potential access permissions).
        /// </summary>
        OutputFileCreationFailure = 7,

        /// <summary>
        /// The validation of the dataset failed due to the dataset effectivity.
        /// </summary>
        DatasetValidationFailure = 8
    }
}
