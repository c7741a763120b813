/*
 * Runs a vehicle key-matching page where the Read, Add, Disable and Activate buttons each branch
 * on VDSCenter.Vehicle.InternalModel to a model-specific routine. The button handlers start a
 * StrongLogManager session, then switch myTabControl1 to a sub-page. The setCommonInfo helpers
 * reset the wizard buttons and tabs through ThreadSafetyUIHelper, and some of them close the log
 * session. Add and disable work runs on foreground threads registered in VDSCore.ListThread. Reads
 * fill myTableTable with one two-column row per key slot. _bcmFamily is set in KeyRead or
 * KeyActivate and is later read by KeyAdd, KeyDisable and the table sizing code. ImmoStep sends a
 * BCM/EMS immobiliser sync request through the GALBERA middleware.
 */
using DevExpress.Utils;
using MessagePool.Model;
using Newtonsoft.Json.Linq;
using GALBERA.DataTypes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Ctrls;
using VDS.Dico;
using VDS.LogComponent;
using VDS.Units;
using VDS.Utils;

namespace VDS.Pages_Shortcut
{
  public partial class KeyMatch : BaseUserControl
  {
    /// <summary>
    /// Sets the controls directly rather than through ThreadSafetyUIHelper, so it must run on the
    /// UI thread; Cleanup calls it. Unlike setCommonInfo it leaves the log session open.
    /// </summary>
    private void GotoStartup()
    {
      this.vdsButtonDeleteNext.Text = VdsString.GetVdsString(268U);
      this.vdsButtonAddKeyNext.Text = VdsString.GetVdsString(268U);
      this.vdsButtonDeleteNext.Visible = true;
      this.vdsButtonDeleteExit.Visible = true;
      this.vdsButtonAddKeyNext.Visible = true;
      this.vdsButtonAddKeyExit.Visible = true;
      this.myTabControl2.SelectTab("tabPageDelete1");
      this.myTabControl3.SelectTab("tabPageAddKey1");
      this.myTabControl1.SelectTab("tabPageMain");
    }

    /// <summary>
    /// Performs the same reset as GotoStartup but through the thread-safe helpers, so worker
    /// threads can call it. It then closes the log session with false, whereas a finished read in
    /// FillReadResult passes true.
    /// </summary>
    private void setCommonInfo()
    {
      ThreadSafetyUIHelper.ChangeControlText(this.vdsButtonDeleteNext, VdsString.GetVdsString(268U));
      ThreadSafetyUIHelper.ChangeControlText(this.vdsButtonAddKeyNext, VdsString.GetVdsString(268U));
      ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonDeleteNext, true);
      ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonDeleteExit, true);
      ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonAddKeyNext, true);
      ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonAddKeyExit, true);
      ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControl2, "tabPageDelete1");
      ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControl3, "tabPageAddKey1");
      ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControl1, "tabPageMain");
      VDSCore.StrongLogManager.StopLog(false);
    }

    /// <summary>
    /// Disables Next while the Save and Export code buttons are shown, and clears both radio-button
    /// choices so no earlier selection carries over.
    /// </summary>
    private void setCodesInfo()
    {
      ThreadSafetyUIHelper.ChangeControlEnable(this.vdsButtonAddKeyNext, false);
      ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonAddKeyNext, true);
      ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonAddKeyExit, true);
      ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonSaveCodes, true);
      ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonExportCodes, true);
      this.SetRBApplyAgainChecked(false);
      this.SetRBAuthorizeAgainChecked(false);
    }

    /// <summary>
    /// Jumps the add-key wizard straight to tabPageAddKey6 with Next re-enabled and relabelled with
    /// string 24, rather than the string 268 used by the other resets.
    /// </summary>
    private void setCommonInfo2()
    {
      ThreadSafetyUIHelper.ChangeControlText(this.vdsButtonAddKeyNext, VdsString.GetVdsString(24U));
      ThreadSafetyUIHelper.ChangeControlEnable(this.vdsButtonAddKeyNext, true);
      ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonAddKeyExit, true);
      ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControl3, "tabPageAddKey6");
    }

    /// <summary>
    /// Performs the full reset and then calls UILogicOfProgramAndCode(true). The add, disable and
    /// activate handlers pass false to that helper when they leave the main tab.
    /// </summary>
    private void setCommonInfoWithTabLogic()
    {
      ThreadSafetyUIHelper.ChangeControlText(this.vdsButtonAddKeyNext, VdsString.GetVdsString(268U));
      ThreadSafetyUIHelper.ChangeControlEnable(this.vdsButtonAddKeyNext, true);
      ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonAddKeyNext, true);
      ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonAddKeyExit, true);
      ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControl2, "tabPageDelete1");
      ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControl3, "tabPageAddKey1");
      ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControl1, "tabPageMain");
      TabLogicJumpHelper.UILogicOfProgramAndCode(true);
      VDSCore.StrongLogManager.StopLog(false);
    }

    private void btnKeyAdd_Click(object sender, EventArgs e)
    {
      this.addact = false;
      if (VDSCenter.Vehicle.InternalModel == "BP11")
      {
        // Add mode always clears addact; for BP11 it also swaps in its own step texts. btnKeyActive_Click
        // sets addact to true and replaces the same labels with the activation texts.
        this.lblAddTip1.Text = VdsString.GetVdsString(296U) + Environment.NewLine + VdsString.GetVdsString(1224U) + Environment.NewLine + VdsString.GetVdsString(1225U) + Environment.NewLine + VdsString.GetVdsString(1226U);
        this.label1.Text = VdsString.GetVdsString(1235U);
        this.lblTipAddTip4.Text = VdsString.GetVdsString(1229U);
        this.lblAddTip5.Text = VdsString.GetVdsString(1230U);
        this.lblAddTip6.Text = VdsString.GetVdsString(840U);
      }
      // The log session starts here and stays open until a reset helper or FillReadResult stops
      // it. Save and Export stay hidden until setCodesInfo shows them at the codes stage.
      VDSCore.StrongLogManager.StartLog(FunctionType.KeyAdd, this.btnKeyAdd.Text);
      this.vdsButtonSaveCodes.Visible = false;
      this.vdsButtonExportCodes.Visible = false;
      this.vdsButtonAddKeyNext.Enabled = true;
      this.vdsButtonAddKeyNext.Visible = true;
      this.vdsButtonAddKeyExit.Visible = true;
      this.vdsButtonAddKeyExit.Enabled = true;
      this.myTabControl1.SelectTab("tabPageAddKey");
      // Passing false here pairs with the true passed when tab index 0 is reselected in
      // myTabControl1_SelectedIndexChanged or reset by setCommonInfoWithTabLogic.
      TabLogicJumpHelper.UILogicOfProgramAndCode(false);
    }

    private void btnKeyDisable_Click(object sender, EventArgs e)
    {
      // Unlike Add and Activate, this handler changes no labels and no wizard buttons; it only
      // logs, hands off tab logic and shows the delete page.
      VDSCore.StrongLogManager.StartLog(FunctionType.KeyDisable, this.btnKeyDisable.Text);
      TabLogicJumpHelper.UILogicOfProgramAndCode(false);
      this.myTabControl1.SelectTab("tabPageDeleteKey");
    }

    private void myTabControl1_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Only a return to the first page (index 0) restores the program-and-code tab logic; moves
      // between other pages change nothing.
      if (this.myTabControl1.SelectedIndex != 0)
        return;
      TabLogicJumpHelper.UILogicOfProgramAndCode(true);
    }

    /// <summary>
    /// Builds placeholder rows numbered from 1 to nKeyNum. For example, nKeyNum 3 gives rows "1#",
    /// "2#" and "3#", each followed by string 269 in the first column and "--/--/--" in the second.
    /// A value of 0 or less leaves the table empty, which is the case for MG3SW.
    /// </summary>
    private void ResetKeyMatchPage(int nKeyNum)
    {
      List<TableItem> tableItemList = new List<TableItem>();
      for (int index = 1; index <= nKeyNum; ++index)
      {
        TableItem tableItem = new TableItem(2);
        tableItem.TextAlign = ContentAlignment.MiddleCenter;
        tableItem.setText(0, index.ToString() + "#" + VdsString.GetVdsString(269U));
        tableItem.setText(1, "--/--/--");
        tableItemList.Add(tableItem);
      }
      this.myTableTable.setItems(tableItemList);
    }

    private void myTableTable_VisibleChanged(object sender, EventArgs e)
    {
      if (VDSCenter.Vehicle == null)
        return;
      // Read is switched off for ZP11, AP12 and AP11, matching the early return in KeyRead for the
      // same three models.
      if (VDSCenter.Vehicle.InternalModel == "ZP11" || VDSCenter.Vehicle.InternalModel == "AP12" || VDSCenter.Vehicle.InternalModel == "AP11")
        this.btnKeyRead.Enabled = false;
      else
        this.btnKeyRead.Enabled = true;
      // Placeholders are drawn only when no model's state list holds read results and KeyStart
      // returns true, so a table that already shows a read is not overwritten when it becomes
      // visible again.
      if (this._stateListForBP12.Count != 0 || KeyMatch.stateListForZP11.Count != 0 || KeyMatch.stateListForAP12.Count != 0 || !this.KeyStart())
        return;
      ReprogrammingInfoHelpler.GetKeyMatchInfo(this._bcmFamily);
      int nKeyNum = 8;
      switch (VDSCenter.Vehicle.InternalModel)
      {
        case "AP11":
        case "AP12":
        case "EP11":
        case "IS12_18T":
        case "ZP11":
        case "ZP11EU":
        case "ZP11MY13":
          nKeyNum = 5;
          break;
        case "AS21":
          nKeyNum = 4;
          break;
        case "BP11":
        case "MG708":
        case "MG709":
        case "MG7L":
          nKeyNum = 10;
          break;
        case "BP12":
        case "BP13":
        case "IP21MCE":
        case "IP22EU":
        case "IP22EUD":
        case "IP24":
        case "IP2XM2":
        case "IP2X_TT":
        case "IP2XMY13":
          nKeyNum = 8;
          break;
        case "MG3SW":
          nKeyNum = 0;
          break;
        // Models not listed above use the configured KeyNumbers when a BCM family is known and
        // that value is nonzero. Otherwise string 714 is shown and the count stays at 8. The model
        // list here differs from Cleanup's: for example, EP11 gets 5 here but falls to the default
        // branch in Cleanup.
        default:
          if (this._bcmFamily != null && this._bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.KeyNumbers != 0)
          {
            nKeyNum = this._bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.KeyNumbers;
            break;
          }
          MessageBox.Show(VdsString.GetVdsString(714U));
          break;
      }
      this.ResetKeyMatchPage(nKeyNum);
    }

    private void btnKeyRead_Click(object sender, EventArgs e)
    {
      VDSCore.StrongLogManager.StartLog(FunctionType.KeyRead, this.btnKeyRead.Text);
      // KeyRead runs synchronously on the UI thread. Add and Disable are locked for that time and
      // unlocked in finally, so they come back even if KeyRead throws.
      try
      {
        ThreadSafetyUIHelper.ChangeControlEnable(this.btnKeyDisable, false);
        ThreadSafetyUIHelper.ChangeControlEnable(this.btnKeyAdd, false);
        this.KeyRead();
      }
      finally
      {
        ThreadSafetyUIHelper.ChangeControlEnable(this.btnKeyDisable, true);
        ThreadSafetyUIHelper.ChangeControlEnable(this.btnKeyAdd, true);
      }
    }

    private void KeyReadForBP12()
    {
      // The list is cleared first so a repeated read does not append a second set of rows.
      // myTableTable_VisibleChanged also treats a non-empty list as "results present".
      this._stateListForBP12.Clear();
      int CrntSession;
      this.getOldKeysForBP12(out CrntSession);
      // A session value of 1 from getOldKeysForBP12, or a nonzero value from readKeyIDForBP12,
      // sends the flow to Go27Fmain instead of building rows.
      if (CrntSession == 1)
        this.Go27Fmain();
      else if (this.KeyMatchFamily == "BCM")
      {
        this.readKeyIDForBP12(out CrntSession);
        if (CrntSession != 0)
        {
          this.Go27Fmain();
        }
        else
        {
          // Builds 8 slots. For example, if _oldKeysForBP12 contains "3" and g_KeyIDForBP12 is
          // "3", row 3 reads "3#<269>,<271>/<272>/" followed by g_activeStateForBP12. A slot that
          // is paired but not current ends in "/--/--". An unpaired slot is "n#<269>,--/--/--".
          // The comma splits each row into its two columns in FillReadResult.
          for (int index = 1; index < 9; ++index)
          {
            string stateLine = "#" + VdsString.GetVdsString(269U);
            if (this._oldKeysForBP12.Contains(index.ToString()))
            {
              string pairedPrefix = index.ToString() + stateLine + "," + VdsString.GetVdsString(271U) + "/";
              stateLine = !(this.g_KeyIDForBP12 == index.ToString()) ? pairedPrefix + "--/--" : pairedPrefix + VdsString.GetVdsString(272U) + "/" + this.g_activeStateForBP12;
            }
            else
              stateLine = index.ToString() + stateLine + ",--/--/--";
            this._stateListForBP12.Add(stateLine);
          }
          this.FillReadResult(this._stateListForBP12);
        }
      }
      else
      {
        // Non-BCM families get 10 slots checked against _oldKeysForBP11 and CURRENTKEYID, and the
        // third field is always "--". The rows still go into _stateListForBP12.
        for (int index = 1; index < 11; ++index)
        {
          string stateLine = "#" + VdsString.GetVdsString(269U);
          if (this._oldKeysForBP11.Contains(index.ToString()))
          {
            string pairedPrefix = index.ToString() + stateLine + "," + VdsString.GetVdsString(271U) + "/";
            stateLine = !(index.ToString() == this.CURRENTKEYID) ? pairedPrefix + "--/--" : pairedPrefix + VdsString.GetVdsString(272U) + "/--";
          }
          else
            stateLine = index.ToString() + stateLine + ",--/--/--";
          this._stateListForBP12.Add(stateLine);
        }
        this.FillReadResult(this._stateListForBP12);
      }
    }

    /// <summary>
    /// Splits each entry on commas and shows the first part in column 0 and the second in column 1.
    /// For example, "2#x,--/--/--" becomes "2#x" and "--/--/--". Any further parts are dropped, and
    /// an entry with no comma throws on columns[1]. The method then closes the log session as
    /// completed.
    /// </summary>
    public void FillReadResult(List<string> info)
    {
      List<TableItem> tableItemList = new List<TableItem>();
      foreach (string entry in info)
      {
        TableItem tableItem = new TableItem(2);
        tableItem.TextAlign = ContentAlignment.MiddleCenter;
        string[] columns = entry.Split(',');
        tableItem.setText(0, columns[0]);
        tableItem.setText(1, columns[1]);
        tableItemList.Add(tableItem);
      }
      this.myTableTable.setItems(tableItemList);
      VDSCore.StrongLogManager.StopLog(true);
    }

    private void btnKeyActive_Click(object sender, EventArgs e)
    {
      // Resets the add-key wizard to its first step before relabelling it, because Activate reuses
      // the add-key pages. KeyMatch_VisibleChanged enables this button only when KeyMatchFamily is
      // "GIM".
      ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControl3, "tabPageAddKey1");
      this.addact = true;
      this.label1.Text = VdsString.GetVdsString(2630U);
      this.lblTipAddTip4.Text = VdsString.GetVdsString(2631U);
      this.lblAddTip5.Text = VdsString.GetVdsString(2632U);
      this.lblAddTip6.Text = VdsString.GetVdsString(2633U);
      this.lblAddTip1.Text = VdsString.GetVdsString(2634U) + Environment.NewLine + VdsString.GetVdsString(2635U) + Environment.NewLine + VdsString.GetVdsString(1225U) + Environment.NewLine + VdsString.GetVdsString(1226U);
      VDSCore.StrongLogManager.StartLog(FunctionType.KeyActive, this.btnKeyActive.Text);
      this.vdsButtonSaveCodes.Visible = false;
      this.vdsButtonExportCodes.Visible = false;
      this.vdsButtonAddKeyNext.Enabled = true;
      this.vdsButtonAddKeyNext.Visible = true;
      this.vdsButtonAddKeyExit.Visible = true;
      this.vdsButtonAddKeyExit.Enabled = true;
      this.myTabControl1.SelectTab("tabPageAddKey");
      TabLogicJumpHelper.UILogicOfProgramAndCode(false);
    }

    public void KeyRead()
    {
      try
      {
        // Resolves the family named by KeyMatchFamily. If it has no action ECU, the user is asked
        // to pick one. The read ends silently when no family, no ECU or no key-match info is
        // available.
        this._bcmFamily = VDSCenter.Vehicle[this.KeyMatchFamily];
        if (this._bcmFamily == null)
          return;
        if (this._bcmFamily.ActionEcu == null)
          this._bcmFamily.ActionEcu = this._bcmFamily.SelectECUByUser();
        if (this._bcmFamily.ActionEcu == null || this._bcmFamily.ProgrammingInfo.ECUKeyMatchInfo == null)
          return;
        // ZP11, AP12 and AP11 return here without reading, in line with the Read button being
        // disabled for them.
        if (VDSCenter.Vehicle.InternalModel == "ZP11" || VDSCenter.Vehicle.InternalModel == "AP12" || VDSCenter.Vehicle.InternalModel == "AP11")
          return;
        switch (VDSCenter.Vehicle.InternalModel)
        {
          case "AP11":
          case "IS12_18T":
            this.KeyReadForAP11();
            break;
          case "AP12":
            this.KeyReadForAP12();
            break;
          case "AS21":
            this.KeyReadForAS21();
            break;
          case "BP11":
          case "BP12":
          case "BP13":
          case "MG708":
          case "MG709":
          case "MG7L":
            this.KeyReadForBP12();
            break;
          case "EP11":
            this.KeyReadForEP11();
            break;
          case "IP21MCE":
          case "IP24":
          case "IP2XM2":
          case "IP2XMY13":
          case "IP2X_TT":
            this.KeyReadForIP21MCE();
            break;
          case "IP22EU":
          case "IP22EUD":
            this.KeyReadForIP22EU();
            break;
          case "ZP11":
          case "ZP11EU":
          case "ZP11MY13":
            this.KeyReadForZP11();
            break;
          // An unlisted model is routed by the configured ProcessFlow. "FlowA" gets its own
          // reader, any other non-empty value shows a fixed message, and an empty value shows
          // string 714.
          default:
            if (this._bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.ProcessFlow != "")
            {
              if (this._bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.ProcessFlow == "FlowA")
              {
                this.KeyReadForFlowA();
                break;
              }
              MessageBox.Show("与配置相对应的方法未定义");
              break;
            }
            MessageBox.Show(VdsString.GetVdsString(714U));
            break;
        }
      }
      catch (NegativeResponseException)
      {
        this.Go27Fmain();
      }
    }

    public void KeyActivate()
    {
      // Uses the same family and ECU resolution as KeyRead, and also stores the result in
      // _bcmFamily for later use.
      this._bcmFamily = VDSCenter.Vehicle[this.KeyMatchFamily];
      if (this._bcmFamily == null)
        return;
      if (this._bcmFamily.ActionEcu == null)
        this._bcmFamily.ActionEcu = this._bcmFamily.SelectECUByUser();
      if (this._bcmFamily.ActionEcu == null || this._bcmFamily.ProgrammingInfo.ECUKeyMatchInfo == null)
        return;
      switch (VDSCenter.Vehicle.InternalModel)
      {
        case "BP11":
        case "BP12":
        case "BP13":
        case "MG708":
        case "MG709":
        case "MG7L":
        case "ZP11":
          break;
        default:
          MessageBox.Show(VdsString.GetVdsString(714U));
          break;
      }
    }

    public void KeyAdd()
    {
      // Does not resolve _bcmFamily itself. Its default branch reads _bcmFamily.ProgrammingInfo,
      // so KeyRead or KeyActivate must have set it first.
      switch (VDSCenter.Vehicle.InternalModel)
      {
        case "AP11":
        case "IS12_18T":
          this.GotoKeyAddForAP11();
          break;
        case "AP12":
          this.GotoKeyAddForAP12();
          break;
        case "AS21":
          this.GotoKeyAddForAS21();
          break;
        case "BP11":
        case "BP12":
        case "BP13":
        case "MG708":
        case "MG709":
        case "MG7L":
          this.GotoKeyAddForBP13();
          break;
        case "EP11":
          this.GotoKeyAddForEP11();
          break;
        case "IP21MCE":
        case "IP24":
        case "IP2XM2":
        case "IP2XMY13":
        case "IP2X_TT":
          this.GotoKeyAddForIP21MCE();
          break;
        case "IP22EU":
        case "IP22EUD":
          this.GotoKeyAddForIP22EU();
          break;
        case "ZP11":
        case "ZP11EU":
        case "ZP11MY13":
          this.GotoKeyAddForZP11();
          break;
        default:
          if (this._bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.ProcessFlow != "")
          {
            if (this._bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.ProcessFlow == "FlowA")
            {
              this.GotoKeyAddForFlowA();
              break;
            }
            MessageBox.Show("与配置相对应的方法未定义");
            break;
          }
          MessageBox.Show(VdsString.GetVdsString(714U));
          break;
      }
    }

    public void KeyDisable()
    {
      // The grouping differs from KeyAdd: ZP11 goes with AP11 and AP12 to the AP11 disable
      // routine, and IS12_18T goes to the AP12 one. The default branch likewise relies on
      // _bcmFamily being set.
      switch (VDSCenter.Vehicle.InternalModel)
      {
        case "AP11":
        case "AP12":
        case "ZP11":
          this.GotoKeyDisableForAP11();
          break;
        case "IS12_18T":
          this.GotoKeyDisableForAP12();
          break;
        case "AS21":
          this.GotoKeyDisableForAS21();
          break;
        case "BP11":
        case "BP12":
        case "BP13":
        case "MG708":
        case "MG709":
        case "MG7L":
          this.GotoKeyDisableForBP13();
          break;
        case "EP11":
          this.GotoKeyDisableForEP11();
          break;
        case "IP21MCE":
        case "IP24":
        case "IP2XM2":
        case "IP2XMY13":
        case "IP2X_TT":
          this.GotoKeyDisableForIP21MCE();
          break;
        case "IP22EU":
        case "IP22EUD":
          this.GotoKeyDisableForIP22EU();
          break;
        case "ZP11EU":
        case "ZP11MY13":
          this.GotoKeyDisableForZP11();
          break;
        default:
          if (this._bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.ProcessFlow != "")
          {
            if (this._bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.ProcessFlow == "FlowA")
            {
              this.GotoKeyDisableForFlowA();
              break;
            }
            MessageBox.Show("与配置相对应的方法未定义");
            break;
          }
          MessageBox.Show(VdsString.GetVdsString(714U));
          break;
      }
    }

    /// <summary>
    /// Each Goto helper runs its routine on a new foreground thread (IsBackground false keeps the
    /// process alive until the thread ends). It adds the thread to VDSCore.ListThread after
    /// starting it. The routines therefore touch controls only through ThreadSafetyUIHelper-style
    /// calls such as the setCommonInfo helpers.
    /// </summary>
    private void GotoKeyDisableForBP13()
    {
      Thread thread = new Thread(new ThreadStart(this.KeyDisableForBP13Main));
      thread.IsBackground = false;
      thread.Start();
      VDSCore.ListThread.Add(thread);
    }

    private void GotoKeyAddForBP13()
    {
      Thread thread = new Thread(new ThreadStart(this.KeyAddForBP13));
      thread.IsBackground = false;
      thread.Start();
      VDSCore.ListThread.Add(thread);
    }

    private void GotoKeyDisableForZP11()
    {
      Thread thread = new Thread(new ThreadStart(this.KeyDisableForZP11));
      thread.IsBackground = false;
      thread.Start();
      VDSCore.ListThread.Add(thread);
    }

    private void GotoKeyAddForZP11()
    {
      Thread thread = new Thread(new ThreadStart(this.KeyAddForZP11));
      thread.IsBackground = false;
      thread.Start();
      VDSCore.ListThread.Add(thread);
    }

    private void GotoKeyDisableForFlowA()
    {
      Thread thread = new Thread(new ThreadStart(this.KeyDisableForFlowA));
      thread.IsBackground = false;
      thread.Start();
      VDSCore.ListThread.Add(thread);
    }

    private void GotoKeyAddForFlowA()
    {
      Thread thread = new Thread(new ThreadStart(this.KeyAddForFlowA));
      thread.IsBackground = false;
      thread.Start();
      VDSCore.ListThread.Add(thread);
    }

    private void GotoKeyDisableForEP11()
    {
      Thread thread = new Thread(new ThreadStart(this.KeyDisableForEP11));
      thread.IsBackground = false;
      thread.Start();
      VDSCore.ListThread.Add(thread);
    }

    private void GotoKeyAddForEP11()
    {
      Thread thread = new Thread(new ThreadStart(this.KeyAddForEP11));
      thread.IsBackground = false;
      thread.Start();
      VDSCore.ListThread.Add(thread);
    }

    private void GotoKeyDisableForIP21MCE()
    {
      Thread thread = new Thread(new ThreadStart(this.KeyDisableForIP21MCEMain));
      thread.IsBackground = false;
      thread.Start();
      VDSCore.ListThread.Add(thread);
    }

    private void GotoKeyAddForIP21MCE()
    {
      Thread thread = new Thread(new ThreadStart(this.KeyAddForIP21MCE));
      thread.IsBackground = false;
      thread.Start();
      VDSCore.ListThread.Add(thread);
    }

    /// <summary>
    /// Uses the same foreground-thread pattern for the AS21 add routine. KeyDisable has no matching
    /// AS21 Goto helper here; it calls GotoKeyDisableForAS21 directly.
    /// </summary>
    private void GotoKeyAddForAS21()
    {
      Thread thread = new Thread(new ThreadStart(this.KeyAddForAS21));
      thread.IsBackground = false;
      thread.Start();
      VDSCore.ListThread.Add(thread);
    }

    private void KeyMatch_VisibleChanged(object sender, EventArgs e)
    {
      if (VDSCenter.Vehicle != null && VDSCenter.Vehicle.InternalModel != null)
      {
        // Activate is offered only for the "GIM" key-match family. For every other family it is
        // turned off each time the page becomes visible.
        if (this.KeyMatchFamily == "GIM")
          this.btnKeyActive.Enabled = true;
        else
          this.btnKeyActive.Enabled = false;
      }
      // MG3SW disables all four actions, which matches the zero key slots the table code gives
      // that model.
      if (VDSCenter.Vehicle != null && VDSCenter.Vehicle.InternalModel != null && VDSCenter.Vehicle.InternalModel == "MG3SW")
      {
        this.btnKeyActive.Enabled = false;
        this.btnKeyAdd.Enabled = false;
        this.btnKeyDisable.Enabled = false;
        this.btnKeyRead.Enabled = false;
      }
      // Sets the header item size of all three tab controls to 0 by 1, so page changes in this
      // class come from the SelectTab calls rather than from user clicks on tabs.
      Size size = new Size(0, 1);
      this.myTabControl1.ItemSize = size;
      this.myTabControl2.ItemSize = size;
      this.myTabControl3.ItemSize = size;
      // Only EP11 replaces the first add tip with its own three-line text, and the third line
      // carries the "2." prefix.
      if (VDSCenter.Vehicle == null || !(VDSCenter.Vehicle.InternalModel == "EP11"))
        return;
      StringBuilder stringBuilder = new StringBuilder();
      stringBuilder.AppendLine(VdsString.GetVdsString(1223U));
      stringBuilder.AppendLine(VdsString.GetVdsString(1224U));
      stringBuilder.AppendLine("2." + VdsString.GetVdsString(2089U));
      this.lblAddTip1.Text = stringBuilder.ToString();
    }

    public void Cleanup()
    {
      // GotoStartup sets controls directly, so Cleanup has to run on the UI thread. The applied
      // and authorised code boxes are emptied before the placeholder table is redrawn.
      this.GotoStartup();
      this.txtApplyCodes.Clear();
      this.txtAuthorizeCodes.Clear();
      int nKeyNum = 8;
      if (VDSCenter.Vehicle != null)
      {
        switch (VDSCenter.Vehicle.InternalModel)
        {
          case "AP11":
          case "AP12":
          case "ZP11":
          case "ZP11EU":
          case "IS12_18T":
            nKeyNum = 5;
            break;
          case "AS21":
            nKeyNum = 4;
            break;
          case "BP11":
          case "MG708":
          case "MG709":
          case "MG7L":
            nKeyNum = 10;
            break;
          case "BP12":
          case "BP13":
          case "IP22EU":
          case "IP22EUD":
            nKeyNum = 8;
            break;
          case "MG3SW":
            nKeyNum = 0;
            break;
          // Unlike the visibility handler, this default branch keeps 8 silently when no configured
          // KeyNumbers exists, instead of showing string 714.
          default:
            if (this._bcmFamily != null && this._bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.KeyNumbers != 0)
            {
              nKeyNum = this._bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.KeyNumbers;
              break;
            }
            break;
        }
      }
      this.ResetKeyMatchPage(nKeyNum);
    }

    private void KeyMatch_Load(object sender, EventArgs e)
    {
    }

    private bool checkPEPS()
    {
      FeatureKeyParser featureKeyParser = new FeatureKeyParser(VDSCenter.Vehicle.FK, VDSCenter.Vehicle.DisplayModel);
      return true;
    }

    private bool ImmoStep(
      Family emsFamily,
      Family bcmFamily,
      ECU emsECU,
      ECU bcmECU,
      string pin,
      ImmoType immoType,
      ECUSAConf conf,
      out bool result_temp,
      out int needToMainFrom)
    {
      // The raw-data log path is OverallDirectory plus a file name built from the model, VIN and
      // current time, ending in "_IMMO_Slice.log". It is formatted through DateTime.ToString with
      // the model and VIN inside the format string.
      string strRawdataFilePath = VDSCore.OverallDirectory + string.Format("\\{0}", DateTime.Now.ToString(VDSCenter.Vehicle.InternalModel + "_" + VDSCenter.Vehicle.VIN + "_yyyyMMddHHmmss") + "_IMMO_Slice.log");
      // Both out values get defaults first, so callers see 0 and false when the middleware result
      // passes the check.
      needToMainFrom = 0;
      result_temp = false;
      bool synced = false;
      GALBERAImmoSyncConf galberaImmoSyncConf = new GALBERAImmoSyncConf();
      galberaImmoSyncConf.strRawdataFilePath = strRawdataFilePath;
      galberaImmoSyncConf.BCM = new GALBERAImmoECUConf();
      galberaImmoSyncConf.EMS = new GALBERAImmoECUConf();
      galberaImmoSyncConf.BCM.FamilyTar = bcmFamily.Name;
      galberaImmoSyncConf.BCM.NameTar = bcmECU.Name;
      // BCM and EMS receive the same PIN, _vin and FK. Only the security-access config differs:
      // the BCM side takes the bcmSAConf field and the EMS side takes the conf parameter.
      galberaImmoSyncConf.BCM.PINTar = pin;
      galberaImmoSyncConf.BCM.VINTar = this._vin;
      galberaImmoSyncConf.BCM.FKTar = VDSCenter.Vehicle.FK;
      galberaImmoSyncConf.BCM.SAConf = this.bcmSAConf;
      galberaImmoSyncConf.EMS.FamilyTar = emsFamily.Name;
      galberaImmoSyncConf.EMS.NameTar = emsECU.Name;
      galberaImmoSyncConf.EMS.PINTar = pin;
      galberaImmoSyncConf.EMS.VINTar = this._vin;
      galberaImmoSyncConf.EMS.FKTar = VDSCenter.Vehicle.FK;
      galberaImmoSyncConf.EMS.SAConf = conf;
      galberaImmoSyncConf.ImmoValue = immoType;
      VDSCore.StrongLogManager.AppendRawData("FFFFFFFF", "FFFFFFFF", new string[1]
      {
        galberaImmoSyncConf.strRawdataFilePath
      });
      GALBERAResult galberaResult = VDSCore.MiddleWare.GALBERAImmoSync(galberaImmoSyncConf);
      // When CheckResultIMMO rejects the result, result_temp is set true, the method returns
      // false, and needToMainFrom holds whatever the check reported. When the check passes,
      // success means galberaResult equals 0.
      if (!MiddleWareHelper.CheckResultIMMO(galberaResult, galberaImmoSyncConf.BCM.NameTar + "|" + galberaImmoSyncConf.EMS.NameTar, out needToMainFrom))
      {
        result_temp = true;
        synced = false;
      }
      else
        synced = galberaResult.galberaResult == 0;
      return synced;
    }

    private bool ImmoStepForAS21(
      Family emsFamily,
      Family bcmFamily,
      ECU emsECU,
      ECU bcmECU,
      string pin,
      ImmoType immoType,
      ECUSAConf conf)
    {
      bool result_temp;
      int NeetToMainFromLabel;
      // Discards the needToMainFrom value. The method returns true only when the result check
      // passed and the middleware reported 0.
      bool synced = this.ImmoStep(emsFamily, bcmFamily, emsECU, bcmECU, pin, immoType, conf, out result_temp, out NeetToMainFromLabel);
      if (result_temp)
        return false;
      return synced;
    }
  }
}
