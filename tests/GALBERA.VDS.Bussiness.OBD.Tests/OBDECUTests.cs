using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Xml;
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

    private static PIDParameter Parameter(string attributes, string valueTables = "")
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml("<PID PID=\"01\" NameResourseID=\"X\" Scale=\"1\" Offset=\"0\" ByteStart=\"1\" " + attributes + ">" + valueTables + "</PID>");
        PIDParameter parameter = new PIDParameter();
        Assert.True((bool)typeof(PIDParameter).GetMethod("LoadXml", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(parameter, new object[] { doc.DocumentElement }));
        return parameter;
    }

    private static string Decode(PIDParameter parameter, params byte[] bytes)
    {
        typeof(PIDParameter).GetMethod("SetValue", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(parameter, new object[] { L(bytes) });
        return parameter.CurrentValue;
    }

    [Fact]
    public void DecodesSignedBitFieldsShortRepliesAndValueDescriptions()
    {
        // A 12-bit signed field carries its sign in bit 3 of the first byte.
        PIDParameter signed = Parameter("BitStart=\"0\" BitLength=\"12\" ValueType=\"Signed\"");
        Assert.Equal("-1", Decode(signed, 0x0F, 0xFF));
        Assert.Equal("-2048", Decode(signed, 0x08, 0x00));
        Assert.Equal("2047", Decode(signed, 0x07, 0xFF));
        // A reply that ends inside a field starting at bit 4 of the first byte is decoded, not thrown on.
        Decode(Parameter("BitStart=\"4\" BitLength=\"8\""), 0xAB);
        Decode(Parameter("BitStart=\"4\" BitLength=\"12\""), 0xAB);
        // A value that matches no table entry drops the description of the one before.
        PIDParameter flag = Parameter("BitStart=\"0\" BitLength=\"8\" ValueType=\"Bool\"", "<ValueTable Value=\"1\" ResourseID=\"On\" />");
        Decode(flag, 0x01);
        Assert.Equal("On", flag.CurrentValueDesResourceID);
        Decode(flag, 0x00);
        Assert.Equal("", flag.CurrentValueDesResourceID);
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
