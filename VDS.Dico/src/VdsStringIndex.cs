namespace VDS.Dico
{
    /// <summary>Ids of the dictionary texts of the remote-key dialog (RemoteMatchForm); the dictionary file gives each its name.</summary>
    public static class VdsStringIndex
    {
        public const uint PleaseWait = 64000;
        public const uint VciCommunicationException = 64001;
        public const uint FamilyPropertyNotExist = 64002;
        public const uint RemoteMatchAlready = 64003;
        public const uint ModelCurrentAlready = 64004;
        public const uint TextIsModelWithQueryCode = 64005;
        public const uint OperationDetailRemoteMatch = 64006;
        public const uint ContinueTheRead = 64007;
        public const uint Complete = 64008;
        public const uint RmtVoiceMsg9 = 64009;
        public const uint VincodePowerOff = 64010;
    }
}
