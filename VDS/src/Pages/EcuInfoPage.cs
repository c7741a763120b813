/*
 * Shows the identification parameters of the vehicle's current operation family's action ECU as a
 * two-column table of labels and values. The VisibleChanged handler fills only the label column.
 * It caches the family and ECU it built for, so it rebuilds only when they change. ReadECUInfo
 * opens a middleware transaction and sets up firewalls, the seed key, and optionally a diagnostic
 * session with a security configuration. It then reads each parameter, fills both columns, writes
 * a strong-log record and JSON begin/result/end entries, and closes the transaction. Cleanup
 * resets tempFamily so the next visibility change rebuilds the table.
 */
using Newtonsoft.Json;
using NewWebLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using VDS.A5_A5Utils;
using VDS.Business;
using VDS.Business.Common;
using VDS.Common.Config;
using VDS.Common.Ctrls;
using VDS.Common.Forms;
using VDS.Common.Utils;
using ThreadSafetyUIHelper = VDS.Utils.ThreadSafetyUIHelper;
using ECUInfo = VDS.LogComponent.ECUInfo;
using VDS.Core;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Forms;
using VDS.LogComponent;
using VDS.LogComponent.DataSource;
using VDS.RTDComponent;
using VDS.Units;
using VDS.Utils;

namespace VDS.Pages
{
	public class EcuInfoPage : BaseUserControl
	{
		/// <summary>
		/// Family the table was last built or read for; a null value forces the VisibleChanged
		/// handler to rebuild the rows.
		/// </summary>
		private Family tempFamily;

		/// <summary>
		/// ECU the label rows were last built for, compared by name with the current action ECU.
		/// </summary>
		private ECU preECU;

		private System.ComponentModel.IContainer components;

		public System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

		private System.Windows.Forms.Label labelPath;

		public VDSTable vdsTable1;

		public EcuInfoPage()
		{
			this.InitializeComponent();
			// Two equal columns: parameter label on the left, read value on the right.
			List<System.Windows.Forms.ColumnStyle> columnStyles = new List<System.Windows.Forms.ColumnStyle>();
			columnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			columnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			this.vdsTable1.ColumnStyles = columnStyles;
			if (VDSCenter.Vehicle != null && VDSCenter.Vehicle.OperationFamily != null)
			{
				this.labelPath.Text = VDSCenter.Vehicle.OperationFamily.Name + ">ECU" + VdsString.GetVdsString(242u);
			}
			this.vdsTable1.lblHead1.Text = VdsString.GetVdsString(243u);
			this.vdsTable1.lblHead2.Text = VdsString.GetVdsString(242u);
			this.vdsTable1.labelHint.Text = VdsString.GetVdsString(231u);
			this.vdsTable1.lblHead1.Visible = true;
			this.vdsTable1.lblHead2.Visible = true;
			this.vdsTable1.labelHint.Visible = true;
			this.vdsTable1.Table.Clear();
			// Only the ZP11MY13 ABS family gets the "SCS/ABS" prefix; every other case renames
			// "EMS" to "ECM", e.g. "EMS>ECU…" becomes "ECM>ECU…". When no family is set, the
			// Replace runs on the designer's default text.
			if (VDSCenter.Vehicle == null || !(VDSCenter.Vehicle.InternalModel == "ZP11MY13") || VDSCenter.Vehicle.OperationFamily == null || !(VDSCenter.Vehicle.OperationFamily.Name == "ABS"))
			{
				this.labelPath.Text = this.labelPath.Text.Replace("EMS", "ECM");
			}
			else
			{
				this.labelPath.Text = this.labelPath.Text.Replace("ABS", "SCS/ABS");
			}
		}

		/// <summary>
		/// Empties the table and nulls tempFamily, so the next visibility change passes the rebuild
		/// check and recreates the label rows.
		/// </summary>
		public void Cleanup()
		{
			this.vdsTable1.Table.Clear();
			if (this.tempFamily != null && this.tempFamily.ActionEcu != null)
			{
				this.tempFamily.ActionEcu.DtcInfoArray = null;
			}
			this.tempFamily = null;
		}

		/// <summary>
		/// Runs on both show and hide. Returns before touching anything when there is no vehicle,
		/// family or action ECU.
		/// </summary>
		private void EcuInfoPage_VisibleChanged(object sender, System.EventArgs e)
		{
			if (VDSCenter.Vehicle == null || VDSCenter.Vehicle.OperationFamily == null || VDSCenter.Vehicle.OperationFamily.ActionEcu == null)
			{
				return;
			}
			// Repeats the constructor's header and path setup, because the family may have changed
			// since the page was built.
			this.labelPath.Text = VDSCenter.Vehicle.OperationFamily.Name + ">ECU" + VdsString.GetVdsString(242u);
			this.vdsTable1.lblHead1.Text = VdsString.GetVdsString(243u);
			this.vdsTable1.lblHead2.Text = VdsString.GetVdsString(242u);
			this.vdsTable1.labelHint.Text = VdsString.GetVdsString(231u);
			this.vdsTable1.lblHead1.Visible = true;
			this.vdsTable1.lblHead2.Visible = true;
			this.vdsTable1.labelHint.Visible = true;
			if (VDSCenter.Vehicle.InternalModel == "ZP11MY13" && VDSCenter.Vehicle.OperationFamily.Name == "ABS")
			{
				this.labelPath.Text = this.labelPath.Text.Replace("ABS", "SCS/ABS");
			}
			else
			{
				this.labelPath.Text = this.labelPath.Text.Replace("EMS", "ECM");
			}
			Dictionary<string, ScreenP> screens = VDSCenter.Vehicle.OperationFamily.ActionEcu.Screens;
			ScreenP screenP = new ScreenP("ECU_ID_Information");
			// With no Screens dictionary the method stops after refreshing the headers and leaves
			// the existing rows untouched.
			if (screens != null)
			{
				screenP = screens["ECU_ID_Information"];
			}
			else
			{
				return;
			}
			// Rebuilds only when nothing is cached yet or the family or ECU name differs from the
			// cached one. Re-showing the same ECU keeps the rows, including values from an earlier
			// read.
			if (this.tempFamily == null || this.preECU == null || this.tempFamily.Name != VDSCenter.Vehicle.OperationFamily.Name || this.preECU.Name != VDSCenter.Vehicle.OperationFamily.ActionEcu.Name)
			{
				this.vdsTable1.Table.Clear();
				List<TableItem> rows = new List<TableItem>();
				// A screen without configured parameters is filled from the A5 ID info for this
				// model and ECU, each entry becoming a parameter with its real label and unit.
				if (screenP.DataParameters.Count == 0)
				{
					List<A5_A5Utils.A5_A5Utils.ShowListParameters> idParameters = new List<A5_A5Utils.A5_A5Utils.ShowListParameters>();
					A5_A5Utils.A5_A5Utils.GetA5ECUIDInfo(VDSCenter.Vehicle.InternalModel, VDSCenter.Vehicle.OperationFamily.ActionEcu.Name, ref idParameters);
					if (idParameters.Count > 0)
					{
						foreach (A5_A5Utils.A5_A5Utils.ShowListParameters item in idParameters)
						{
							IParameter parameter = RTDComponent.Factory.CreateParameter(item.name, item.Reallabel, item.Realunit);
							screenP.addDataParameter(parameter);
						}
					}
				}
				foreach (IParameter value in screenP.DataParameters.Values)
				{
					string name = value.ShowName;
					// GetLabelValues is given one name, so only element 0 of the result is used.
					// The value column stays empty until ReadECUInfo runs.
					string[] labelValues = SM32Wrapper.GetLabelValues(new string[] { name });
					TableItem tableItem = new TableItem(2);
					tableItem.setText(0, "  " + labelValues[0]);
					rows.Add(tableItem);
				}
				this.vdsTable1.Table.setItems(rows);
				this.tempFamily = VDSCenter.Vehicle.OperationFamily;
				this.preECU = VDSCenter.Vehicle.OperationFamily.ActionEcu;
			}
		}

		/// <summary>
		/// Passes ReadECUInfo to a MyMessageBox3 and shows that box as a transparent form; the box
		/// is disposed when the using block ends.
		/// </summary>
		public void ShowECUInfo()
		{
			using (MyMessageBox3 myMessageBox = new MyMessageBox3(VdsString.GetVdsString(244u), ReadECUInfo))
			{
				Thread.Sleep(50);
				MyFlatForm.showTransparentForm(myMessageBox);
			}
		}

		public void ReadECUInfo()
		{
			LogForVehicleDiagnosis logForVehicleDiagnosis = new LogForVehicleDiagnosis();
			// Timestamps are local time shifted back one hour and formatted to milliseconds. The
			// same format is reused for the result and end entries.
			logForVehicleDiagnosis.dateTime = System.DateTime.Now.AddHours(-1.0).ToString("yyyy-MM-dd HH:mm:ss.fff");
			logForVehicleDiagnosis.actionName = "readEcuInfo";
			logForVehicleDiagnosis.Subfunction = "readEcuInfo";
			logForVehicleDiagnosis.actionFlag = "begin";
			logForVehicleDiagnosis.ecuname = VDSCenter.Vehicle.OperationFamily.Name;
			logForVehicleDiagnosis.ecuParameters = new List<EcuParameters>();
			logForVehicleDiagnosis.result = "Success";
			string value = JsonConvert.SerializeObject(new
			{
				dateTime = logForVehicleDiagnosis.dateTime,
				actionName = logForVehicleDiagnosis.actionName,
				Subfunction = logForVehicleDiagnosis.Subfunction,
				ecuname = logForVehicleDiagnosis.ecuname,
				actionFlag = logForVehicleDiagnosis.actionFlag
			});
			LogProcessing logProcessing = new LogProcessing();
			logProcessing.LogWrite(value);
			// Non-null only while a transaction opened here is still open. This lets the outer
			// catch end it without ending it twice.
			string openFamilyName = null;
			string openEcuName = null;
			try
			{
				// Registers the page for the duration of the read; the finally block removes it on
				// every exit path.
				VDSCenter.ListUserControl.Add(this);
				if (VDSCenter.Vehicle != null && VDSCenter.Vehicle.OperationFamily != null && VDSCenter.Vehicle.OperationFamily.ActionEcu != null)
				{
					VDSCore.Log.AppendBlock("ECU信息");
					XmlElement ecuInfoElement = GenerateECUInfo();
					string name = VDSCenter.Vehicle.OperationFamily.Name;
					Dictionary<string, ScreenP> screens = VDSCenter.Vehicle.OperationFamily.ActionEcu.Screens;
					string screenName = "ECU_ID_Information";
					ScreenP screenP = new ScreenP(screenName);
					if (screens != null)
					{
						screenP = screens[screenName];
					}
					List<TableItem> rows = new List<TableItem>();
					// The new-firewall check adds a GW mapping; both paths set the BCM mapping.
					if (FirewallAttributeInA2.CheckDoNewFirewall())
					{
						HexPlatInfo.NewFirewall("GW_710_CAN614", "GW_11643400");
						HexPlatInfo.NewFirewall("BCM_CAN614_740", "BCM_740_CAN614");
					}
					else
					{
						HexPlatInfo.NewFirewall("BCM_CAN614_740", "BCM_740_CAN614");
					}
					// A nonzero galberaResult means the transaction did not open. The user sees a
					// message and the method returns, but the finally block still writes the
					// result and end entries.
					if (VDSCore.MiddleWare.SAICECUBeginTransaction(name, VDSCenter.Vehicle.OperationFamily.ActionEcu.Name).galberaResult != 0)
					{
						MyMessageBox2 myMessageBox = new MyMessageBox2(VdsString.GetVdsString(233u));
						myMessageBox.ShowDialog();
						VDSCore.MiddleWare.SAICECUEndTransaction(name, VDSCenter.Vehicle.OperationFamily.ActionEcu.Name);
						return;
					}
					openFamilyName = name;
					openEcuName = VDSCenter.Vehicle.OperationFamily.ActionEcu.Name;
					// A failed seed-key setup ends the transaction here directly, so the outer
					// catch is not needed for it.
					if (!VDSCenter.Vehicle.OperationFamily.ActionEcu.SetSeedKey("ECUINF"))
					{
						VDSCore.MiddleWare.SAICECUEndTransaction(name, VDSCenter.Vehicle.OperationFamily.ActionEcu.Name);
						return;
					}
					List<Parameter> loggedParameters = new List<Parameter>();
					string securityLevel = "";
					List<string> parameterNames = new List<string>();
					SYMELOR.Application.Definition.A5Item a5Item = new SYMELOR.Application.Definition.A5Item();
					SYMELOR.Application.Definition.A6Item a6Item = new SYMELOR.Application.Definition.A6Item();
					A5_A5Utils.A5_A5Utils.OpenA5(VDSCenter.Vehicle.InternalModel, VDSCenter.Vehicle.OperationFamily.ActionEcu.Name, out a5Item, out a6Item);
					foreach (IParameter screenParameter in screenP.DataParameters.Values)
					{
						parameterNames.Add(screenParameter.Name);
					}
					// GetRTDSecurityLevel overwrites the a5Item from OpenA5 through its out
					// parameter. GetECUDiagSession then uses that new item.
					A5_A5Utils.A5_A5Utils.GetRTDSecurityLevel(VDSCore.VehicleBase.InternalModel, VDSCenter.Vehicle.OperationFamily.ActionEcu.Name, parameterNames, out securityLevel, out a5Item);
					A5_A5Utils.A5_A5Utils.GetECUDiagSession(a5Item, securityLevel, out var SID);
					string SKF_Fpath = "";
					string Memname = "";
					int MemAddrLen = 0;
					// The session switch and security key configuration are sent only when both a
					// security level and a session id were found. Otherwise parameters are read in
					// the current session.
					if (!string.IsNullOrEmpty(securityLevel) && !string.IsNullOrEmpty(SID))
					{
						VDSCore.MiddleWare.GALBERAHexa(VDSCenter.Vehicle.OperationFamily.Name, VDSCenter.Vehicle.OperationFamily.ActionEcu.Name, SID, true, false);
						A5_A5Utils.A5_A5Utils.GALBERASetSKVConf(a5Item, securityLevel, out SKF_Fpath, out Memname, out MemAddrLen);
						VDSCore.MiddleWare.GALBERASetSKVConf(VDSCenter.Vehicle.OperationFamily.Name, VDSCenter.Vehicle.OperationFamily.ActionEcu.Name, "zhb", 785233285u, 4, SKF_Fpath, Memname, MemAddrLen);
					}
					foreach (IParameter screenParameter in screenP.DataParameters.Values)
					{
						EcuParameters ecuParameters = new EcuParameters();
						ecuParameters.ecuParameter = screenParameter.ShowName;
						string parameterName = screenParameter.Name;
						string showName = screenParameter.ShowName;
						// Added to loggedParameters before the read, so the strong log lists every parameter,
						// including ones whose read threw.
						Parameter item = new Parameter(parameterName, showName);
						loggedParameters.Add(item);
						try
						{
							// Each read sits in its own try, so one failing parameter is logged
							// and skipped. It gets no table row and no ecuParameters entry, and
							// the rest are still read.
							GALBERAReadParameterResult galbeRaReadParameterResult = VDSCore.MiddleWare.GALBERAReadParameter(name, VDSCenter.Vehicle.OperationFamily.ActionEcu.Name, parameterName);
							TableItem tableItem = new TableItem(2);
							string[] labelValues = SM32Wrapper.GetLabelValues(new string[] { screenParameter.ShowName });
							tableItem.setText(0, "  " + labelValues[0]);
							// An empty value cell covers three cases: a nonzero result, a null
							// result, or a first parameter id without a converted value.
							if (galbeRaReadParameterResult != null && galbeRaReadParameterResult.galberaResult == 0)
							{
								// Only the first element of the outer and inner parameter id
								// arrays is shown.
								if (galbeRaReadParameterResult.vecArrayParamId != null && galbeRaReadParameterResult.vecArrayParamId[0] != null && galbeRaReadParameterResult.vecArrayParamId[0].vecArrayParamIdInner[0] != null && galbeRaReadParameterResult.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert != null)
								{
									if (string.IsNullOrEmpty(screenParameter.Unit))
									{
										tableItem.setText(1, "  " + galbeRaReadParameterResult.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert);
									}
									else
									{
										// The unit is appended without a space. For example,
										// typeConvert "12.5" with unit "V" gives "  12.5V".
										tableItem.setText(1, "  " + galbeRaReadParameterResult.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert + screenParameter.Unit);
									}
									GenerateParameter(ecuInfoElement, labelValues[0], galbeRaReadParameterResult.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert);
								}
								else
								{
									tableItem.setText(1, "");
									GenerateParameter(ecuInfoElement, labelValues[0], "");
								}
							}
							else
							{
								tableItem.setText(1, "");
								GenerateParameter(ecuInfoElement, labelValues[0], "");
							}
							// The logged value is the cell text, so it includes the two leading
							// spaces.
							ecuParameters.parameterValue = tableItem.getText(1);
							logForVehicleDiagnosis.ecuParameters.Add(ecuParameters);
							rows.Add(tableItem);
						}
						catch (System.Exception ex)
						{
							System.Console.WriteLine(ex.ToString());
							VDSCore.Log.Append(ex.ToString());
						}
					}
					ECUInfo eCU = new ECUInfo(VDSCenter.Vehicle.OperationFamily.ActionEcu.Name, VDSCenter.Vehicle.OperationFamily.Name);
					VDSCore.StrongLogManager.StartLog(FunctionType.ReadECUInfo, VdsString.GetVdsString(548u));
					VDSCore.StrongLogManager.AppendData(eCU, loggedParameters);
					// Only tempFamily is updated here, not preECU. The next visibility change then
					// compares the family name to decide whether to rebuild.
					tempFamily = VDSCenter.Vehicle.OperationFamily;
					// Cleared before EndTransaction, so an exception from EndTransaction or from
					// setting the rows does not make the catch end the transaction again.
					openFamilyName = null;
					VDSCore.MiddleWare.SAICECUEndTransaction(name, VDSCenter.Vehicle.OperationFamily.ActionEcu.Name);
					// The rows are replaced only after the transaction has been closed.
					ThreadSafetyUIHelper.SetTableItems(this.vdsTable1.Table, rows);
				}
			}
			catch (System.Exception ex)
			{
				System.Console.WriteLine(ex.ToString());
				VDSCore.Log.Append(ex.ToString());
				// Ends the transaction only when it was opened here and not yet closed on the
				// normal path.
				if (openFamilyName != null)
				{
					VDSCore.MiddleWare.SAICECUEndTransaction(openFamilyName, openEcuName);
				}
			}
			finally
			{
				// Writes the result entry with the collected per-parameter values first. It then
				// writes the end entry with actionFlag "end" and a fresh timestamp.
				logForVehicleDiagnosis.dateTime = System.DateTime.Now.AddHours(-1.0).ToString("yyyy-MM-dd HH:mm:ss.fff");
				string resultLogEntry = JsonConvert.SerializeObject(new
				{
					dateTime = logForVehicleDiagnosis.dateTime,
					actionName = logForVehicleDiagnosis.actionName,
					Subfunction = logForVehicleDiagnosis.Subfunction,
					ecuname = logForVehicleDiagnosis.ecuname,
					ecuParameters = logForVehicleDiagnosis.ecuParameters,
					result = logForVehicleDiagnosis.result
				});
				logProcessing.LogWrite(resultLogEntry);
				VDSCenter.ListUserControl.Remove(this);
				logForVehicleDiagnosis.dateTime = System.DateTime.Now.AddHours(-1.0).ToString("yyyy-MM-dd HH:mm:ss.fff");
				logForVehicleDiagnosis.actionFlag = "end";
				string endLogEntry = JsonConvert.SerializeObject(new
				{
					dateTime = logForVehicleDiagnosis.dateTime,
					actionName = logForVehicleDiagnosis.actionName,
					Subfunction = logForVehicleDiagnosis.Subfunction,
					ecuname = logForVehicleDiagnosis.ecuname,
					actionFlag = logForVehicleDiagnosis.actionFlag
				});
				logProcessing.LogWrite(endLogEntry);
			}
		}

		private XmlElement GenerateECUInfo()
		{
			if (this.tempFamily != null && this.tempFamily.Name != null)
			{
				_ = this.tempFamily.Name;
			}
			return null;
		}

		private void GenerateParameter(XmlElement eleEcuInfo, string name, string value)
		{
		}

		/// <summary>
		/// Disposes the designer components container when disposing, then defers to the base
		/// control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out a 25-pixel path label row above a table that fills the rest, and wires the
		/// VisibleChanged handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.vdsTable1 = new VDS.Common.Ctrls.VDSTable();
			this.labelPath = new System.Windows.Forms.Label();
			this.tableLayoutPanel1.SuspendLayout();
			base.SuspendLayout();
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
			this.tableLayoutPanel1.Controls.Add(this.vdsTable1, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.labelPath, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(611, 363);
			this.tableLayoutPanel1.TabIndex = 3;
			this.vdsTable1.BackColor = System.Drawing.Color.Transparent;
			this.vdsTable1.ColumnStyles = null;
			this.vdsTable1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vdsTable1.Location = new System.Drawing.Point(3, 28);
			this.vdsTable1.Name = "vdsTable1";
			this.vdsTable1.ShowBottomRound = true;
			this.vdsTable1.ShowHeader = true;
			this.vdsTable1.ShowInfoBar = true;
			this.vdsTable1.ShowTopRound = true;
			this.vdsTable1.Size = new System.Drawing.Size(605, 332);
			this.vdsTable1.TabIndex = 1;
			this.vdsTable1.TableTitle = null;
			this.labelPath.AutoSize = true;
			this.labelPath.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelPath.Font = new System.Drawing.Font("Microsoft YaHei", 12f);
			this.labelPath.Location = new System.Drawing.Point(3, 0);
			this.labelPath.Name = "labelPath";
			this.labelPath.Size = new System.Drawing.Size(605, 25);
			this.labelPath.TabIndex = 0;
			this.labelPath.Text = "ECM>ECU信息";
			this.labelPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.tableLayoutPanel1);
			base.Name = "EcuInfoPage";
			base.Size = new System.Drawing.Size(611, 363);
			this.VisibleChanged += new System.EventHandler(EcuInfoPage_VisibleChanged);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
