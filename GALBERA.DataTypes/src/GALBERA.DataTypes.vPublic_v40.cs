/*
 * Declares plain data holders for the results and settings of a diagnostic layer. Each class wraps
 * private backing fields in get/set properties that check nothing, so every value stays null, zero
 * or false until a caller assigns it. Most result classes pair an integer galberaResult with a
 * message string, and the read results nest arrays of detail objects: DTCInfo holds DTC entries
 * and a snapshot result, ParamId holds ParamIdInner rows, and GALBERAHexaResult holds
 * GALBERAHexExpResult items. Apart from the accessors and one constant, DTCInfoComparer holds the
 * only logic, ordering DTCInfo entries by their code string. The ImmoType enum folds many flow
 * names onto four shared values, plus AddKey.
 */
using System;
using System.Collections;

/// <summary>
/// The smallest result pair, an integer status and a text message, which start as 0 and null. The
/// only named status value in this document is GALBERAHexaResult.RetCode.Success, which is 0.
/// </summary>
public class GALBERAResult
{
    private int galberaResultField;

    private string messageField;

    public int galberaResult
    {
        get
        {
            return this.galberaResultField;
        }
        set
        {
            this.galberaResultField = value;
        }
    }

    public string message
    {
        get
        {
            return this.messageField;
        }
        set
        {
            this.messageField = value;
        }
    }
}

/// <summary>
/// One trouble-code entry held as three strings, raw, code and label, each null until set.
/// DTCInfoComparer sorts by code, so an entry used as a DTCInfo's dtcCode sorts among the coded
/// entries only when code is filled in.
/// </summary>
public class DTC
{
    private string rawField;
    private string codeField;
    private string labelField;

    public string raw
    {
        get
        {
            return this.rawField;
        }
        set
        {
            this.rawField = value;
        }
    }

    public string code
    {
        get
        {
            return this.codeField;
        }
        set
        {
            this.codeField = value;
        }
    }

    public string label
    {
        get
        {
            return this.labelField;
        }
        set
        {
            this.labelField = value;
        }
    }

    /// <summary>
    /// Unlike the three properties above, this public field starts as an empty string, so reading
    /// it before assignment gives "" rather than null.
    /// </summary>
    public string DTC_NameLabelCode = "";  
}

/// <summary>
/// Groups the parts of one fault entry. The code, character and type are single DTC objects, while
/// status and severity are arrays, and all are null until assigned. snapshotResult and DisplayFlag
/// are public fields with no accessor, and DisplayFlag starts as false.
/// </summary>
public class DTCInfo
{
    private string dtcRangeField;
    private DTC dtcCodeField;
    private DTC dtcCharacterField;
    private DTC dtcTypeField;
    private DTC[] vecArrayDTCStatusField;
    private DTC[] vecArrayDTCSeverityField;

    /// <summary>
    /// The snapshot read attached to this fault, held directly rather than through a property. It
    /// is null until set and may carry its own dtcRange, which nothing here keeps in step with
    /// dtcRange on this object.
    /// </summary>
    public GALBERAReadSnapshotResult snapshotResult;
    public bool DisplayFlag;

    public string dtcRange
    {
        get
        {
            return this.dtcRangeField;
        }
        set
        {
            this.dtcRangeField = value;
        }
    }

    public DTC dtcCode
    {
        get
        {
            return this.dtcCodeField;
        }
        set
        {
            this.dtcCodeField = value;
        }
    }

    public DTC dtcCharacter
    {
        get
        {
            return this.dtcCharacterField;
        }
        set
        {
            this.dtcCharacterField = value;
        }
    }

    public DTC dtcType
    {
        get
        {
            return this.dtcTypeField;
        }
        set
        {
            this.dtcTypeField = value;
        }
    }

    /// <summary>
    /// Nothing in this class creates these arrays, so they may be null as well as empty, and code
    /// that iterates them has to check for null first.
    /// </summary>
    public DTC[] vecArrayDTCStatus
    {
        get
        {
            return this.vecArrayDTCStatusField;
        }
        set
        {
            this.vecArrayDTCStatusField = value;
        }
    }

    public DTC[] vecArrayDTCSeverity
    {
        get
        {
            return this.vecArrayDTCSeverityField;
        }
        set
        {
            this.vecArrayDTCSeverityField = value;
        }
    }

    /// <summary>
    /// Both print fields start as empty strings rather than null, unlike the properties above them.
    /// </summary>
    public string PrintCode   = "";
    public string PrintLable  = "";
}

/// <summary>
/// A non-generic IComparer for ordering DTCInfo objects, for example with Array.Sort(array,
/// comparer) or ArrayList.Sort. Both arguments are cast to DTCInfo, so passing any other object
/// type throws InvalidCastException.
/// </summary>
public class DTCInfoComparer : System.Collections.IComparer
{
    /// <summary>
    /// Because this is an explicit interface implementation, the method can be called only through
    /// an IComparer reference and not on a variable typed DTCInfoComparer.
    /// </summary>
    int System.Collections.IComparer.Compare(object x, object y)
    {
        DTCInfo DTCInfoX = (DTCInfo)x;
        // Casting null to DTCInfo succeeds and yields null, so the checks below still see a null
        // entry. Only an argument of some other type fails at the cast.
        DTCInfo DTCInfoY = (DTCInfo)y;

        // A null entry sorts first, then a null dtcCode, then a null code, before entries with
        // a code. Two entries missing the same part compare as equal.
        if ((null == DTCInfoX) || (null == DTCInfoY))
        {
            // For example, with X null and Y present the method returns -1, with X present and Y
            // null it returns 1, and with both null it returns 0.
            return (DTCInfoX == DTCInfoY) ? 0 : ((null == DTCInfoX) ? -1 : 1);
        }

        if ((null == DTCInfoX.dtcCode) || (null == DTCInfoY.dtcCode))
        {
            return (DTCInfoX.dtcCode == DTCInfoY.dtcCode) ? 0 : ((null == DTCInfoX.dtcCode) ? -1 : 1);
        }

        if ((null == DTCInfoX.dtcCode.code ) || (null == DTCInfoY.dtcCode.code))
        {
            // The cast to object makes == compare references. This branch runs only when at least
            // one code is null, so it returns 0 only when both codes are null.
            return (DTCInfoX.dtcCode.code == (object)DTCInfoY.dtcCode.code) ? 0 : ((null == DTCInfoX.dtcCode.code) ? -1 : 1);
        }

        // Both codes are non-null here. string.CompareTo compares by the current culture rather
        // than ordinally, so letter case and accents follow culture rules. "B1000" sorts before
        // "P0100", and the method returns a negative number for that pair.
        return DTCInfoX.dtcCode.code.CompareTo(DTCInfoY.dtcCode.code);
    }
}

/// <summary>
/// The result of a trouble-code read: status, message, the pHorodatage string and the list of
/// DTCInfo entries. pHorodatage is held as text, and nothing here parses or validates it.
/// </summary>
public class GALBERAReadDTCResult
{
    private int galberaResultField;
    private string messageField;
    private string pHorodatageField;
    private DTCInfo[] vecArrayDTCInfoField;

    public int galberaResult
    {
        get
        {
            return this.galberaResultField;
        }
        set
        {
            this.galberaResultField = value;
        }
    }

    public string message
    {
        get
        {
            return this.messageField;
        }
        set
        {
            this.messageField = value;
        }
    }

    public string pHorodatage
    {
        get
        {
            return this.pHorodatageField;
        }
        set
        {
            this.pHorodatageField = value;
        }
    }

    /// <summary>
    /// The getter returns the stored array itself, not a copy. Sorting it in place with
    /// DTCInfoComparer therefore reorders this result's entries for every holder of the reference.
    /// </summary>
    public DTCInfo[] vecArrayDTCInfo
    {
        get
        {
            return this.vecArrayDTCInfoField;
        }
        set
        {
            this.vecArrayDTCInfoField = value;
        }
    }
}

/// <summary>
/// One parameter row. It has six string properties that are null until set, plus public fields
/// grouped for a list view that start as "" or 0.
/// </summary>
public class ParamIdInner
{
    private string inputField;
    private string typeRawField;
    private string typeConvertField;
    private string labelField;
    private string unitField;
    private string horodatageField;

    #region for listview display 
    /// <summary>
    /// These public fields sit outside the property pattern and start as empty strings, so reading
    /// one before assignment gives "" rather than null.
    /// </summary>
    public string      DataTypeName     = "";   
    public string      ParaDataEncode   = "";   
    public string      ParaDataType     = "";
    public string      ParameterType    = "";
    public string      DispValue        = "";
    public string      ParameterSaveValue = "";
    /// <summary>
    /// Factor and Offset are plain doubles starting at 0. This class stores them but performs no
    /// conversion with them.
    /// </summary>
    public double Factor = 0;
    public double Offset =0;
	#endregion
    public string input
    {
        get
        {
            return this.inputField;
        }
        set
        {
            this.inputField = value;
        }
    }

    public string typeRaw
    {
        get
        {
            return this.typeRawField;
        }
        set
        {
            this.typeRawField = value;
        }
    }

    public string typeConvert
    {
        get
        {
            return this.typeConvertField;
        }
        set
        {
            this.typeConvertField = value;
        }
    }

    public string label
    {
        get
        {
            return this.labelField;
        }
        set
        {
            this.labelField = value;
        }
    }

    public string unit
    {
        get
        {
            return this.unitField;
        }
        set
        {
            this.unitField = value;
        }
    }

    public string horodatage
    {
        get
        {
            return this.horodatageField;
        }
        set
        {
            this.horodatageField = value;
        }
    }

}

/// <summary>
/// Groups parameter rows under one unsigned identifier. The property is spelled transationID here,
/// while GALBERAReadSnapshotResult uses transactionID and GALBERAHexaResult uses transactionId, so
/// code that maps between these classes must use each exact name.
/// </summary>
public class ParamId
{
    private uint transationIDField;
    private ParamIdInner[] vecArrayParamIdInnerField;

    public uint transationID
    {
        get
        {
            return this.transationIDField;
        }
        set
        {
            this.transationIDField = value;
        }
    }

    public ParamIdInner[] vecArrayParamIdInner
    {
        get
        {
            return this.vecArrayParamIdInnerField;
        }
        set
        {
            this.vecArrayParamIdInnerField = value;
        }
    }
}

/// <summary>
/// The result of a parameter read, nested two levels deep: ParamId entries, each with its own array
/// of ParamIdInner rows. Either level may be null.
/// </summary>
public class GALBERAReadParameterResult
{
    private int galberaResultField;
    private string messageField;
    private ParamId[] vecArrayParamIdField;

    public int galberaResult
    {
        get
        {
            return this.galberaResultField;
        }
        set
        {
            this.galberaResultField = value;
        }
    }

    public string message
    {
        get
        {
            return this.messageField;
        }
        set
        {
            this.messageField = value;
        }
    }

    public ParamId[] vecArrayParamId
    {
        get
        {
            return this.vecArrayParamIdField;
        }
        set
        {
            this.vecArrayParamIdField = value;
        }
    }
}

/// <summary>
/// One item of a response list: a response string and an integer id, which start as null and 0.
/// </summary>
public class GALBERAHexExpResult
{
    private string hexResponseField;
    private int idResponseField;
    public string hexResponse
    {
        get
        {
            return this.hexResponseField;
        }
        set
        {
            this.hexResponseField = value;
        }
    }

    public int idResponse
    {
        get
        {
            return this.idResponseField;
        }
        set
        {
            this.idResponseField = value;
        }
    }
}
/// <summary>
/// Carries one response string, hexaString, together with an optional array of GALBERAHexExpResult
/// items and an unsigned transaction id.
/// </summary>
public class GALBERAHexaResult
{
    /// <summary>
    /// Because galberaResult defaults to 0, a newly constructed GALBERAHexaResult already compares
    /// equal to RetCode.Success before any value is assigned.
    /// </summary>
    public static class RetCode { public const int Success = 0; }
    private int galberaResultField;
    private string messageField;
    /// <summary>
    /// This is a uint, while GALBERACommandResponce.idTransaction is a signed int, so copying
    /// between the two needs an explicit cast.
    /// </summary>
    private uint transactionIdField;
    private string hexaStringField;
    private GALBERAHexExpResult[] hexExpResultField;

    public int galberaResult
    {
        get
        {
            return this.galberaResultField;
        }
        set
        {
            this.galberaResultField = value;
        }
    }

    public string message
    {
        get
        {
            return this.messageField;
        }
        set
        {
            this.messageField = value;
        }
    }

    public uint transactionId
    {
        get
        {
            return this.transactionIdField;
        }
        set
        {
            this.transactionIdField = value;
        }
    }

    public string hexaString
    {
        get
        {
            return this.hexaStringField;
        }
        set
        {
            this.hexaStringField = value;
        }
    }

    public GALBERAHexExpResult[] hexExpResult
    {
        get
        {
            return this.hexExpResultField;
        }
        set
        {
            this.hexExpResultField = value;
        }
    }
}

/// <summary>
/// One value captured in a snapshot: an id, a label, the value held twice as valueRaw and value,
/// and its unit. All five are strings and null until set.
/// </summary>
public class SnapshotParam
{
    private string idField;
    private string labelField;
    private string valueRawField;
    private string valueField;
    private string valueUnitField;

    public string id
    {
        get
        {
            return this.idField;
        }
        set
        {
            this.idField = value;
        }
    }

    public string label
    {
        get
        {
            return this.labelField;
        }
        set
        {
            this.labelField = value;
        }
    }

    public string valueRaw
    {
        get
        {
            return this.valueRawField;
        }
        set
        {
            this.valueRawField = value;
        }
    }

    public string value
    {
        get
        {
            return this.valueField;
        }
        set
        {
            this.valueField = value;
        }
    }

    public string valueUnit
    {
        get
        {
            return this.valueUnitField;
        }
        set
        {
            this.valueUnitField = value;
        }
    }
}

/// <summary>
/// The result of a snapshot read. DTCInfo.snapshotResult refers to an instance of this class, so
/// the same range string can appear on both objects, and nothing here keeps them equal.
/// </summary>
public class GALBERAReadSnapshotResult
{
    private int galberaResultField;
    private string messageField;
    private uint transactionIDField;
    private string dtcRangeField;
    private string horodatageField;
    private SnapshotParam[] vecArraySnapshotParamField;

    public int galberaResult
    {
        get
        {
            return this.galberaResultField;
        }
        set
        {
            this.galberaResultField = value;
        }
    }

    public string message
    {
        get
        {
            return this.messageField;
        }
        set
        {
            this.messageField = value;
        }
    }

    public uint transactionID
    {
        get
        {
            return this.transactionIDField;
        }
        set
        {
            this.transactionIDField = value;
        }
    }

    public string dtcRange
    {
        get
        {
            return this.dtcRangeField;
        }
        set
        {
            this.dtcRangeField = value;
        }
    }

    public string horodatage
    {
        get
        {
            return this.horodatageField;
        }
        set
        {
            this.horodatageField = value;
        }
    }

    public SnapshotParam[] vecArraySnapshotParam
    {
        get
        {
            return this.vecArraySnapshotParamField;
        }
        set
        {
            this.vecArraySnapshotParamField = value;
        }
    }
}


/// <summary>
/// Download status: an error code, an integer propotion, and text for the cause, description, odo,
/// softnumber and serialnumber. No range is enforced on propotion, so any int is accepted,
/// including negative values.
/// </summary>
public class GALBERADownloadStatus
{
    private int errorCodeField;
    private int propotionField;
    private string causeField;
    private string descriptionField;
    private string odoField;
    private string softnumberField;
    private string serialnumberField;

    public int errorCode
    {
        get
        {
            return this.errorCodeField;
        }
        set
        {
            this.errorCodeField = value;
        }
    }

    public int propotion
    {
        get
        {
            return this.propotionField;
        }
        set
        {
            this.propotionField = value;
        }
    }

    public string cause
    {
        get
        {
            return this.causeField;
        }
        set
        {
            this.causeField = value;
        }
    }

    public string description
    {
        get
        {
            return this.descriptionField;
        }
        set
        {
            this.descriptionField = value;
        }
    }

    public string odo
    {
        get
        {
            return this.odoField;
        }
        set
        {
            this.odoField = value;
        }
    }

    public string softnumber
    {
        get
        {
            return this.softnumberField;
        }
        set
        {
            this.softnumberField = value;
        }
    }

    public string serialnumber
    {
        get
        {
            return this.serialnumberField;
        }
        set
        {
            this.serialnumberField = value;
        }
    }
}

/// <summary>
/// Download inputs: family, variant, part number, VIN and two file paths. The setters accept any
/// string, including null or an empty path.
/// </summary>
public class GALBERADownloadConf
{
    private string strFamilyField;

    private string strVariantField;

    private string strFilePathField;

    private string strPartNumberField;

    private string strRawdataFilePathField;

    private string strVINField;

    public string strVIN
    {
        get
        {
            return this.strVINField;
        }
        set
        {
            this.strVINField = value;
        }
    }
    public string strFamily
    {
        get
        {
            return this.strFamilyField;
        }
        set
        {
            this.strFamilyField = value;
        }
    }

    public string strVariant
    {
        get
        {
            return this.strVariantField;
        }
        set
        {
            this.strVariantField = value;
        }
    }

    public string strFilePath
    {
        get
        {
            return this.strFilePathField;
        }
        set
        {
            this.strFilePathField = value;
        }
    }
    public string strPartNumber
    {
        get
        {
            return this.strPartNumberField;
        }
        set
        {
            this.strPartNumberField = value;
        }
    }
    public string strRawdataFilePath
    {
        get
        {
            return this.strRawdataFilePathField;
        }
        set
        {
            this.strRawdataFilePathField = value;
        }
    }
}

/// <summary>
/// Seed and key command strings together with an unsigned seed length and algorithm number. Both
/// numbers are uint, so negative values cannot be stored, and both start at 0.
/// </summary>
public class ECUSAConf
{
    private string strSeedCommandField;

    private string strKeyCommandField;

    private uint iSeedLengthField;

    private uint iAlgrithmNumberField;

    public string strSeedCommand
    {
        get
        {
            return this.strSeedCommandField;
        }
        set
        {
            this.strSeedCommandField = value;
        }
    }

    public string strKeyCommand
    {
        get
        {
            return this.strKeyCommandField;
        }
        set
        {
            this.strKeyCommandField = value;
        }
    }

    public uint iSeedLength
    {
        get
        {
            return this.iSeedLengthField;
        }
        set
        {
            this.iSeedLengthField = value;
        }
    }

    public uint iAlgrithmNumber
    {
        get
        {
            return this.iAlgrithmNumberField;
        }
        set
        {
            this.iAlgrithmNumberField = value;
        }
    }
}

/// <summary>
/// Settings for one unit: family and name, an ECUSAConf, and VIN, PIN and FK strings. SAConf is
/// null on a new instance, so reading SAConf.strSeedCommand before assigning it throws
/// NullReferenceException.
/// </summary>
public class GALBERAImmoECUConf
{
    private string familyTarField;

    private string nameTarField;

    private ECUSAConf sAConfField;

    private string vINTarField;

    private string pINTarField;

    private string fKTarField;

    public string FamilyTar
    {
        get
        {
            return this.familyTarField;
        }
        set
        {
            this.familyTarField = value;
        }
    }

    public string NameTar
    {
        get
        {
            return this.nameTarField;
        }
        set
        {
            this.nameTarField = value;
        }
    }

    public ECUSAConf SAConf
    {
        get
        {
            return this.sAConfField;
        }
        set
        {
            this.sAConfField = value;
        }
    }

    public string VINTar
    {
        get
        {
            return this.vINTarField;
        }
        set
        {
            this.vINTarField = value;
        }
    }

    public string PINTar
    {
        get
        {
            return this.pINTarField;
        }
        set
        {
            this.pINTarField = value;
        }
    }

    public string FKTar
    {
        get
        {
            return this.fKTarField;
        }
        set
        {
            this.fKTarField = value;
        }
    }
}

/// <summary>
/// Pairs the EMS and BCM unit settings with the ImmoType that selects the flow and a rawdata file
/// path. Both unit settings start as null.
/// </summary>
public class GALBERAImmoSyncConf
{
    private GALBERAImmoECUConf eMSField;

    private GALBERAImmoECUConf bCMField;

    private ImmoType immoValueField;

    private string strRawdataFilePathField;

    public GALBERAImmoECUConf EMS
    {
        get
        {
            return this.eMSField;
        }
        set
        {
            this.eMSField = value;
        }
    }

    public GALBERAImmoECUConf BCM
    {
        get
        {
            return this.bCMField;
        }
        set
        {
            this.bCMField = value;
        }
    }

    /// <summary>
    /// Any int can be cast to ImmoType, so ImmoValue may hold a number with no named member, such
    /// as 7, and nothing here rejects it.
    /// </summary>
    public ImmoType ImmoValue
    {
        get
        {
            return this.immoValueField;
        }
        set
        {
            this.immoValueField = value;
        }
    }
    public string strRawdataFilePath
    {
        get
        {
            return this.strRawdataFilePathField;
        }
        set
        {
            this.strRawdataFilePathField = value;
        }
    }

}

/// <summary>
/// BOEN to BOPN have no explicit values, so they are numbered 0 to 3 in declaration order;
/// AddKey, appended after the aliases, has the explicit value 4. A new GALBERAImmoSyncConf holds
/// BOEN, the zero value, until ImmoValue is set.
/// </summary>
public enum ImmoType
{

    BOEN,

    /// <summary>
    /// Since the aliases share values, ToString or Enum.GetName may return any one of the names for
    /// a value, not the one assigned, so compare values rather than names. A switch cannot have two
    /// case labels that are aliases of the same value, because duplicate case labels do not
    /// compile.
    /// </summary>
    BNEO,

    BNEN,

    BOPN,

    // The same flows as the replace-ECU and key pages name them: which unit is new (N) or old (O).
    NewEMSOldBCM = BOEN, EmsNewBcmOld = BOEN, BcmOldEmsNewApAA = BOEN, BcmOldEmsNewForIP22EU = BOEN, NewEMS = BOEN, NewEms = BOEN, EMS = BOEN, ems = BOEN,
    OldEMSNewBCM = BNEO, BcmNewEmsOld = BNEO, BcmNewEmsOldForIP21 = BNEO, BcmNewEmsOldForIP22EU = BNEO, NewBcm = BNEO, BCM = BNEO, bcm = BNEO,
    NewEmsNewBcm = BNEN, EorBNewEmsNewApAA = BNEN, BcmNewEmsNewForIP22EU = BNEN,
    // The replace-ECU flows' names, by the units each flow replaces: IMMO1 and OldEMS in the
    // old-BCM (or old-GIM) new-EMS flows, AbOldBcmNewEmsApAA in the AP11/AP12 new-BCM old-EMS flows,
    // IMMO3, IP21MCE, NewEMSNewGim and xbind where both are new.
    IMMO1 = BOEN, OldEMS = BOEN,
    AbOldBcmNewEmsApAA = BNEO,
    /// <summary>
    /// Every name on this line equals BNEN, which is 2, so ImmoType.xbind == ImmoType.NewEmsNewBcm
    /// evaluates to true.
    /// </summary>
    IMMO3 = BNEN, IP21MCE = BNEN, NewEMSNewGim = BNEN, xbind = BNEN,
    // The PEPS key adding (AS21) replaces no unit: the manager runs no routine for it.
    AddKey = 4,
}
/// <summary>
/// A single frame held as one string, null until set.
/// </summary>
public class SAICECUFrame
{
    private string frameField;
    public string frame
    {
        get
        {
            return this.frameField;
        }
        set
        {
            this.frameField = value;
        }
    }
}
/// <summary>
/// The result of a frame read: status, message and an array of frames, which stays null rather than
/// empty until set.
/// </summary>
public class GALBERAGetFrameResult
{
    private int galberaResultField;
    private string messageField;
    private SAICECUFrame[] framesField;
    public int galberaResult
    {
        get
        {
            return this.galberaResultField;
        }
        set
        {
            this.galberaResultField = value;
        }
    }

    public string message
    {
        get
        {
            return this.messageField;
        }
        set
        {
            this.messageField = value;
        }
    }

    public SAICECUFrame[] frames
    {
        get
        {
            return this.framesField;
        }
        set
        {
            this.framesField = value;
        }
    }

}
/// <summary>
/// Holds both taResult and galberaResult as independent integers, and neither is derived from the
/// other.
/// </summary>
public class GALBERACommandResponce
{
    private int taResultField;
    private int idTransactionField;
    private string strTAInputField;
    private string strHorodatageField;
    private string strTAStatusField;
    private string strTAStatusLabelField;
    private string strIDTACRField;
    private string strIDCACRLabelField;
    private int galberaResultField;
    private string messageField;

    public int taResult {
        get {
            return this.taResultField;
        }
        set {
            this.taResultField = value;
        }
    }
    /// <summary>
    /// idTransaction is a signed int here, while the transaction identifiers on the result classes
    /// above are uint.
    /// </summary>
    public int idTransaction {
        get {
            return this.idTransactionField;
        }
        set {
            this.idTransactionField = value;
        }
    }

    /// <summary>
    /// The input, status, status label and label strings are all null until set. Status and its
    /// label are separate fields that nothing here keeps consistent.
    /// </summary>
    public string strTAInput {
        get {
            return this.strTAInputField;
        }
        set {
            this.strTAInputField = value;
        }
    }

    public string strHorodatage {
        get {
            return this.strHorodatageField;
        }
        set {
            this.strHorodatageField = value;
        }
    }

    public string strTAStatus {
        get {
            return this.strTAStatusField;
        }
        set {
            this.strTAStatusField = value;
        }
    }

    public string strTAStatusLabel {
        get {
            return this.strTAStatusLabelField;
        }
        set {
            this.strTAStatusLabelField = value;
        }
    }

    public string strIDTACR {
        get {
            return this.strIDTACRField;
        }
        set {
            this.strIDTACRField = value;
        }
    }

    public string strIDCACRLabel {
        get {
            return this.strIDCACRLabelField;
        }
        set {
            this.strIDCACRLabelField = value;
        }
    }

    public int galberaResult {
        get {
            return this.galberaResultField;
        }
        set {
            this.galberaResultField = value;
        }
    }

    public string message {
        get {
            return this.messageField;
        }
        set {
            this.messageField = value;
        }
    }
}
/// <summary>
/// The result of a voltage read: two readings, a session handle, an inner iResult and two unsigned
/// values. iResult is a separate field from galberaResult, and nothing ties the two together.
/// </summary>
public class GALBERAReadVoltageResult
{
    private int galberaResultField;
    private string messageField;
    /// <summary>
    /// Despite the d prefix, dRFTension and dLine are float, which is single precision and holds
    /// about seven significant digits.
    /// </summary>
    private float dRFTensionField;
    private int iHandleSessionField;
    private int iResultField;
    private uint uiGeneralField;
    private uint uiComField;
    private float dLineField;

    public int galberaResult
    {
        get
        {
            return this.galberaResultField;
        }
        set
        {
            this.galberaResultField = value;
        }
    }

    public string message
    {
        get
        {
            return this.messageField;
        }
        set
        {
            this.messageField = value;
        }
    }

    public float dRFTension
    {
        get
        {
            return this.dRFTensionField;
        }
        set
        {
            this.dRFTensionField = value;
        }
    }

    public int iHandleSession
    {
        get
        {
            return this.iHandleSessionField;
        }
        set
        {
            this.iHandleSessionField = value;
        }
    }

    public int iResult
    {
        get
        {
            return this.iResultField;
        }
        set
        {
            this.iResultField = value;
        }
    }

    public uint uiGeneral
    {
        get
        {
            return this.uiGeneralField;
        }
        set
        {
            this.uiGeneralField = value;
        }
    }

    public uint uiCom
    {
        get
        {
            return this.uiComField;
        }
        set
        {
            this.uiComField = value;
        }
    }

    public float dLine
    {
        get
        {
            return this.dLineField;
        }
        set
        {
            this.dLineField = value;
        }
    }
}
public class ACTIActiProfil
{
    private string baseField;
    private string optionField;
    public string @base
    {
        get
        {
            return this.baseField;
        }
        set
        {
            this.baseField = value;
        }
    }
    public string option
    {
        get
        {
            return this.optionField;
        }
        set
        {
            this.optionField = value;
        }
    }
}

/// <summary>
/// A list of activation profiles together with actiResult, errorCode and clientCode. arrayProfils
/// is null until set, not an empty array.
/// </summary>
public class ACTIActivationProfilList
{
    private int actiResultField;
    private int errorCodeField;
    private string clientCodeField;
    private ACTIActiProfil[] arrayProfilsField;
    public int actiResult
    {
        get
        {
            return this.actiResultField;
        }
        set
        {
            this.actiResultField = value;
        }
    }
    public int errorCode
    {
        get
        {
            return this.errorCodeField;
        }
        set
        {
            this.errorCodeField = value;
        }
    }
    public string clientCode
    {
        get
        {
            return this.clientCodeField;
        }
        set
        {
            this.clientCodeField = value;
        }
    }
    public ACTIActiProfil[] arrayProfils
    {
        get
        {
            return this.arrayProfilsField;
        }
        set
        {
            this.arrayProfilsField = value;
        }
    }
}
/// <summary>
/// Activation details: result and error codes, client and product version strings, a time span held
/// as text, a 64-bit computer id and random number, activate and deactivate code strings, and a
/// one-byte state.
/// </summary>
public class ACTIActivationInfo
{
    private int actiResultField;
    private int errorCodeField;
    private string clientCodeField;
    private string productVerIDField;
    private string strTimeSpanField;
    /// <summary>
    /// 64-bit here, while TALRIRIXManualActiInfo holds the same kind of values in 32 bits.
    /// </summary>
    private ulong ulComputerIDField;
    private ulong ulRandomNumberField;
    private string activateCodeField;
    private string deActivateCodeField;
    /// <summary>
    /// A byte holds only values from 0 to 255, and this field starts at 0.
    /// </summary>
    private byte ucActivateStateField;
    public int actiResult
    {
        get
        {
            return this.actiResultField;
        }
        set
        {
            this.actiResultField = value;
        }
    }
    public int errorCode
    {
        get
        {
            return this.errorCodeField;
        }
        set
        {
            this.errorCodeField = value;
        }
    }
    public string clientCode
    {
        get
        {
            return this.clientCodeField;
        }
        set
        {
            this.clientCodeField = value;
        }
    }
    public string productVerID
    {
        get
        {
            return this.productVerIDField;
        }
        set
        {
            this.productVerIDField = value;
        }
    }
    public string strTimeSpan
    {
        get
        {
            return this.strTimeSpanField;
        }
        set
        {
            this.strTimeSpanField = value;
        }
    }
    public ulong ulComputerID
    {
        get
        {
            return this.ulComputerIDField;
        }
        set
        {
            this.ulComputerIDField = value;
        }
    }
    public ulong ulRandomNumber
    {
        get
        {
            return this.ulRandomNumberField;
        }
        set
        {
            this.ulRandomNumberField = value;
        }
    }
    public string activateCode
    {
        get
        {
            return this.activateCodeField;
        }
        set
        {
            this.activateCodeField = value;
        }
    }
    public string deActivateCode
    {
        get
        {
            return this.deActivateCodeField;
        }
        set
        {
            this.deActivateCodeField = value;
        }
    }
    public byte ucActivateState
    {
        get
        {
            return this.ucActivateStateField;
        }
        set
        {
            this.ucActivateStateField = value;
        }
    }
}

/// <summary>
/// A smaller activation record than ACTIActivationInfo, with no error code, activation codes or
/// state. Copying ACTIActivationInfo.ulComputerID into ulCompluterID needs an explicit cast, and in
/// an unchecked context only the low 32 bits survive, so 0x100000005 becomes 5.
/// </summary>
public class TALRIRIXManualActiInfo
{
    private int actiResultField;
    private string clientCodeField;
    private uint ulCompluterIDField;
    private string strProductVersionIDField;
    private uint ulRandomNumberField;
    public int actiResult
    {
        get
        {
            return this.actiResultField;
        }
        set
        {
            this.actiResultField = value;
        }
    }
    public string clientCode
    {
        get
        {
            return this.clientCodeField;
        }
        set
        {
            this.clientCodeField = value;
        }
    }
    public uint ulCompluterID
    {
        get
        {
            return this.ulCompluterIDField;
        }
        set
        {
            this.ulCompluterIDField = value;
        }
    }
    public string strProductVersionID
    {
        get
        {
            return this.strProductVersionIDField;
        }
        set
        {
            this.strProductVersionIDField = value;
        }
    }
    /// <summary>
    /// This is also a uint, so copying ACTIActivationInfo.ulRandomNumber into it loses the same
    /// upper 32 bits.
    /// </summary>
    public uint ulRandomNumber
    {
        get
        {
            return this.ulRandomNumberField;
        }
        set
        {
            this.ulRandomNumberField = value;
        }
    }
}
