using System.IO;
using System.Linq;
using System.Text;
using EventBus;
using Xunit;

namespace obsania.Tests
{
    public class FileSplitTests
    {
        [Fact]
        public void SplitFile_CutsAfterALineFeedPast10MB_AndRepeatsTheUtf8Mark()
        {
            GlobalVar.workSpacePath = Path.Combine(Path.GetTempPath(), "vds-log-upload-split") + "/";
            if (Directory.Exists(GlobalVar.workSpacePath)) Directory.Delete(GlobalVar.workSpacePath, true);
            Directory.CreateDirectory(GlobalVar.workSpacePath);
            SyrinexLogJson record = new SyrinexLogJson();
            record.BaseInfo.UserName = "tech";
            record.BaseInfo.LogFileOriginal = "big.log";
            StringBuilder text = new StringBuilder();
            for (int i = 0; text.Length < 21 * 1024 * 1024; i++)
            {
                text.Append("line ").Append(i).Append(" é\r\n");
            }
            byte[] log = Encoding.UTF8.GetPreamble().Concat(Encoding.UTF8.GetBytes(text.ToString())).ToArray();
            string big = Path.Combine(GlobalVar.workSpacePath, "big.log");
            File.WriteAllBytes(big, log);
            string small = Path.Combine(GlobalVar.workSpacePath, "small.log");
            File.WriteAllText(small, "short\n");

            string[] pieces = FileSplit.SplitFile(big, record);
            string[] whole = FileSplit.SplitFile(small, record);

            Assert.Equal(3, pieces.Length);
            byte[][] bytes = pieces.Select(File.ReadAllBytes).ToArray();
            Assert.All(bytes, b => Assert.Equal((byte)'\n', b[b.Length - 1]));
            Assert.All(bytes, b => Assert.Equal(FileSplit.utf8Flag, b.Take(3)));
            Assert.All(bytes.Take(2), b => Assert.InRange(b.Length, FileSplit.minSize, FileSplit.maxSize));
            Assert.Equal(log, bytes[0].Concat(bytes.Skip(1).SelectMany(b => b.Skip(3))).ToArray());
            Assert.Equal("short\n", File.ReadAllText(whole.Single()));
        }
    }
}
