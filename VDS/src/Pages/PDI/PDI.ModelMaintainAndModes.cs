/*
 * Runs PDI-page vehicle procedures over the middleware and reports their outcome as a bool or as
 * CommandResults integers. CheckOnOff reads a BCM data value and tests bits chosen by vehicle
 * model. The Maintain_* methods run a routine on the IPK family, and the ChangeMode_* methods run
 * a routine on the BCM family with a caller-supplied mode suffix. Each procedure takes the
 * family's ActionEcu, asking the user only when none is stored, then opens a transaction, may
 * unlock security with a SecurityProperty, sends hex requests, compares reply prefixes and ends
 * the transaction. PDI_VisibleChanged resets the tab controls and lays out the menu buttons per
 * model, and m_iDTCStep decides what the DTC exit button does.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;


using VDS.Ctrls;
using VDS.Dico;
using VDS.Print;
using VDS.Common.Forms;

using VDS.Units;
using VDS.Utils;
using VDS.Services;

using VDSImpl.Com.VMDS;
using VDSImpl.Com.VMDS.GALBERA;

namespace VDS.Pages.PDI
{
  public partial class PDI: BaseUserControl 	// VDS.Common.Forms.BaseUserControl
  {
    /// <summary>
    /// Returns true when the BCM check passes or has nothing to check, and false when no ECU is
    /// chosen, the transaction or read fails, or the checked bits are wrong. Only one model branch
    /// runs. ZP11, ZP11EU and ZP11MY13 read "22D003" and need bits 0 and 1. AP12 and AP11 send the
    /// same request and need bit 1. Every other model reads "22D001" and needs the upper nibble to
    /// be 3.
    /// </summary>
    public bool CheckOnOff()
    {
      bool result = true;

      VDS.Units.Family family = VDS.Utils.VDSCenter.Vehicle["BCM"];
      // The user is asked only while the family has no ActionEcu; the choice is stored on the
      // family, so later calls on it skip the prompt.
      if (family.ActionEcu == null)
      {
        family.ActionEcu = family.SelectECUByUser();
      }
      if (family.ActionEcu != null)
      {
        try
        {
          global::GALBERAResult beginResult = VDS.Utils.VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);
          // A non-null return from CommonCheckResult is taken as failure: the DTC flow moves to
          // step 3, shows the failure tab with text 711, disables Exit and relabels Next. The
          // finally block still ends the transaction.
          if (VDS.Utils.MiddleWareHelper.CommonCheckResult(beginResult, family.ActionEcu.Name) != null)
          {
            m_iDTCStep = 3;
            result = false;
            labelDTCFailed.Text = VDS.Dico.VdsString.GetVdsString(711);
            tabControlDTC.SelectTab("tabPageDTC3");
            this.btnDTCExit.Enabled = false;
            this.btnDTCNext.Text = VDS.Dico.VdsString.GetVdsString(24);
            return result;
          }

          #region 本来这段工作，只是BCM启动时候的诊断，用于检测
          // Each model branch returns, so the "22D001" read further down runs only for models that
          // none of these branches match.
          if (VDS.Utils.VDSCenter.Vehicle.InternalModel.ToString() == "ZP11"
            || VDS.Utils.VDSCenter.Vehicle.InternalModel.ToString() == "ZP11EU"
            || VDS.Utils.VDSCenter.Vehicle.InternalModel.ToString() == "ZP11MY13")
          {
            global::GALBERAHexaResult resultBcmDTC = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(
            family.Name, family.ActionEcu.Name, "22D003", false);
            if (VDS.Utils.MiddleWareHelper.CommonCheckHexaResult(resultBcmDTC, family.ActionEcu.Name) != null)
            {
              m_iDTCStep = 3;
              result = false;
              labelDTCFailed.Text = VDS.Dico.VdsString.GetVdsString(711);
              tabControlDTC.SelectTab("tabPageDTC3");
              this.btnDTCExit.Enabled = false;
              this.btnDTCNext.Text = VDS.Dico.VdsString.GetVdsString(24);
              return result;
            }
            // When galberaResult is non-zero, no bits are tested. The result stays true and no
            // message is shown.
            if (resultBcmDTC.galberaResult == 0 && resultBcmDTC.hexaString.Length >= 8)
            {
              // Characters 6 and 7 are parsed as one hex byte, and the length check keeps them in
              // range. Example: "03" gives 3 & 0x03 == 0x03, so the check passes; "02" gives 2 &
              // 0x03 = 2, so message 1262 is shown and false is returned.
              int newError = Convert.ToInt32(resultBcmDTC.hexaString.Substring(6, 2), 16);
              if ((newError & 0x03) != 0x03)
              {
                // This bit failure only shows a message and returns false; unlike the read-failure
                // path, it leaves the DTC step and tabs unchanged.
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(1262));
                result = false;
              }
            }

            return result;
          }
          #endregion 本来这段工作，只是BCM启动时候的诊断，用于检测

          #region 本来这段工作，只是BCM启动时候的诊断，用于检测
          if (VDS.Utils.VDSCenter.Vehicle.InternalModel.ToString() == "AP12")
          {
            global::GALBERAHexaResult resultBcmDTC = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(
              family.Name, family.ActionEcu.Name, "22D003", false);
            // No CommonCheckHexaResult call is made here, so a failed or null read leaves result
            // true and the method returns true with no message.
            if (resultBcmDTC.galberaResult == 0 && resultBcmDTC.hexaString != null && resultBcmDTC.hexaString.Length >= 8)
            {
              int newError = Convert.ToInt32(resultBcmDTC.hexaString.Substring(6, 2), 16);
              // Only bit 1 is required. Example: "02" and "03" pass, while "01" gives 0x01 & 0x02
              // = 0 and fails.
              if (( newError & 0x02 ) != 0x02)
              {
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(1262));
                result = false;
              }
            }

            return result;
          }
          #endregion 本来这段工作，只是BCM启动时候的诊断，用于检测

          #region 本来这段工作，只是BCM启动时候的诊断，用于检测
          // Same procedure and bit test as the AP12 branch above.
          if (VDS.Utils.VDSCenter.Vehicle.InternalModel.ToString() == "AP11")
          {
            global::GALBERAHexaResult resultBcmDTC = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(
            family.Name, family.ActionEcu.Name, "22D003", false);
            if (resultBcmDTC.galberaResult == 0 && resultBcmDTC.hexaString != null && resultBcmDTC.hexaString.Length >= 8)
            {
              int newError = Convert.ToInt32(resultBcmDTC.hexaString.Substring(6, 2), 16);
              if ((newError & 0x02) != 0x02)
              {
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(1262));
                result = false;
              }
            }

            return result;
          }
          #endregion 本来这段工作，只是BCM启动时候的诊断，用于检测

          // Fallback for all remaining models; a non-null CommonCheckHexaResult leads to the same
          // step-3 failure display as the begin step.
          global::GALBERAHexaResult resultDTC = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(
            family.Name, family.ActionEcu.Name, "22D001", false);
          if (VDS.Utils.MiddleWareHelper.CommonCheckHexaResult(resultDTC, family.ActionEcu.Name) != null)
          {
            m_iDTCStep = 3;
            result = false;
            labelDTCFailed.Text = VDS.Dico.VdsString.GetVdsString(711);
            tabControlDTC.SelectTab("tabPageDTC3");
            this.btnDTCExit.Enabled = false;
            this.btnDTCNext.Text = VDS.Dico.VdsString.GetVdsString(24);
            return result;
          }

          if (resultDTC.galberaResult == 0 && resultDTC.hexaString.Length >= 8)
          {
            int newError = Convert.ToInt32(resultDTC.hexaString.Substring(6, 2), 16);
            // Only the upper nibble is compared, and the lower four bits never matter. Example:
            // "3A" gives 0x3A & 0xF0 = 0x30 and passes; "23" gives 0x20 and fails.
            if ((newError & 0xF0) != 0x30)
            {
              VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(1262));
              result = false;
            }
          }
        }
        finally
        {
          // Runs on every exit from the try block, including the early returns and any exception,
          // so the transaction opened above is ended here.
          VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
        }
      }
      else
      {
        // Reached only when no ECU was selected; no transaction is opened and the DTC page state
        // is left as it was.
        VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(1025));
        result = false;
      }

      return result;
    }

    /// <summary>
    /// Passes the result panel to PrintPanel.GetPanel; btnDTCExit_Click calls this only at DTC step
    /// 2.
    /// </summary>
    private void PrintResult()
    {
      VDS.Print.PrintPanel.GetPanel(this.myTableLayoutPanel17);
    }

    private void btnDTCExit_Click(object sender, System.EventArgs e)
    {
      // Step 2 prints. Any other step, including step 3 set by CheckOnOff on failure, goes back to
      // the startup page, although CheckOnOff also disables this button at step 3.
      if (2 == m_iDTCStep)
      {
        PrintResult();
      }
      else
      {
        GotoStartup();
      }
    }

    private void PDI_VisibleChanged(object sender, System.EventArgs e)
    {
      // Every show or hide of the control resets all four tab controls to their first page before
      // the buttons are laid out again.
      this.tabControlPDI.SelectTab(0);
      this.tabControlDTC.SelectTab(0);
      this.tabControlMaintain.SelectTab(0);
      this.tabControlPower.SelectTab(0);

      InVisilbeTab();
      // With no vehicle or no model, only the tab reset and the header shrinking happen, and the
      // button layout is left untouched.
      if (VDS.Utils.VDSCenter.Vehicle != null && VDS.Utils.VDSCenter.Vehicle.InternalModel != null)
      {
           // Each branch decides which menu buttons are visible and where they sit in column 0 of
           // tableLayoutPanel2; label4 always goes in row 0.
           if (VDS.Utils.VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDS.Utils.VDSCenter.Vehicle.InternalModel == "IP2XMY13")
        {
          btnMaintain.Visible = true;
          btnPowerMode.Visible = true;
          btnDTC.Visible = false;
          this.btnIPKStepoverMileage.Visible = false;
          this.tableLayoutPanel2.Controls.Add(this.label4, 0, 0);
          this.tableLayoutPanel2.Controls.Add(this.btnMaintain, 0, 1);
          this.tableLayoutPanel2.Controls.Add(this.btnPowerMode, 0, 2);
        }
        else if (VDS.Utils.VDSCenter.Vehicle.InternalModel == "EP11")
        {
          btnDTC.Visible = false;
          btnIPKStepoverMileage.Visible = false;
          btnMaintain.Visible = true;
          btnPowerMode.Visible = true;
          this.tableLayoutPanel2.Controls.Add(this.label4, 0, 0);
          this.tableLayoutPanel2.Controls.Add(this.btnMaintain, 0, 1);
          this.tableLayoutPanel2.Controls.Add(this.btnPowerMode, 0, 2);
          
        }
        else if (VDS.Utils.VDSCenter.Vehicle.InternalModel == "IP21" || VDS.Utils.VDSCenter.Vehicle.InternalModel == "IP22")
        {
          // This branch hides the DTC and stepover-mileage buttons but leaves the Maintain and
          // Power Mode visibility as already set.
          btnIPKStepoverMileage.Visible = false;
          btnDTC.Visible = false;
          this.tableLayoutPanel2.Controls.Add(this.label4, 0, 0);
          this.tableLayoutPanel2.Controls.Add(this.btnMaintain, 0, 1);
          this.tableLayoutPanel2.Controls.Add(this.btnPowerMode, 0, 2);
          
        }
        else if (VDS.Utils.VDSCenter.Vehicle.InternalModel == "IS12_18T")
        {
          // Power Mode is the only menu button placed for this model; Maintain is hidden.
          btnMaintain.Visible = false;
          btnPowerMode.Visible = true;
          btnDTC.Visible = false;
          this.btnIPKStepoverMileage.Visible = false;
          this.tableLayoutPanel2.Controls.Add(this.label4, 0, 0);
          this.tableLayoutPanel2.Controls.Add(this.btnPowerMode, 0, 1);
        }
        else if (VDS.Utils.VDSCenter.Vehicle.InternalModel == "IP22EU" || VDS.Utils.VDSCenter.Vehicle.InternalModel == "IP22EUD")
        {
          // Power Mode is placed above Maintain here, the reverse of the other branches, and
          // DynamicCreateUI_Pdi then adds extra buttons.
          btnMaintain.Visible = true;
          btnPowerMode.Visible = true;
          btnDTC.Visible = false;
          this.btnIPKStepoverMileage.Visible = false;
          this.tableLayoutPanel2.Controls.Add(this.label4, 0, 0);
          this.tableLayoutPanel2.Controls.Add(this.btnPowerMode, 0, 1);
          this.tableLayoutPanel2.Controls.Add(this.btnMaintain, 0, 2);
          DynamicCreateUI_Pdi();
        }
        else if (VDS.Utils.VDSCenter.Vehicle.InternalModel == "ZP11EU")
        {
          // This branch shows all three menu buttons and is also one of the two branches that add
          // the dynamic PDI buttons.
          btnMaintain.Visible = true;
          btnPowerMode.Visible = true;
          btnDTC.Visible = true;
          this.btnIPKStepoverMileage.Visible = false;
          this.tableLayoutPanel2.Controls.Add(this.label4, 0, 0);
          this.tableLayoutPanel2.Controls.Add(this.btnMaintain, 0, 1);
          this.tableLayoutPanel2.Controls.Add(this.btnPowerMode, 0, 2);
          this.tableLayoutPanel2.Controls.Add(this.btnDTC, 0, 3);
          DynamicCreateUI_Pdi();
        }
        else
        {
          // Default for any model not listed: Maintain, Power Mode and DTC go in rows 1 to 3.
          btnMaintain.Visible = true;
          btnPowerMode.Visible = true;
          btnDTC.Visible = true;
          this.btnIPKStepoverMileage.Visible = false;
          this.tableLayoutPanel2.Controls.Add(this.label4, 0, 0);
          this.tableLayoutPanel2.Controls.Add(this.btnMaintain, 0, 1);
          this.tableLayoutPanel2.Controls.Add(this.btnPowerMode, 0, 2);
          this.tableLayoutPanel2.Controls.Add(this.btnDTC, 0, 3);

       }
      }
    }

    /// <summary>
    /// Row count of tableLayoutPanel2 captured on the first DynamicCreateUI_Pdi call; -1 means it
    /// has not been captured yet.
    /// </summary>
    private int m_iPdiRowCount = -1;

    /// <summary>
    /// Adds the dynamic PDI buttons to tableLayoutPanel2, wired to btnMaintain_Click, then adds two
    /// rows, fixes the row heights and resizes the buttons.
    /// </summary>
    private void DynamicCreateUI_Pdi()
    {
      // Each call starts again from the panel's own rows, so the two rows are reserved once.
      if (m_iPdiRowCount < 0)
      {
        m_iPdiRowCount = tableLayoutPanel2.RowCount;
      }
      tableLayoutPanel2.RowCount = m_iPdiRowCount;
      invoker.AddComponent(tableLayoutPanel2, longButtonGroup1, new EventHandler(btnMaintain_Click), "PDI");
      // count is read after AddComponent, so it reflects the panel as that call leaves it.
      int count = tableLayoutPanel2.RowCount;
      tableLayoutPanel2.RowCount = count + 2;
      int ButtonHeight = 65;
      // Only the first count - 1 rows get the fixed height. Example: if count is 4, the panel gets
      // 6 rows and rows 0 to 2 are set to 65.
      for (int i = 0; i < count - 1; i++)
      {
        tableLayoutPanel2.RowStyles[i].Height = ButtonHeight;

      }
      // Buttons are 5 pixels shorter than their row, which gives 487 by 60 for rows of 65.
      Size ButtonSize = new Size(487, ButtonHeight - 5);
      invoker.ResizeButtons(ButtonSize);
    }


    private void InVisilbeTab()
    {
      // A 0 by 1 item size shrinks the tab headers of all four tab controls, so pages are
      // effectively switched only by the SelectTab calls in code.
      System.Drawing.Size voInvisibleTabSize = new System.Drawing.Size(0, 1);
      this.tabControlPDI.ItemSize = voInvisibleTabSize;
      this.tabControlDTC.ItemSize = voInvisibleTabSize;
      this.tabControlMaintain.ItemSize = voInvisibleTabSize;
      this.tabControlPower.ItemSize = voInvisibleTabSize;
    }

    #region Maintain
    /// <summary>
    /// Unlocks security on the IPK, starts routine "3101700B", then queries "3103700B" and maps the
    /// status byte to a result code. Every exit from the try block ends the transaction in finally.
    /// </summary>
    private int Maintain_AP12()
    {
      VDS.Units.Family family = VDS.Utils.VDSCenter.Vehicle["IPK"];
      if (family.ActionEcu == null)
      {
        family.ActionEcu = family.SelectECUByUser();
      }
      if (family.ActionEcu == null)
      {
        return (int)CommandResults.Failed;
      }
      try
      {
        global::GALBERAResult commonResult = VDS.Utils.VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, secck: true, iscom: false);
        if (commonResult.galberaResult != (int)EResult.Success)
        {
          return (int)CommandResults.Connect_Failed;
        }
        // The algorithm number is 35 only when the model is AP12 and 22 otherwise. The other
        // SecurityProperty fields in this document differ only in Name.
        int type = 22;

        if (VDSCenter.Vehicle.InternalModel == "AP12")
        {
          type = 35;
        }
        SecurityProperty sp = new SecurityProperty()
        {
          Name = "MaintainSP",
          Logic = true,
          SeedLength = 4,
          SendKey = "2702",
          ReqSeed = "2701",
          AlgorithmNum = type
        };
        // The property is set on the ECU before SetSeedKey uses it; a false return from SetSeedKey
        // ends the method with SetSK_Failed.
        family.ActionEcu.SetSecurityProperty(sp);
        if (!family.ActionEcu.SetSeedKey(sp))
        {
          return (int)CommandResults.SetSK_Failed;
        }

        global::GALBERAHexaResult resultBit = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101700B", iscom: false);
        // The reply must start with the request text with its first byte raised from 31 to 71. Any
        // other reply, or a middleware failure, gives Excure_Command_2102_Failed.
        if (resultBit.galberaResult != (int)EResult.Success || !resultBit.hexaString.StartsWith("7101700B"))
        {
          return (int)CommandResults.Excure_Command_2102_Failed;
        }

        global::GALBERAHexaResult resultState = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103700B", false);
        if (resultState.galberaResult != (int)EResult.Success || !resultState.hexaString.StartsWith("7103700B"))
        {
          VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
          return (int)CommandResults.Excure_Command_2101_Failed;
        }

        // Characters 8 and 9 after the echoed prefix are the status: "00" gives Success, "02"
        // gives Excure_Command_Timeout, "FF" gives Excure_Command_Excpetion, and anything else
        // gives Excure_Command_2101_Failed.
        switch (resultState.hexaString.Substring(8, 2))
        {
          case "00":
            VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            return (int)CommandResults.Success;
          case "02":
            VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            return (int)CommandResults.Excure_Command_Timeout;
          case "FF": //Exception
            VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            return (int)CommandResults.Excure_Command_Excpetion;
          default://Failed
            VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            return (int)CommandResults.Excure_Command_2101_Failed;
        }
      }
      catch (NegativeResponseException)
      {
        // Here a NegativeResponseException maps to Connect_Failed without showing its message,
        // unlike the other try-based methods.
        return (int)CommandResults.Connect_Failed;
      }
      finally
      {
        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
      }
    }

    /// <summary>
    /// This method has no try/finally, so each return after the transaction opens ends the
    /// transaction itself first. The steps run in order: session request "1003", seed-key unlock,
    /// routine start "3101AF00", and a status query only after an exact start reply.
    /// </summary>
    private int Maintain_IP21MCE()
    {
      VDS.Units.Family family = VDS.Utils.VDSCenter.Vehicle["IPK"];
      if (family.ActionEcu == null)
      {
        family.ActionEcu = family.SelectECUByUser();
      }
      if (family.ActionEcu == null)
      {
        return (int)CommandResults.Failed;
      }

      global::GALBERAResult result = VDS.Utils.VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);
      if (result.galberaResult != (int)EResult.Success)
      {
        return (int)CommandResults.Connect_Failed;
      }

      global::GALBERAHexaResult sessionresult = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "1003", iscom: false);
      if (sessionresult.galberaResult != (int)EResult.Success)
      {
        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
        return (int)CommandResults.Connect_Failed;
      }
      // A reply starting with "7F" is treated as a negative response and reported as
      // Session_NegativeResponse.
      if (sessionresult.hexaString.StartsWith("7F"))
      {
        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
        return (int)CommandResults.Session_NegativeResponse;
      }

      int type = 22;

      // The algorithm number is 65 for IP21MCE and IP2XMY13 and 22 for every other model.
      if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
      {
        type = 65;
      }

      SecurityProperty sp = new SecurityProperty()
      {
        Name = "MaintainSP",
        Logic = true,
        SeedLength = 4,
        SendKey = "2702",
        ReqSeed = "2701",
        AlgorithmNum = type
      };
      family.ActionEcu.SetSecurityProperty(sp);
      // Like the other Maintain methods, this one unlocks through SetSeedKey on the ECU instead of
      // the SAICSKValidate retry loop used by the ChangeMode methods.
      if (!family.ActionEcu.SetSeedKey(sp))
      {
        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
        return (int)CommandResults.SetSK_Failed;
      }

      global::GALBERAHexaResult resultBit = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101AF00", false);
      // The empty reply is checked before galberaResult, so it is reported as MiddleWare_Not_Response
      // and not as Connect_Failed.
      if (resultBit.hexaString == "")
      {
        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
        return (int)CommandResults.MiddleWare_Not_Response;
      }
      if (resultBit.galberaResult != (int)EResult.Success)
      {
        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
        return (int)CommandResults.Connect_Failed;
      }
      if (resultBit.hexaString.StartsWith("7F"))
      {
        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
        return (int)CommandResults.Session_NegativeResponse;
      }
      // Only an exact "7101AF00" reply leads to the status query. Any other non-empty reply that
      // is not "7F"-prefixed and has a successful galberaResult falls to the else branch and is
      // reported as Success.
      if (resultBit.hexaString == "7101AF00")
      {
        global::GALBERAHexaResult resultState = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103AF00", false);
        if (resultState.hexaString == "")
        {
          VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
          return (int)CommandResults.MiddleWare_Not_Response;
        }
        if (resultState.galberaResult != (int)EResult.Success)
        {
          VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
          return (int)CommandResults.Connect_Failed;
        }
        // Cases are tested in order: exact "7103AF0000" is Success, a "7F" prefix is
        // Session_NegativeResponse, any reply starting "7103AF0002" is Excure_Command_Timeout, and
        // exact "7103AF00FF" is Excure_Command_Excpetion. Example: "7103AF0001" matches none of
        // these and gives Excure_Command_Failed.
        switch (resultState.hexaString)
        {
          case "7103AF0000":
            VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            return (int)CommandResults.Success;
          case string hexa when hexa.StartsWith("7F"):
            VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            return (int)CommandResults.Session_NegativeResponse;
          case string hexa when hexa.StartsWith("7103AF0002"):
            VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            return (int)CommandResults.Excure_Command_Timeout;
          case "7103AF00FF":
            VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            return (int)CommandResults.Excure_Command_Excpetion;
          default:
            VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            return (int)CommandResults.Excure_Command_Failed;
        }
      }
      else
      {
        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
        return (int)CommandResults.Success;
      }
    }

    #endregion

    #region ChangeMode
    /// <summary>
    /// Starts routine "3101700A" on the BCM with changeMode appended, so changeMode "01" sends
    /// "3101700A01", then queries "3103700A". Success needs both replies to start with their echoed
    /// prefixes; the status byte after the state prefix is not inspected.
    /// </summary>
    private int ChangeMode_AP12(string changeMode)
    {
      VDS.Units.Family family = VDS.Utils.VDSCenter.Vehicle["BCM"];
      if (family.ActionEcu == null)
      {
        family.ActionEcu = family.SelectECUByUser();
      }
      if (family.ActionEcu == null)
      {
        return (int)CommandResults.Failed;
      }
      try
      {
        global::GALBERAResult commonResult = VDS.Utils.VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false);
        if (commonResult.galberaResult != (int)EResult.Success)
        {
          return (int)CommandResults.Connect_Failed;
        }

        // The algorithm number is 35 only for AP12 and 19 otherwise.
        int type = 19;
        if (VDSCenter.Vehicle.InternalModel == "AP12")
        {
          type = 35;
        }

        SecurityProperty sp = new SecurityProperty()
        {
          Name = "PDITransportSP",
          Logic = true,
          SeedLength = 4,
          SendKey = "2702",
          ReqSeed = "2701",
          AlgorithmNum = type
        };
        // SAICSKValidate receives only sp.Name, not sp itself; the property is set on the ECU just
        // before the loop.
        family.ActionEcu.SetSecurityProperty(sp);

        bool flagSk = false;
        // Makes up to three validation attempts with a 501 ms pause after each failure, including
        // the last one. A full failure therefore waits about 1.5 s before ShowMes and
        // SetSK_Failed.
        for (int i = 0; i < 3; i++)
        {
          flagSk = VDS.Utils.VDSCore.MiddleWare.SAICSKValidate(family.Name, family.ActionEcu.Name, sp.Name).galberaResult == (int)EResult.Success;
          if (flagSk)
            break;
          Thread.Sleep(501);


        }
        if (!flagSk)
        {
          VDS.Utils.MiddleWareHelper.ShowMes();
          return (int)CommandResults.SetSK_Failed;
        }

        global::GALBERAHexaResult resultChangMode = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, string.Format("3101700A{0}", changeMode), iscom: false);
        if (resultChangMode.galberaResult != (int)EResult.Success || !resultChangMode.hexaString.StartsWith("7101700A"))
        {
          return (int)CommandResults.Excure_Command_2102_Failed;
        }

        global::GALBERAHexaResult resultState = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, string.Format("3103700A"), iscom: false);
        if (resultState.galberaResult != (int)EResult.Success || !resultState.hexaString.StartsWith("7103700A"))
        {
          return (int)CommandResults.Excure_Command_2101_Failed;
        }

      }
      catch (NegativeResponseException ex)
      {
        // Any NegativeResponseException inside the try shows its message and maps to
        // Connect_Failed; finally still ends the transaction.
        VDSCore.ShowVDSMessageBox(ex.Message);
        return (int)CommandResults.Connect_Failed;
      }
      finally
      {
        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
      }

      return (int)CommandResults.Success;
    }

    /// <summary>
    /// Same unlock and routine start as Maintain_AP12 but with no state query, so a reply starting
    /// "7101700B" is enough for Success.
    /// </summary>
    private int Maintain_AP11()
    {
      VDS.Units.Family family = VDS.Utils.VDSCenter.Vehicle["IPK"];
      if (family.ActionEcu == null)
      {
        family.ActionEcu = family.SelectECUByUser();
      }
      if (family.ActionEcu == null)
      {
        return (int)CommandResults.Failed;
      }
      try
      {
        global::GALBERAResult commonResult = VDS.Utils.VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, secck: true, iscom: false);
        if (commonResult.galberaResult != (int)EResult.Success)
        {
          return (int)CommandResults.Connect_Failed;
        }
        int type = 22;
        // The algorithm number is 35 only for AP11 and 22 otherwise.
        if (VDSCenter.Vehicle.InternalModel == "AP11")
        {
          type = 35;
        }
        SecurityProperty sp = new SecurityProperty()
        {
          Name = "MaintainSP",
          Logic = true,
          SeedLength = 4,
          SendKey = "2702",
          ReqSeed = "2701",
          AlgorithmNum = type
        };
        family.ActionEcu.SetSecurityProperty(sp);
        if (!family.ActionEcu.SetSeedKey(sp))
        {
          return (int)CommandResults.SetSK_Failed;
        }
        global::GALBERAHexaResult result;
        result = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101700B", iscom: false);
        if (result.galberaResult != (int)EResult.Success || !result.hexaString.StartsWith("7101700B"))
        {
          return (int)CommandResults.Excure_Command_2102_Failed;
        }
        return (int)CommandResults.Success;
      }
      catch (NegativeResponseException ex)
      {
        VDSCore.ShowVDSMessageBox(ex.Message);
        return (int)CommandResults.Connect_Failed;
      }
      finally
      {
        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
      }
    }

    /// <summary>
    /// Same as ChangeMode_AP12 but with no state query, so Success needs only the start reply to
    /// begin with "7101700A".
    /// </summary>
    private int ChangeMode_AP11(string changeMode)
    {
      VDS.Units.Family family = VDS.Utils.VDSCenter.Vehicle["BCM"];
      if (family.ActionEcu == null)
      {
        family.ActionEcu = family.SelectECUByUser();
      }
      if (family.ActionEcu == null)
      {
        return (int)CommandResults.Failed;
      }
      try
      {
        global::GALBERAResult commonResult = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false);
        if (commonResult.galberaResult != (int)EResult.Success)
        {
          return (int)CommandResults.Connect_Failed;
        }
        int type = 19;
        // The algorithm number is 35 for AP11 and IS12_18T and 19 otherwise.
        if (VDSCenter.Vehicle.InternalModel == "AP11" || VDSCenter.Vehicle.InternalModel == "IS12_18T")
        {
          type = 35;
        }
        SecurityProperty sp = new SecurityProperty()
        {
          Name = "PDITransportSP",
          Logic = true,
          SeedLength = 4,
          SendKey = "2702",
          ReqSeed = "2701",
          AlgorithmNum = type
        };
        family.ActionEcu.SetSecurityProperty(sp);
        bool flagSk = false;

        for (int i = 0; i < 3; i++)
        {
          flagSk = VDSCore.MiddleWare.SAICSKValidate(family.Name, family.ActionEcu.Name, sp.Name).galberaResult == (int)EResult.Success;
          if (flagSk)
            break;
          Thread.Sleep(501);
        }
        if (!flagSk)
        {
          VDS.Utils.MiddleWareHelper.ShowMes();
          return (int)CommandResults.SetSK_Failed;
        }

        global::GALBERAHexaResult result;
        result = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, string.Format("3101700A{0}", changeMode), iscom: false);
        if (result.galberaResult != (int)EResult.Success || !result.hexaString.StartsWith("7101700A"))
        {
          return (int)CommandResults.Excure_Command_2102_Failed;
        }
      }
      catch (NegativeResponseException ex)
      {
        VDSCore.ShowVDSMessageBox(ex.Message);
        return (int)CommandResults.Connect_Failed;
      }
      finally
      {
        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
      }
      return (int)CommandResults.Success;
    }

    /// <summary>
    /// This method has no try/finally, so each return ends the transaction itself first. Every
    /// middleware reply is checked first by the MiddleWareHelper check, where non-null gives
    /// Connect_Failed, and then by galberaResult and reply prefix.
    /// </summary>
    private int ChangeMode_IP21MCE(string changeMode)
    {
      VDS.Units.Family family = VDS.Utils.VDSCenter.Vehicle["BCM"];
      if (family.ActionEcu == null)
      {
        family.ActionEcu = family.SelectECUByUser();
      }
      if (family.ActionEcu == null)
      {
        return (int)CommandResults.Failed;
      }

      global::GALBERAResult result = VDS.Utils.VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);
      if (VDS.Utils.MiddleWareHelper.CommonCheckResult(result, family.ActionEcu.Name) != null)
      {
        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
        return (int)CommandResults.Connect_Failed;
      }

      // Reached only when CommonCheckResult returned null; a non-success galberaResult still maps
      // to Connect_Failed.
      if (result.galberaResult != (int)EResult.Success)
      {
        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
        return (int)CommandResults.Connect_Failed;
      }

      int type = 22;

      // The algorithm number is 19 for IP21MCE and IP2XMY13 and 22 otherwise.
      if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
      {
        type = 19;
      }

      SecurityProperty sp = new SecurityProperty()
      {
        Name = "MaintainSP",
        Logic = true,
        SeedLength = 4,
        SendKey = "2702",
        ReqSeed = "2701",
        AlgorithmNum = type
      };
      family.ActionEcu.SetSecurityProperty(sp);

      bool flagSk = false;
      for (int i = 0; i < 3; i++)
      {
        // result is overwritten by each validation reply, so only the last attempt decides flagSk.
        result = VDS.Utils.VDSCore.MiddleWare.SAICSKValidate(family.Name, family.ActionEcu.Name, sp.Name);
        flagSk = result.galberaResult == (int)EResult.Success;
        if (flagSk)
          break;
        Thread.Sleep(501);

      }
      if (!flagSk)
      {
        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
        VDS.Utils.MiddleWareHelper.ShowMes();
        return (int)CommandResults.SetSK_Failed;
      }

      global::GALBERAHexaResult resultMode = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, string.Format("3101700A{0}", changeMode), false);
      if (VDS.Utils.MiddleWareHelper.CommonCheckHexaResult(resultMode, family.ActionEcu.Name) != null)
      {
        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
        return (int)CommandResults.Connect_Failed;
      }

      if (resultMode.galberaResult != (int)EResult.Success || !resultMode.hexaString.StartsWith("7101700A"))
      {
        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
        return (int)CommandResults.Excure_Command_2102_Failed;
      }

      global::GALBERAHexaResult resultState = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, string.Format("3103700A"), false);
      if (VDS.Utils.MiddleWareHelper.CommonCheckHexaResult(resultState, family.ActionEcu.Name) != null)
      {
        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
        return (int)CommandResults.Connect_Failed;
      }
      if (resultState.galberaResult != (int)EResult.Success || !resultState.hexaString.StartsWith("7103700A"))
      {
        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
        return (int)CommandResults.Excure_Command_2101_Failed;
      }
      int ret = (int)CommandResults.Success;
      string newState = string.Empty;

      // Characters 8 and 9 are read only when the reply is at least 10 characters long. Example:
      // "7103700A00" gives "00" and Success; "7103700A" alone leaves newState empty and gives
      // Excure_Command_Timeout, as does any status other than "00".
      if (resultState.hexaString.Length >= 10)
      {
        newState = resultState.hexaString.Substring(8, 2);
      }
      if (newState == "00")
      {
        ret = (int)CommandResults.Success;
      }   //Success
      else
      {
        ret = (int)CommandResults.Excure_Command_Timeout;
      }     //Failed

      VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
      return ret;
    }
    #endregion

    /// <summary>
    /// Clears the selection on the three menu buttons and on the button group, and disables Next
    /// until a new choice is made.
    /// </summary>
    public void Cleanup()
    {
      btnMaintain.Selected = false;
      btnPowerMode.Selected = false;
      btnDTC.Selected = false;
      this.longButtonGroup1.SelectButton = null;
      btnNext.Enabled = false;
    }


    private void GotoIPKStepoverMileage()
    {

    }

    /// <summary>
    /// This exit always goes to the startup page, whatever the value of m_iDTCStep.
    /// </summary>
    private void vdsButtonExit_Click(object sender, EventArgs e)
    {
      GotoStartup();
    }
  }
}
