/*
 * Moves control updates from worker threads onto the UI thread. Each method casts its target
 * first. If InvokeRequired is true, the method queues a call to itself with the same arguments
 * through BeginInvoke and returns at once, and that second pass does the assignment on the owning
 * thread. Callers therefore never wait for the change, and conversion errors in the second pass
 * are raised on the UI thread, not to the caller. The first three methods only forward to the
 * shared helper in VDS.Common.Utils.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GALBERA.Control;
using VDS.Ctrls;
using VDS.Forms;
using VDS.Common.Utils;

using Callback1 = VDS.Common.Utils.Callback1;

namespace VDS.Utils
{
    class ThreadSafetyUIHelper
    {
        public static void ChangeControlText(object control, object txt)
            => VDS.Common.Utils.ThreadSafetyUIHelper.ChangeControlText(control, txt);

        public static void ChangeControlEnable(object control, object bEnable)
            => VDS.Common.Utils.ThreadSafetyUIHelper.ChangeControlEnable(control, bEnable);

        public static void ChangeControlVisible(object control, object bVisible)
            => VDS.Common.Utils.ThreadSafetyUIHelper.ChangeControlVisible(control, bVisible);

        /// <summary>
        /// This single-argument delegate is reused by InvalidControl and ShowMessageBox8 to
        /// re-invoke themselves.
        /// </summary>
        private delegate void Callback2(object control);

        public static void InvalidControl(object control)
        {
            Control ctrl = (Control)control;
            // The cast above runs on the calling thread, so a non-Control argument throws there,
            // before any marshaling.
            if (ctrl.InvokeRequired)
            {
                object[] parameters = new object[] { control };
                ctrl.BeginInvoke(new Callback2(InvalidControl), parameters);
                return;
            }
            // Invalidate only marks the control for repaint; the drawing happens when the UI
            // thread handles its paint message.
            ctrl.Invalidate();
        }

        public static void ChangeControlBorderStyle(object control, object bBorderStyle)
        {
            // ECU, IOAdjust, MyTable and the other casts in this class all run before
            // InvokeRequired is checked, so a wrong target type fails in the caller's thread.
            ECU ecu = ((ECU)control);
            if (ecu.InvokeRequired)
            {
                object[] parameters = new object[] { control, bBorderStyle };
                ecu.BeginInvoke(new Callback1(ChangeControlBorderStyle), parameters);
                return;
            }
            ecu.BorderStyle = (BorderStyle)bBorderStyle;
        }
        public static void ChangeControlBackColor(object control, object bControlBackColor)
        {
            ECU ecu = ((ECU)control);
            if (ecu.InvokeRequired)
            {
                object[] parameters = new object[] { control, bControlBackColor };
                ecu.BeginInvoke(new Callback1(ChangeControlBackColor), parameters);
                return;
            }
            ecu.ControlBackColor = (Color)bControlBackColor;
        }
        public static void ChangeControlStatus(object control, object bStatus)
        {
            ECU ecu = ((ECU)control);
            if (ecu.InvokeRequired)
            {
                object[] parameters = new object[] { control, bStatus };
                ecu.BeginInvoke(new Callback1(ChangeControlStatus), parameters);
                return;
            }
            // ToString accepts any value, but a null bStatus throws on the UI thread.
            ecu.Status = bStatus.ToString();
        }

        /// <summary>
        /// This typed delegate keeps the SwitchValue argument's type through BeginInvoke.
        /// </summary>
        private delegate void Callback3(object control, SwitchValue parameter);

        public static void ChangeIOAdjustSwitchValue(object control, SwitchValue txt)
        {
            IOAdjust item = ((IOAdjust)control);
            if (item.InvokeRequired)
            {
                object[] parameters = new object[] { control, txt };
                item.BeginInvoke(new Callback3(ChangeIOAdjustSwitchValue), parameters);
                return;
            }
            item.SwitchValue = txt;
        }

        /// <summary>
        /// The list is queued by reference, so changes the caller makes to it before the queued
        /// call runs are seen by setItems.
        /// </summary>
        private delegate void Callback4(object control, List<TableItem> parameters);

        public static void ChangeIOAdjustValue(object control, object txt)
        {
            IOAdjust item = ((IOAdjust)control);
            if (item.InvokeRequired)
            {
                object[] parameters = new object[] { control, txt };
                item.BeginInvoke(new Callback1(ChangeIOAdjustValue), parameters);
                return;
            }
            item.Value = Convert.ToDouble(txt);
        }

        public static void ChangeIOAdjustValueLabel(object control, object txt)
        {
            IOAdjust item = ((IOAdjust)control);
            if (item.InvokeRequired)
            {
                object[] parameters = new object[] { control, txt };
                item.BeginInvoke(new Callback1(ChangeIOAdjustValueLabel), parameters);
                return;
            }
            item.ValueLabel = txt.ToString();
        }

        public static void SetTableItems(object control, List<VDS.Ctrls.TableItem> txt)
        {
            MyTable ctrl = ((MyTable)control);
            if (ctrl.InvokeRequired)
            {
                object[] parameters = new object[] { control, txt };
                ctrl.BeginInvoke(new Callback4(SetTableItems), parameters);
                return;
            }
            ctrl.setItems(txt);
        }

        public static void SelectTabPage(object control, object tabPage)
        {
            TabControl ctrl = ((TabControl)control);
            if (ctrl.InvokeRequired)
            {
                object[] parameters = new object[] { control, tabPage };
                ctrl.BeginInvoke(new Callback1(SelectTabPage), parameters);
                return;
            }
            ctrl.SelectTab((TabPage)tabPage);
        }

        public static void SelectTabPageByName(object control, object strPageName)
        {
            TabControl ctrl = ((TabControl)control);
            if (ctrl.InvokeRequired)
            {
                object[] parameters = new object[] { control, strPageName };
                ctrl.BeginInvoke(new Callback1(SelectTabPageByName), parameters);
                return;
            }
            // Convert.ToString turns a null name into an empty string, not null.
            ctrl.SelectTab(Convert.ToString(strPageName));
        }

        public static void SetProgressBarValue(object control, object iValue)
        {
            ProgressBar ctrl = ((ProgressBar)control);
            if (ctrl.InvokeRequired)
            {
                object[] parameters = new object[] { control, iValue };
                ctrl.BeginInvoke(new Callback1(SetProgressBarValue), parameters);
                return;
            }
            // ProgressBar rejects values outside Minimum..Maximum with
            // ArgumentOutOfRangeException. When marshaled, this is raised on the UI thread.
            ctrl.Value = Convert.ToInt32(iValue);
        }

        /// <summary>
        /// This Label-typed delegate is shared by the two image helpers below.
        /// </summary>
        private delegate void Callback5(Label label, object parameter);

        public static void ChangeLableImage(Label label, object image)
        {
            if (label.InvokeRequired)
            {
                object[] parameters = new object[] { label, image };
                label.BeginInvoke(new Callback5(ChangeLableImage), parameters);
                return;
            }
            // A failed cast is swallowed, so a non-Image argument leaves the current image in
            // place, while null clears it.
            try
            {
                label.Image = (Image)image;
            }
            catch { }
        }

        public static void ChangeLableImageIndex(Label label, object index)
        {
            if (label.InvokeRequired)
            {
                object[] parameters = new object[] { label, index };
                label.BeginInvoke(new Callback5(ChangeLableImageIndex), parameters);
                return;
            }
            // If the index cannot be converted, ImageIndex falls back to -1, which selects no
            // image: "abc" gives -1 and "3" gives 3.
            try
            {
                label.ImageIndex = Convert.ToInt32(index);
            }
            catch
            {
                label.ImageIndex = -1;
            }
        }

        public static void ShowMessageBox8(object strMessage)
        {
            // There is no target control, so the call is marshaled through the main form; from
            // another thread it returns before the box appears.
            if (VDSCenter.VDSForm.InvokeRequired)
            {
                object[] parameters = new object[] { strMessage };
                VDSCenter.VDSForm.BeginInvoke(new Callback2(ShowMessageBox8), parameters);
                return;
            }
            // The box is disposed as soon as showTransparentForm returns.
            using (MyMessageBox8 myMessageBox8 = new MyMessageBox8(strMessage.ToString()))
            {
                MyFlatForm.showTransparentForm(myMessageBox8);
            }
        }
    }
}
