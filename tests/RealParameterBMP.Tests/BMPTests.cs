using System.Collections.Generic;
using RealParameterBMP;
using WELDEMEX;
using Xunit;

public class BMPTests
{
    [Fact]
    public void DateAndTimeFromPackedBytes()
    {
        RealTimeParameter value = new RealTimeParameter { ParameterSaveValue = "1574420" };
        new BMP1().GetParseValue(null, null, value);
        Assert.Equal("24-06-20", value.DispValue);
        value.ParameterSaveValue = "789258";
        new BMP2().GetParseValue(null, null, value);
        Assert.Equal("12:11:10", value.RealTimeParameter_Value);
        value.ParameterSaveValue = "x";
        new BMP1().GetParseValue(null, null, value);
        Assert.Equal("00-00-00", value.DispValue);
    }

    [Fact]
    public void DiscreteNameElseFormulaElseZero()
    {
        List<DiscreteDisplay> discrete = new List<DiscreteDisplay> { new DiscreteDisplay { ParaName = "T", ParaValue = "0", ParaStringValue = "Off" } };
        RealTimeParameter value = new RealTimeParameter { Name = "T", RealTimeParameter_Value = "0" };
        new BMP3().GetParseValue(discrete, null, value);
        Assert.Equal("Off", value.DispValue);
        value.RealTimeParameter_Value = "8000";
        new BMP3().GetParseValue(discrete, null, value);
        Assert.Equal("20", value.DispValue);
        value.RealTimeParameter_Value = "bad";
        new BMP3().GetParseValue(discrete, null, value);
        Assert.Equal("0", value.DispValue);
    }

    [Fact]
    public void RangeTakesTheNearestUpperBoundAndItsFormula()
    {
        List<DiscreteDisplay> ranges = new List<DiscreteDisplay>
        {
            new DiscreteDisplay { ParaName = "V", ParaValue = "100", ParaStringValue = "E = N * 0.5 + 1", ParaLabelCode = "E = N * 0.5 + 1 ; 1" },
            new DiscreteDisplay { ParaName = "V", ParaValue = "200", ParaStringValue = "High" },
        };
        RealTimeParameter value = new RealTimeParameter { Name = "V", RealTimeParameter_Value = "50" };
        new BMP5().GetParseValue(ranges, null, value);
        Assert.Equal("26.0", value.DispValue);
        value.RealTimeParameter_Value = "150";
        new BMP5().GetParseValue(ranges, null, value);
        Assert.Equal("High", value.DispValue);
    }
}
