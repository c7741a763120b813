using System;
using System.Linq;
using Xunit;

public class DTCInfoComparerTests
{
    private static DTCInfo Fault(string code)
    {
        return new DTCInfo { dtcCode = new DTC { code = code } };
    }

    [Fact]
    public void SortsFaultsByCode()
    {
        DTCInfo[] faults = { Fault("U0100"), Fault("B1001"), Fault("P0133") };
        Array.Sort(faults, new DTCInfoComparer());
        Assert.Equal(new[] { "B1001", "P0133", "U0100" }, faults.Select(f => f.dtcCode.code));
    }
}
