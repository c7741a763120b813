using System.ComponentModel;
using TELDAREL.Kernel.Configuration;
using Xunit;

namespace TELDAREL.Kernel.Tests
{
    public class TeldarelConfigParameterTests
    {
        private class LinkSpeed : TeldarelConfigParameter
        {
            public static readonly LinkSpeed Normal = new LinkSpeed(1);
            public static readonly LinkSpeed Fast = new LinkSpeed(2);

            public LinkSpeed(int value) : base(value) { }
        }

        [Fact]
        public void TheTypeConverterOfADerivedParameterClassFindsItsMemberByName()
        {
            Assert.Same(LinkSpeed.Fast, TypeDescriptor.GetConverter(typeof(LinkSpeed)).ConvertFrom("fast"));
        }
    }
}
