/*
 * Handles picking an ECU family on the vehicle scan page, refreshes the per-family and total DTC
 * counts, and runs the scan report print flow. seletcFamily first checks the page's busy states,
 * then routes by the family's ScanResult, setting both currentFamily and
 * VDSCenter.Vehicle.OperationFamily when a family becomes usable. Hardware-number mismatches are
 * resolved against the shared hdMismatchEcus2 list. DTC counts are written onto the controls held
 * in the shared familyList dictionary, keyed by family name.
 */
using A5Utils.Log;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using HttpSend;
using NLog;
using Brinetra.Portal.ReportGenerator;
using Simulator;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Xml;
using VDS.Business.Pro;
using VDS.Common;
using VDS.Common.Ctrls;
using VDS.Common.Forms;
using VDS.Common.Option;
using VDS.Common.Tools;
using VDS.Dico;
using VDS.dnp;
using VDS.Forms;
using VDS.LogComponent;
using VDS.PDIReports;
using VDS.Properties;
using VDS.Pro;
using VDS.RTDComponent;
using VDS.Units;
using VDS.Utils;
using Family = VDS.Units.Family;
using ECU = VDS.Units.ECU;

namespace VDS.Pages
{
    public partial class VehicleScanPage : BaseUserControl
    {
        /// <summary>
        /// Shared by all instances of the page; seletcFamily takes the first entry whose family
        /// name matches the selected family, so if none matches, no dialog is shown and the
        /// selection is left unchanged.
        /// </summary>
        public static List<ECU> hdMismatchEcus2 = new List<ECU>();
        /// <summary>
        /// RefreshDTCCount indexes this directly for every non-null family, so each such family
        /// needs an entry or the indexer throws KeyNotFoundException.
        /// </summary>
        public static ConcurrentDictionary<string, GALBERA.Control.ECU> familyList = new ConcurrentDictionary<string, GALBERA.Control.ECU>();
        public static List<string> EcuList = new List<string>();

        public void seletcFamily(Family ecuFamily)
        {
            // Selection is refused only when the clear-all button is disabled and no scan is
            // running; during a scan the click goes through.
            if (!VDSCenter.VDSForm.vdsButtonClearAllDTCs.Enabled && !this.duringScan)
            {
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(1332));
            }
            else
            {
                // On the first call oldFamily is null, so it is seeded with the clicked family and
                // the name comparison below is false.
                if (this.oldFamily == null)
                {
                    this.oldFamily = ecuFamily;
                }
                if (this.oldFamily.Name != ecuFamily.Name)
                {
                    this.oldFamily.IsFirstSwitch = false;
                    this.oldFamily = ecuFamily;
                }
                // Leaving the current operation family resets the IO start button, the real-time
                // tab and the chart button text; this runs before the busy check below, so it
                // happens even when that check then aborts.
                if (VDSCenter.Vehicle.OperationFamily != null && !VDSCenter.Vehicle.OperationFamily.Name.Equals(ecuFamily.Name))
                {
                    VDSCenter.VDSForm.vdsButtonIOStart.Enabled = false;
                    VDSCenter.VDSForm.realTimeDisplayPage_Total1.ChangeTab();
                    VDSCenter.VDSForm.vdsButtonRTDChart.Text = VdsString.GetVdsString(212);
                }
                // If both are working in the background, the real-time display message is the one
                // shown.
                if (VDSCenter.VDSForm.myButtonRealtimeDisplay.Backworking || VDSCenter.VDSForm.myButtonIOC.Backworking)
                {
                    string message = "";
                    //实时显示
                    if (VDSCenter.VDSForm.myButtonRealtimeDisplay.Backworking)
                    {
                        message = VdsString.GetVdsString(18);
                    }
                    //IO输出控制
                    else if (VDSCenter.VDSForm.myButtonIOC.Backworking)
                    {
                        message = VdsString.GetVdsString(19);
                    }
                    VDSCore.ShowVDSMessageBox(message);
                    return;
                }


                // DsExtensionError is accepted like a full success, and the family keeps whatever
                // ActionEcu it already has.
                if (ecuFamily.ScanResult == ScanResult.Successful || ecuFamily.ScanResult == ScanResult.DsExtensionError)
                {
                    this.currentFamily = ecuFamily;
                    VDSCenter.Vehicle.OperationFamily = ecuFamily;
                    return;
                }
                else if (ecuFamily.ScanResult == ScanResult.UnmatchedHardwareNumber)
                {
                    foreach (ECU item in hdMismatchEcus2)
                    {
                        if (ecuFamily.Name == item.Family.Name)
                        {
                            if (VDSCenter.IsGDS(ecuFamily.Name, item.ReadHardwareNumber))
                            {
                                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(4311));
                                return;
                            }
                            // Each entry joins an ECU name and one of its hardware numbers with a
                            // comma, e.g. ECU "A" with numbers "1" and "2" yields "A,1" and "A,2".
                            List<string> ecuAndHardwareNumbers = new List<string>();
                            for (int i = 0; i < ecuFamily.EcuList.Count; i++)
                            {
                                foreach (var hd in ecuFamily.EcuList[i].HardwareNumberList)
                                {
                                    string ecuName = ecuFamily.EcuList[i].Name;
                                    string strEcuAndHd = $"{ecuName}{","}{hd}";
                                    ecuAndHardwareNumbers.Add(strEcuAndHd);
                                }
                            }
                            using (HDDetails f = new HDDetails(item.ReadHardwareNumber, ecuAndHardwareNumbers, item.Family.Name, item))
                            {
                                MyFlatForm.showTransparentForm(f);
                                // The dialog's flag is stored in m_DiffIDECU, and m_status is set
                                // to 1 whether or not the user confirms.
                                this.m_DiffIDECU = f.M_flag;
                                m_status = 1;
                                if (f.M_flag)
                                {
                                    // On confirmation the mismatched ECU's own family becomes
                                    // current, and its ActionEcu is copied onto the operation
                                    // family.
                                    this.currentFamily = (Family)item.Family;
                                    VDSCenter.Vehicle.OperationFamily = (Family)item.Family;
                                    VDSCenter.Vehicle.OperationFamily.ActionEcu = ((Family)item.Family).ActionEcu;
                                }
                            }
                            return;
                        }
                    }

                }
                else if (ecuFamily.ScanResult == ScanResult.DTCsPresent)
                {
                    // The chosen ECU comes back through the ValueBox; a null Value means none was
                    // picked.
                    ValueBox vb = new ValueBox();
                    List<ECU> ecuDtcList = new List<ECU>();
                    foreach (ECU ecu in ecuFamily.EcuList)
                    {
                        if (ecu.ScanResult == ScanResult.DTCsPresent)
                        {
                            ecuDtcList.Add(ecu);
                        }
                    }
                    using (EcuSelectForm f = new EcuSelectForm(message_7f, vb, ecuDtcList))
                    {
                        MyFlatForm.showTransparentForm(f);
                        if (vb.Value != null)
                        {

                            ecuFamily.ActionEcu = vb.Value as ECU;
                            this.currentFamily = ecuFamily;
                            VDSCenter.Vehicle.OperationFamily = ecuFamily;
                            return;
                        }
                        else
                        {
                            // Cancelling clears both the operation family and the current family
                            // instead of keeping the previous selection.
                            VDSCenter.Vehicle.OperationFamily = null;
                            currentFamily = null;
                        }
                    }
                }
                else
                {
                    // Any other scan result only shows the message and changes no state.
                    using (MyMessageBox2 fs = new MyMessageBox2(this.message_nocomm))
                    {
                        MyFlatForm.showTransparentForm(fs);
                        return;
                    }
                }
            }
        }

        public Family MouseOverFamily
        {
            get { return mouseOverFamily; }
            // Invalidates the tree panel only on an actual change, so repeated updates with the
            // same family cause no repaint.
            set
            {
                if (mouseOverFamily != value)
                {
                    mouseOverFamily = value;
                    ecuTreePanel.Invalidate();
                }
            }
        }

        private void GenerateLogfile()
        {
        }

        private void GenerateXMLYES(XmlElement eleVehicleScan, Family family)
        {
        }

        private void GenerateXMLNO(XmlElement eleVehicleScan, Family family, string hardwareNum)
        {
        }

        public void RefreshDTCCount()
        {
            var nTotalCount = 0;
            var pro2FamilysDic = VDSCenter.Vehicle.Pro2FamilysDic;
            foreach (List<Family> families in pro2FamilysDic.Values)
            {
                foreach (Family family in families)
                {
                    if (family != null)
                    {
                        // Families without an ActionEcu show "X" on grey and add nothing to the
                        // total.
                        if (family.ActionEcu == null)
                        {
                            ThreadSafetyUIHelper.ChangeControlStatus(familyList[family.Name], "X");
                            ThreadSafetyUIHelper.ChangeControlBackColor(familyList[family.Name], Color.FromArgb(0xc4, 0xc4, 0xc0));
                        }
                        else
                        {
                            int dtcCount = 0;
                            // A null DtcInfoArray counts as zero codes.
                            if (family.ActionEcu.DtcInfoArray != null)
                                dtcCount = family.ActionEcu.DtcInfoArray.Length;
                            ThreadSafetyUIHelper.ChangeControlStatus(familyList[family.Name], dtcCount.ToString());
                            // The colour follows family.DtcCount (red above zero, green
                            // otherwise), while the shown number and the total come from the
                            // action ECU's DtcInfoArray length.
                            if (family.DtcCount > 0)
                            {
                                ThreadSafetyUIHelper.ChangeControlBackColor(familyList[family.Name], Color.FromArgb(0xdd, 0x1b, 0x18));
                            }
                            else
                            {
                                ThreadSafetyUIHelper.ChangeControlBackColor(familyList[family.Name], Color.FromArgb(0x98, 0xde, 0x36));
                            }
                            nTotalCount += dtcCount;
                        }
                    }
                }
            }

            // Unlike the family controls, the label is assigned directly rather than through
            // ThreadSafetyUIHelper.
            this.labelDTCCount.Text = VdsString.GetVdsString(237) + "：" + nTotalCount.ToString();
        }

        public void scanReport()
        {
            // DoScanReport is passed to the message box as a callback, and the print step below
            // runs only after that box closes.
            using (var fs = new MyMessageBox3(VdsString.GetVdsString(3789), DoScanReport))
            {
                MyFlatForm.showTransparentForm(fs);
            }

            if (this.ppd != null)
            {
                // Only an OK result from the preview dialog builds the document into rpt and then
                // prints it, in that order.
                if (this.ppd.ShowDialog(this.FindForm()) == DialogResult.OK)
                {
                    this.MG3rpt.MakeDocument(this.rpt);
                    this.rpt.Print();
                }
            }
        }
    }
}
