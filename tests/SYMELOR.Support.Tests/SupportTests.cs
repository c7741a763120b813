using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using SYMELOR.Support.Tools;
using SYMELOR.Support.Utilty.Data;
using SYMELOR.Support.Utilty.Windows;
using SYMELOR.Support.Utilty.Xml;
using Xunit;

public class SupportTests
{
    [Fact]
    public void DataTypesDecodeEcuBytes()
    {
        Assert.Equal("78563412", DataTypes.LittleEndtion("12345678"));
        Assert.Equal("03", DataTypes.GetMaskData("3C", "F0"));
        Assert.Equal("30", DataTypes.GetCmdMaskData("03", "F0"));
        Assert.Equal(-1, DataTypes.GetSNMValue("FF"));
        Assert.Equal(127, DataTypes.GetSNMValue("7F"));
    }

    [Fact]
    public void PinRequestCodeRoundTrips()
    {
        string code = Security.PINRequestEncode("LSJA24U30KS000001", "20240101123000", "2");
        Assert.NotEqual("", code);
        Assert.Equal("LSJA24U30KS000001 2 20240101123000", Security.PINRequestDecode(code));
    }

    [Fact]
    public void PinCodesRejectBadInput()
    {
        Assert.Equal("", Security.PINRequestEncode("SHORTVIN", "20240101123000", "2"));
        Assert.Equal("VIN is Null or length is not 17.", Security.LastError);
        string code = Security.PINRequestEncode("LSJA24U30KS000001", "20240101123000", "2");
        char[] c = code.ToCharArray();
        c[3] = c[3] == 'A' ? 'B' : 'A';
        Assert.Equal("", Security.PINRequestDecode(new string(c)));
        Assert.Equal("", Security.PINLicenceDecode(code.ToLower()));
    }

    [Fact]
    public void EncryptedFileDeciphersWithConfiguredKey()
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        foreach (string text in new[] { "<a>odd length</a>", "<a>1234</a>12345" })
        {
            string plain = Path.Combine(dir, "plain.xml"), cipher = plain + ".enc";
            File.WriteAllText(plain, text);
            Assert.Equal(1, Encrypt.EncryptFile(plain, cipher));
            Assert.NotEqual(text, File.ReadAllText(cipher));
            string back = "";
            Assert.Equal(1, Encrypt.DecipherFileToStr(cipher, ref back));
            Assert.Equal(text, back);
        }
    }

    public class ItemModel { public string Id { get; set; } }
    public class Order
    {
        public string Code { get; set; }
        [IsXmlNode(true)] public string Name { get; set; }
        [IsXmlOptional(true)] public List<ItemModel> Dropped { get; set; }
        public List<ItemModel> Items { get; set; }
    }

    [Fact]
    public void ObjectToXmlFollowsNodeAndOptionalAttributes()
    {
        var doc = new XmlDocument();
        doc.LoadXml("<Order/>");
        var order = new Order { Code = "7", Name = "n", Dropped = new List<ItemModel>(), Items = new List<ItemModel> { new ItemModel { Id = "1" } } };
        Xml.CopyObjectToXmlNode(order, doc.DocumentElement);
        Assert.Equal("<Order Code=\"7\"><Name>n</Name><Items><Item Id=\"1\" /></Items></Order>", doc.OuterXml);
    }

    [Fact]
    public void ObjectToTextWritesDatesBoolsAndFloats()
    {
        Assert.Equal("2024-01-02", DataTypes.objectToText(new DateTime(2024, 1, 2), "", "", "yyyy-MM-dd"));
        Assert.Equal("True", DataTypes.objectToText(true));
        Assert.Equal("12", DataTypes.objectToText(12f, "", "0", ""));
    }

    [Fact]
    public void AddCellValueTakesANullFirstValue()
    {
        DataTable table = Table.NewTable(2);
        Table.AddCellValue(table, 0, "Value", null);
        Table.AddCellValue(table, 1, "Value", 5);
        Assert.Equal(5, table.Rows[1]["Value"]);
    }

    [Fact]
    public void CopyDirectoryRefusesOnlyChildFolders()
    {
        string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        string src = Path.Combine(root, "Paras");
        Directory.CreateDirectory(src);
        File.WriteAllText(Path.Combine(src, "a.txt"), "a");
        ThisComputer.CopyDirectory(src, src + "Backup");
        Assert.True(File.Exists(Path.Combine(src + "Backup", "a.txt")));
        Assert.Throws<Exception>(() => ThisComputer.CopyDirectory(src, Path.Combine(src, "Sub")));
        Directory.Delete(root, true);
    }

    [Fact]
    public void SaveDataSetExcelReplacesAnOlderLongerSheet()
    {
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls");
        foreach (int rows in new[] { 3, 1 })
        {
            var table = new DataTable("Paras");
            table.Columns.Add("Name");
            for (int i = 0; i < rows; i++) table.Rows.Add("p" + i);
            var set = new DataSet();
            set.Tables.Add(table);
            ThisComputer.SaveDataSetExcel(file, set);
        }
        Assert.Equal(2, new Aspose.Cells.Workbook(file).Worksheets["Paras"].Cells.Rows.Count);
        File.Delete(file);
    }

    [Fact]
    public void XmlLookupsStayUnderTheGivenNode()
    {
        var doc = new XmlDocument();
        doc.LoadXml("<Root><Name>root</Name><Ecu Id=\"7\"><Name>ecu</Name><Part><Name>part</Name></Part></Ecu></Root>");
        XmlNode ecu = doc.DocumentElement["Ecu"];
        Assert.Equal("ecu", Xml.FindXmlNodeValue(ecu, "Name"));
        Assert.Equal("part", Xml.FindXmlNodeValue(ecu, "Part", "Name"));
    }
}
