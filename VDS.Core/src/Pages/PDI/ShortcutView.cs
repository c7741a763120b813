/*
 * Drives a shortcut screen with two hidden-header tabs: a list of routines to pick from, and a
 * page that runs the picked routine step by step. InitFunctions fills the list from ShortCut with
 * one LongButton per routine; clicking one makes it currentRoutine and subscribes to its exit and
 * property-change events. Start logs the run, shows the routine's PreInfo or runs its first step,
 * and switches tabs; Next runs further steps on a worker thread while the control is disabled.
 * Property changes from the routine update the Next text, the info label and the embedded view,
 * and the routine's exit event returns to the list.
 */
using Newtonsoft.Json;
using NewWebLog;
using Brinetra.Portal.ReportGenerator;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using VDS.Common;
using VDS.Common.Forms;
using VDS.Core;
using VDS.Core.UI;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Forms;
using VDS.LogComponent;
using VDS.Utils;
using static NewWebLog.LogProcessing;

namespace VDS.Pages.PDI
{
    public partial class ShortcutView : BaseUserControl
    {
        public static string ShortcutViewEcuname = "";//暂用于协议诊断埋日志记录，确保没有经过PDI时不会出现闪退现象
        #region Fields
        /// <summary>
        /// Routine chosen by the last button click; Start, Next, Exit and the event handlers all
        /// read it, and it stays set after the routine exits.
        /// </summary>
        IRoutine currentRoutine;


        /// <summary>
        /// Must be assigned before InitFunctions, which reads its routine list.
        /// </summary>
        public IShortcut ShortCut;
        /// <summary>
        /// Optional; each call is null-checked, with false passed when a routine starts and true
        /// when it exits.
        /// </summary>
        public ITabJump TabJump;

        /// <summary>
        /// Set by UpdateView when the routine's view is a ParameterControlBase, so ExecNext can run
        /// Verify before Execute.
        /// </summary>
        protected ParameterControlBase paramContentView;
        /// <summary>
        /// Height in pixels given to each row style of the function list, also used to decide when
        /// it needs scrolling.
        /// </summary>
        private const int RowHeight = 65;

        /// <summary>
        /// Passed to StartLog; InitFunctions leaves it unchanged for an EShortcut value it does not
        /// map.
        /// </summary>
        FunctionType functionType;

        /// <summary>
        /// Holds the most recently constructed instance.
        /// </summary>
        public static ShortcutView ShortcutViewThis;
        #endregion

        public ShortcutView()
        {
            InitializeComponent();

            this.BackColor = Color.FromArgb(240, 240, 212);

            //将ItemSize设为极小以隐藏选项卡标题
            tab_Shortcut.ItemSize = new Size(0, 1);

            // The designer captions are replaced here by entries from the shared string table.
            btn_Start.Text = VdsString.GetVdsString(268);
            label_FunHint.Text = VdsString.GetVdsString(813);
            btn_Exit.Text = VdsString.GetVdsString(043);
            btn_Next.Text = VdsString.GetVdsString(268); ;

            ShortcutViewThis = this;
        }

        public void InitFunctions(EShortcut type)
        {
            tablePanel_Functions.AutoScroll = false;
            // Only the four listed kinds change functionType; any other value keeps the previous
            // one.
            switch (type)
            {
                case EShortcut.PDI:
                    functionType = FunctionType.PDI;
                    break;

                case EShortcut.Maintain:
                    functionType = FunctionType.Maintain;
                    break;

                case EShortcut.Others:
                    functionType = FunctionType.Others;
                    break;

                case EShortcut.StudyAdjust:
                    functionType = FunctionType.StudyAdjust;
                    break;

                default:
                    break;
            }

            tablePanel_Functions.SuspendLayout();
            // Clearing removes the hint label too, so it is re-added into row 0 below and the
            // routines start at row 1.
            tablePanel_Functions.Controls.Clear();
            btn_Start.Enabled = false;

            // Add a label to let user select function

            var routines = ShortCut.GetRoutines(type);

            var rowIdx = 0;

            tablePanel_Functions.Controls.Add(label_FunHint, 0, rowIdx);

            foreach (var r in routines)
            {
                // A null routine is skipped without consuming a row, so rows stay contiguous.
                if (r == null)
                    continue;
                AddRoutine(r, ++rowIdx);
            }

            tablePanel_Functions.ResumeLayout();

            // RowCount is the last routine row plus three.
            tablePanel_Functions.RowCount = rowIdx + 3;

            // Reset its row style
            var rowStyles = tablePanel_Functions.RowStyles;

            // Only styles already in the collection get the fixed height; rows beyond them receive
            // no style here.
            for (int k = 0; k < rowStyles.Count; k++)
            {
                rowStyles[k].Height = RowHeight;
            }

            // Example: eight routines give rowIdx 8 and RowCount 11, and 10 × 65 = 650 exceeds the
            // panel height of 588, so scrolling turns on.
            if ((tablePanel_Functions.RowCount - 1) * RowHeight > tablePanel_Functions.Height)
            {
                tablePanel_Functions.AutoScroll = true;
            }
        }

        private void AddRoutine(IRoutine routine, int rowIdx)
        {
            // Tag carries the routine so the click handler can recover it, and the shared button
            // group links the buttons' selection.
            LongButton b = new LongButton()
            {
                Anchor = AnchorStyles.None,
                ButtonGroup = longButtonGroup1,
                FlatStyle = FlatStyle.Flat,
                Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 134),
                Location = new Point(105, 768),
                Selected = false,
                Size = new Size(487, 60),
                Text = routine.Name,
                Tag = routine,
                UseVisualStyleBackColor = true
            };

            b.Click += longButton_Click;
            b.Visible = true;

            tablePanel_Functions.Controls.Add(b, 0, rowIdx);
        }

        private void longButton_Click(object sender, EventArgs e)
        {
            // Detach from the previous routine
            INotifyPropertyChanged np = currentRoutine as INotifyPropertyChanged;
            // Handlers are removed from the previous routine before being added to the new one, so
            // only one routine feeds this view and a repeated click on the same button still
            // leaves a single subscription.
            if (currentRoutine != null)
            {
                currentRoutine.RoutineExit -= currentRoutine_RoutineExit;
            }
            if (np != null)
            {
                np.PropertyChanged -= PropertyChangedCallBack;
            }

            LongButton button = (LongButton)sender;

            currentRoutine = button.Tag as IRoutine;

            if (currentRoutine != null)
            {
                // Start is usable only while a button carrying a routine is selected.
                btn_Start.Enabled = true;
                currentRoutine.RoutineExit += currentRoutine_RoutineExit;
            }
            else
            {
                btn_Start.Enabled = false;
            }

            np = currentRoutine as INotifyPropertyChanged;
            if (np != null)
            {
                np.PropertyChanged += PropertyChangedCallBack;
            }
        }

        #region public

        public void EnableNext(bool enabled)
        {
            btn_Next.Enabled = enabled;
        }

        public void VisibleInfo(bool visible)
        {
            label_Info.Visible = visible;
        }

        #endregion

        #region events

        private void btn_Start_Click(object sender, EventArgs e)
        {
            // The order matters: the routine gets its parent view and the log is opened before any
            // step runs, since ExecNext may start at once.
            btn_Next.Enabled = true;
          
            if (TabJump != null)
                TabJump.Shortcut(false);
            currentRoutine.ParentShortcutView = this;

            label_RoutineName.Text = currentRoutine.Name;

            VDSCore.StrongLogManager.StartLog(functionType, btn_Start.Text);

            VDSCore.StrongLogManager.AppendData("Name", currentRoutine.Name);

            //埋点 start
            LogForVehicleDiagnosis logJsonInfo = new LogForVehicleDiagnosis();
            LogProcessing logProcessing = new LogProcessing();

            // The timestamp is the local clock minus one hour, written with millisecond precision.
            logJsonInfo.dateTime = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss.fff");
            logJsonInfo.ecuname = ShortcutViewEcuname;
            logJsonInfo.actionName = "shortcutView";
            logJsonInfo.Subfunction = currentRoutine.Name;
           logJsonInfo.vin = VDSCore.VehicleBase.VIN;
            logJsonInfo.actionFlag = "begin";

            // Only these five fields are serialized; the vin set on logJsonInfo is not part of the
            // written JSON.
            var logEntry = new
            {
                dateTime = logJsonInfo.dateTime,
                actionName = logJsonInfo.actionName,
                ecuname = logJsonInfo.ecuname,
                Subfunction = logJsonInfo.Subfunction,
                actionFlag = logJsonInfo.actionFlag
            };
            logProcessing.LogWrite(JsonConvert.SerializeObject(logEntry));
            //埋点 end

            if (currentRoutine.PreInfo != null)
            {
                label_Info.Text = currentRoutine.PreInfo;
                FormatInfo(label_Info);
            }
            else
            {
                ExecNext();
            }

            tab_Shortcut.SelectedTab = tabPage_Routine;
        }

        private void btn_Next_Click(object sender, EventArgs e)
        {
            // The Next caption doubles as state: PropertyChangedCallBack switches it to string 24
            // once the routine reports no further action, and only then is an end record logged
            // before the final step.
            if (btn_Next.Text.Equals(VdsString.GetVdsString(24)))
            {
                //埋点 start
                LogForVehicleDiagnosis logJsonInfo = new LogForVehicleDiagnosis();
                LogProcessing logProcessing = new LogProcessing();

                logJsonInfo.dateTime = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss.fff");
                logJsonInfo.actionName = "shortcutView";
                logJsonInfo.ecuname = ShortcutViewEcuname;
                logJsonInfo.Subfunction = currentRoutine.Name;
                logJsonInfo.actionFlag = "end";

                var logEntry = new
                {
                    dateTime = logJsonInfo.dateTime,
                    actionName = logJsonInfo.actionName,
                    Subfunction = logJsonInfo.Subfunction,
                    ecuname = logJsonInfo.ecuname,
                    actionFlag = logJsonInfo.actionFlag
                };
                logProcessing.LogWrite(JsonConvert.SerializeObject(logEntry));
                //埋点 end
            }
            ExecNext();
        }

        private void ExecNext()
        {
            // The whole control is disabled and shows a wait cursor until the worker finishes,
            // blocking repeated clicks while Execute runs.
            this.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            Action action = () =>
            {
                try
                {
                    if (paramContentView != null)
                    {
                        paramContentView.Verify();
                    }

                    // Runs off the UI thread, so any Verify or Execute exception is caught here
                    // and shown in a message box instead of escaping the worker.
                    currentRoutine.Execute();
                }
                catch (Exception msg)
                {
                    using (var f = new MyMessageBox2(msg.Message))
                    {
                        MyFlatForm.showTransparentForm(f);
                    }
                }
            };

            AsyncCallback cb = ar =>
            {
                // The completion callback runs on the worker side, so re-enabling is marshalled
                // back to the UI thread.
                this.BeginInvoke(() =>
                {
                    this.Enabled = true;
                    this.Cursor = Cursors.Default;
                });
            };

            action.BeginInvoke(cb, null);
        }

        private void btn_Exit_Click(object sender, EventArgs e)
        {
            //埋点 start
            LogForVehicleDiagnosis logJsonInfo = new LogForVehicleDiagnosis();
            LogProcessing logProcessing = new LogProcessing();

            logJsonInfo.dateTime = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss.fff");
            logJsonInfo.actionName = "shortcutView";
            logJsonInfo.ecuname = ShortcutViewEcuname;
            // Writes an end record before asking the routine to exit; returning to the list
            // happens when the routine raises RoutineExit.
            logJsonInfo.Subfunction = currentRoutine.Name;
            logJsonInfo.actionFlag = "end";

            var logEntry = new
            {
                dateTime = logJsonInfo.dateTime,
                actionName = logJsonInfo.actionName,
                Subfunction = logJsonInfo.Subfunction,
                ecuname = logJsonInfo.ecuname,
                actionFlag = logJsonInfo.actionFlag
            };
            logProcessing.LogWrite(JsonConvert.SerializeObject(logEntry));
            //埋点 end
            currentRoutine.Exit();
        }
        #endregion

        #region 调用业务逻辑模块居中显示

        private void PropertyChangedCallBack(object sender, PropertyChangedEventArgs e)
        {
            Action action = () =>
            {
                IRoutine routine = sender as IRoutine;
                // Once the routine reports no further action, Next shows string 24, which
                // btn_Next_Click checks for.
                if (!routine.HasAction)
                {
                    btn_Next.Text = VdsString.GetVdsString(24);
                }
                if (routine.Information != null)
                {
                    label_Info.TextAlign = ContentAlignment.MiddleLeft;
                    label_Info.Text = routine.Information;
                }
                // A null property name is taken as a request to rebuild the embedded view.
                if (e.PropertyName == null)
                {
                    UpdateView(routine);
                }
            };

            // Invoke runs the update on the UI thread and blocks the routine's thread until it is
            // done.
            this.Invoke(action);
        }


        public void ChangeLabelInfoTest(string str_Info)
        {

            Action action = () =>
            {
                label_Info.Text = str_Info;
                // Refresh repaints at once so the text shows while a step is still running.
                this.Refresh();
            };
            this.Invoke(action);
        }
        #endregion

        #region private
        private void UpdateView(IRoutine routine)
        {
            // Clear everything

            paramContentView = null;
            // The panel normally holds only the header and label_Info; a third control means a
            // routine view was embedded earlier and must be removed.
            if (tablePanel_2Rows.Controls.Count > 2)
            {
                label_Info.Visible = true;

                foreach (Control c in tablePanel_2Rows.Controls)
                {
                    if (c != label_Info && c != tablePanel_Header)
                    {
                        tablePanel_2Rows.Controls.Remove(c);
                    }
                }
            }

            if (routine != null && routine.View != null)
            {
                var view = routine.View;
                view.Dock = DockStyle.Fill;
                // The view takes row 1, the cell label_Info uses, and the label is hidden while
                // the view is shown.
                tablePanel_2Rows.Controls.Add(view, 0, 1);
                label_Info.Visible = false;

                paramContentView = view as ParameterControlBase;
            }
        }

        private void currentRoutine_RoutineExit(object sender, EventArgs e)
        {
            Exit();
        }

        private void Exit()
        {
            if (TabJump != null)
                TabJump.Shortcut(true);

            // Closes the log opened in btn_Start_Click, passing whether the routine's last result
            // was OK.
            VDSCore.StrongLogManager.StopLog(currentRoutine.LastResult.IsOK);
            label_Info.Text = string.Empty;
            // Restores the Next caption so the next run does not look finished.
            btn_Next.Text = VdsString.GetVdsString(268);

            tab_Shortcut.SelectedTab = tabPage_Functions;

            // Passing null only removes any embedded view and shows label_Info again.
            UpdateView(null);
        }

        private void FormatInfo(Label lable)
        {
            // Empty lines are dropped and the rest are trimmed, each rebuilt line ending in a
            // newline.
            string[] lines = lable.Text.Split('\n');
            float max_width = 0;

            lable.Text = "";
            using (Graphics g = lable.CreateGraphics())
            {
                for (int i = 0; i < lines.Length; i++)
                {
                    StringInfo si = new StringInfo(lines[i]);
                    if ((si == null) || (si.LengthInTextElements == 0))
                    {
                        continue;
                    }
                    lable.Text = lable.Text + si.String.Trim() + "\n";
                    SizeF sf = g.MeasureString(si.String, lable.Font);
                    if (sf.Width > max_width)
                        max_width = sf.Width;
                }
            }

            // Example: a parent 1125 wide with a widest line of 300 gives width 310; since 310 is
            // below a third of 1125 (375), the next step doubles it to 620.
            if (max_width < lable.Parent.Width - 10)
            {
                lable.Width = (int)max_width + 10;
            }

            if (lable.Width < lable.Parent.Width / 3)
            {
                lable.Width = lable.Width * 2;
            }

            lable.TextAlign = ContentAlignment.MiddleLeft;
        }

        public void PrintPdiReport(ReportDocument OBD_ReportDoc)
        {
            if (InvokeRequired)
            {
                // Called from a non-UI thread, the method re-runs itself on the UI thread with the
                // same report and returns.
                Action<ReportDocument> action = PrintPdiReport;
                Invoke(action, OBD_ReportDoc);
                return;
            }

            PrintLogic prt_logic = new PrintLogic();
            prt_logic.Document = OBD_ReportDoc;

            // A new Control and empty EventArgs are passed as the sender and arguments Print
            // takes.
            prt_logic.Print(new Control(), new EventArgs());

            prt_logic.Dispose();
            // Pumps pending window messages once printing has been handed off.
            Application.DoEvents();
        }
        #endregion
    }
}
