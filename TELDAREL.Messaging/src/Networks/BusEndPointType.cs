namespace TELDAREL.Messaging.Networks
{
    /// <summary>
    /// Buses and link end points that a logical link can be opened on; configuration names them as
    /// text. The vehicle bus names are the physical CAN links under the names configuration gives
    /// them (same speed and pins).
    /// </summary>
    public enum BusEndPointType
    {
        Undefined, Raw, Node, Interface,
        Can1, Can2, Can3, Can4, Can5, Can2A, Can2B, CanHs, CanMs, CanMsRover, CanMsKia, CanLsGa, CanLs3, CanVsf,
        KLine1, KLineA, KLineB, KLineC, KLineD, KLineE, Kwp2000, Ip1, PowertrainIP,
        UDS_IS014229_251, UDS_IS014229_252, UDSonCAN, UDSonCAN_IS015765_250, UDSonCAN_IS015765_500, UDSonK_KWP2000,
        UDSonIP_IS013400, ISO15031_ISO15765_4, KWP2000_ISO14230_4, CCP_ASAM_2_MC_V1_2_1, J1939DataBroadcast,
        ISO9141_3, ISO14230_5, ISO15765_1, ISO15765_3, ISO15765_5, ISO15765_10, ISO15765_17, ISO15765_18, ISO15765_19,
        MuxCAN, MuxCCD, MuxISO9141, MuxJ2610, MuxKWP2000, MuxSW2000, MuxVPW, MuxGmLanSwcan, MN88026,
        PowertrainCan = CanHs, FastBodyCan = CanLs3, MediumBodyCan = CanLsGa, LowSpeedCan = CanVsf, ChassisCan = CanMs,
        TertiaryCan = CanMsKia, FourthCan = CanMsRover,
        // the K-line links under their configuration names: KLine carries Keyword 2000, DS2 the DS2 protocol
        KLine = KWP2000_ISO14230_4, Ds2 = ISO15031_ISO15765_4, DS2 = ISO15031_ISO15765_4
    }
}
