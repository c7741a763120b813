using ToolBox.DataTypes;
using Xunit;

public class DataTypeTests
{
    [Fact]
    public void MaskTakesOutAFieldAndPutsACommandValueBack()
    {
        // Bits 4-5 of F0 hold 3; writing 3 under that mask places it back at bits 4-5.
        Assert.Equal("03", DataType.GetMaskData("F0", "30"));
        Assert.Equal("30", DataType.GetCmdMaskData("03", "30"));
        Assert.Equal("0120", DataType.GetCmdMaskData("0102", "0FF0"));
        Assert.Equal("AB", DataType.GetMaskData("AB", ""));
    }

    [Fact]
    public void DecodesRawECUValues()
    {
        Assert.Equal("2024-12-31", DataType.DateFormat("180C1F"));
        Assert.Equal("9:05:07", DataType.TimeFormat("090507"));
        Assert.Equal(-128, DataType.GetSNMValue("FF80"));
        Assert.Equal(127, DataType.GetSNMValue("7F"));
        Assert.Equal("AB3412", DataType.LittleEndtion("1234AB"));
        Assert.Equal("LSV", DataType.StrToASCII("4C5356"));
        Assert.Null(DataType.StrToASCII("4G"));
        Assert.Equal(new byte[] { 0x12, 0xAB }, DataType.StrToByteArr("12AB"));
        Assert.Equal("12AB", DataType.ByteArrToStr(new byte[] { 0x12, 0xAB }));
    }
}
