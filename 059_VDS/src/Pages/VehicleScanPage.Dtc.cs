using System;
using System.Data;
using System.Linq;
using GALBERA.DataTypes;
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
        /// ECUInfoTable under the family's name: one row per parameter, its name and value.
        /// </summary>
        private static void getEcuInfo2(Family family)
        {
            ScreenP screen;
            if (family.ActionEcu == null || !family.ActionEcu.Screens.TryGetValue("ECU_ID_Information", out screen))
            {
                return;
            }
            DataTable table = new DataTable(family.Name);
            table.Columns.Add("Name");
            table.Columns.Add("Value");
            foreach (IParameter parameter in screen.DataParameters.Values)
            {
                var read = VDSCore.MiddleWare.GALBERAReadParameter(family.Name, family.ActionEcu.Name, parameter.Name);
                table.Rows.Add(parameter.ShowName, read.galberaResult == 0 ? read.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert : "");
            }
            ECUInfoTable[family.Name] = table;
        }
    }
}
