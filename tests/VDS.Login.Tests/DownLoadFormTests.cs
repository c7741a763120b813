using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GALBERA.VDS.Web;
using GALBERA.VDS.Web.Untils;
using VDS.Login;
using Xunit;

/// <summary>
/// The offline download form, driven as its user would through its own handlers. Needs a display (xvfb-run).
/// </summary>
[Collection("vds")]
public class DownLoadFormTests
{
    const string Vin = "LSJA24U99MS000001";

    static T Field<T>(Form form, string name)
    {
        return (T)typeof(frmDownLoadNew).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    [Fact]
    public void DownloadSavesTheVinsAnswersAndOfflineModeAnswersFromThem()
    {
        string file = Path.Combine(VdsEnvironment.Root, "Data", "OfflineInfo", Vin + ".galbera");
        File.Delete(file);
        File.Delete(Path.ChangeExtension(file, null));
        var jobPara = new { vehicleName = "EP21", ecuName = "BCM", jobName = "READ_DTC" };
        string online = WebConn.GetResponse("GetECUJobFunctions", jobPara);
        // The service answers another vehicle's ECU of that name too; no download holds that.
        var notDownloaded = new { vehicleName = "EP22", ecuName = "BCM", jobName = "READ_DTC" };
        Assert.Equal(online, WebConn.GetResponse("GetECUJobFunctions", notDownloaded));
        Assert.NotEqual("", online);

        // The form reads its vehicle choices and scan framework from the working folder: the program's folder.
        Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        var form = new frmDownLoadNew();
        form.Show();
        Field<ComboBox>(form, "comboBoxCountries").SelectedIndex = 0;
        Field<ComboBox>(form, "comboBoxBrands").SelectedIndex = 0;
        Field<ComboBox>(form, "comboBoxModels").SelectedIndex = 0;
        Field<TextBox>(form, "textBoxVIN").Text = Vin;
        var boxes = new List<Form>();
        EventHandler idle = (s, e) =>
        {
            lock (boxes)
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().ToList().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible && !boxes.Contains(f)))
                {
                    boxes.Add(box);
                    box.BeginInvoke((Action)box.Close);
                }
            }
        };
        Application.Idle += idle;
        try
        {
            typeof(frmDownLoadNew).GetMethod("button1_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            DateTime end = DateTime.Now.AddMinutes(5);
            while (!Field<Button>(form, "button1").Enabled && DateTime.Now < end)
            {
                Application.DoEvents();
                idle(null, EventArgs.Empty);
                System.Threading.Thread.Sleep(20);
            }
        }
        finally
        {
            Application.Idle -= idle;
            form.Hide();
        }
        // "downloading", then "VIN ... saved"
        Assert.Equal(2, boxes.Count);
        Assert.True(File.Exists(file));

        new SQLiteHelper(file);
        var stored = SQLiteHelper.ExecuteDataSet("select distinct RequestName from OffLineFile").Tables[0].Rows.Cast<DataRow>().Select(r => (string)r[0]);
        Assert.Equal(new[] { "ECUJobMap", "EcuIsCanBus", "GetECUDTCDisplays", "GetECUJobFunctions", "GetECUParameterDisplays", "GetIOCConfigfromIOCParameter", "GetVCIParam", "GetVehicleRTD", "GetVehicleType", "OpenVehicle" }, stored.OrderBy(n => n, StringComparer.Ordinal));
        Assert.Equal(new[] { "ZH", "TH", "EN" }, SQLiteHelper.ExecuteDataSet("select Language from OffLineFileFeature").Tables[0].Rows.Cast<DataRow>().Select(r => (string)r[0]));

        new Download().LoadOffLineFile(file);
        try
        {
            Assert.Equal(online, WebConn.GetResponse("GetECUJobFunctions", jobPara));
            Assert.Equal("", WebConn.GetResponse("GetECUJobFunctions", notDownloaded));
        }
        finally
        {
            VDS3.Common.XMLHelper.CreateOrUpdateXmlNodeByXPath(VdsEnvironment.OfflineXml, "root/configinfo", "isoffline", "0");
        }
    }
}
