using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GALBERA.DataTypes;
using VDS.Common.Forms;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Units;
using VDS.Utils;

namespace VDS.Pages
{
    /// <summary>
    /// The DTC page of the family in operation: reads its ECU's DTCs into the table, clears them,
    /// and reads the freeze frame of the DTC picked in the table (picking one enables the window's
    /// freeze frame button).
    /// </summary>
    public class DTCPage : BaseUserControl
    {
        public MyTable myTableDTC;
        public MyTable myTableFF;

        public DTCPage()
        {
            myTableDTC = new MyTable { Dock = DockStyle.Fill, MyShowHeader = true, SelectEnable = true };
            myTableFF = new MyTable { Dock = DockStyle.Bottom, Height = 160, MyShowHeader = true };
            // a DTC's code, status and description; a freeze frame parameter's name, value and unit
            myTableDTC.ColumnCount = 3;
            myTableDTC.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            myTableDTC.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            myTableDTC.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            myTableFF.ColumnCount = 3;
            myTableFF.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            myTableFF.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            myTableFF.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            Controls.Add(myTableDTC);
            Controls.Add(myTableFF);
            myTableDTC.RowSelectedRaiser += row => VDSCenter.VDSForm.vdsButtonReadFreezeFrame.Enabled = row >= 0;
        }

        private static ECU ActionEcu
        {
            get { return VDSCenter.Vehicle.OperationFamily.ActionEcu; }
        }

        private static string FamilyName
        {
            get { return VDSCenter.Vehicle.OperationFamily.Name; }
        }

        /// <summary>Reads the ECU's DTCs, keeps them on the ECU and lists code, status and description.</summary>
        public void readDTC()
        {
            ECU ecu = ActionEcu;
            GALBERAReadDTCResult result = VDSCore.MiddleWare.GALBERAReadDTC(FamilyName, ecu.Name);
            List<TableItem> items = new List<TableItem>();
            TableItem header = new TableItem(3);
            header.setText(new[] { VdsString.GetVdsString(93), VdsString.GetVdsString(91), VdsString.GetVdsString(92) });
            header.SelectAble = false;
            items.Add(header);
            if (result.galberaResult == 0)
            {
                ecu.DtcInfoArray = result.vecArrayDTCInfo ?? new DTCInfo[0];
                foreach (DTCInfo dtc in ecu.DtcInfoArray)
                {
                    TableItem item = new TableItem(3);
                    string status = dtc.vecArrayDTCStatus != null && dtc.vecArrayDTCStatus.Length > 0 ? dtc.vecArrayDTCStatus[0].code : "";
                    item.setText(new[] { dtc.dtcCode.code, status, dtc.dtcCode.label });
                    item.RefObject = dtc;
                    items.Add(item);
                }
            }
            else
            {
                VDSCore.Log.Append("read DTC of " + ecu.Name + ": " + result.message);
            }
            myTableDTC.SelectedIndex = -1;
            ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm.vdsButtonReadFreezeFrame, false);
            myTableDTC.setItems(items);
            myTableFF.Clear();
        }

        /// <summary>Clears the ECU's DTCs; true when the ECU confirmed.</summary>
        public bool clearDTCs()
        {
            GALBERAResult result = VDSCore.MiddleWare.GALBERAClearDTC(FamilyName, ActionEcu.Name, "FFFFFF");
            if (result.galberaResult != 0)
            {
                VDSCore.Log.Append("clear DTC of " + ActionEcu.Name + ": " + result.message);
                return false;
            }
            ActionEcu.DtcInfoArray = new DTCInfo[0];
            return true;
        }

        /// <summary>Reads the freeze frame of the DTC picked in the table and lists its parameters.</summary>
        public void readFF()
        {
            VDSCore.StrongLogManager.Log_Read = false;
            if (myTableDTC.SelectedIndex < 0)
            {
                return;
            }
            // The selected index leaves out the header, the table's first item.
            DTCInfo dtc = myTableDTC.getItem(myTableDTC.SelectedIndex + 1).RefObject as DTCInfo;
            if (dtc == null)
            {
                return;
            }
            dtc.snapshotResult = VDSCore.MiddleWare.GALBERAReadSnapshot(FamilyName, ActionEcu.Name, dtc.dtcRange, dtc.dtcCode.raw);
            // the window's freeze frame log ends as this read did
            VDSCore.StrongLogManager.Log_Read = dtc.snapshotResult.galberaResult == 0;
            List<TableItem> items = new List<TableItem>();
            TableItem header = new TableItem(3);
            header.setText(new[] { VdsString.GetVdsString(93), VdsString.GetVdsString(91), VdsString.GetVdsString(92) });
            header.SelectAble = false;
            items.Add(header);
            if (dtc.snapshotResult.galberaResult == 0 && dtc.snapshotResult.vecArraySnapshotParam != null)
            {
                foreach (SnapshotParam param in dtc.snapshotResult.vecArraySnapshotParam)
                {
                    TableItem item = new TableItem(3);
                    item.setText(new[] { param.label, param.value, param.valueUnit });
                    items.Add(item);
                }
            }
            myTableFF.setItems(items);
        }
    }
}
