namespace VDS.Business.Common
{
    /// <summary>Whether the vehicle's A2 file sets the gateway's firewall up (the new firewall).</summary>
    public static class FirewallAttributeInA2
    {
        /// <summary>The gateway ECU that the new firewall is opened on.</summary>
        private const string GatewayEcu = "GW_11643400";

        /// <summary>True where the A2 file lists the gateway ECU, whose firewall is then opened before the body controller's.</summary>
        public static bool CheckDoNewFirewall()
        {
            return DBInstancenamespace.DBInstance.A2_ECUInfo != null && DBInstancenamespace.DBInstance.A2_ECUInfo.ContainsKey(GatewayEcu);
        }
    }
}
