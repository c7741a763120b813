namespace TELDAREL.Messaging
{
    public enum GroupState
    {
        NotSelected
    }

    /// <summary>
    /// One trouble code read from a control module, with its status and type bytes when the
    /// protocol gives them.
    /// </summary>
    public class TroubleCodeDataType
    {
        public TroubleCodeDataType(int faultCode, int? status, int? type)
        {
            FaultCode = faultCode;
            Status = status;
            Type = type;
        }

        public int FaultCode { get; private set; }

        public int? Status { get; private set; }

        public int? Type { get; private set; }

        public override string ToString()
        {
            return string.Format("{0:X4} status {1:X2} type {2:X2}", FaultCode, Status, Type);
        }
    }

    public class LiveDataItem
    {
    }

    public class ForceDataItem
    {
    }
}
