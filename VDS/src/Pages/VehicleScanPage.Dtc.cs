using VDS.VCI;
using System;
using System.Data;
using System.Linq;
using GALBERA.DataTypes;
using VDS.PDIReports;
using VDS.RTDComponent;
using VDS.Units;
using VDS.Utils;

namespace VDS.Pages
{
    public partial class VehicleScanPage
    {
        /// <summary>
        /// True where the family's ECU reported the DTC as confirmed (status bit 3, UDS's
        /// confirmedDTC) in its last read.
        /// </summary>
        private static bool checkDtc(Family family, string code)
        {
            if (family.ActionEcu == null || family.ActionEcu.DtcInfoArray == null)
            {
                return false;
            }
            DTCInfo dtc = family.ActionEcu.DtcInfoArray.FirstOrDefault(d => d.dtcCode != null && d.dtcCode.code == code);
            if (dtc == null || dtc.vecArrayDTCStatus == null || dtc.vecArrayDTCStatus.Length == 0)
            {
                return false;
            }
            return (Convert.ToInt32(dtc.vecArrayDTCStatus[0].raw, 16) & 0x08) != 0;
        }

        /// <summary>
        /// Reads the family's ECU identification (its "ECU_ID_Information" screen) into
        /// ECUInfoTable under the family's name: one row per parameter, its name and value (the scan report's ECUName and SoftwareNo columns).
        /// </summary>
        private static void getEcuInfo2(Family family)
        {
            ScreenP screen;
            if (family.ActionEcu == null || !family.ActionEcu.Screens.TryGetValue("ECU_ID_Information", out screen))
            {
                return;
            }
            DataTable table = new DataTable(family.Name);
            table.Columns.Add("ECUName");
            table.Columns.Add("SoftwareNo");
            foreach (IParameter parameter in screen.DataParameters.Values)
            {
                var read = VDSCore.MiddleWare.GALBERAReadParameter(family.Name, family.ActionEcu.Name, parameter.Name);
                table.Rows.Add(parameter.ShowName, read.galberaResult == 0 ? read.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert : "");
            }
            ECUInfoTable[family.Name] = table;
        }

        /// <summary>
        /// Builds the scan report of the vehicle (its families' ECU information and DTC tables of the
        /// last scan that ended) and the preview that offers to print it; sets _autoEvent when made.
        /// </summary>
        private void DoScanReport()
        {
            VDSScanReportData data = new VDSScanReportData();
            data.Vin = VDSCenter.Vehicle.VIN ?? "";
            data.FK = VDSCenter.Vehicle.FK ?? "";
            data.Odometer = VDSCenter.Vehicle.MileageAvailable == 1 ? VDSCenter.Vehicle.Mileage.ToString() : "";
            data.VDIVersion = VCIManager.GetETASVCIVersion();
            data.VDIConnect = VDSCore.MiddleWare.GALBERAGetConnectType();
            foreach (Family family in VDSCenter.Vehicle.Familys)
            {
                ECUData row = new ECUData();
                row.EcuFamily = family;
                row.Name = family.Name;
                row.hasHardware = family.ActionEcu != null;
                row.Hardware = family.ActionEcu == null ? "" : family.ActionEcu.ReadHardwareNumber ?? family.ActionEcu.HardwareNumber ?? "";
                DataTable table;
                row.hasConnect = LastScanDTCTable.TryGetValue(family.Name, out table);
                if (row.hasConnect)
                {
                    row.ECUDTCs = new DataView(table);
                }
                if (LastScanECUInfoTable.TryGetValue(family.Name, out table))
                {
                    row.ECUInfo = new DataView(table);
                }
                data.ECUDatas.Add(row);
            }
            MG3rpt = new VDSScanReport { ReportData = data };
            rpt = new Brinetra.Portal.ReportGenerator.ReportDocument();
            MG3rpt.MakeDocument(rpt); // what the preview shows; made again to print
            ppd = new MyPrintPreviewDialog();
            ppd.Document = rpt;
            _autoEvent.Set();
        }
    }
}
