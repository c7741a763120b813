/*
 * Holds one diagnostic family: an ordered list of ECUs plus the family's protocol, label, display
 * name, layout geometry, DTC status and scan outcome, and lets the user pick which ECU of the
 * family to act on. Constructors set the fixed identity and build FullName either from
 * VDSCore.Label2Text or from a per-language translation table. updateScanResult folds the ECUs'
 * scan results into the family's ScanResult. The two SelectECU methods branch on that result, so
 * it should be refreshed before they are called. ActionEcu mirrors each change into
 * FamilyBase.ActionEcuBase, and the DTC-clearing methods in Vehicle read ActionEcu and write
 * Status, DtcCount and the backup fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using VDS.Dico;
using VDS.Forms;
using VDS.Pages;
using VDS.Utils;
using System.Collections.Concurrent;

namespace VDS.Units
{  
    public class Family : FamilyBase
    {
        /// <summary>
        /// 家族协议
        /// </summary>
        string protocol;
        /// <summary>
        /// Read-only; only the constructors that take a protocol argument set it, so a family built
        /// from name, point and sizes alone keeps it null.
        /// </summary>
        public string Protocol
        {
            get
            {
                return protocol;
            }
        }
        
        /// <summary>
        /// 家族标签
        /// </summary>
        string label;
        public string Label
        {
            get
            {
                return label;
            }
        }

        /// <summary>
        /// 全名，用于界面显示
        /// </summary>
        string fullName;
        /// <summary>
        /// Filled by the constructors from Label2Text or the translation table and may stay null
        /// (see the translation constructor); the setter lets callers replace it afterwards.
        /// </summary>
        public string FullName
        {
            get
            {
                return fullName;
            }
            set
            {
                fullName = value;
            }
        }

        /// <summary>
        /// Starts at -1, a value that none of the Vehicle clear methods write (they store 0 or the
        /// length of the re-read DTC array).
        /// </summary>
        int dtcCount = -1;
        /// <summary>
        /// 故障码数目
        /// </summary>
        public int DtcCount
        {
            get
            {
                return dtcCount;
            }
            set
            {
                dtcCount = value;
            }
        }

         /// <summary>
         /// 家族位置点
         /// </summary>
        Point point;
        public Point Point
        {
            get
            {
                return point;
            }
            set
            {
                point = value;
            }
        }

        /// <summary>
        /// 家族大小
        /// </summary>
        Size size;
        public Size Size
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }

        /// <summary>
        /// ECU家族大小
        /// </summary>
        Size ecuSize;
        public Size EcuSize
        {
            get
            {
                return ecuSize;
            }
            set
            {
                ecuSize = value;
            }
        }

        /// <summary>
        /// Linear search of ecuList by exact, case-sensitive Name; returns the first match, or null
        /// when no ECU has that name or the list is empty.
        /// </summary>
        public ECU this[string ecuName]
        {
            get
            {
                foreach (ECU ecu in ecuList)
                {
                    if (ecu.Name == ecuName)
                    {
                        return ecu;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// 系统状态，参考VDSDEFINE.Status
        /// </summary>
        int status;
        /// <summary>
        /// Vehicle's clear methods store (int)Status.NoDTC or (int)Status.HirogeDTC here, or
        /// restore BackupStatus when a clear fails.
        /// </summary>
        public int Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        Rectangle rect;
        public Rectangle Rect
        {
            get
            {
                return rect;
            }
            set
            {
                rect = value;
            }
        }

        /// <summary>
        /// The setter swaps the whole list reference, so the indexer, updateScanResult and the
        /// selection dialogs all work on whatever list was assigned last.
        /// </summary>
        List<ECU> ecuList = new List<ECU>();
        public List<ECU> EcuList
        {
            get
            {
                return ecuList;
            }

            set
            {
                ecuList = value;
            }
        }

        ECU actionEcu;
        public ECU ActionEcu
        {
            get
            {
                return actionEcu;
            }
            set
            {
                // Assigning the current value again returns early, so ActionEcuBase is written
                // only when the value actually changes.
                if (actionEcu == value)
                {
                    return;
                }
                actionEcu = value;
                // Keeps the base-class copy in step; code holding a FamilyBase sees the same
                // active ECU.
                base.ActionEcuBase = value;
            }
        }

        /// <summary>
        /// Derives the family ScanResult from its ECUs. With an active ECU, that ECU's result is
        /// copied. Without one, any Unavailable ECU wins over any Error ECU, and if neither occurs
        /// the result stays Unconneced. Example: ECU results {Error, Unavailable} with no active
        /// ECU give Unavailable, because the Unavailable scan runs first.
        /// </summary>
        public void updateScanResult()
        {
            // Reset first so that a family with no active ECU and no Unavailable or Error ECU
            // (including an empty list) ends as Unconneced rather than keeping an older value.
            base.ScanResult = ScanResult.Unconneced;
            if (this.actionEcu != null)
            {
                // This path assigns the backing field directly instead of the base property used
                // on the other paths.
                this.scanResult = this.actionEcu.ScanResult;
                return;
            }
            foreach (ECU ecu in ecuList)
            {
                if (ecu.ScanResult == ScanResult.Unavailable)
                {
                    base.ScanResult = ScanResult.Unavailable;
                    return;
                }
            }
            // Reached only when no ECU is Unavailable, which gives Unavailable priority over
            // Error.
            foreach (ECU ecu in ecuList)
            {
                if (ecu.ScanResult == ScanResult.Error)
                {
                    base.ScanResult = ScanResult.Error;
                    return;
                }
            }
        }

        public Family(string name, string label, string protocol)
        {
            this.name = name;
            this.label = label;
            this.protocol = protocol;
            // FullName is the Label2Text result for the label; the point, size and ecuSize stay at
            // their defaults.
            this.fullName = VDSCore.Label2Text(label);
        }

        public Family(string name, string label, string protocol, Point point)
        {
            this.name = name;
            this.label = label;
            this.protocol = protocol;
            this.point = point;
            this.fullName = VDSCore.Label2Text(label);
        }

        /// <summary>
        /// Sets only the name and geometry; label, protocol and FullName remain null.
        /// </summary>
        public Family(string name, Point point, Size size, Size ecuSize)
        {
            this.name = name;
            this.point = point;
            this.size = size;
            this.ecuSize = ecuSize;
        }

        /// <summary>
        /// A1_Translation maps a family name to a language-to-text table. The table is consulted
        /// only when it has an entry for the name, or when the label is empty.
        /// </summary>
        public Family(Dictionary<string, Dictionary<string, string>> A1_Translation, string name, string label, string protocol, Point point, Size size, Size ecuSize)
        {
            this.name = name;
            this.label = label;
            this.protocol = protocol;
            this.point = point;
            this.size = size;
            this.ecuSize = ecuSize;

            // The label is read only when the name has no table entry, so in that case it must not
            // be null. Example: name absent and label "X" gives FullName = Label2Text("X").
            if (!(A1_Translation.ContainsKey(name)) && (!label.Equals("")))
            {
                this.fullName = VDSCore.Label2Text(label);
            }
            else
            {
                // Example: the name has an entry holding text only for another language, so
                // FullName stays null even when a label was given. An absent name with an empty
                // label also leaves it null.
                String language = VDSCore.GetLanguage();

                if ((A1_Translation.ContainsKey(name)) && (A1_Translation[name].ContainsKey(language)))
                {
                    this.fullName = A1_Translation[name][language];
                }
            }
        }

        public Family(string name, string label, string protocol, Point point, Size size, Size ecuSize)
        {
            this.name = name;
            this.label = label;
            this.protocol = protocol;
            this.point = point;
            this.size = size;
            this.ecuSize = ecuSize;
            this.fullName = VDSCore.Label2Text(label);
        }

        /// <summary>
        /// Created with the family and exposed read-only, so callers change its contents rather
        /// than replace it.
        /// </summary>
        ProgrammingInfo programmingInfo = new ProgrammingInfo();
        public ProgrammingInfo ProgrammingInfo
        {
            get
            {
                return programmingInfo;
            }
        }

        /// <summary>
        /// 弹出让用户选择多ECU的的问题
        /// </summary>
        /// <returns></returns>
        public ECU SelectECUByUser()
        {
            // Returns the active ECU directly when the scan result is Normal or WithOldActiveEcu.
            // For Unavailable or Error it shows a selection form listing only the ECUs with that
            // same result. For any other result it shows a message box and returns null. The
            // choice is returned but not stored in ActionEcu.
            String notice = VdsString.GetVdsString(499) + ":";
            String notice2 = VdsString.GetVdsString(500);
            String notice3 = VdsString.GetVdsString(157) + "," + VdsString.GetVdsString(501);
            Family family = this;
            ECU tempEcu = null;
            // Neither outcome opens a dialog; the value returned may still be null if ActionEcu
            // was never set.
            if (family.ScanResult == ScanResult.Normal || family.ScanResult == ScanResult.WithOldActiveEcu)
            {
                tempEcu = this.actionEcu;
                return tempEcu;
            }
            if (family.ScanResult == ScanResult.Unavailable)
            {
                ValueBox rsbValueBox = new ValueBox();
                // This local list shadows the ecuList field and holds only the Unavailable ECUs
                // that are offered to the user.
                List<ECU> ecuList = new List<ECU>();
                foreach (ECU eu in family.EcuList)
                {
                    if (eu.ScanResult == ScanResult.Unavailable)
                    {
                        ecuList.Add(eu);
                    }
                }
                using (EcuSelectForm form = new EcuSelectForm(notice2, rsbValueBox, ecuList))
                {
                    MyFlatForm.showTransparentForm(form);
                    // Read after the form call returns and before the form is disposed. The
                    // as-cast yields null when the form left no ECU in the box, for example when
                    // the user cancelled.
                    tempEcu = rsbValueBox.Value as ECU;
                }
            }
            else if (family.ScanResult == ScanResult.Error)
            {
                ValueBox rsbValueBox = new ValueBox();
                List<ECU> ecuList = new List<ECU>();
                foreach (ECU eu in family.EcuList)
                {
                    if (eu.ScanResult == ScanResult.Error)
                    {
                        ecuList.Add(eu);
                    }
                }
                using (EcuSelectForm form = new EcuSelectForm(notice, rsbValueBox, ecuList))
                {
                    MyFlatForm.showTransparentForm(form);
                    tempEcu = rsbValueBox.Value as ECU;
                }
            }
            else
            {
                // Covers Unconneced and any other result: no ECU is offered and null is returned
                // after the message is shown.
                using (MyMessageBox2 form = new MyMessageBox2(notice3))
                {
                    MyFlatForm.showTransparentForm(form);
                    tempEcu = null;
                }
            }
            return tempEcu;
        }

        /// <summary>
        /// 弹出让用户选择多ECU的的问题保持原ScanResult不变
        /// </summary>
        /// <returns></returns>
        public ECU SelectECUByUserAnyway()
        {
            // Same branching as SelectECUByUser. In the fall-through case, instead of showing a
            // message and returning null, it offers every ECU of the family, so an ECU can be
            // chosen whatever the scan result. Neither method changes ScanResult.
            String notice = VdsString.GetVdsString(499) + ":";
            String notice2 = VdsString.GetVdsString(500) + ":";
            String notice3 = VdsString.GetVdsString(157) + "," + VdsString.GetVdsString(717);
            Family family = this;
            ECU tempEcu = null;
            // As in SelectECUByUser, these results skip the dialog and return ActionEcu as it
            // stands.
            if (family.ScanResult == ScanResult.Normal || family.ScanResult == ScanResult.WithOldActiveEcu)
            {
                tempEcu = this.actionEcu;
                return tempEcu;
            }
            if (family.ScanResult == ScanResult.Unavailable)
            {
                ValueBox rsbValueBox = new ValueBox();
                List<ECU> ecuList = new List<ECU>();
                foreach (ECU eu in family.EcuList)
                {
                    if (eu.ScanResult == ScanResult.Unavailable)
                    {
                        ecuList.Add(eu);
                    }
                }
                using (EcuSelectForm form = new EcuSelectForm(notice2, rsbValueBox, ecuList))
                {
                    MyFlatForm.showTransparentForm(form);
                    tempEcu = rsbValueBox.Value as ECU;
                }
            }
            else if (family.ScanResult == ScanResult.Error)
            {
                ValueBox rsbValueBox = new ValueBox();
                List<ECU> ecuList = new List<ECU>();
                foreach (ECU eu in family.EcuList)
                {
                    if (eu.ScanResult == ScanResult.Error)
                    {
                        ecuList.Add(eu);
                    }
                }
                using (EcuSelectForm form = new EcuSelectForm(notice, rsbValueBox, ecuList))
                {
                    MyFlatForm.showTransparentForm(form);
                    tempEcu = rsbValueBox.Value as ECU;
                }
            }
            else
            {
                // Copies all ECUs regardless of their individual results; with an empty family the
                // form gets an empty list and the cast below yields whatever the box holds,
                // typically null.
                ValueBox rsbValueBox = new ValueBox();
                List<ECU> ecuList = new List<ECU>();
                foreach (ECU value in family.EcuList)
                {
                    ecuList.Add(value);

                }
                using (EcuSelectForm form = new EcuSelectForm(notice3, rsbValueBox, ecuList))
                {
                    MyFlatForm.showTransparentForm(form);
                    tempEcu = rsbValueBox.Value as ECU;
                }
            }
            return tempEcu;
        }
        /// <summary>
        /// A plain flag that the class itself never reads.
        /// </summary>
        bool isFirstSwitch;

        public bool IsFirstSwitch
        {
            get
            {
                return isFirstSwitch;
            }

            set
            {
                isFirstSwitch = value;
            }
        }

        //刷写过程中记录备份
        private int backupStatus;

        /// <summary>
        /// Holds a Status value saved earlier; Vehicle.ClearSingleDTC copies it back into Status
        /// when clearing DTCs fails.
        /// </summary>
        public int BackupStatus
        {
            get
            {
                return backupStatus;
            }

            set
            {
                backupStatus = value;
            }
        }

        /// <summary>
        /// Counterpart of BackupStatus for ScanResult, restored by Vehicle.ClearSingleDTC on a
        /// failed clear.
        /// </summary>
        private ScanResult backupScanResult;

        public ScanResult BackupScanResult
        {
            get
            {
                return backupScanResult;
            }

            set
            {
                backupScanResult = value;
            }
        }
    }
}
