/*
 * Runs the activation dialog and saves the account it obtains. On load it reads the saved account
 * through VDSCenter and shows the account name, the remaining days and this machine's code.
 * Automatic activation sends the typed name, password and captcha to
 * ActiveInterface.ValidAutoActiveUser. Manual activation builds a request code from the name and
 * password, then checks a typed authorization code against it. Each network or file step runs as a
 * delegate inside an AutoactiForm progress dialog, and its result is read back after ShowDialog
 * returns. The only state kept between steps is the last automatic result code and the text in the
 * form's controls.
 */
using System;
using System.Windows.Forms;
using GALBERA.VDS.Bussiness.Active;
using VDS.Common.Ctrls;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Utils;

namespace VDS.Forms
{
    /// <summary>
    /// Activation dialog. It has three tab pages: the default page for choosing a method, online
    /// (automatic) activation and offline (manual) activation. Both methods end in
    /// SaveActiveUserToFileAPP, which saves the account and resets the main form.
    /// </summary>
    public class VDS2ActivateForm : VDS.Common.Forms.BaseForm
    {
        #region 变量

        /// <summary>
        /// Written by GetAccountByNetwork while the progress dialog runs, and read after that
        /// dialog closes to decide whether the captcha row is shown. It holds only the most recent
        /// attempt's code.
        /// </summary>
        private AutoActiveCodeEnum _LastAutoActiveCodeEnum; //保存最后一次登录的返回值 

        #region 控件

        /// <summary>
        /// Container passed to the constructors of lbtnSelectType and of the custom text boxes.
        /// Dispose releases it when the form is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel10;
        private System.Windows.Forms.Label lblHead;
        /// <summary>
        /// Holds the default, automatic and manual pages, in that order, as built in
        /// InitializeComponent.
        /// </summary>
        private VDS.MyTabControl MainTabCtrl;
        private System.Windows.Forms.TabPage DefaultPage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Label lblNextActivateTime_1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Label lblAccount_1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Button btnExit_1;
        private System.Windows.Forms.Button btnSure;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Label lblSelectActiveTypeTip;
        private System.Windows.Forms.TabPage ManualActivePage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private VDS.Ctrls.LongButton btnManual;
        private VDS.Ctrls.LongButton btnAuto;
        private System.Windows.Forms.TabPage AutoActivePage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel15;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.Label lblManualActInputUserInfoTip;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
        private System.Windows.Forms.Label labelTimeLeftToAct;
        private System.Windows.Forms.Label lblAutoActInputUserInfoTip;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label lblNextActivateTime_2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private System.Windows.Forms.Label lblAccount_2;
        private System.Windows.Forms.Label txtAccount_2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        private System.Windows.Forms.Label lblNextActivateTime_3;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel6;
        private System.Windows.Forms.Label lblAccount_3;
        private System.Windows.Forms.Label txtAccount_3;
        private System.Windows.Forms.Label txtNextActiveTime_1;
        private System.Windows.Forms.Label txtNextActiveTime_2;
        private System.Windows.Forms.Label txtNextActiveTime_3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.Button btnExit_2;
        private System.Windows.Forms.Button btnAutoActiveSure;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private System.Windows.Forms.Button btnExit_3;
        private System.Windows.Forms.Button btnManualActivateSure1;
        private System.Windows.Forms.Label txtAccount_1;
        /// <summary>
        /// Groups btnAuto and btnManual, because both buttons set it as their ButtonGroup. Its
        /// SelectButton starts as null in InitializeComponent, and btnSure_Click compares it with
        /// each button.
        /// </summary>
        private VDS.Ctrls.LongButtonGroup lbtnSelectType;
        private System.Windows.Forms.Label lblDefaultNetTip;
        private System.Windows.Forms.GroupBox groupBox1;
        private VDS.Ctrls.MyTable myTable2;
        private System.Windows.Forms.Label lblMaunalActTxtTipPwd;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label lblManualActTxtTipAccount;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.GroupBox groupBox2;
        private VDS.Ctrls.MyTable myTable3;
        private System.Windows.Forms.Label lblManualAuthorizationCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblManualRequestCode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnCreateActiveCode;
        /// <summary>
        /// Uses the same 30-character mask as txtActiveCode. Its Text is what
        /// CheckActiveCodeEquelsAuthorzationCode compares and what the lookup methods receive.
        /// </summary>
        private VDS.Common.Ctrls.MyMaskedTextBox txtAuthorizationCode;
        private System.Windows.Forms.Button btnCheckRCAndAC;
        /// <summary>
        /// Holds the request code. btnCreateActiveCode_Click fills it, and the user can also type
        /// into it directly.
        /// </summary>
        private VDS.Common.Ctrls.MyMaskedTextBox txtActiveCode;
        /// <summary>
        /// Automatic-page table whose height HideAutoActiveVerificationCode and
        /// ShowAutoActiveVerificationCode switch between 77 and 102. The designer values (AutoSize
        /// true, height 100) are replaced on the first visit to the page.
        /// </summary>
        private VDS.Ctrls.MyTable myTable1;
        /// <summary>
        /// UseSystemPasswordChar is set in InitializeComponent, so the password is masked as it is
        /// typed.
        /// </summary>
        private System.Windows.Forms.TextBox txtAutoActivatePassword;
        private System.Windows.Forms.Label lblAutoActTxtTipPwd;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblAutoActTxtTipAccount;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtAutoActivateUserName;
        /// <summary>
        /// Set in InitializeComponent to upper case with a MaxLength of 9 and RegexChars limited to
        /// digits and letters.
        /// </summary>
        private VDS.Common.Ctrls.MyValidCharTextBox txtManualActivateUserName;
        /// <summary>
        /// Same settings as the manual user name, but with a MaxLength of 8 and a masked password
        /// character.
        /// </summary>
        private VDS.Common.Ctrls.MyValidCharTextBox txtManualActivatePassword;
        private System.Windows.Forms.Label lblCurrentMachine;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Sits in row 3 of myTable1, next to label1 (the row number 3). label1 is at y 77, so the
        /// 77-px hide height also cuts it from view.
        /// </summary>
        private System.Windows.Forms.Label lblVerificationCode;   // 验证码
        /// <summary>
        /// Its text is sent to the server on every automatic attempt, even while the row is hidden.
        /// </summary>
        private System.Windows.Forms.TextBox txtVerificationCode; // 验证码
        #endregion

        #region 属性

        /// <summary>
        /// 设置主界面显示的账户名
        /// </summary>
        private string SetCurrentAccount
        {
            // Each tab page has its own copy of the header labels, so every setter here writes the
            // same value to all three pages.
            set
            {
                this.txtAccount_1.Text = value;
                this.txtAccount_2.Text = value;
                this.txtAccount_3.Text = value;
            }
        }

        /// <summary>
        /// 设置主界面显示的下次激活时间
        /// </summary>
        private string SetNextActiveTime
        {
            // Receives either the localized not-activated or expired message, or a day count with
            // its unit, depending on the case chosen in Activate_Load.
            set
            {
                this.txtNextActiveTime_1.Text = value;
                this.txtNextActiveTime_2.Text = value;
                this.txtNextActiveTime_3.Text = value;
            }
        }

        /// <summary>
        /// 激活按钮文本
        /// </summary>
        private string SetActiveButtonText
        {
            // btnSure is not part of this setter. The constructor gives it its own text.
            set
            {
                btnAutoActiveSure.Text = value;
                btnManualActivateSure1.Text = value;
            }
        }

        /// <summary>
        /// 退出按钮文本
        /// </summary>
        private string SetExitButtonText
        {
            // All three exit buttons are wired to btnExit_Click in InitializeComponent.
            set
            {
                btnExit_1.Text = value;
                btnExit_2.Text = value;
                btnExit_3.Text = value;
            }
        }

        #endregion

        /// <summary>
        /// 主界面激活时间提示字符串
        /// </summary>
        private void SetlblNextActivateTime(string NextActiveText)
        {
            // These labels hold only the caption. The value is shown next to it in the
            // txtNextActiveTime labels through SetNextActiveTime.
            lblNextActivateTime_1.Text = NextActiveText;
            lblNextActivateTime_2.Text = NextActiveText;
            lblNextActivateTime_3.Text = NextActiveText;
        }

        /// <summary>
        /// 主界面账户提示字符串
        /// </summary>
        private void SetlblAccount(string UserName)
        {
            // Caption labels for the account row. The account name itself goes into the txtAccount
            // labels through SetCurrentAccount.
            lblAccount_1.Text = UserName;
            lblAccount_2.Text = UserName;
            lblAccount_3.Text = UserName;
        }

        /// <summary>
        /// 设置主界面页面标题
        /// </summary>
        private void SetMainTabPageTitle()
        {
            // Tab texts are set even though the constructor shrinks the tab header height to 1.
            this.DefaultPage.Text = VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_TITLE);
            this.AutoActivePage.Text = VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_AUTOMATIC);
            this.ManualActivePage.Text = VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_MENUAL);
        }
        #endregion

        #region 构造
        public VDS2ActivateForm()
        {
            // Must run before anything else here, because every caption setter below writes to
            // controls that this call creates.
            InitializeComponent();
            // A tab item height of 1 hides the tab headers. The user can only move between pages
            // through SelectTab in the handlers, so any new page must be reached the same way.
            this.MainTabCtrl.ItemSize = new System.Drawing.Size(0, 1); //设置激活标签页的选项卡进行隐藏

            #region 设置界面语言
            // Appends a full-width colon to each localized caption.
            SetlblNextActivateTime(VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_DESC_1) + "：");
            SetlblAccount(VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_DESC_3) + "：");
            // These two placeholder values are replaced in Activate_Load before the form is shown.
            SetNextActiveTime = VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_DESC_2);
            SetCurrentAccount = VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_DESC_4);
            SetExitButtonText = VdsString.GetVdsString(VdsMessage.MSG_EXIT_DESC);
            SetActiveButtonText = VdsString.GetVdsString(VdsMessage.MSG_MENU_ACTIVATE);
            // The default page's button says Sure, while the two activation pages' buttons say
            // Activate through SetActiveButtonText.
            this.btnSure.Text = VdsString.GetVdsString(VdsMessage.MSG_SURE_DESC);
            // The header uses the same message as the activate buttons.
            this.lblHead.Text = VdsString.GetVdsString(VdsMessage.MSG_MENU_ACTIVATE);



            SetMainTabPageTitle();
            // This tip is on the automatic page only, in the bottom row next to the machine code.
            this.lblDefaultNetTip.Text = VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_MENUAL_11);

            this.lblSelectActiveTypeTip.Text = VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_SELECT);

            this.btnManual.Text = VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_MANUAL);
            this.btnAuto.Text = VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_AUTO);

            // The automatic and manual pages use the same prompt and field captions. A change to
            // one message affects both pages.
            this.lblAutoActInputUserInfoTip.Text = VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_DESC_5);
            this.lblAutoActTxtTipPwd.Text = VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_DESC_6);
            this.lblAutoActTxtTipAccount.Text = VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_TXTTIP_ACCOUNT);

            this.lblManualActInputUserInfoTip.Text = VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_DESC_5);
            this.lblManualActTxtTipAccount.Text = VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_TXTTIP_ACCOUNT);
            this.lblMaunalActTxtTipPwd.Text = VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_DESC_6);

            // Captions for the manual page's check button, create button and two code rows.
            this.btnCheckRCAndAC.Text = VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_MENUAL_5);
            this.btnCreateActiveCode.Text = VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_MENUAL_4);
            this.lblManualRequestCode.Text = VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_MENUAL_3);
            this.lblManualAuthorizationCode.Text = VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_MENUAL_2);

            //4S修改：验证码输入模块
            this.lblVerificationCode.Text = "验证码";
            #endregion
        }


        /// <summary>
        /// Wired to the form's Load event at the end of InitializeComponent, so it runs once each
        /// time the dialog is shown.
        /// </summary>
        private void Activate_Load(object sender, EventArgs e)
        {
            // Runs first so the dialog always opens on the default page, with Sure disabled while
            // no method is chosen.
            InitActivateForm();
            // Clears the designer's placeholder text first. When the saved account is missing or
            // expired, the account name stays empty.
            SetCurrentAccount = string.Empty;
            SetNextActiveTime = string.Empty;

            // Three cases follow: a valid account shows its name and remaining days, an expired
            // account shows only the expiry message, and no account shows the not-activated
            // message.
            ActiveAccount current = VDSCenter.RefreshCurrentActiveAccount();    //从文件中获取账户信息

            //账户信息不为空
            if (current != null)
            {
                //账户不过期
                if (VDSCenter.CheckCurrentAccountVaild())
                {
                    // Only this branch fills in the account name. An expired account leaves the
                    // name blank.
                    SetCurrentAccount = current.UserName;
                    // The day count is followed by a localized suffix; for example, 30 becomes
                    // "30" plus that unit text.
                    SetNextActiveTime = current.OverplusAuthorizationDays() + VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_DESC_8);
                }
                else
                {
                    // Expired case: the account file exists but VDSCenter reports it as not valid.
                    SetNextActiveTime = VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_MSG_8);
                }
            }
            else
            {
                // No saved account: the not-activated message is shown instead of a day count.
                SetNextActiveTime = VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_MSG_7);
            }
            //获取本机机器码
            this.lblCurrentMachine.Text = VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_MSG_9) + ": " + ActiveInterface.GetMachingCode();
        }


        #endregion

        #region 功能
        /// <summary>
        /// 获取下一点击按钮类型
        /// </summary>
        private void btnSure_Click(object sender, EventArgs e)
        {
            // Does nothing when no method is chosen. InitActivateForm disables this button until a
            // method button has been clicked.
            if (lbtnSelectType.SelectButton == btnAuto)
            {
                // Each visit to the automatic page starts with the captcha row hidden and empty.
                // The row returns only after the server asks for a captcha.
                HideAutoActiveVerificationCode();
                // Pages are chosen by their Name string, so renaming a page in the designer must
                // keep these calls in step.
                this.MainTabCtrl.SelectTab(AutoActivePage.Name);

            }
            else if (lbtnSelectType.SelectButton == btnManual)
            {
                // The manual page's fields are not cleared here, so text from an earlier visit
                // stays.
                this.MainTabCtrl.SelectTab(ManualActivePage.Name);
            }
            // Repaints at once so the page change shows before any later message loop work.
            this.Refresh();
        }
        /// <summary>
        /// 选择激活方式
        /// </summary>
        private void BtnSelectTypeEnableSure_Click(object sender, EventArgs e)
        {
            // Both method buttons share this handler. The button group records which one was
            // chosen.
            btnSure.Enabled = true;
        }

        /// <summary>
        /// //隐藏自动激活验证码
        /// </summary>
        private void HideAutoActiveVerificationCode()
        {
            // AutoSize is turned off before the height is set, so the fixed height is kept. 77 is
            // three 25-px rows (header, account, password) plus 2. That drops the captcha row.
            this.myTable1.AutoSize = false;
            // AutoScroll is also turned off, so the fixed height clips the hidden row instead of
            // adding a scroll bar.
            this.myTable1.AutoScroll = false;
            this.lblVerificationCode.Visible = false;
            this.txtVerificationCode.Visible = false;
            // Clearing matters because GetAccountByNetwork sends this text even when the row is
            // hidden.
            this.txtVerificationCode.Text = string.Empty;
            // With the 25-px rows, row 3 starts at y 75, so a height of 77 leaves it out of view.
            this.myTable1.Height = 77;
        }

        /// <summary>
        ///显示自动激活验证码
        /// </summary>
        private void ShowAutoActiveVerificationCode()
        {
            // 102 is four 25-px rows plus 2, so the captcha row fits.
            this.myTable1.AutoSize = false;
            // Same steps as hiding, in the same order, so that AutoSize cannot undo the height set
            // below.
            this.myTable1.AutoScroll = false;
            this.lblVerificationCode.Visible = true;
            this.txtVerificationCode.Visible = true;
            // The field is cleared even when it is shown again after a captcha error, so the user
            // must type a fresh code each time.
            this.txtVerificationCode.Text = string.Empty;
            this.myTable1.Height = 102;
        }

        /// <summary>
        /// 自动激活
        /// </summary>
        private void btnAutoActiveSure_Click(object sender, EventArgs e)
        {
            // The captcha is required only while its row is visible. Whitespace-only input counts
            // as empty.
            if (this.txtVerificationCode.Visible && string.IsNullOrEmpty(txtVerificationCode.Text.Trim()))
            {
                // This message is a fixed string and does not come from VdsString, unlike the
                // other failure texts.
                using (ActivateFailureDialogForm dlg = new ActivateFailureDialogForm("计算机验证失败，请输入验证码！", string.Empty))
                {
                    dlg.ShowDialog();
                }

                // Puts the cursor back in the empty captcha box before the handler returns.
                this.txtVerificationCode.Focus();
                return;
            }

            // No trim here, so a name or password made only of spaces passes this check and goes
            // to the server.
            if (string.IsNullOrEmpty(this.txtAutoActivateUserName.Text) || string.IsNullOrEmpty(this.txtAutoActivatePassword.Text))
            {
                using (ActivateFailureDialogForm dlg = new ActivateFailureDialogForm(VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_MSG_1), string.Empty))
                {
                    dlg.ShowDialog();
                }
                return;
            }

            // This empty object is only the delegate's argument. GetAccountByNetwork's out
            // parameter replaces its own copy, so the result comes back only through
            // DialogResultValue.
            ActiveAccount activeAccount = new ActiveAccount();
            // The progress dialog calls GetAccountByNetwork and stores that method's return value
            // in DialogResultValue.
            using (AutoactiForm ui = new AutoactiForm(VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_DEFAULT_DESC), GetAccountByNetwork, activeAccount))     //第三层次 
            {
                // Blocks until the worker delegate finishes, so _LastAutoActiveCodeEnum already
                // holds this attempt's code when the checks below read it.
                ui.ShowDialog();

                // A non-empty string is a failure message from GetActiveCodeEnumMsg. An empty
                // string, for a code that has no mapped message, skips this branch and ends in the
                // generic failure branch below.
                if (ui.DialogResultValue is string && !string.IsNullOrEmpty(ui.DialogResultValue.ToString()))
                {
                    // Shows the server-specific text from GetActiveCodeEnumMsg, for example the
                    // captcha-timeout message for MachineVerificationCodeTimeout.
                    using (ActivateFailureDialogForm form = new ActivateFailureDialogForm(ui.DialogResultValue.ToString(), string.Empty))
                    {
                        form.ShowDialog();
                    }

                    // Captcha timeout, captcha error and missing captcha show the captcha row with
                    // a cleared field. AccountLocked leaves the row as it is, and every other
                    // failure hides it.
                    if (_LastAutoActiveCodeEnum == AutoActiveCodeEnum.MachineVerificationCodeTimeout
                        || _LastAutoActiveCodeEnum == AutoActiveCodeEnum.MachineVerificationCodeError
                        || _LastAutoActiveCodeEnum == AutoActiveCodeEnum.MachineVerificationCodeIsEmpty)
                    {
                        ShowAutoActiveVerificationCode();
                    }
                    else if (_LastAutoActiveCodeEnum != AutoActiveCodeEnum.AccountLocked)
                    {
                        // For example, AccountPasswordError hides and clears the captcha row, so
                        // the next attempt is sent with an empty captcha.
                        HideAutoActiveVerificationCode();
                    }
                    // Nothing is saved. The user stays on the automatic page with the name and
                    // password still filled in.
                    return;
                }
                else if (ui.DialogResultValue is ActiveAccount)
                {
                    // The only path that replaces the placeholder account before saving.
                    activeAccount = ui.DialogResultValue as ActiveAccount;
                }
                else if (ui.DialogResultValue == null || !(ui.DialogResultValue is ActiveAccount))
                {
                    // Same generic message that SaveActiveUserToFileAPP shows when a save fails.
                    using (ActivateFailureDialogForm form = new ActivateFailureDialogForm(VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_MSG_2)))
                    {
                        form.ShowDialog();
                        // Returning inside the using block still disposes the failure form.
                        return;
                    }
                }
            }
            // Reached only when the dialog returned an ActiveAccount; every other path returns
            // earlier.
            SaveActiveUserToFileAPP(activeAccount);
        }
        /// <summary>
        /// 生成请求码
        /// </summary>
        private void btnCreateActiveCode_Click(object sender, EventArgs e)
        {
            // This test does not trim, but the call below trims both values.
            if (string.IsNullOrEmpty(this.txtManualActivateUserName.Text) || string.IsNullOrEmpty(this.txtManualActivatePassword.Text))
            {
                using (ActivateFailureDialogForm form = new ActivateFailureDialogForm(VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_MSG_3)))
                {
                    form.ShowDialog();
                }
                return;
            }

            // The request code is computed from the trimmed name and password.
            string requestCode = ActiveInterface.GetManualActiveRequestCode(this.txtManualActivateUserName.Text.Trim(), this.txtManualActivatePassword.Text.Trim());
            // An empty result leaves any request code already in the field unchanged.
            if (!string.IsNullOrEmpty(requestCode))
            {
                // Overwrites any code the user typed into the request-code field.
                this.txtActiveCode.Text = requestCode;
            }
        }

        /// <summary>
        /// 手动激活
        /// </summary>
        private void btnManualActiveSure_Click(object sender, EventArgs e)
        {
            // Empty codes, identical codes and a failed match each stop here after their own
            // message.
            if (!CheckActiveCodeEquelsAuthorzationCode()) return;
            // This overload passes no account. GetAccountByAuthorizationCode reads
            // txtAuthorizationCode itself.
            ActiveAccount manualActiveAccount = new ActiveAccount();
            using (AutoactiForm ui = new AutoactiForm(VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_DEFAULT_DESC), GetAccountByAuthorizationCode))
            {
                ui.ShowDialog();
                // On failure GetAccountByAuthorizationCode has already shown its own message, so
                // the return here is silent.
                if (ui.DialogResultValue is ActiveAccount && (ActiveAccount)ui.DialogResultValue != null)
                {
                    // The account found from the authorization code becomes the one that is saved.
                    manualActiveAccount = ui.DialogResultValue as ActiveAccount;
                }
                else
                {
                    return;
                }
            }
            // Reached only after the code checks passed and a non-null account came back.
            SaveActiveUserToFileAPP(manualActiveAccount);
        }

        /// <summary>
        /// 退出界面
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Also called from SaveActiveUserToFileAPP after a successful save, with null sender
            // and arguments.
            this.Close();
        }

        /// <summary>
        /// 检验请求码和授权码
        /// </summary>
        private void btnCheckRCAndAC_Click(object sender, EventArgs e)
        {
            // Runs the same checks as manual activation, but only reports the remaining days and
            // saves nothing.
            if (!CheckActiveCodeEquelsAuthorzationCode()) return;
            // The account is built from the authorization code field's text, after
            // CheckActiveCodeEquelsAuthorzationCode has passed.
            ActiveAccount account = ActiveInterface.GetUserInformationByRequestCode(this.txtAuthorizationCode.Text);

            // Zero or negative days both get the expired message.
            if (account.OverplusAuthorizationDays() > 0)
            {
                // The day count fills the message's format slot. For example, 15 remaining days
                // gives MSG_ACTIVATE_MSG_10 with 15 in place of its placeholder.
                using (MyBigMessageBox2 dlgMsg = new MyBigMessageBox2(string.Format(VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_MSG_10), account.OverplusAuthorizationDays())))
                {
                    // The message box is shown through MyFlatForm.showTransparentForm rather than
                    // through its own ShowDialog.
                    MyFlatForm.showTransparentForm(dlgMsg);
                }
            }
            else
            {
                // Used for 0 or fewer remaining days. The message text is passed through
                // string.Format with no arguments.
                using (MyBigMessageBox2 dlgMsg = new MyBigMessageBox2(string.Format(VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_MSG_11))))
                {
                    MyFlatForm.showTransparentForm(dlgMsg);
                }
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 初始化
        /// </summary>
        private void InitActivateForm()
        {
            //显示主界面
            this.MainTabCtrl.SelectTab(this.DefaultPage.Name);
            // The Sure button stays disabled until a method button is clicked, so btnSure_Click
            // never runs without a choice.
            if (lbtnSelectType.SelectButton == null)
            {
                // If a method button is already selected, the Sure button keeps its current
                // enabled state.
                btnSure.Enabled = false;
            }
        }

        /// <summary>
        /// 自动激活
        /// </summary>
        /// <returns></returns>
        private object GetAccountByNetwork(ActiveAccount account)
        {
            // The fields are passed untrimmed. A hidden captcha row sends an empty string, because
            // hiding the row also clears its text.
            AutoActiveCodeEnum auto = ActiveInterface.ValidAutoActiveUser(this.txtAutoActivateUserName.Text, this.txtAutoActivatePassword.Text, this.txtVerificationCode.Text, out account);
            // Stored before the message is built, so the click handler can choose the captcha row
            // state from this attempt's code.
            _LastAutoActiveCodeEnum = auto;
            // Computed for every code. On Success it is an empty string, and the return below does
            // not use it.
            string value = GetActiveCodeEnumMsg(auto);

            // On Success this returns the account from the out parameter. Otherwise it returns the
            // message string, which may be empty.
            return (auto == AutoActiveCodeEnum.Success) ? (object)account : value;
        }

        /// <summary>
        /// Success, and any code not listed below, map to an empty string.
        /// </summary>
        private string GetActiveCodeEnumMsg(AutoActiveCodeEnum auto)
        {
            string value = string.Empty;
            switch (auto)
            {
                // Empty input and a wrong password share the message that asks for the account and
                // password again.
                case AutoActiveCodeEnum.UserInformationIsEmpty:
                case AutoActiveCodeEnum.AccountPasswordError:
                    value = VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_MSG_1);   //账号密码为空或交互错误，请重新输入
                    break;
                case AutoActiveCodeEnum.UserNoPermission:
                case AutoActiveCodeEnum.UserAuthorizationTimeout:
                // AccountLocked gets the generic authentication-failure text. In the click handler
                // it is the one failure that leaves the captcha row as it was.
                case AutoActiveCodeEnum.AccountLocked:
                    value = VdsString.GetVdsString(VdsMessage.MSG_AUTHENTICATION_FAIL);  //获取数据失败，请与管理员联系
                    break;
                // The three captcha codes below use fixed strings and are exactly the codes for
                // which btnAutoActiveSure_Click shows the captcha row.
                case AutoActiveCodeEnum.MachineVerificationCodeTimeout:
                    value = "用户验证码超时，请重新输入新的验证码";
                    break;
                case AutoActiveCodeEnum.MachineVerificationCodeError:
                    value = "用户验证码错误，请重新输入";
                    break;
                case AutoActiveCodeEnum.MachineVerificationCodeIsEmpty:
                    value = "计算机验证失败，请输入验证码";
                    break;
                // An unlisted code gives an empty string. The click handler then skips the message
                // branch and shows the generic MSG_ACTIVATE_MSG_2 failure instead.
                default:
                    break;
            }

            return value;
        }

        /// <summary>
        /// 手动激活
        /// </summary>
        /// <returns></returns>
        private ActiveAccount GetAccountByAuthorizationCode()
        {
            // Shows its own failure message when no account is found and returns null, so callers
            // must not show a second message.
            ActiveAccount account = ActiveInterface.GetUserInformationByAuthorizationCode(this.txtAuthorizationCode.Text);
            // Null means the authorization code gave no account, so the message is shown here,
            // inside the progress dialog's worker.
            if (account == null)
            {
                using (ActivateFailureDialogForm form = new ActivateFailureDialogForm(VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_MSG_4)))
                {
                    form.ShowDialog();
                }
            }
            // Null is returned as well. The caller's type test then fails and it returns without
            // saving.
            return account;
        }

        /// <summary>
        /// 检测激活码和授权码是否相同
        /// </summary>
        /// <returns></returns>
        private bool CheckActiveCodeEquelsAuthorzationCode()
        {
            // With ExcludePromptAndLiterals, Text has no dashes or prompt spaces. An untouched
            // field reads as empty, and a full code is 30 characters (6 groups of 5).
            if (string.IsNullOrEmpty(this.txtActiveCode.Text))
            {
                // Checked first, so an empty request code is reported even when the authorization
                // code is also empty.
                using (ActivateFailureDialogForm form = new ActivateFailureDialogForm(VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_MENUAL_1)))
                {
                    form.ShowDialog();
                }
                return false;
            }

            // The authorization code is checked for emptiness only after the request code passed.
            if (string.IsNullOrEmpty(this.txtAuthorizationCode.Text))
            {
                using (ActivateFailureDialogForm form = new ActivateFailureDialogForm(VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_MSG_6)))
                {
                    form.ShowDialog();
                }
                return false;
            }

            // An authorization code typed as a copy of the request code is rejected with the same
            // message as a mismatch. The comparison is on trimmed text.
            if (this.txtAuthorizationCode.Text.Trim() == this.txtActiveCode.Text.Trim())    //授权码等于激活码
            {
                // Example: typing the request code into the authorization field gives equal texts,
                // so it is rejected before ActiveInterface is called.
                using (ActivateFailureDialogForm form = new ActivateFailureDialogForm(VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_MSG_14)))
                {
                    form.ShowDialog();
                }
                return false;
            }

            // The untrimmed texts are passed here, unlike the comparison above.
            bool flag = ActiveInterface.IsAuthorizationCodeMatchRequestCode(this.txtActiveCode.Text, this.txtAuthorizationCode.Text);

            // A code that fails the match gets the same MSG_ACTIVATE_MSG_14 text as the
            // identical-code case.
            if (!flag)
            {
                using (ActivateFailureDialogForm form = new ActivateFailureDialogForm(VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_MSG_14)))
                {
                    form.ShowDialog();
                }
                return false;
            }

            // Always true at this point, because the false case returned above.
            return flag;
        }

        /// <summary>
        /// 保存账户信息到文件
        /// </summary>
        /// <param name="ManualActiveAccount"></param>
        private void SaveActiveUserToFileAPP(ActiveAccount ManualActiveAccount)
        {
            // The save runs inside the progress dialog. SaveActiveUserToFile's result is read back
            // as a nullable bool.
            using (AutoactiForm ui = new AutoactiForm(VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_SAVE_DESC), SaveActiveUserToFile, ManualActiveAccount))
            {
                // Blocks while SaveActiveUserToFile runs as the worker with the chosen account.
                ui.ShowDialog();

                // A null result counts as a failure.
                if (ui.DialogResultValueToBoolean != null && (bool)ui.DialogResultValueToBoolean)
                {
                    // On success the success dialog is shown, and then this form is closed through
                    // btnExit_Click.
                    using (ActivateSuccessDialogForm form = new ActivateSuccessDialogForm())
                    {
                        form.ShowDialog();
                    }
                    //退出激活器
                    btnExit_Click(null, null);
                }
                else
                {
                    // A failed save shows the generic failure, and then the code below still
                    // resets the main form and closes.
                    using (ActivateFailureDialogForm form = new ActivateFailureDialogForm(VdsString.GetVdsString(VdsMessage.MSG_ACTIVATE_MSG_2)))
                    {
                        form.ShowDialog();
                    }
                }
            }

            // The main form is reset and this dialog closed after a save failure as well as after
            // a success. The dialog is hidden first so it is not shown while VDSReset runs.
            this.Hide();
            // VDSCenter.VDSForm must already exist here, because it is used without a check.
            VDSCenter.VDSForm.VDSReset();
            this.Close();
        }

        /// <summary>
        /// 保存账户信息到文件
        /// </summary>
        /// <param name="ManualActiveAccount"></param>
        private object SaveActiveUserToFile(ActiveAccount ManualActiveAccount)
        {
            // Writes the account to ActiveInterface.AccountFile. The result is boxed as an object
            // for the progress dialog.
            return ActiveInterface.SaveActiveUserToFile(ManualActiveAccount, ActiveInterface.AccountFile);
        }

        #endregion

        #region 清理资源
        /// <summary>
        /// The standard designer dispose pattern. The container is released only when called with
        /// disposing true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Form 设计器生成的代码
        /// <summary>
        /// Builds the three pages and their tables, wires every Click handler and the Load event,
        /// and suspends layout until all properties are set. The tab ItemSize of 28 and myTable1's
        /// AutoSize and height set here are later replaced in the constructor and in the captcha
        /// show and hide methods.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VDS2ActivateForm));
            tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            flowLayoutPanel10 = new System.Windows.Forms.FlowLayoutPanel();
            lblHead = new System.Windows.Forms.Label();
            MainTabCtrl = new VDS.MyTabControl();
            DefaultPage = new System.Windows.Forms.TabPage();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            lblNextActivateTime_1 = new System.Windows.Forms.Label();
            labelTimeLeftToAct = new System.Windows.Forms.Label();
            txtNextActiveTime_1 = new System.Windows.Forms.Label();
            flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            lblAccount_1 = new System.Windows.Forms.Label();
            txtAccount_1 = new System.Windows.Forms.Label();
            tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            btnExit_1 = new System.Windows.Forms.Button();
            btnSure = new System.Windows.Forms.Button();
            tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            btnManual = new VDS.Ctrls.LongButton();
            lbtnSelectType = new VDS.Ctrls.LongButtonGroup(components);
            lblSelectActiveTypeTip = new System.Windows.Forms.Label();
            btnAuto = new VDS.Ctrls.LongButton();
            AutoActivePage = new System.Windows.Forms.TabPage();
            tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            lblNextActivateTime_2 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            txtNextActiveTime_2 = new System.Windows.Forms.Label();
            flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            lblAccount_2 = new System.Windows.Forms.Label();
            txtAccount_2 = new System.Windows.Forms.Label();
            tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
            lblAutoActInputUserInfoTip = new System.Windows.Forms.Label();
            myTable1 = new VDS.Ctrls.MyTable();
            label1 = new System.Windows.Forms.Label();
            txtAutoActivatePassword = new System.Windows.Forms.TextBox();
            lblAutoActTxtTipPwd = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            lblAutoActTxtTipAccount = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            txtAutoActivateUserName = new System.Windows.Forms.TextBox();
            lblVerificationCode = new System.Windows.Forms.Label();
            txtVerificationCode = new System.Windows.Forms.TextBox();
            tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            lblCurrentMachine = new System.Windows.Forms.Label();
            lblDefaultNetTip = new System.Windows.Forms.Label();
            btnExit_2 = new System.Windows.Forms.Button();
            btnAutoActiveSure = new System.Windows.Forms.Button();
            ManualActivePage = new System.Windows.Forms.TabPage();
            tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            btnExit_3 = new System.Windows.Forms.Button();
            btnManualActivateSure1 = new System.Windows.Forms.Button();
            tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            lblNextActivateTime_3 = new System.Windows.Forms.Label();
            label18 = new System.Windows.Forms.Label();
            txtNextActiveTime_3 = new System.Windows.Forms.Label();
            flowLayoutPanel6 = new System.Windows.Forms.FlowLayoutPanel();
            lblAccount_3 = new System.Windows.Forms.Label();
            txtAccount_3 = new System.Windows.Forms.Label();
            tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            lblManualActInputUserInfoTip = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.GroupBox();
            myTable2 = new VDS.Ctrls.MyTable();
            lblMaunalActTxtTipPwd = new System.Windows.Forms.Label();
            label25 = new System.Windows.Forms.Label();
            lblManualActTxtTipAccount = new System.Windows.Forms.Label();
            label27 = new System.Windows.Forms.Label();
            label28 = new System.Windows.Forms.Label();
            label29 = new System.Windows.Forms.Label();
            label30 = new System.Windows.Forms.Label();
            txtManualActivateUserName = new VDS.Common.Ctrls.MyValidCharTextBox(components);
            txtManualActivatePassword = new VDS.Common.Ctrls.MyValidCharTextBox(components);
            btnCreateActiveCode = new System.Windows.Forms.Button();
            groupBox2 = new System.Windows.Forms.GroupBox();
            btnCheckRCAndAC = new System.Windows.Forms.Button();
            myTable3 = new VDS.Ctrls.MyTable();
            lblManualRequestCode = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            txtAuthorizationCode = new VDS.Common.Ctrls.MyMaskedTextBox(components);
            lblManualAuthorizationCode = new System.Windows.Forms.Label();
            txtActiveCode = new VDS.Common.Ctrls.MyMaskedTextBox(components);
            flowLayoutPanel10.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            MainTabCtrl.SuspendLayout();
            DefaultPage.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            flowLayoutPanel3.SuspendLayout();
            flowLayoutPanel2.SuspendLayout();
            tableLayoutPanel5.SuspendLayout();
            tableLayoutPanel6.SuspendLayout();
            AutoActivePage.SuspendLayout();
            tableLayoutPanel7.SuspendLayout();
            tableLayoutPanel8.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            flowLayoutPanel4.SuspendLayout();
            tableLayoutPanel15.SuspendLayout();
            myTable1.SuspendLayout();
            tableLayoutPanel9.SuspendLayout();
            ManualActivePage.SuspendLayout();
            tableLayoutPanel10.SuspendLayout();
            tableLayoutPanel12.SuspendLayout();
            tableLayoutPanel11.SuspendLayout();
            flowLayoutPanel5.SuspendLayout();
            flowLayoutPanel6.SuspendLayout();
            tableLayoutPanel13.SuspendLayout();
            groupBox1.SuspendLayout();
            myTable2.SuspendLayout();
            groupBox2.SuspendLayout();
            myTable3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.ColumnCount = 1;
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 3;
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel4.Size = new System.Drawing.Size(200, 100);
            tableLayoutPanel4.TabIndex = 0;
            // 
            // flowLayoutPanel10
            // 
            flowLayoutPanel10.Controls.Add(lblHead);
            flowLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            flowLayoutPanel10.Location = new System.Drawing.Point(3, 3);
            flowLayoutPanel10.Name = "flowLayoutPanel10";
            flowLayoutPanel10.Size = new System.Drawing.Size(851, 34);
            flowLayoutPanel10.TabIndex = 14;
            // 
            // lblHead
            // 
            lblHead.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblHead.AutoSize = true;
            lblHead.BackColor = System.Drawing.Color.Transparent;
            lblHead.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)134));
            lblHead.ForeColor = System.Drawing.Color.White;
            lblHead.Location = new System.Drawing.Point(18, 10);
            lblHead.Margin = new System.Windows.Forms.Padding(18, 10, 3, 0);
            lblHead.Name = "lblHead";
            lblHead.Size = new System.Drawing.Size(42, 22);
            lblHead.TabIndex = 0;
            lblHead.Text = "激活";
            lblHead.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(flowLayoutPanel10, 0, 0);
            tableLayoutPanel1.Controls.Add(MainTabCtrl, 0, 1);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(857, 688);
            tableLayoutPanel1.TabIndex = 14;
            // 
            // MainTabCtrl
            // 
            MainTabCtrl.Anchor = System.Windows.Forms.AnchorStyles.Top;
            MainTabCtrl.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            MainTabCtrl.Controls.Add(DefaultPage);
            MainTabCtrl.Controls.Add(AutoActivePage);
            MainTabCtrl.Controls.Add(ManualActivePage);
            MainTabCtrl.DisplayAdjust = new System.Windows.Forms.Padding(-4, -5, 4, 4);
            MainTabCtrl.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
            MainTabCtrl.ItemSize = new System.Drawing.Size(0, 28);
            MainTabCtrl.Location = new System.Drawing.Point(28, 40);
            MainTabCtrl.Margin = new System.Windows.Forms.Padding(0);
            MainTabCtrl.Name = "MainTabCtrl";
            MainTabCtrl.SelectedIndex = 0;
            MainTabCtrl.Size = new System.Drawing.Size(800, 618);
            MainTabCtrl.TabIndex = 13;
            // 
            // DefaultPage
            // 
            DefaultPage.BackColor = System.Drawing.Color.Transparent;
            DefaultPage.Controls.Add(tableLayoutPanel2);
            DefaultPage.Location = new System.Drawing.Point(0, 27);
            DefaultPage.Name = "DefaultPage";
            DefaultPage.Padding = new System.Windows.Forms.Padding(3);
            DefaultPage.Size = new System.Drawing.Size(800, 591);
            DefaultPage.TabIndex = 0;
            DefaultPage.Text = "默认页";
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.AutoSize = true;
            tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel2.ColumnCount = 1;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(tableLayoutPanel3, 0, 0);
            tableLayoutPanel2.Controls.Add(tableLayoutPanel5, 0, 2);
            tableLayoutPanel2.Controls.Add(tableLayoutPanel6, 0, 1);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 3;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel2.Size = new System.Drawing.Size(794, 585);
            tableLayoutPanel2.TabIndex = 13;
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 1;
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel3.Controls.Add(flowLayoutPanel3, 0, 1);
            tableLayoutPanel3.Controls.Add(flowLayoutPanel2, 0, 0);
            tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 2;
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel3.Size = new System.Drawing.Size(788, 75);
            tableLayoutPanel3.TabIndex = 0;
            // 
            // flowLayoutPanel3
            // 
            flowLayoutPanel3.Controls.Add(lblNextActivateTime_1);
            flowLayoutPanel3.Controls.Add(labelTimeLeftToAct);
            flowLayoutPanel3.Controls.Add(txtNextActiveTime_1);
            flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            flowLayoutPanel3.Location = new System.Drawing.Point(3, 43);
            flowLayoutPanel3.Name = "flowLayoutPanel3";
            flowLayoutPanel3.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            flowLayoutPanel3.Size = new System.Drawing.Size(782, 29);
            flowLayoutPanel3.TabIndex = 2;
            // 
            // lblNextActivateTime_1
            // 
            lblNextActivateTime_1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblNextActivateTime_1.AutoSize = true;
            lblNextActivateTime_1.Location = new System.Drawing.Point(3, 4);
            lblNextActivateTime_1.Name = "lblNextActivateTime_1";
            lblNextActivateTime_1.Size = new System.Drawing.Size(154, 21);
            lblNextActivateTime_1.TabIndex = 0;
            lblNextActivateTime_1.Text = "距离下次激活时间：";
            // 
            // labelTimeLeftToAct
            // 
            labelTimeLeftToAct.AutoSize = true;
            labelTimeLeftToAct.Location = new System.Drawing.Point(163, 4);
            labelTimeLeftToAct.Name = "labelTimeLeftToAct";
            labelTimeLeftToAct.Size = new System.Drawing.Size(0, 21);
            labelTimeLeftToAct.TabIndex = 1;
            // 
            // txtNextActiveTime_1
            // 
            txtNextActiveTime_1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            txtNextActiveTime_1.AutoSize = true;
            txtNextActiveTime_1.Location = new System.Drawing.Point(169, 4);
            txtNextActiveTime_1.Name = "txtNextActiveTime_1";
            txtNextActiveTime_1.Size = new System.Drawing.Size(49, 21);
            txtNextActiveTime_1.TabIndex = 2;
            txtNextActiveTime_1.Text = "30 天";
            // 
            // flowLayoutPanel2
            // 
            flowLayoutPanel2.Controls.Add(lblAccount_1);
            flowLayoutPanel2.Controls.Add(txtAccount_1);
            flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            flowLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            flowLayoutPanel2.Name = "flowLayoutPanel2";
            flowLayoutPanel2.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            flowLayoutPanel2.Size = new System.Drawing.Size(782, 34);
            flowLayoutPanel2.TabIndex = 1;
            // 
            // lblAccount_1
            // 
            lblAccount_1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblAccount_1.AutoSize = true;
            lblAccount_1.Location = new System.Drawing.Point(3, 7);
            lblAccount_1.Name = "lblAccount_1";
            lblAccount_1.Size = new System.Drawing.Size(74, 21);
            lblAccount_1.TabIndex = 0;
            lblAccount_1.Text = "用户名：";
            // 
            // txtAccount_1
            // 
            txtAccount_1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            txtAccount_1.AutoSize = true;
            txtAccount_1.Location = new System.Drawing.Point(83, 7);
            txtAccount_1.Name = "txtAccount_1";
            txtAccount_1.Size = new System.Drawing.Size(170, 21);
            txtAccount_1.TabIndex = 3;
            txtAccount_1.Text = "示例经销商";
            // 
            // tableLayoutPanel5
            // 
            tableLayoutPanel5.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            tableLayoutPanel5.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel5.ColumnCount = 2;
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel5.Controls.Add(btnExit_1, 0, 1);
            tableLayoutPanel5.Controls.Add(btnSure, 1, 1);
            tableLayoutPanel5.Location = new System.Drawing.Point(3, 512);
            tableLayoutPanel5.Name = "tableLayoutPanel5";
            tableLayoutPanel5.RowCount = 2;
            tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel5.Size = new System.Drawing.Size(788, 70);
            tableLayoutPanel5.TabIndex = 1;
            // 
            // btnExit_1
            // 
            btnExit_1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnExit_1.Location = new System.Drawing.Point(3, 39);
            btnExit_1.Name = "btnExit_1";
            btnExit_1.Size = new System.Drawing.Size(85, 28);
            btnExit_1.TabIndex = 11;
            btnExit_1.Text = "退出";
            btnExit_1.UseVisualStyleBackColor = true;
            btnExit_1.Click += btnExit_Click;
            // 
            // btnSure
            // 
            btnSure.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnSure.Location = new System.Drawing.Point(700, 39);
            btnSure.Name = "btnSure";
            btnSure.Size = new System.Drawing.Size(85, 28);
            btnSure.TabIndex = 12;
            btnSure.Text = "确定";
            btnSure.UseVisualStyleBackColor = true;
            btnSure.Click += btnSure_Click;
            // 
            // tableLayoutPanel6
            // 
            tableLayoutPanel6.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel6.ColumnCount = 1;
            tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel6.Controls.Add(btnManual, 0, 2);
            tableLayoutPanel6.Controls.Add(lblSelectActiveTypeTip, 0, 0);
            tableLayoutPanel6.Controls.Add(btnAuto, 0, 1);
            tableLayoutPanel6.Location = new System.Drawing.Point(3, 120);
            tableLayoutPanel6.Name = "tableLayoutPanel6";
            tableLayoutPanel6.RowCount = 4;
            tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            tableLayoutPanel6.Size = new System.Drawing.Size(788, 293);
            tableLayoutPanel6.TabIndex = 2;
            // 
            // btnManual
            // 
            btnManual.Anchor = System.Windows.Forms.AnchorStyles.None;
            btnManual.ButtonGroup = lbtnSelectType;
            btnManual.Cursor = System.Windows.Forms.Cursors.Hand;
            btnManual.FlatAppearance.BorderSize = 0;
            btnManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnManual.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
            btnManual.ForeColor = System.Drawing.Color.Black;
            btnManual.Location = new System.Drawing.Point(150, 137);
            btnManual.Name = "btnManual";
            btnManual.Selected = false;
            btnManual.Size = new System.Drawing.Size(487, 61);
            btnManual.TabIndex = 9;
            btnManual.Text = "手动";
            btnManual.UseVisualStyleBackColor = true;
            btnManual.Click += BtnSelectTypeEnableSure_Click;
            // 
            // lbtnSelectType
            // 
            lbtnSelectType.SelectButton = null;
            // 
            // lblSelectActiveTypeTip
            // 
            lblSelectActiveTypeTip.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblSelectActiveTypeTip.AutoSize = true;
            lblSelectActiveTypeTip.BackColor = System.Drawing.Color.Transparent;
            lblSelectActiveTypeTip.Location = new System.Drawing.Point(333, 18);
            lblSelectActiveTypeTip.Name = "lblSelectActiveTypeTip";
            lblSelectActiveTypeTip.Size = new System.Drawing.Size(122, 21);
            lblSelectActiveTypeTip.TabIndex = 7;
            lblSelectActiveTypeTip.Text = "请选择激活方式";
            // 
            // btnAuto
            // 
            btnAuto.Anchor = System.Windows.Forms.AnchorStyles.None;
            btnAuto.ButtonGroup = lbtnSelectType;
            btnAuto.Cursor = System.Windows.Forms.Cursors.Hand;
            btnAuto.FlatAppearance.BorderSize = 0;
            btnAuto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnAuto.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
            btnAuto.ForeColor = System.Drawing.Color.Black;
            btnAuto.Location = new System.Drawing.Point(150, 64);
            btnAuto.Name = "btnAuto";
            btnAuto.Selected = false;
            btnAuto.Size = new System.Drawing.Size(487, 61);
            btnAuto.TabIndex = 8;
            btnAuto.Text = "自动";
            btnAuto.UseVisualStyleBackColor = true;
            btnAuto.Click += BtnSelectTypeEnableSure_Click;
            // 
            // AutoActivePage
            // 
            AutoActivePage.BackColor = System.Drawing.Color.Transparent;
            AutoActivePage.Controls.Add(tableLayoutPanel7);
            AutoActivePage.Location = new System.Drawing.Point(0, 27);
            AutoActivePage.Name = "AutoActivePage";
            AutoActivePage.Padding = new System.Windows.Forms.Padding(3);
            AutoActivePage.Size = new System.Drawing.Size(800, 591);
            AutoActivePage.TabIndex = 1;
            AutoActivePage.Text = "自动激活第1页";
            // 
            // tableLayoutPanel7
            // 
            tableLayoutPanel7.AutoSize = true;
            tableLayoutPanel7.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel7.ColumnCount = 1;
            tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel7.Controls.Add(tableLayoutPanel8, 0, 0);
            tableLayoutPanel7.Controls.Add(tableLayoutPanel15, 0, 1);
            tableLayoutPanel7.Controls.Add(tableLayoutPanel9, 0, 2);
            tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel7.Location = new System.Drawing.Point(3, 3);
            tableLayoutPanel7.Name = "tableLayoutPanel7";
            tableLayoutPanel7.RowCount = 3;
            tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel7.Size = new System.Drawing.Size(794, 585);
            tableLayoutPanel7.TabIndex = 14;
            // 
            // tableLayoutPanel8
            // 
            tableLayoutPanel8.ColumnCount = 1;
            tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel8.Controls.Add(flowLayoutPanel1, 0, 1);
            tableLayoutPanel8.Controls.Add(flowLayoutPanel4, 0, 0);
            tableLayoutPanel8.Location = new System.Drawing.Point(3, 3);
            tableLayoutPanel8.Name = "tableLayoutPanel8";
            tableLayoutPanel8.RowCount = 2;
            tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel8.Size = new System.Drawing.Size(788, 75);
            tableLayoutPanel8.TabIndex = 3;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Controls.Add(lblNextActivateTime_2);
            flowLayoutPanel1.Controls.Add(label6);
            flowLayoutPanel1.Controls.Add(txtNextActiveTime_2);
            flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            flowLayoutPanel1.Location = new System.Drawing.Point(3, 43);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            flowLayoutPanel1.Size = new System.Drawing.Size(782, 29);
            flowLayoutPanel1.TabIndex = 2;
            // 
            // lblNextActivateTime_2
            // 
            lblNextActivateTime_2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblNextActivateTime_2.AutoSize = true;
            lblNextActivateTime_2.Location = new System.Drawing.Point(3, 4);
            lblNextActivateTime_2.Name = "lblNextActivateTime_2";
            lblNextActivateTime_2.Size = new System.Drawing.Size(154, 21);
            lblNextActivateTime_2.TabIndex = 0;
            lblNextActivateTime_2.Text = "距离下次激活时间：";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(163, 4);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(0, 21);
            label6.TabIndex = 1;
            // 
            // txtNextActiveTime_2
            // 
            txtNextActiveTime_2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            txtNextActiveTime_2.AutoSize = true;
            txtNextActiveTime_2.Location = new System.Drawing.Point(169, 4);
            txtNextActiveTime_2.Name = "txtNextActiveTime_2";
            txtNextActiveTime_2.Size = new System.Drawing.Size(49, 21);
            txtNextActiveTime_2.TabIndex = 2;
            txtNextActiveTime_2.Text = "30 天";
            // 
            // flowLayoutPanel4
            // 
            flowLayoutPanel4.Controls.Add(lblAccount_2);
            flowLayoutPanel4.Controls.Add(txtAccount_2);
            flowLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            flowLayoutPanel4.Location = new System.Drawing.Point(3, 3);
            flowLayoutPanel4.Name = "flowLayoutPanel4";
            flowLayoutPanel4.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            flowLayoutPanel4.Size = new System.Drawing.Size(782, 34);
            flowLayoutPanel4.TabIndex = 1;
            // 
            // lblAccount_2
            // 
            lblAccount_2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblAccount_2.AutoSize = true;
            lblAccount_2.Location = new System.Drawing.Point(3, 7);
            lblAccount_2.Name = "lblAccount_2";
            lblAccount_2.Size = new System.Drawing.Size(74, 21);
            lblAccount_2.TabIndex = 0;
            lblAccount_2.Text = "用户名：";
            // 
            // txtAccount_2
            // 
            txtAccount_2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            txtAccount_2.AutoSize = true;
            txtAccount_2.Location = new System.Drawing.Point(83, 7);
            txtAccount_2.Name = "txtAccount_2";
            txtAccount_2.Size = new System.Drawing.Size(170, 21);
            txtAccount_2.TabIndex = 2;
            txtAccount_2.Text = "示例经销商";
            // 
            // tableLayoutPanel15
            // 
            tableLayoutPanel15.ColumnCount = 1;
            tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel15.Controls.Add(lblAutoActInputUserInfoTip, 0, 0);
            tableLayoutPanel15.Controls.Add(myTable1, 0, 1);
            tableLayoutPanel15.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel15.Location = new System.Drawing.Point(3, 120);
            tableLayoutPanel15.Name = "tableLayoutPanel15";
            tableLayoutPanel15.RowCount = 4;
            tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 42.6087F));
            tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.17391F));
            tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel15.Size = new System.Drawing.Size(788, 345);
            tableLayoutPanel15.TabIndex = 2;
            // 
            // lblAutoActInputUserInfoTip
            // 
            lblAutoActInputUserInfoTip.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblAutoActInputUserInfoTip.AutoSize = true;
            lblAutoActInputUserInfoTip.BackColor = System.Drawing.Color.Transparent;
            lblAutoActInputUserInfoTip.Location = new System.Drawing.Point(3, 24);
            lblAutoActInputUserInfoTip.Name = "lblAutoActInputUserInfoTip";
            lblAutoActInputUserInfoTip.Size = new System.Drawing.Size(782, 21);
            lblAutoActInputUserInfoTip.TabIndex = 11;
            lblAutoActInputUserInfoTip.Text = "请输入用户认证信息";
            lblAutoActInputUserInfoTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // myTable1
            // 
            myTable1.Anchor = System.Windows.Forms.AnchorStyles.None;
            myTable1.AutoScroll = true;
            myTable1.AutoSize = true;
            myTable1.BackColor = System.Drawing.Color.FromArgb(240, 240, 212);
            myTable1.ColumnCount = 3;
            myTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            myTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            myTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            myTable1.Controls.Add(label1, 0, 3);
            myTable1.Controls.Add(txtAutoActivatePassword, 2, 2);
            myTable1.Controls.Add(lblAutoActTxtTipPwd, 1, 2);
            myTable1.Controls.Add(label10, 0, 2);
            myTable1.Controls.Add(lblAutoActTxtTipAccount, 1, 1);
            myTable1.Controls.Add(label12, 0, 1);
            myTable1.Controls.Add(label13, 2, 0);
            myTable1.Controls.Add(label14, 1, 0);
            myTable1.Controls.Add(label15, 0, 0);
            myTable1.Controls.Add(txtAutoActivateUserName, 2, 1);
            myTable1.Controls.Add(lblVerificationCode, 1, 3);
            myTable1.Controls.Add(txtVerificationCode, 2, 3);
            myTable1.ExcessContextDisplay = VDS.Ctrls.ExcessContextDisplay.None;
            myTable1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
            myTable1.LastMultiIndex = -1;
            myTable1.Location = new System.Drawing.Point(74, 92);
            myTable1.Margin = new System.Windows.Forms.Padding(8);
            myTable1.MultiSelectEnable = false;
            myTable1.MyBackColorEvenRow = System.Drawing.Color.FromArgb(233, 230, 177);
            myTable1.MyBackColorHeader = System.Drawing.Color.FromArgb(203, 189, 128);
            myTable1.MyBackColorOddRow = System.Drawing.Color.White;
            myTable1.MyBackColorSelected = System.Drawing.Color.FromArgb(133, 121, 21);
            myTable1.MyRowHeight = 25;
            myTable1.MyShowBorder = true;
            myTable1.MyShowHeader = true;
            myTable1.MyShowSeperator = true;
            myTable1.Name = "myTable1";
            myTable1.RoundCornerBottom = true;
            myTable1.RoundCornerTop = true;
            myTable1.RowCount = 4;
            myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            myTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            myTable1.SelectedIndex = -1;
            myTable1.SelectedIndexs = ((System.Collections.Generic.List<int>)(resources.GetObject("myTable1.SelectedIndexs")));
            myTable1.SelectEnable = false;
            myTable1.Size = new System.Drawing.Size(640, 100);
            myTable1.TabIndex = 12;
            // 
            // label1
            // 
            label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            label1.AutoSize = true;
            label1.BackColor = System.Drawing.Color.Transparent;
            label1.Location = new System.Drawing.Point(54, 77);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(19, 21);
            label1.TabIndex = 10;
            label1.Text = "3";
            // 
            // txtAutoActivatePassword
            // 
            txtAutoActivatePassword.Dock = System.Windows.Forms.DockStyle.Fill;
            txtAutoActivatePassword.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
            txtAutoActivatePassword.Location = new System.Drawing.Point(320, 50);
            txtAutoActivatePassword.Margin = new System.Windows.Forms.Padding(0);
            txtAutoActivatePassword.Name = "txtAutoActivatePassword";
            txtAutoActivatePassword.Size = new System.Drawing.Size(320, 23);
            txtAutoActivatePassword.TabIndex = 9;
            txtAutoActivatePassword.UseSystemPasswordChar = true;
            // 
            // lblAutoActTxtTipPwd
            // 
            lblAutoActTxtTipPwd.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblAutoActTxtTipPwd.AutoSize = true;
            lblAutoActTxtTipPwd.BackColor = System.Drawing.Color.Transparent;
            lblAutoActTxtTipPwd.Location = new System.Drawing.Point(203, 52);
            lblAutoActTxtTipPwd.Name = "lblAutoActTxtTipPwd";
            lblAutoActTxtTipPwd.Size = new System.Drawing.Size(42, 21);
            lblAutoActTxtTipPwd.TabIndex = 7;
            lblAutoActTxtTipPwd.Text = "密码";
            // 
            // label10
            // 
            label10.Anchor = System.Windows.Forms.AnchorStyles.None;
            label10.AutoSize = true;
            label10.BackColor = System.Drawing.Color.Transparent;
            label10.Location = new System.Drawing.Point(54, 52);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(19, 21);
            label10.TabIndex = 6;
            label10.Text = "2";
            // 
            // lblAutoActTxtTipAccount
            // 
            lblAutoActTxtTipAccount.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblAutoActTxtTipAccount.AutoSize = true;
            lblAutoActTxtTipAccount.BackColor = System.Drawing.Color.Transparent;
            lblAutoActTxtTipAccount.Location = new System.Drawing.Point(195, 27);
            lblAutoActTxtTipAccount.Name = "lblAutoActTxtTipAccount";
            lblAutoActTxtTipAccount.Size = new System.Drawing.Size(58, 21);
            lblAutoActTxtTipAccount.TabIndex = 4;
            lblAutoActTxtTipAccount.Text = "用户名";
            // 
            // label12
            // 
            label12.Anchor = System.Windows.Forms.AnchorStyles.None;
            label12.AutoSize = true;
            label12.BackColor = System.Drawing.Color.Transparent;
            label12.Location = new System.Drawing.Point(54, 27);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(19, 21);
            label12.TabIndex = 3;
            label12.Text = "1";
            // 
            // label13
            // 
            label13.Anchor = System.Windows.Forms.AnchorStyles.None;
            label13.AutoSize = true;
            label13.BackColor = System.Drawing.Color.Transparent;
            label13.ForeColor = System.Drawing.Color.White;
            label13.Location = new System.Drawing.Point(453, 2);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(53, 21);
            label13.TabIndex = 2;
            label13.Text = "Value";
            // 
            // label14
            // 
            label14.Anchor = System.Windows.Forms.AnchorStyles.None;
            label14.AutoSize = true;
            label14.BackColor = System.Drawing.Color.Transparent;
            label14.ForeColor = System.Drawing.Color.White;
            label14.Location = new System.Drawing.Point(199, 2);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(50, 21);
            label14.TabIndex = 1;
            label14.Text = "Lable";
            // 
            // label15
            // 
            label15.Anchor = System.Windows.Forms.AnchorStyles.None;
            label15.AutoSize = true;
            label15.BackColor = System.Drawing.Color.Transparent;
            label15.ForeColor = System.Drawing.Color.White;
            label15.Location = new System.Drawing.Point(44, 2);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(40, 21);
            label15.TabIndex = 0;
            label15.Text = "NO.";
            // 
            // txtAutoActivateUserName
            // 
            txtAutoActivateUserName.Dock = System.Windows.Forms.DockStyle.Fill;
            txtAutoActivateUserName.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
            txtAutoActivateUserName.Location = new System.Drawing.Point(320, 25);
            txtAutoActivateUserName.Margin = new System.Windows.Forms.Padding(0);
            txtAutoActivateUserName.Name = "txtAutoActivateUserName";
            txtAutoActivateUserName.Size = new System.Drawing.Size(320, 23);
            txtAutoActivateUserName.TabIndex = 8;
            // 
            // lblVerificationCode
            // 
            lblVerificationCode.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblVerificationCode.AutoSize = true;
            lblVerificationCode.BackColor = System.Drawing.Color.Transparent;
            lblVerificationCode.Location = new System.Drawing.Point(195, 77);
            lblVerificationCode.Name = "lblVerificationCode";
            lblVerificationCode.Size = new System.Drawing.Size(58, 21);
            lblVerificationCode.TabIndex = 11;
            lblVerificationCode.Text = "验证码";
            // 
            // txtVerificationCode
            // 
            txtVerificationCode.Dock = System.Windows.Forms.DockStyle.Fill;
            txtVerificationCode.Font = new System.Drawing.Font("微软雅黑", 9F);
            txtVerificationCode.Location = new System.Drawing.Point(320, 75);
            txtVerificationCode.Margin = new System.Windows.Forms.Padding(0);
            txtVerificationCode.Name = "txtVerificationCode";
            txtVerificationCode.Size = new System.Drawing.Size(320, 23);
            txtVerificationCode.TabIndex = 12;
            // 
            // tableLayoutPanel9
            // 
            tableLayoutPanel9.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            tableLayoutPanel9.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel9.ColumnCount = 2;
            tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel9.Controls.Add(lblCurrentMachine, 1, 0);
            tableLayoutPanel9.Controls.Add(lblDefaultNetTip, 0, 0);
            tableLayoutPanel9.Controls.Add(btnExit_2, 0, 1);
            tableLayoutPanel9.Controls.Add(btnAutoActiveSure, 1, 1);
            tableLayoutPanel9.Location = new System.Drawing.Point(3, 512);
            tableLayoutPanel9.Name = "tableLayoutPanel9";
            tableLayoutPanel9.RowCount = 2;
            tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel9.Size = new System.Drawing.Size(788, 70);
            tableLayoutPanel9.TabIndex = 4;
            // 
            // lblCurrentMachine
            // 
            lblCurrentMachine.AutoSize = true;
            lblCurrentMachine.BackColor = System.Drawing.Color.Transparent;
            lblCurrentMachine.Dock = System.Windows.Forms.DockStyle.Fill;
            lblCurrentMachine.Location = new System.Drawing.Point(397, 3);
            lblCurrentMachine.Margin = new System.Windows.Forms.Padding(3);
            lblCurrentMachine.Name = "lblCurrentMachine";
            lblCurrentMachine.Size = new System.Drawing.Size(388, 21);
            lblCurrentMachine.TabIndex = 14;
            lblCurrentMachine.Text = "本机机器码：";
            lblCurrentMachine.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDefaultNetTip
            // 
            lblDefaultNetTip.AutoSize = true;
            lblDefaultNetTip.BackColor = System.Drawing.Color.Transparent;
            lblDefaultNetTip.Location = new System.Drawing.Point(3, 3);
            lblDefaultNetTip.Margin = new System.Windows.Forms.Padding(3);
            lblDefaultNetTip.Name = "lblDefaultNetTip";
            lblDefaultNetTip.Size = new System.Drawing.Size(234, 21);
            lblDefaultNetTip.TabIndex = 13;
            lblDefaultNetTip.Text = "激活过程中请保持网络连接正常";
            // 
            // btnExit_2
            // 
            btnExit_2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnExit_2.Location = new System.Drawing.Point(3, 39);
            btnExit_2.Name = "btnExit_2";
            btnExit_2.Size = new System.Drawing.Size(85, 28);
            btnExit_2.TabIndex = 11;
            btnExit_2.Text = "退出";
            btnExit_2.UseVisualStyleBackColor = true;
            btnExit_2.Click += btnExit_Click;
            // 
            // btnAutoActiveSure
            // 
            btnAutoActiveSure.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnAutoActiveSure.Location = new System.Drawing.Point(700, 39);
            btnAutoActiveSure.Name = "btnAutoActiveSure";
            btnAutoActiveSure.Size = new System.Drawing.Size(85, 28);
            btnAutoActiveSure.TabIndex = 12;
            btnAutoActiveSure.Text = "确定";
            btnAutoActiveSure.UseVisualStyleBackColor = true;
            btnAutoActiveSure.Click += btnAutoActiveSure_Click;
            // 
            // ManualActivePage
            // 
            ManualActivePage.BackColor = System.Drawing.Color.Transparent;
            ManualActivePage.Controls.Add(tableLayoutPanel10);
            ManualActivePage.Location = new System.Drawing.Point(0, 27);
            ManualActivePage.Name = "ManualActivePage";
            ManualActivePage.Padding = new System.Windows.Forms.Padding(3);
            ManualActivePage.Size = new System.Drawing.Size(800, 591);
            ManualActivePage.TabIndex = 2;
            ManualActivePage.Text = "手动激活第1页";
            // 
            // tableLayoutPanel10
            // 
            tableLayoutPanel10.AutoSize = true;
            tableLayoutPanel10.ColumnCount = 1;
            tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel10.Controls.Add(tableLayoutPanel12, 0, 2);
            tableLayoutPanel10.Controls.Add(tableLayoutPanel11, 0, 0);
            tableLayoutPanel10.Controls.Add(tableLayoutPanel13, 0, 1);
            tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel10.Location = new System.Drawing.Point(3, 3);
            tableLayoutPanel10.Name = "tableLayoutPanel10";
            tableLayoutPanel10.RowCount = 3;
            tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel10.Size = new System.Drawing.Size(794, 585);
            tableLayoutPanel10.TabIndex = 15;
            // 
            // tableLayoutPanel12
            // 
            tableLayoutPanel12.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            tableLayoutPanel12.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel12.ColumnCount = 2;
            tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel12.Controls.Add(btnExit_3, 0, 1);
            tableLayoutPanel12.Controls.Add(btnManualActivateSure1, 1, 1);
            tableLayoutPanel12.Location = new System.Drawing.Point(3, 512);
            tableLayoutPanel12.Name = "tableLayoutPanel12";
            tableLayoutPanel12.RowCount = 2;
            tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel12.Size = new System.Drawing.Size(788, 70);
            tableLayoutPanel12.TabIndex = 6;
            // 
            // btnExit_3
            // 
            btnExit_3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnExit_3.Location = new System.Drawing.Point(3, 39);
            btnExit_3.Name = "btnExit_3";
            btnExit_3.Size = new System.Drawing.Size(85, 28);
            btnExit_3.TabIndex = 11;
            btnExit_3.Text = "退出";
            btnExit_3.UseVisualStyleBackColor = true;
            btnExit_3.Click += btnExit_Click;
            // 
            // btnManualActivateSure1
            // 
            btnManualActivateSure1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnManualActivateSure1.Location = new System.Drawing.Point(700, 39);
            btnManualActivateSure1.Name = "btnManualActivateSure1";
            btnManualActivateSure1.Size = new System.Drawing.Size(85, 28);
            btnManualActivateSure1.TabIndex = 12;
            btnManualActivateSure1.Text = "激活";
            btnManualActivateSure1.UseVisualStyleBackColor = true;
            btnManualActivateSure1.Click += btnManualActiveSure_Click;
            // 
            // tableLayoutPanel11
            // 
            tableLayoutPanel11.ColumnCount = 1;
            tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel11.Controls.Add(flowLayoutPanel5, 0, 1);
            tableLayoutPanel11.Controls.Add(flowLayoutPanel6, 0, 0);
            tableLayoutPanel11.Location = new System.Drawing.Point(3, 3);
            tableLayoutPanel11.Name = "tableLayoutPanel11";
            tableLayoutPanel11.RowCount = 2;
            tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel11.Size = new System.Drawing.Size(788, 75);
            tableLayoutPanel11.TabIndex = 5;
            // 
            // flowLayoutPanel5
            // 
            flowLayoutPanel5.Controls.Add(lblNextActivateTime_3);
            flowLayoutPanel5.Controls.Add(label18);
            flowLayoutPanel5.Controls.Add(txtNextActiveTime_3);
            flowLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            flowLayoutPanel5.Location = new System.Drawing.Point(3, 43);
            flowLayoutPanel5.Name = "flowLayoutPanel5";
            flowLayoutPanel5.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            flowLayoutPanel5.Size = new System.Drawing.Size(782, 29);
            flowLayoutPanel5.TabIndex = 2;
            // 
            // lblNextActivateTime_3
            // 
            lblNextActivateTime_3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblNextActivateTime_3.AutoSize = true;
            lblNextActivateTime_3.Location = new System.Drawing.Point(3, 4);
            lblNextActivateTime_3.Name = "lblNextActivateTime_3";
            lblNextActivateTime_3.Size = new System.Drawing.Size(154, 21);
            lblNextActivateTime_3.TabIndex = 0;
            lblNextActivateTime_3.Text = "距离下次激活时间：";
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new System.Drawing.Point(163, 4);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(0, 21);
            label18.TabIndex = 1;
            // 
            // txtNextActiveTime_3
            // 
            txtNextActiveTime_3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            txtNextActiveTime_3.AutoSize = true;
            txtNextActiveTime_3.Location = new System.Drawing.Point(169, 4);
            txtNextActiveTime_3.Name = "txtNextActiveTime_3";
            txtNextActiveTime_3.Size = new System.Drawing.Size(49, 21);
            txtNextActiveTime_3.TabIndex = 3;
            txtNextActiveTime_3.Text = "30 天";
            // 
            // flowLayoutPanel6
            // 
            flowLayoutPanel6.Controls.Add(lblAccount_3);
            flowLayoutPanel6.Controls.Add(txtAccount_3);
            flowLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            flowLayoutPanel6.Location = new System.Drawing.Point(3, 3);
            flowLayoutPanel6.Name = "flowLayoutPanel6";
            flowLayoutPanel6.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            flowLayoutPanel6.Size = new System.Drawing.Size(782, 34);
            flowLayoutPanel6.TabIndex = 1;
            // 
            // lblAccount_3
            // 
            lblAccount_3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblAccount_3.AutoSize = true;
            lblAccount_3.Location = new System.Drawing.Point(3, 7);
            lblAccount_3.Name = "lblAccount_3";
            lblAccount_3.Size = new System.Drawing.Size(74, 21);
            lblAccount_3.TabIndex = 0;
            lblAccount_3.Text = "用户名：";
            // 
            // txtAccount_3
            // 
            txtAccount_3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            txtAccount_3.AutoSize = true;
            txtAccount_3.Location = new System.Drawing.Point(83, 7);
            txtAccount_3.Name = "txtAccount_3";
            txtAccount_3.Size = new System.Drawing.Size(170, 21);
            txtAccount_3.TabIndex = 2;
            txtAccount_3.Text = "示例经销商";
            // 
            // tableLayoutPanel13
            // 
            tableLayoutPanel13.ColumnCount = 1;
            tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel13.Controls.Add(lblManualActInputUserInfoTip, 0, 0);
            tableLayoutPanel13.Controls.Add(groupBox1, 0, 1);
            tableLayoutPanel13.Controls.Add(groupBox2, 0, 2);
            tableLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel13.Location = new System.Drawing.Point(3, 120);
            tableLayoutPanel13.Name = "tableLayoutPanel13";
            tableLayoutPanel13.RowCount = 3;
            tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            tableLayoutPanel13.Size = new System.Drawing.Size(788, 345);
            tableLayoutPanel13.TabIndex = 2;
            // 
            // lblManualActInputUserInfoTip
            // 
            lblManualActInputUserInfoTip.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblManualActInputUserInfoTip.AutoSize = true;
            lblManualActInputUserInfoTip.BackColor = System.Drawing.Color.Transparent;
            lblManualActInputUserInfoTip.Location = new System.Drawing.Point(3, 24);
            lblManualActInputUserInfoTip.Name = "lblManualActInputUserInfoTip";
            lblManualActInputUserInfoTip.Size = new System.Drawing.Size(782, 21);
            lblManualActInputUserInfoTip.TabIndex = 10;
            lblManualActInputUserInfoTip.Text = "请输入用户认证信息";
            lblManualActInputUserInfoTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(myTable2);
            groupBox1.Controls.Add(btnCreateActiveCode);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox1.Location = new System.Drawing.Point(3, 72);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(782, 132);
            groupBox1.TabIndex = 11;
            groupBox1.TabStop = false;
            // 
            // myTable2
            // 
            myTable2.Anchor = System.Windows.Forms.AnchorStyles.None;
            myTable2.AutoScroll = true;
            myTable2.AutoSize = true;
            myTable2.BackColor = System.Drawing.Color.FromArgb(240, 240, 212);
            myTable2.ColumnCount = 3;
            myTable2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            myTable2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            myTable2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            myTable2.Controls.Add(lblMaunalActTxtTipPwd, 1, 2);
            myTable2.Controls.Add(label25, 0, 2);
            myTable2.Controls.Add(lblManualActTxtTipAccount, 1, 1);
            myTable2.Controls.Add(label27, 0, 1);
            myTable2.Controls.Add(label28, 2, 0);
            myTable2.Controls.Add(label29, 1, 0);
            myTable2.Controls.Add(label30, 0, 0);
            myTable2.Controls.Add(txtManualActivateUserName, 2, 1);
            myTable2.Controls.Add(txtManualActivatePassword, 2, 2);
            myTable2.ExcessContextDisplay = VDS.Ctrls.ExcessContextDisplay.None;
            myTable2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
            myTable2.LastMultiIndex = -1;
            myTable2.Location = new System.Drawing.Point(87, 19);
            myTable2.Margin = new System.Windows.Forms.Padding(8);
            myTable2.MultiSelectEnable = false;
            myTable2.MyBackColorEvenRow = System.Drawing.Color.FromArgb(233, 230, 177);
            myTable2.MyBackColorHeader = System.Drawing.Color.FromArgb(203, 189, 128);
            myTable2.MyBackColorOddRow = System.Drawing.Color.White;
            myTable2.MyBackColorSelected = System.Drawing.Color.FromArgb(133, 121, 21);
            myTable2.MyRowHeight = 25;
            myTable2.MyShowBorder = true;
            myTable2.MyShowHeader = true;
            myTable2.MyShowSeperator = true;
            myTable2.Name = "myTable2";
            myTable2.RoundCornerBottom = true;
            myTable2.RoundCornerTop = true;
            myTable2.RowCount = 4;
            myTable2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            myTable2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            myTable2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            myTable2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            myTable2.SelectedIndex = -1;
            myTable2.SelectedIndexs = ((System.Collections.Generic.List<int>)(resources.GetObject("myTable2.SelectedIndexs")));
            myTable2.SelectEnable = false;
            myTable2.Size = new System.Drawing.Size(640, 78);
            myTable2.TabIndex = 1;
            // 
            // lblMaunalActTxtTipPwd
            // 
            lblMaunalActTxtTipPwd.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblMaunalActTxtTipPwd.AutoSize = true;
            lblMaunalActTxtTipPwd.BackColor = System.Drawing.Color.Transparent;
            lblMaunalActTxtTipPwd.Location = new System.Drawing.Point(203, 52);
            lblMaunalActTxtTipPwd.Name = "lblMaunalActTxtTipPwd";
            lblMaunalActTxtTipPwd.Size = new System.Drawing.Size(42, 21);
            lblMaunalActTxtTipPwd.TabIndex = 7;
            lblMaunalActTxtTipPwd.Text = "密码";
            // 
            // label25
            // 
            label25.Anchor = System.Windows.Forms.AnchorStyles.None;
            label25.AutoSize = true;
            label25.BackColor = System.Drawing.Color.Transparent;
            label25.Location = new System.Drawing.Point(54, 52);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(19, 21);
            label25.TabIndex = 6;
            label25.Text = "2";
            // 
            // lblManualActTxtTipAccount
            // 
            lblManualActTxtTipAccount.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblManualActTxtTipAccount.AutoSize = true;
            lblManualActTxtTipAccount.BackColor = System.Drawing.Color.Transparent;
            lblManualActTxtTipAccount.Location = new System.Drawing.Point(195, 27);
            lblManualActTxtTipAccount.Name = "lblManualActTxtTipAccount";
            lblManualActTxtTipAccount.Size = new System.Drawing.Size(58, 21);
            lblManualActTxtTipAccount.TabIndex = 4;
            lblManualActTxtTipAccount.Text = "用户名";
            // 
            // label27
            // 
            label27.Anchor = System.Windows.Forms.AnchorStyles.None;
            label27.AutoSize = true;
            label27.BackColor = System.Drawing.Color.Transparent;
            label27.Location = new System.Drawing.Point(54, 27);
            label27.Name = "label27";
            label27.Size = new System.Drawing.Size(19, 21);
            label27.TabIndex = 3;
            label27.Text = "1";
            // 
            // label28
            // 
            label28.Anchor = System.Windows.Forms.AnchorStyles.None;
            label28.AutoSize = true;
            label28.BackColor = System.Drawing.Color.Transparent;
            label28.ForeColor = System.Drawing.Color.White;
            label28.Location = new System.Drawing.Point(453, 2);
            label28.Name = "label28";
            label28.Size = new System.Drawing.Size(53, 21);
            label28.TabIndex = 2;
            label28.Text = "Value";
            // 
            // label29
            // 
            label29.Anchor = System.Windows.Forms.AnchorStyles.None;
            label29.AutoSize = true;
            label29.BackColor = System.Drawing.Color.Transparent;
            label29.ForeColor = System.Drawing.Color.White;
            label29.Location = new System.Drawing.Point(199, 2);
            label29.Name = "label29";
            label29.Size = new System.Drawing.Size(50, 21);
            label29.TabIndex = 1;
            label29.Text = "Lable";
            // 
            // label30
            // 
            label30.Anchor = System.Windows.Forms.AnchorStyles.None;
            label30.AutoSize = true;
            label30.BackColor = System.Drawing.Color.Transparent;
            label30.ForeColor = System.Drawing.Color.White;
            label30.Location = new System.Drawing.Point(44, 2);
            label30.Name = "label30";
            label30.Size = new System.Drawing.Size(40, 21);
            label30.TabIndex = 0;
            label30.Text = "NO.";
            // 
            // txtManualActivateUserName
            // 
            txtManualActivateUserName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtManualActivateUserName.Dock = System.Windows.Forms.DockStyle.Fill;
            txtManualActivateUserName.ExcludeChars = "IO";
            txtManualActivateUserName.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
            txtManualActivateUserName.Location = new System.Drawing.Point(320, 26);
            txtManualActivateUserName.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            txtManualActivateUserName.MaxLength = 9;
            txtManualActivateUserName.Name = "txtManualActivateUserName";
            txtManualActivateUserName.RegexChars = "^[0-9a-zA-Z]+$";
            txtManualActivateUserName.Size = new System.Drawing.Size(320, 23);
            txtManualActivateUserName.TabIndex = 10;
            // 
            // txtManualActivatePassword
            // 
            txtManualActivatePassword.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtManualActivatePassword.Dock = System.Windows.Forms.DockStyle.Fill;
            txtManualActivatePassword.ExcludeChars = "IO";
            txtManualActivatePassword.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
            txtManualActivatePassword.Location = new System.Drawing.Point(320, 52);
            txtManualActivatePassword.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            txtManualActivatePassword.MaxLength = 8;
            txtManualActivatePassword.Name = "txtManualActivatePassword";
            txtManualActivatePassword.PasswordChar = '*';
            txtManualActivatePassword.RegexChars = "^[0-9a-zA-Z]+$";
            txtManualActivatePassword.Size = new System.Drawing.Size(320, 23);
            txtManualActivatePassword.TabIndex = 11;
            txtManualActivatePassword.UseSystemPasswordChar = true;
            // 
            // btnCreateActiveCode
            // 
            btnCreateActiveCode.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
            btnCreateActiveCode.Location = new System.Drawing.Point(583, 99);
            btnCreateActiveCode.Name = "btnCreateActiveCode";
            btnCreateActiveCode.Size = new System.Drawing.Size(144, 29);
            btnCreateActiveCode.TabIndex = 10;
            btnCreateActiveCode.Text = "生成请求码";
            btnCreateActiveCode.UseVisualStyleBackColor = true;
            btnCreateActiveCode.Click += btnCreateActiveCode_Click;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(btnCheckRCAndAC);
            groupBox2.Controls.Add(myTable3);
            groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox2.Location = new System.Drawing.Point(3, 210);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(782, 132);
            groupBox2.TabIndex = 12;
            groupBox2.TabStop = false;
            // 
            // btnCheckRCAndAC
            // 
            btnCheckRCAndAC.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
            btnCheckRCAndAC.Location = new System.Drawing.Point(583, 97);
            btnCheckRCAndAC.Name = "btnCheckRCAndAC";
            btnCheckRCAndAC.Size = new System.Drawing.Size(144, 29);
            btnCheckRCAndAC.TabIndex = 11;
            btnCheckRCAndAC.Text = "校验";
            btnCheckRCAndAC.UseVisualStyleBackColor = true;
            btnCheckRCAndAC.Click += btnCheckRCAndAC_Click;
            // 
            // myTable3
            // 
            myTable3.Anchor = System.Windows.Forms.AnchorStyles.None;
            myTable3.AutoScroll = true;
            myTable3.AutoSize = true;
            myTable3.BackColor = System.Drawing.Color.FromArgb(240, 240, 212);
            myTable3.ColumnCount = 3;
            myTable3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            myTable3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            myTable3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            myTable3.Controls.Add(lblManualRequestCode, 1, 1);
            myTable3.Controls.Add(label4, 0, 1);
            myTable3.Controls.Add(label5, 2, 0);
            myTable3.Controls.Add(label7, 1, 0);
            myTable3.Controls.Add(label8, 0, 0);
            myTable3.Controls.Add(label2, 0, 2);
            myTable3.Controls.Add(txtAuthorizationCode, 2, 2);
            myTable3.Controls.Add(lblManualAuthorizationCode, 1, 2);
            myTable3.Controls.Add(txtActiveCode, 2, 1);
            myTable3.ExcessContextDisplay = VDS.Ctrls.ExcessContextDisplay.None;
            myTable3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
            myTable3.LastMultiIndex = -1;
            myTable3.Location = new System.Drawing.Point(87, 21);
            myTable3.Margin = new System.Windows.Forms.Padding(8);
            myTable3.MultiSelectEnable = false;
            myTable3.MyBackColorEvenRow = System.Drawing.Color.FromArgb(233, 230, 177);
            myTable3.MyBackColorHeader = System.Drawing.Color.FromArgb(203, 189, 128);
            myTable3.MyBackColorOddRow = System.Drawing.Color.White;
            myTable3.MyBackColorSelected = System.Drawing.Color.FromArgb(133, 121, 21);
            myTable3.MyRowHeight = 25;
            myTable3.MyShowBorder = true;
            myTable3.MyShowHeader = true;
            myTable3.MyShowSeperator = true;
            myTable3.Name = "myTable3";
            myTable3.RoundCornerBottom = true;
            myTable3.RoundCornerTop = true;
            myTable3.RowCount = 3;
            myTable3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            myTable3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            myTable3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            myTable3.SelectedIndex = -1;
            myTable3.SelectedIndexs = ((System.Collections.Generic.List<int>)(resources.GetObject("myTable3.SelectedIndexs")));
            myTable3.SelectEnable = false;
            myTable3.Size = new System.Drawing.Size(640, 75);
            myTable3.TabIndex = 2;
            // 
            // lblManualRequestCode
            // 
            lblManualRequestCode.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblManualRequestCode.AutoSize = true;
            lblManualRequestCode.BackColor = System.Drawing.Color.Transparent;
            lblManualRequestCode.Location = new System.Drawing.Point(195, 27);
            lblManualRequestCode.Name = "lblManualRequestCode";
            lblManualRequestCode.Size = new System.Drawing.Size(58, 21);
            lblManualRequestCode.TabIndex = 4;
            lblManualRequestCode.Text = "请求码";
            // 
            // label4
            // 
            label4.Anchor = System.Windows.Forms.AnchorStyles.None;
            label4.AutoSize = true;
            label4.BackColor = System.Drawing.Color.Transparent;
            label4.Location = new System.Drawing.Point(54, 27);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(19, 21);
            label4.TabIndex = 3;
            label4.Text = "3";
            // 
            // label5
            // 
            label5.Anchor = System.Windows.Forms.AnchorStyles.None;
            label5.AutoSize = true;
            label5.BackColor = System.Drawing.Color.Transparent;
            label5.ForeColor = System.Drawing.Color.White;
            label5.Location = new System.Drawing.Point(453, 2);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(53, 21);
            label5.TabIndex = 2;
            label5.Text = "Value";
            // 
            // label7
            // 
            label7.Anchor = System.Windows.Forms.AnchorStyles.None;
            label7.AutoSize = true;
            label7.BackColor = System.Drawing.Color.Transparent;
            label7.ForeColor = System.Drawing.Color.White;
            label7.Location = new System.Drawing.Point(199, 2);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(50, 21);
            label7.TabIndex = 1;
            label7.Text = "Lable";
            // 
            // label8
            // 
            label8.Anchor = System.Windows.Forms.AnchorStyles.None;
            label8.AutoSize = true;
            label8.BackColor = System.Drawing.Color.Transparent;
            label8.ForeColor = System.Drawing.Color.White;
            label8.Location = new System.Drawing.Point(44, 2);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(40, 21);
            label8.TabIndex = 0;
            label8.Text = "NO.";
            // 
            // label2
            // 
            label2.Anchor = System.Windows.Forms.AnchorStyles.None;
            label2.AutoSize = true;
            label2.BackColor = System.Drawing.Color.Transparent;
            label2.Location = new System.Drawing.Point(54, 52);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(19, 21);
            label2.TabIndex = 6;
            label2.Text = "4";
            // 
            // txtAuthorizationCode
            // 
            txtAuthorizationCode.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            txtAuthorizationCode.Dock = System.Windows.Forms.DockStyle.Fill;
            txtAuthorizationCode.ExcludeChars = "IO";
            txtAuthorizationCode.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
            txtAuthorizationCode.Location = new System.Drawing.Point(320, 50);
            txtAuthorizationCode.Margin = new System.Windows.Forms.Padding(0);
            txtAuthorizationCode.Mask = ">AAAAA-AAAAA-AAAAA-AAAAA-AAAAA-AAAAA";
            txtAuthorizationCode.Name = "txtAuthorizationCode";
            txtAuthorizationCode.PromptChar = ' ';
            txtAuthorizationCode.Size = new System.Drawing.Size(320, 23);
            txtAuthorizationCode.TabIndex = 9;
            txtAuthorizationCode.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            // 
            // lblManualAuthorizationCode
            // 
            lblManualAuthorizationCode.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblManualAuthorizationCode.AutoSize = true;
            lblManualAuthorizationCode.BackColor = System.Drawing.Color.Transparent;
            lblManualAuthorizationCode.Location = new System.Drawing.Point(195, 52);
            lblManualAuthorizationCode.Name = "lblManualAuthorizationCode";
            lblManualAuthorizationCode.Size = new System.Drawing.Size(58, 21);
            lblManualAuthorizationCode.TabIndex = 7;
            lblManualAuthorizationCode.Text = "授权码";
            // 
            // txtActiveCode
            // 
            txtActiveCode.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            txtActiveCode.Dock = System.Windows.Forms.DockStyle.Fill;
            txtActiveCode.ExcludeChars = "IO";
            txtActiveCode.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
            txtActiveCode.Location = new System.Drawing.Point(320, 25);
            txtActiveCode.Margin = new System.Windows.Forms.Padding(0);
            txtActiveCode.Mask = ">AAAAA-AAAAA-AAAAA-AAAAA-AAAAA-AAAAA";
            txtActiveCode.Name = "txtActiveCode";
            txtActiveCode.PromptChar = ' ';
            txtActiveCode.Size = new System.Drawing.Size(320, 23);
            txtActiveCode.TabIndex = 10;
            txtActiveCode.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            // 
            // VDS2ActivateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = VDS.Properties.Resources.Dlg857X688;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(857, 688);
            this.Controls.Add(tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "VDS2ActivateForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ActivateForm";
            this.Load += new System.EventHandler(Activate_Load);
            flowLayoutPanel10.ResumeLayout(false);
            flowLayoutPanel10.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            MainTabCtrl.ResumeLayout(false);
            DefaultPage.ResumeLayout(false);
            DefaultPage.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            flowLayoutPanel3.ResumeLayout(false);
            flowLayoutPanel3.PerformLayout();
            flowLayoutPanel2.ResumeLayout(false);
            flowLayoutPanel2.PerformLayout();
            tableLayoutPanel5.ResumeLayout(false);
            tableLayoutPanel6.ResumeLayout(false);
            tableLayoutPanel6.PerformLayout();
            AutoActivePage.ResumeLayout(false);
            AutoActivePage.PerformLayout();
            tableLayoutPanel7.ResumeLayout(false);
            tableLayoutPanel8.ResumeLayout(false);
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            flowLayoutPanel4.ResumeLayout(false);
            flowLayoutPanel4.PerformLayout();
            tableLayoutPanel15.ResumeLayout(false);
            tableLayoutPanel15.PerformLayout();
            myTable1.ResumeLayout(false);
            myTable1.PerformLayout();
            tableLayoutPanel9.ResumeLayout(false);
            tableLayoutPanel9.PerformLayout();
            ManualActivePage.ResumeLayout(false);
            ManualActivePage.PerformLayout();
            tableLayoutPanel10.ResumeLayout(false);
            tableLayoutPanel12.ResumeLayout(false);
            tableLayoutPanel11.ResumeLayout(false);
            flowLayoutPanel5.ResumeLayout(false);
            flowLayoutPanel5.PerformLayout();
            flowLayoutPanel6.ResumeLayout(false);
            flowLayoutPanel6.PerformLayout();
            tableLayoutPanel13.ResumeLayout(false);
            tableLayoutPanel13.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            myTable2.ResumeLayout(false);
            myTable2.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            myTable3.ResumeLayout(false);
            myTable3.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
