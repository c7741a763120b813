namespace TELDAREL.Messaging.EcuIdent
{
    public enum EcuIdentEncodingTypes
    {
        GenericHex
    }
}
