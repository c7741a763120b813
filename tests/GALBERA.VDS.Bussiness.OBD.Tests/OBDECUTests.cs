using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Linq;
using GALBERA.VDS.Bussiness.OBD;
using Xunit;

public class OBDECUTests
{
    static OBDECUTests()
    {
        // The program reads OBDConfiguration.xml beside its executable; under the test host that is
        // the SDK's folder, so the shipped copy in the test's output folder is named instead.
        typeof(OBDECU).GetField("_ConfigurationFilePath", BindingFlags.NonPublic | BindingFlags.Static)
            .SetValue(null, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OBDConfiguration.xml"));
    }

    private static List<byte> L(params byte[] bytes)
    {
        return bytes.ToList();
    }

    [Fact]
    public void ScansSupportedPIDsAndDecodesFreezeFrameValuesFromConfiguration()
    {
        OBDECU ecu = new OBDECU();
        Assert.Equal(L(0x01, 0x00), ecu.Mode01_GetSupportPIDRequestData(true, null, ResponseStatus.Positive));
        // PIDs 05, 0C, 0D and the next bitmap 20 are supported: the scan goes on with 01 20.
        Assert.Equal(L(0x01, 0x20), ecu.Mode01_GetSupportPIDRequestData(false, L(0x41, 0x00, 0x08, 0x18, 0x00, 0x01), ResponseStatus.Positive));
        Assert.Empty(ecu.Mode01_GetSupportPIDRequestData(false, L(0x41, 0x20, 0x00, 0x00, 0x00, 0x00), ResponseStatus.Positive));
        Assert.True(ecu.IsSupportOBD);

        Assert.Equal(L(0x02, 0x00, 0x00), ecu.Mode02_GetSupportPIDRequestData(true, null, ResponseStatus.Positive));
        // The freeze frame holds 05 and 0C only.
        Assert.Empty(ecu.Mode02_GetSupportPIDRequestData(false, L(0x42, 0x00, 0x00, 0x08, 0x10, 0x00, 0x00), ResponseStatus.Positive));
        Assert.Equal(new[] { "Engine coolant temperature", "Engine speed" }, ecu.SupportPIDParameters.Select(p => p.Name));
        Assert.Equal(new[] { L(0x02, 0x05, 0x00), L(0x02, 0x0C, 0x00) }, ecu.Mode02_GetReadFreezeMessages());

        ecu.Mode02_SetPIDValue(L(0x42, 0x0C, 0x00, 0x1A, 0xF8));
        ecu.Mode02_SetPIDValue(L(0x42, 0x05, 0x00, 0x5A));
        Assert.Equal("50", ecu.SupportPIDParameters[0].CurrentValue);
        Assert.Equal("1726", ecu.SupportPIDParameters[1].CurrentValue);
    }

    [Fact]
    public void DecodesFreezeFrameDTC()
    {
        OBDECU ecu = new OBDECU();
        Assert.True(ecu.Mode02_AnalysisDTCData(L(0x42, 0x02, 0x00, 0x01, 0x33), ResponseStatus.Positive));
        Assert.Equal("P0133", ecu.DTC);
        ecu.Mode02_AnalysisDTCData(L(0x42, 0x02, 0x00, 0xC1, 0x23), ResponseStatus.Positive);
        Assert.Equal("U0123", ecu.DTC);
        // No stored freeze frame, or a negative reply, gives no code.
        Assert.False(ecu.Mode02_AnalysisDTCData(L(0x42, 0x02, 0x00, 0x00, 0x00), ResponseStatus.Positive));
        Assert.False(ecu.Mode02_AnalysisDTCData(L(0x42, 0x02, 0x00, 0x01, 0x33), ResponseStatus.Negative));
    }
}
