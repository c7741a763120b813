using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GALBERA.VDS.Bussiness.OBD;
using VDS.Common.Forms;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Units;
using VDS.Utils;

namespace VDS.Pages
{
    /// <summary>
    /// The OBD page: for each ECU that answers OBD (else the family in operation), the freeze frame
    /// of OBD mode 02 (the DTC that stored it and the PIDs of OBDConfiguration.xml the ECU supports).
    /// </summary>
    public class OBDInfoPage : BaseUserControl
    {
        public MyTable myTableOBD;

        public OBDInfoPage()
        {
            myTableOBD = new MyTable { Dock = DockStyle.Fill, MyShowHeader = true, ColumnCount = 3 };
            // name, value, unit, as the other pages' three-column tables
            foreach (float width in new[] { 60F, 20F, 20F })
            {
                myTableOBD.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, width));
            }
            Controls.Add(myTableOBD);
        }

        public void InitOBDInfoUI()
        {
            List<TableItem> items = new List<TableItem>();
            TableItem header = new TableItem(3);
            header.setText(new[] { VdsString.GetVdsString(93), VdsString.GetVdsString(91), VdsString.GetVdsString(92) });
            header.SelectAble = false;
            items.Add(header);
            List<Family> families = VDSCenter.Vehicle.Familys.Where(f => f.ActionEcu != null && f.ActionEcu.OBDECUInfo != null && f.ActionEcu.OBDECUInfo.IsSupportOBD).ToList();
            if (families.Count == 0 && VDSCenter.Vehicle.OperationFamily != null && VDSCenter.Vehicle.OperationFamily.ActionEcu != null)
            {
                families.Add(VDSCenter.Vehicle.OperationFamily);
            }
            foreach (Family family in families)
            {
                OBDECU obd = ReadFreezeFrame(family.Name, family.ActionEcu.Name);
                TableItem ecuRow = new TableItem(3);
                ecuRow.setText(new[] { family.Name, obd.Mode_ECUSupportPIDs.Count > 0 ? obd.DTC : "N/A", "" });
                items.Add(ecuRow);
                foreach (PIDParameter pid in obd.SupportPIDParameters)
                {
                    TableItem item = new TableItem(3);
                    item.setText(new[] { pid.Name, pid.CurrentValue, pid.UnitResourceID });
                    items.Add(item);
                }
            }
            myTableOBD.setItems(items);
        }

        /// <summary>Asks the ECU which PIDs it supports, then for the freeze frame's DTC and each PID's stored value.</summary>
        public static OBDECU ReadFreezeFrame(string family, string ecu)
        {
            // Asked only of ECUs known to speak OBD: without the flag, no configured PID is kept.
            OBDECU obd = new OBDECU { IsSupportOBD = true };
            ResponseStatus status;
            List<byte> request = obd.Mode02_GetSupportPIDRequestData(true, null, ResponseStatus.Positive);
            while (request.Count > 0)
            {
                List<byte> response = Send(family, ecu, request, out status);
                request = obd.Mode02_GetSupportPIDRequestData(false, response, status);
            }
            if (obd.Mode_ECUSupportPIDs.Count == 0)
            {
                return obd;
            }
            obd.Mode02_AnalysisDTCData(Send(family, ecu, obd.Mode02_GetRequestDataForReadFreezeDTC(), out status), status);
            foreach (List<byte> message in obd.Mode02_GetReadFreezeMessages())
            {
                List<byte> response = Send(family, ecu, message, out status);
                if (status == ResponseStatus.Positive)
                {
                    obd.Mode02_SetPIDValue(response);
                }
            }
            return obd;
        }

        private static List<byte> Send(string family, string ecu, List<byte> request, out ResponseStatus status)
        {
            var reply = VDSCore.MiddleWare.GALBERAHexa(family, ecu, string.Concat(request.Select(b => b.ToString("X2"))), false);
            List<byte> response = new List<byte>();
            if (reply.galberaResult != 0 || string.IsNullOrEmpty(reply.hexaString))
            {
                status = ResponseStatus.NoResponse;
                return response;
            }
            string hex = reply.hexaString.Replace(" ", "");
            for (int i = 0; i + 2 <= hex.Length; i += 2)
            {
                response.Add(System.Convert.ToByte(hex.Substring(i, 2), 16));
            }
            status = response.Count > 0 && response[0] == 0x7F ? ResponseStatus.Negative : ResponseStatus.Positive;
            return response;
        }
    }
}
