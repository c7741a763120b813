/*
 * Loads the service-manual index for the current user and offers its entries through two sets of
 * buttons on the form. GetManual first passes a whitelist check. It then gets a CDC session,
 * starts the heartbeat thread, stores the session in a static field, fetches the index and
 * publishes it to the static InfoIntergrationHelper.ManualIndex. Its UI step runs through
 * SafeUpdateControl, so control changes happen on the thread that owns the form's controls. Click
 * handlers later read that shared static index: the myBtnManual handlers open an entry through a
 * new helper instance, while the MyBtnServicesManual handlers pass a position to ShowManualBook,
 * which shows it in the embedded browser page.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using VDS.Pages;
using VDS.Utils;

namespace VDS
{
    public partial class VDSForm
    {
        /// <summary>
        /// Can be called off the UI thread, since every control update goes through
        /// SafeUpdateControl. If the user fails the whitelist check, nothing is fetched, no
        /// heartbeat starts and ManualIndex keeps its previous value.
        /// </summary>
        private void GetManual()
        {
            InfoIntergrationHelper infoIntergrationHelper = new InfoIntergrationHelper();
            if (!infoIntergrationHelper.CheckWhiteList(InfoIntergrationHelper.userName))
            {
                return;
            }
            string cdcSession = infoIntergrationHelper.GetCdcSession(true);
            // The heartbeat loop runs on its own thread, which starts before the index request and
            // is kept in the cdcHeartThread field.
            cdcHeartThread = new System.Threading.Thread(infoIntergrationHelper.HeartLoop);
            cdcHeartThread.Start();

            // The session goes into the static field before GetManual is called, so it is in place
            // for that request and for later code that reads it.
            InfoIntergrationHelper.cdcSession = cdcSession;
            InfoIntergrationHelper.ManualIndexResponseObject manual = infoIntergrationHelper.GetManual();
            // A null index publishes nothing and shows no message; only a non-null reply reaches
            // the response-code check below.
            if (manual != null)
            {
                InfoIntergrationHelper.ManualIndex = manual;
                // myBtnManual01 is used only to find the owning UI thread; the lambda also updates
                // the other manual buttons on the same form.
                SafeUpdateControl(myBtnManual01, () =>
                {
                    // A response code other than "0" is reported as a failed CDC login and leaves
                    // every manual button in its current state.
                    if (manual != null && manual.responseCode == "0")
                    {
                        manual = InfoIntergrationHelper.ManualIndex;
                        myButtonMaintenanceServiceManual.Enabled = true;

                        // Each of the six blocks fills the button whose number is one more than
                        // the entry's position, and only when that entry exists and has a
                        // non-blank index HTML. For example, with three entries where the second
                        // has a blank manualIndexHtml, buttons 01 and 03 get names and become
                        // visible, while 02, 04, 05 and 06 are not touched. Buttons are never
                        // hidden here, so a later call with fewer entries leaves earlier buttons
                        // visible.
                        if (manual.manuals != null && manual.manuals.Count() > 0 && !string.IsNullOrWhiteSpace(manual.manuals[0].manualIndexHtml))
                        {
                            myBtnServicesManual01.Text = manual.manuals[0].name;
                            myBtnServicesManual01.Visible = true;
                        }
                        if (manual.manuals != null && manual.manuals.Count() > 1 && !string.IsNullOrWhiteSpace(manual.manuals[1].manualIndexHtml))
                        {
                            myBtnServicesManual02.Text = manual.manuals[1].name;
                            myBtnServicesManual02.Visible = true;
                        }
                        if (manual.manuals != null && manual.manuals.Count() > 2 && !string.IsNullOrWhiteSpace(manual.manuals[2].manualIndexHtml))
                        {
                            myBtnServicesManual03.Text = manual.manuals[2].name;
                            myBtnServicesManual03.Visible = true;
                        }
                        if (manual.manuals != null && manual.manuals.Count() > 3 && !string.IsNullOrWhiteSpace(manual.manuals[3].manualIndexHtml))
                        {
                            myBtnServicesManual04.Text = manual.manuals[3].name;
                            myBtnServicesManual04.Visible = true;

                        }
                        if (manual.manuals != null && manual.manuals.Count() > 4 && !string.IsNullOrWhiteSpace(manual.manuals[4].manualIndexHtml))
                        {
                            myBtnServicesManual05.Text = manual.manuals[4].name;
                            myBtnServicesManual05.Visible = true;
                        }
                        if (manual.manuals != null && manual.manuals.Count() > 5 && !string.IsNullOrWhiteSpace(manual.manuals[5].manualIndexHtml))
                        {
                            myBtnServicesManual06.Text = manual.manuals[5].name;
                            myBtnServicesManual06.Visible = true;
                        }
                    }
                    else
                    {
                        VDSCore.ShowVDSMessageBox("CDC Login Fail");
                    }
                });
            }
        }

        /// <summary>
        /// Runs updateAction on the thread that created control. Invoke blocks the caller until the
        /// action finishes, and when the caller is already on that thread the action runs directly.
        /// </summary>
        private void SafeUpdateControl(Control control, Action updateAction)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(updateAction);
            }
            else
            {
                updateAction();
            }
        }

        #region 点击维修服务手册第1个

        /// <summary>
        /// 维修服务手册 按钮点击方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myBtnManual01_Click(object sender, EventArgs e)
        {
            // The browser service starts before the checks, so it starts even when the click then
            // reports an error.
            InfoIntergrationHelper.StartWebBrowserService();
            if (VDSCenter.Vehicle == null)
            {
                VDSCore.ShowVDSMessageBox("VIN is empty");
                return;
            }
            if (InfoIntergrationHelper.ManualIndex == null)
            {
                VDSCore.ShowVDSMessageBox("Manual not found for VIN:" + VDSCenter.Vehicle.VIN);
                return;
            }
            // Button 01 maps to entry 0. The Count check makes the click do nothing when the index
            // has no entry at that position. The button's own text is passed along with the
            // entry's index HTML and the index-wide token.
            int index = 0;
            if (InfoIntergrationHelper.ManualIndex.manuals != null && InfoIntergrationHelper.ManualIndex.manuals.Count() > index)
            {
                InfoIntergrationHelper.Manual html = InfoIntergrationHelper.ManualIndex.manuals[index];

                InfoIntergrationHelper infoIntergrationHelper = new InfoIntergrationHelper();
                infoIntergrationHelper.ShowManualBook(html.manualIndexHtml, myBtnManual01.Text, InfoIntergrationHelper.ManualIndex.token);
            }
        }

        #endregion

        #region 点击维修服务手册第2个

        /// <summary>
        /// 点击维修服务手册第2个按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myBtnManual02_Click(object sender, EventArgs e)
        {
            InfoIntergrationHelper.StartWebBrowserService();
            if (VDSCenter.Vehicle == null)
            {
                VDSCore.ShowVDSMessageBox("VIN is empty");
                return;
            }
            if (InfoIntergrationHelper.ManualIndex == null)
            {
                VDSCore.ShowVDSMessageBox("Manual not found for VIN:" + VDSCenter.Vehicle.VIN);
                return;
            }
            // Same flow as the first handler, for entry 1 and this button's text.
            int index = 1;
            if (InfoIntergrationHelper.ManualIndex.manuals != null && InfoIntergrationHelper.ManualIndex.manuals.Count() > index)
            {
                InfoIntergrationHelper.Manual html = InfoIntergrationHelper.ManualIndex.manuals[index];
                InfoIntergrationHelper infoIntergrationHelper = new InfoIntergrationHelper();
                infoIntergrationHelper.ShowManualBook(html.manualIndexHtml, myBtnManual02.Text, InfoIntergrationHelper.ManualIndex.token);
            }
        }

        #endregion

        #region 点击维修服务手册 第3个

        /// <summary>
        /// 点击维修服务手册第3个
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myBtnManual03_Click(object sender, EventArgs e)
        {
            InfoIntergrationHelper.StartWebBrowserService();
            if (VDSCenter.Vehicle == null)
            {
                VDSCore.ShowVDSMessageBox("VIN is empty");
                return;
            }
            if (InfoIntergrationHelper.ManualIndex == null)
            {
                VDSCore.ShowVDSMessageBox("Manual not found for VIN:" + VDSCenter.Vehicle.VIN);
                return;
            }
            // Same flow as the first handler, for entry 2 and this button's text.
            int index = 2;
            if (InfoIntergrationHelper.ManualIndex.manuals != null && InfoIntergrationHelper.ManualIndex.manuals.Count() > index)
            {
                InfoIntergrationHelper.Manual html = InfoIntergrationHelper.ManualIndex.manuals[index];
                InfoIntergrationHelper infoIntergrationHelper = new InfoIntergrationHelper();
                infoIntergrationHelper.ShowManualBook(html.manualIndexHtml, myBtnManual03.Text, InfoIntergrationHelper.ManualIndex.token);

            }
        }

        #endregion

        #region 点击维修服务手册第6个
        /// <summary>
        /// 点击维修服务手册第6个
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyBtnServicesManual06_Click(object sender, EventArgs e)
        {
            // Each MyBtnServicesManual handler passes its button number minus one, so this sixth
            // button opens entry 5.
            ShowManualBook(5);
        }
        #endregion

        #region 点击维修服务手册第5个
        /// <summary>
        ///点击维修服务手册第5个
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyBtnServicesManual05_Click(object sender, EventArgs e)
        {
            ShowManualBook(4);
        }
        #endregion

        #region 点击维修服务手册第4个
        /// <summary>
        /// 点击维修服务手册第4个
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyBtnServicesManual04_Click(object sender, EventArgs e)
        {
            ShowManualBook(3);
        }
        #endregion

        #region  点击维修服务手册第3个
        /// <summary>
        /// 点击维修服务手册第3个
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyBtnServicesManual03_Click(object sender, EventArgs e)
        {
            ShowManualBook(2);
        }
        #endregion

        #region  点击维修服务手册第2个
        /// <summary>
        /// 点击维修服务手册第2个
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyBtnServicesManual02_Click(object sender, EventArgs e)
        {
            ShowManualBook(1);
        }
        #endregion

        #region  点击维修服务手册第1个
        /// <summary>
        /// 点击维修服务手册第1个
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyBtnServicesManual01_Click(object sender, EventArgs e)
        {
            ShowManualBook(0);
        }
        #endregion

        /// <summary>
        /// Shows one entry of ManualIndex in internalWebBrowserPage, passing its index HTML and the
        /// index token. An index of -1 skips the vehicle and index checks and loads the blank page
        /// from the Common\translation folder under the application base directory, with a null
        /// token.
        /// </summary>
        private void ShowManualBook(int index)
        {
            Console.WriteLine("ShowManualBook(int index)");
            if (index == -1)
            {
                Console.WriteLine(index);
                // 不显示网页 , 仅仅显示空白html
                string blankHtml = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Common\\translation\\blankServicesManual.html");
                Console.WriteLine(blankHtml);
                internalWebBrowserPage.ShowManualBook(blankHtml, null);
                return;
            }
            // The checks run in the same order as in the myBtnManual handlers: vehicle first, then
            // the index, with the VIN included in the second message.
            if (VDSCenter.Vehicle == null)
            {
                VDSCore.ShowVDSMessageBox("VIN is empty");
                return;
            }
            if (InfoIntergrationHelper.ManualIndex == null)
            {
                VDSCore.ShowVDSMessageBox("Manual not found for VIN:" + VDSCenter.Vehicle.VIN);
                return;
            }
            InfoIntergrationHelper.Manual groupItem = InfoIntergrationHelper.ManualIndex.manuals[index];
            internalWebBrowserPage.ShowManualBook(groupItem.manualIndexHtml, InfoIntergrationHelper.ManualIndex.token);
        }
        /// <summary>
        /// Disposes the designer-managed components container only when disposing is true, then
        /// lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
