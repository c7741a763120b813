using System.IO;
using Xunit;
using static GALBERA.VDS.DTCInfoParser.DTCInfoParser;

public class DTCInfoParserTests
{
    private static string MappingFile()
    {
        string path = Path.Combine(Path.GetTempPath(), "dtc-mapping-test.xml");
        File.WriteAllText(path, "<DTCMapping FileName=\" book.pdf \"><DTC PBCUCode=\"p1b13f\" PageNumber=\" 12 \"/>"
            + "<DTC PBCUCode=\"U00100\" PageNumber=\"x\"/></DTCMapping>");
        return path;
    }

    [Fact]
    public void FindsPageForPBCUAndHexCodes()
    {
        DocumentInfo.MappingFileLocation = MappingFile();
        Assert.Equal(Results.NoError, DocumentInfo.GetPageNumberForDTC("P1B13F", DTCFormat.PBCUCode, out int? page, out string pdf));
        Assert.Equal(12, page);
        Assert.Equal("book.pdf", pdf);
        // 0x1B13F: the first hex digit 1 is the block P1; as a number or as hex text.
        Assert.Equal(Results.NoError, DocumentInfo.GetPageNumberForDTC(0x1B13F, DTCFormat.HexCode, out page, out pdf));
        Assert.Equal(12, page);
        Assert.Equal(Results.NoError, DocumentInfo.GetPageNumberForDTC("0x1B13F", DTCFormat.HexCode, out page, out pdf));
        Assert.Equal(Results.NoError, DocumentInfo.GetPageNumberForDTC("1b13f", DTCFormat.HexCode, out page, out pdf));
    }

    [Fact]
    public void ReportsEachFailure()
    {
        DocumentInfo.MappingFileLocation = MappingFile();
        Assert.Equal(Results.DTCCodeNotFoundInMappingFile, DocumentInfo.GetPageNumberForDTC("P0001", DTCFormat.PBCUCode, out int? page, out string pdf));
        Assert.Equal(Results.MappingFilePageNumberFormatIncorrect, DocumentInfo.GetPageNumberForDTC(0xC0100, DTCFormat.HexCode, out page, out pdf));
        Assert.Equal(0, page);
        Assert.Equal(Results.DTCCodeIsNotValidHexCode, DocumentInfo.GetPageNumberForDTC("P1B13F", DTCFormat.HexCode, out page, out pdf));
        DocumentInfo.MappingFileLocation = "missing.xml";
        Assert.Equal(Results.MappingFileAccessError, DocumentInfo.GetPageNumberForDTC("P1B13F", DTCFormat.PBCUCode, out page, out pdf));
        DocumentInfo.MappingFileLocation = null;
        Assert.Equal(Results.MappingFileNotSpecified, DocumentInfo.GetPageNumberForDTC("P1B13F", DTCFormat.PBCUCode, out page, out pdf));
    }
}
