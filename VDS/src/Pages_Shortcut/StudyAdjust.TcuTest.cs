using Newtonsoft.Json;
using NLog;
using GALBERA.Diagnostics.XmlTs;
using GALBERA.VDS.Bussiness.Active;
using Simulator.TDO;
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Dico;
using VDS.Forms;
using VDS.RTDComponent;
using VDS.RTDComponent.Model;
using VDS.Shortcut;
using VDS.Units;
using VDS.Utils;

namespace VDS.Pages_Shortcut
{
	public partial class StudyAdjust : BaseUserControl
	{
		private void rb00_Click(object sender, EventArgs e)
		{
			vdsButtonTCUNext_ZP11.Enabled = true;
		}

		private void rb01_Click(object sender, EventArgs e)
		{
			vdsButtonTCUNext_ZP11.Enabled = true;
		}

		private void rb02_Click(object sender, EventArgs e)
		{
			vdsButtonTCUNext_ZP11.Enabled = true;
		}

		private void rb03_Click(object sender, EventArgs e)
		{
			vdsButtonTCUNext_ZP11.Enabled = true;
		}

		private void rb04_Click(object sender, EventArgs e)
		{
			vdsButtonTCUNext_ZP11.Enabled = true;
		}

		private void rb05_Click(object sender, EventArgs e)
		{
			vdsButtonTCUNext_ZP11.Enabled = true;
		}

		private void rb06_Click(object sender, EventArgs e)
		{
			vdsButtonTCUNext_ZP11.Enabled = true;
		}

		private void rb07_Click(object sender, EventArgs e)
		{
			vdsButtonTCUNext_ZP11.Enabled = true;
		}

		private void rb08_Click(object sender, EventArgs e)
		{
			vdsButtonTCUNext_ZP11.Enabled = true;
		}

		private void rb09_Click(object sender, EventArgs e)
		{
			vdsButtonTCUNext_ZP11.Enabled = true;
		}

		private void rb0A_Click(object sender, EventArgs e)
		{
			vdsButtonTCUNext_ZP11.Enabled = true;
		}

		private void radioButton3_Click(object sender, EventArgs e)
		{
			vdsButtonTCUNext_ZP11.Enabled = true;
		}

		private void myTabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{	
			TabLogicJumpHelper.UILogicOfShortcut(true);       
		}

		private void vdsBtnTCUTestExit_Click(object sender, EventArgs e)
		{
			CloseIp2xTimer();
			CloseIp21my15Timer();
			GoToTCUTestStart();
		}
		/// <summary>
		///IP2
		/// </summary>
		private void Ip21YM15DynamicInfo(object state)
		{
			// The callback skips its tick while the timer is being closed or a previous tick is
			// still running. Either case leaves the displayed text unchanged until the next tick
			// ten seconds later.
			if (isIp21my15TimerClose || isIp21my15TimerRun)
			{
				return;
			}
			try
			{
				string TCUTemperature = "?";
				// The unit is taken from the "TCM" family. If none is selected yet, the user is
				// asked on this timer thread. Without a selection the tick ends and the label
				// keeps its last text.
				Family bf = VDSCenter.Vehicle["TCM"];
				if (bf.ActionEcu == null)
				{
					bf.ActionEcu = bf.SelectECUByUser();
				}
				if (bf.ActionEcu == null)
				{
					return;
				}

				try
				{
					// Every read happens inside one begin/end transaction. The finally block
					// always ends it once it was begun, even when a read throws or an early return
					// is taken.
					GALBERAResult galberaResult = VDSCore.MiddleWare.SAICECUBeginTransaction(bf.Name, bf.ActionEcu.Name);
					if (galberaResult == null || galberaResult.galberaResult != 0)
					{
						return;
					}
					if (MiddleWareHelper.CommonCheckResult(galberaResult, bf.ActionEcu.Name) != null)
					{
						return;
					}

					if (galberaResult.galberaResult != 0)
					{
						return;
					}

					//读TCU温度
					string tcuTemperatureCmd = "22E40E";
					GALBERAHexaResult result = VDSCore.MiddleWare.GALBERAHexa(bf.Name, bf.ActionEcu.Name, tcuTemperatureCmd, false);
					// A reply is parsed only when it starts with the positive-response echo (0x62
					// plus the identifier) and holds at least one data byte. Otherwise the reading
					// stays "?".
					if (result.galberaResult == 0 || result.hexaString != "")
					{
						if (result.hexaString.StartsWith("62E40E") && result.hexaString.Length >= 8)
						{
							int temperature = 0;
							// The data byte follows the echo "62E40E". The value is the raw byte
							// minus 40, so 0x64 (100) shows as 60.
							temperature = Convert.ToInt32(result.hexaString.Substring(6, 2), 16);
							temperature = temperature - 40;
							TCUTemperature = temperature.ToString();
						}
					}
				}
				finally
				{
					// Runs even after the early returns inside the try, so a transaction whose
					// begin failed is still ended here.
					VDSCore.MiddleWare.SAICECUEndTransaction(bf.Name, bf.ActionEcu.Name);
				}
				StringBuilder sb = new StringBuilder();
				sb.AppendLine(VdsString.GetVdsString(3016) + ".");
				sb.AppendLine(VdsString.GetVdsString(3673));
				sb.AppendLine("•" + VdsString.GetVdsString(3674));
				sb.AppendLine("•" + VdsString.GetVdsString(3493));
				sb.AppendLine(VdsString.GetVdsString(3454));
				sb.AppendLine(VdsString.GetVdsString(3641));
				sb.AppendLine("\n2." + VdsString.GetVdsString(4694));
				sb.AppendLine(VdsString.GetVdsString(3643));
				sb.AppendLine("\n4." + VdsString.GetVdsString(4288));
				sb.AppendLine(VdsString.GetVdsString(2407) + VdsString.GetVdsString(3675));
				sb.AppendLine("");
				sb.AppendLine(VdsString.GetVdsString(3677)).AppendLine("");
				sb.AppendLine(VdsString.GetVdsString(3714));
				sb.AppendLine(VdsString.GetVdsString(3678) + ":" + TCUTemperature + "℃");

				// The label is resized and its text replaced from the timer thread. Any exception
				// here is swallowed by the outer catch, so the tick is simply lost.
				lblTCUTestMesStart.Height = 400;
				lblTCUTestMesStart.SuspendLayout();
				lblTCUTestMesStart.Text = sb.ToString();
				lblTCUTestMesStart.ResumeLayout();
				lblTCUTestMesStart.Height = 400;
			}
			catch (Exception)
			{
			}
			finally
			{
				// The running flag is cleared on every exit path. CloseIp2xTimer and
				// CloseIp21my15Timer both spin until it is false, so leaving it set would block
				// them forever.
				isIp21my15TimerRun = false;
			}
		}
		private void Ip2xDynamicInfo(object state)
		{
			if (ip2xTimer == null)
				return;

			if (isIp2xTimerCLose || isIp2xTimerRun)
			{
				return;
			}
			// Locking on the timer object serialises overlapping ticks of this callback. The null
			// check above guards against a tick arriving after CloseIp2xTimer set the field to
			// null.
			lock (ip2xTimer)
			{
				try
				{
					string TCUTemperature = "?" ;
					string oilTemperature = "?";
					string oilPressure = "?";
					string oilStatus = "?";

			// The same unit selection and transaction pattern as the single-temperature reader.
			// Four values are read in one transaction: unit temperature, oil temperature, oil
			// pressure and pressure status.
			Family bf = VDSCenter.Vehicle["TCM"];
			if (bf.ActionEcu == null)
			{
				bf.ActionEcu = bf.SelectECUByUser();
			}
			if (bf.ActionEcu == null)
			{
				isIp2xTimerRun = false;
				return;
			}
			
			try
			{
				GALBERAResult galberaResult = VDSCore.MiddleWare.SAICECUBeginTransaction(bf.Name, bf.ActionEcu.Name);
				if (galberaResult == null || galberaResult.galberaResult != 0)
				{
					isIp2xTimerRun = false;
					return;
				}
				if (MiddleWareHelper.CommonCheckResult(galberaResult, bf.ActionEcu.Name) != null)
				{
					isIp2xTimerRun = false;
					return;
				}
				if (galberaResult.galberaResult != 0)
				{
					isIp2xTimerRun = false;
					return;
				}

				//读TCU温度
				string tcuTemperatureCmd = "22E40D";
				GALBERAHexaResult result = VDSCore.MiddleWare.GALBERAHexa(bf.Name, bf.ActionEcu.Name, tcuTemperatureCmd, false);
				if (result.galberaResult == 0 || result.hexaString != "")
				{
					if (result.hexaString.StartsWith("62E40D") && result.hexaString.Length >= 8)
					{
						int temperature = 0; 
						// The data byte follows the six-character echo "62E40D". The value is the
						// raw byte minus 40, so 0x5A (90) shows as 50 and 0x00 shows as -40.
						temperature = Convert.ToInt32(result.hexaString.Substring(6, 2), 16);
						temperature = temperature - 40;
						TCUTemperature = temperature.ToString();
					}
				}

				//读机油温度
				string oilTemperatureCmd = "22E433";
				result = VDSCore.MiddleWare.GALBERAHexa(bf.Name, bf.ActionEcu.Name, oilTemperatureCmd, false);
				if (result.galberaResult == 0 || result.hexaString != "")
				{
					if (result.hexaString.StartsWith("62E433") && result.hexaString.Length >= 8)
					{
						decimal temperature = 0.0M;
						temperature = Convert.ToInt32(result.hexaString.Substring(6, 2), 16);
						// The raw byte is scaled by 0.75 and offset by -48. For example, 0x60 (96)
						// gives 96 * 0.75 - 48 = 24.0. Decimal arithmetic keeps the .25 and .75
						// steps exact for the "0.0" format.
						temperature = temperature * 0.75M - 48;
						oilTemperature = temperature.ToString("0.0");
					}
				}

				//读机油压力
				string oilPressureCmd = "22E43C";
				result = VDSCore.MiddleWare.GALBERAHexa(bf.Name, bf.ActionEcu.Name, oilPressureCmd, false);
				if (result.galberaResult == 0 || result.hexaString != "")
				{
					if (result.hexaString.StartsWith("62E43C") && result.hexaString.Length >= 8)
					{
						byte pressure = 0;
						pressure = Convert.ToByte(result.hexaString.Substring(6, 2), 16);
						if (pressure > 127)
						{
							// The raw byte is a signed two's-complement value. Inverting it and
							// then negating (value + 1) recovers the negative reading. For
							// example, 0xFE inverts to 0x01, which gives -(1 + 1) = -2. 0x80 gives
							// -128.
							pressure = (byte)~pressure;
							int tmpValue = pressure;
							tmpValue = -1 * (tmpValue + 1);
							oilPressure = tmpValue.ToString();
						}
						else
						{
							oilPressure = pressure.ToString();
						}
					}
				}

				//读机油压力状态
				string oilStatusCmd = "22D400";
				result = VDSCore.MiddleWare.GALBERAHexa(bf.Name, bf.ActionEcu.Name, oilStatusCmd, false);
				if (result.galberaResult == 0 || result.hexaString != "")
				{
					if (result.hexaString.StartsWith("62D400") && result.hexaString.Length >= 18)
					{
						// Bit 0x40 of the byte at hex offset 16 (the eighth data byte after the
						// echoed identifier) selects between the two status strings. A reply
						// shorter than 18 hex characters leaves the status as "?".
						if ((Convert.ToInt32(result.hexaString.Substring(16, 2), 16) & 0x40) == 0x40)
						{
							oilStatus = VdsString.GetVdsString(109);
						}
						else
						{
							oilStatus = VdsString.GetVdsString(110);
						}
					}
				}
			}
			finally
			{
				VDSCore.MiddleWare.SAICECUEndTransaction(bf.Name, bf.ActionEcu.Name);
			}

				StringBuilder sb = new StringBuilder();
				sb.AppendLine(VdsString.GetVdsString(2226));
				sb.AppendLine(VdsString.GetVdsString(3464));
				sb.AppendLine(VdsString.GetVdsString(3465));
				sb.Append("•" + VdsString.GetVdsString(3483));
				sb.Append("   ");
				sb.AppendLine("•" + VdsString.GetVdsString(3640));
				sb.AppendLine(VdsString.GetVdsString(3466));
				sb.Append("•" + VdsString.GetVdsString(3467));
				sb.Append("   ");
				sb.Append("•" + VdsString.GetVdsString(3468));
				sb.Append("   ");
				sb.AppendLine("•" + VdsString.GetVdsString(3469));
				sb.AppendLine(VdsString.GetVdsString(3454));
				sb.AppendLine(VdsString.GetVdsString(1671));
				sb.AppendLine(VdsString.GetVdsString(4694));
				sb.AppendLine(VdsString.GetVdsString(4288));
				sb.AppendLine("4. " + VdsString.GetVdsString(2225));
				sb.AppendLine("5. " + VdsString.GetVdsString(2228));
				sb.AppendLine("6. " + VdsString.GetVdsString(2229));
				sb.AppendLine("7. " + VdsString.GetVdsString(2230));
				sb.AppendLine("8. " + VdsString.GetVdsString(2231));
				sb.AppendLine("9. " + VdsString.GetVdsString(2232));
				sb.AppendLine("10. " + VdsString.GetVdsString(2233));
				sb.AppendLine("11. " + VdsString.GetVdsString(3484));
				sb.AppendLine(VdsString.GetVdsString(3711));
				sb.Append(VdsString.GetVdsString(3486)).Append(":").Append(TCUTemperature).AppendLine("℃");
				sb.Append(VdsString.GetVdsString(3487)).Append(":").Append(oilTemperature).AppendLine("℃");
				sb.Append(VdsString.GetVdsString(3488)).Append(":").Append(oilPressure).AppendLine("℃");
				sb.Append(VdsString.GetVdsString(3489)).Append(":").Append(oilStatus);
				lblTCUTestMesStart.SuspendLayout();
				lblTCUTestMesStart.Text = sb.ToString();
				lblTCUTestMesStart.ResumeLayout();
				}
				catch (Exception)
				{
					isIp2xTimerRun = false;
				}
				finally
				{
					isIp2xTimerRun = false;

				}
			}
			// Cleared once more after the lock. This covers an early return inside the lock that
			// skipped the clears above.
			isIp2xTimerRun = false;
		}

		private void GoToCheckedProcess()
		{
			lblTCUTestMesStart.Font = new Font("Microsoft Sans Serif", 10.5F, FontStyle.Regular, GraphicsUnit.Point, 134);
			if (rbShifting.Checked)
			{
				StringBuilder sb = new StringBuilder();
				sb.AppendLine(VdsString.GetVdsString(1666));
				sb.AppendLine(VdsString.GetVdsString(3638));
				sb.AppendLine("•" + VdsString.GetVdsString(3639));
				sb.AppendLine("•" + VdsString.GetVdsString(3640));
				sb.AppendLine(VdsString.GetVdsString(3454));
				sb.AppendLine(VdsString.GetVdsString(3641));
				sb.AppendLine("\n2." + VdsString.GetVdsString(4694));
				sb.AppendLine(VdsString.GetVdsString(3643));
				sb.AppendLine("\n4." + VdsString.GetVdsString(4288));
				sb.AppendLine("");
				sb.AppendLine(VdsString.GetVdsString(3708));
				lblTCUTestMesStart.Text = sb.ToString();
			}
			if (radioButton4.Checked)
			{
				// Only the IP21MCE and IP2XMY13 models get the live-data page and timer. Other
				// models see static instructions only.
				if (VDSCenter.Vehicle.InternalModel != "IP21MCE" && VDSCenter.Vehicle.InternalModel != "IP2XMY13")
				{
					StringBuilder sb = new StringBuilder();
					sb.AppendLine(VdsString.GetVdsString(2226));
					sb.AppendLine(VdsString.GetVdsString(1675) + VdsString.GetVdsString(2227));
					sb.AppendLine(VdsString.GetVdsString(1669));
					sb.AppendLine(VdsString.GetVdsString(2282));
					sb.AppendLine(VdsString.GetVdsString(1670));
					sb.AppendLine(VdsString.GetVdsString(1671));
					sb.AppendLine("3. " + VdsString.GetVdsString(4694));
					sb.AppendLine("4. " + VdsString.GetVdsString(4288));
					sb.AppendLine("5. " + VdsString.GetVdsString(2225));
					sb.AppendLine("6. " + VdsString.GetVdsString(2228));
					sb.AppendLine("7. " + VdsString.GetVdsString(2229));
					sb.AppendLine("8. " + VdsString.GetVdsString(2230));
					sb.AppendLine("9. " + VdsString.GetVdsString(2231));
					sb.AppendLine("10. " + VdsString.GetVdsString(2232));
					sb.AppendLine("11. " + VdsString.GetVdsString(2233));
					lblTCUTestMesStart.Height = 300;
					lblTCUTestMesStart.Text = sb.ToString();
				}
				else
				{
					// A slightly smaller font is used for English so the longer instruction list
					// fits the fixed label height.
					if (SM32Wrapper.GetLanguage() == "EN")
					{
						lblTCUTestMesStart.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, 134);
					}
					StringBuilder sb = new StringBuilder();
					sb.AppendLine(VdsString.GetVdsString(2226));
					sb.AppendLine(VdsString.GetVdsString(3464));
					sb.AppendLine(VdsString.GetVdsString(3465));
					sb.Append("•" + VdsString.GetVdsString(3483));
					sb.Append("   ");
					sb.AppendLine("•" + VdsString.GetVdsString(3640));
					sb.AppendLine(VdsString.GetVdsString(3466));
					sb.Append("•" + VdsString.GetVdsString(3467));
					sb.Append("   ");
					sb.Append("•" + VdsString.GetVdsString(3468));
					sb.Append("   ");
					sb.AppendLine("•" + VdsString.GetVdsString(3469));
					sb.AppendLine(VdsString.GetVdsString(3454));
					sb.AppendLine(VdsString.GetVdsString(1671));
					sb.AppendLine("2. " + VdsString.GetVdsString(4694));
					sb.AppendLine("3. " + VdsString.GetVdsString(4288));
					sb.AppendLine("4. " + VdsString.GetVdsString(2225));
					sb.AppendLine("5. " + VdsString.GetVdsString(2228));
					sb.AppendLine("6. " + VdsString.GetVdsString(2229));
					sb.AppendLine("7. " + VdsString.GetVdsString(2230));
					sb.AppendLine("8. " + VdsString.GetVdsString(2231));
					sb.AppendLine("9. " + VdsString.GetVdsString(2232));
					sb.AppendLine("10. " + VdsString.GetVdsString(2233));
					sb.AppendLine("11. " + VdsString.GetVdsString(3484));
					sb.AppendLine(VdsString.GetVdsString(3711));
					// Placeholders shown until the first timer tick replaces them with live
					// readings.
					sb.Append(VdsString.GetVdsString(3486)).AppendLine(":?℃");
					sb.Append(VdsString.GetVdsString(3487)).AppendLine(":?℃");
					sb.Append(VdsString.GetVdsString(3488)).AppendLine(":?℃");
					sb.Append(VdsString.GetVdsString(3489)).AppendLine(":?");
					lblTCUTestMesStart.Height = 450;
					lblTCUTestMesStart.Text = sb.ToString();
					lblTCUTestMesStart.Height = 450;

					if (ip2xTimer != null)
					{
						return;
					}
					// The timer fires 10 ms after creation and then every 10000 ms. The null check
					// above ensures that going through this step again never starts a second
					// poller.
					ip2xTimer = new System.Threading.Timer(Ip2xDynamicInfo, null, 10, 10000);
				}
			}
			if (radioButton10.Checked)
			{
				StringBuilder sb = new StringBuilder();
				sb.AppendLine(VdsString.GetVdsString(3016) + ".");
				sb.AppendLine(VdsString.GetVdsString(3673));
				sb.AppendLine("•" + VdsString.GetVdsString(3674));
				sb.AppendLine("•" + VdsString.GetVdsString(3493));
				sb.AppendLine(VdsString.GetVdsString(3454));
				sb.AppendLine(VdsString.GetVdsString(3641));
				sb.AppendLine("\n2." + VdsString.GetVdsString(4694));
				sb.AppendLine(VdsString.GetVdsString(3643));
				sb.AppendLine("\n4." + VdsString.GetVdsString(4288));
				sb.AppendLine(VdsString.GetVdsString(2407) + VdsString.GetVdsString(3675));
				sb.AppendLine("");
				sb.AppendLine(VdsString.GetVdsString(3677)).AppendLine("");
				sb.AppendLine(VdsString.GetVdsString(3714));
				sb.AppendLine(VdsString.GetVdsString(3678) + ":" + "?" + "℃");
				lblTCUTestMesStart.Height = 400;
				lblTCUTestMesStart.Text = sb.ToString();
				lblTCUTestMesStart.Height = 400;

				if (ip21my15Timer != null)
				{
					return;
				}
				// Same 10 ms first tick and 10 s period. The existing-timer check keeps only one
				// poller alive.
				ip21my15Timer = new System.Threading.Timer(Ip21YM15DynamicInfo, null, 10, 10000);
			}
		}

		/// <summary>
		/// Uses the same precedence as GetRadioButtonCmd, so the confirmation text names the test
		/// that is actually run.
		/// </summary>
		private string GetRadioButtonName()
		{
			string value = "";
			if (rbShifting.Checked)
			{
				value = rbShifting.Text;
			}
			if (radioButton4.Checked)
			{
				value = radioButton4.Text;
			}
			if (radioButton10.Checked)
			{
				value = radioButton10.Text;
			}
			return value;
		}

		/// <summary>
		/// Maps the chosen test to the command code passed to TCUTest. When several tests are
		/// checked, the later check wins, in the order rbShifting, radioButton4, radioButton10.
		/// With none checked the result is empty.
		/// </summary>
		private string GetRadioButtonCmd()
		{
			string strCmd = "";
			if (rbShifting.Checked)
			{
				strCmd = "01";
			}
			if (radioButton4.Checked)
			{
				strCmd = "02";
			}
			if (radioButton10.Checked)
			{
				strCmd = "03";
			}
			return strCmd;
		}
		private void SetTCUTest()
		{
			lblTCUTestMain1.Text = VdsString.GetVdsString(1358);
			lblTCUTestMain2.Text = VdsString.GetVdsString(1358);
			lblTCUTestMain3.Text = VdsString.GetVdsString(1358);
			lblTCUTestSelect.Text = VdsString.GetVdsString(1358);
			StringBuilder sb = new StringBuilder();
			sb.AppendLine(VdsString.GetVdsString(1429));
			sb.AppendLine(VdsString.GetVdsString(1430));
			sb.AppendLine(VdsString.GetVdsString(1431));
			lblTCUTestMesStart.Text = sb.ToString();

			vdsBtnTCUTestExit.Text = VdsString.GetVdsString(43);
			vdsBtnTCUTestNext.Text = VdsString.GetVdsString(268);
			if (VDSCenter.Vehicle.InternalModel == "IP21MCE")
			{
				radioButton10.Visible = true;
			}
			else
			{
				radioButton10.Visible = true;
			}
			this.Refresh();
		
		}
		/// <summary>
		/// A three-step flow driven by tcuTestStep. Step 1 shows the instructions. Step 2 confirms
		/// with the user and runs the test. Any other step returns to the start. The main form
		/// stays disabled while the device is being used.
		/// </summary>
		private void vdsBtnTCUTestNext_Click(object sender, EventArgs e)
		{
			lblTCUTestMesSuccess.TextAlign = ContentAlignment.MiddleCenter;
			VDSCenter.VDSForm.Enabled = false;
			if (tcuTestStep == 1)
			{
				if (rbShifting.Checked || radioButton4.Checked || radioButton10.Checked)
				{
					GoToCheckedProcess();
					myTCTCUTest.SelectTab(tabPageTCUTestStart);
					tcuTestStep = 2;
				}
			}
			else if (tcuTestStep == 2)
			{
				//关闭定时器
				CloseIp2xTimer();
				CloseIp21my15Timer();
				ValueBox vb = new ValueBox();
				string msgType = GetRadioButtonName();
				string msg = VdsString.GetVdsString(3750) + msgType + "?";
				using (MyMessageBox1 msgForm = new MyMessageBox1(msg, vb))
				{
					MyFlatForm.showTransparentForm(msgForm);
				}
				// On a decline, the flow resets, logging stops as failed, and the form is
				// re-enabled before the early return.
				if (vb.IsTrue == false)
				{
					GoToTCUTestStart();
					VDSCore.StrongLogManager.StopLog(false);
					VDSCenter.VDSForm.Enabled = true;
					return;
				}
				string errorString = "";
				string strCmd = GetRadioButtonCmd();
                if (m_ShortcutTCUTest_IP21MCE.TCUTest(out errorString, strCmd))
				{
					// Only a successful test triggers FireCycle(10, 10).
					FireCycle(10, 10);
					lblTCUTestMesSuccess.Text = errorString;
					vdsBtnTCUTestNext.Text = VdsString.GetVdsString(24);
					myTCTCUTest.SelectTab(tabPageTCUTestSuccess);
					VDSCore.StrongLogManager.StopLog(true);
				}
				else
				{
					lblTCUTestMesFailure.Text = errorString;
					vdsBtnTCUTestNext.Text = VdsString.GetVdsString(24);
					myTCTCUTest.SelectTab(tabPageTCUTestFailure);
					VDSCore.StrongLogManager.StopLog(false);
				}
				tcuTestStep = 3;
				VDSCenter.VDSForm.Enabled = true;
 			}
			else
			{
				GoToTCUTestStart();
			}
			VDSCenter.VDSForm.Enabled = true;
		}

		/// <summary>
		/// The close flag is raised first so new ticks return at once. Then it waits, in 10 ms
		/// steps, until neither poller is mid-tick before disposing. The flag is lowered again so a
		/// later timer can run.
		/// </summary>
		private void CloseIp2xTimer()
		{
			isIp2xTimerCLose = true;
			// Waits on both pollers, not just this one, so closing either timer never overlaps any
			// device transaction still in progress.
			while (isIp2xTimerRun || isIp21my15TimerRun)
			{
				Thread.Sleep(10);
			}
			try
			{
				if (ip2xTimer != null)
				{
					ip2xTimer.Dispose();
					ip2xTimer = null;
				}
			}
			catch (Exception)
			{
			}
			isIp2xTimerCLose = false;
		}

		/// <summary>
		/// Mirrors CloseIp2xTimer for the single-temperature poller.
		/// </summary>
		private void CloseIp21my15Timer()
		{
			isIp21my15TimerClose = true;
			while (isIp2xTimerRun || isIp21my15TimerRun)
			{
				Thread.Sleep(10);
			}
			try
			{
				if (ip21my15Timer != null)
				{
					ip21my15Timer.Dispose();
					ip21my15Timer = null;
				}
			}
			catch (Exception)
			{
			}
			isIp21my15TimerClose = false;
		}

		private void btnTCUTest_Click(object sender, EventArgs e)
		{
			vdsButtonNextMain.Enabled = true;
		}

		private void radioButton4_CheckedChanged(object sender, EventArgs e)
		{
			
		}

		private void rbShifting_CheckedChanged(object sender, EventArgs e)
		{
			
		}

		//把喷油泵ID转换为十六进制字符串
		private string InjectorNoToHex(string strValue)
		{
			string returnValue = "";
			string[] strhex = strValue.Split(',');
			for (int i = 0; i < strhex.Length; i++)
			{
				string strbin = "";
				for (int j = 0;j < strhex[i].Length;j++)
				{
					if (j == 6)
					{
						strbin += "00";
					}
					strbin += Convert.ToString(VDSCenter.get32To10(strhex[i].Substring(j, 1)), 2).PadLeft(5, '0');
				}
				// If an ID yields more than 64 bits, ToUInt64 throws an exception.
				returnValue += Convert.ToUInt64(strbin.PadRight(64, '0'), 2).ToString("X2").PadLeft(16, '0');
			}
			return returnValue.PadRight(96, '0');
		}

		//十六进制字符转四位二进制数
		private string HexChar2Sec(char hexChar)
		{
			return Convert.ToString(Convert.ToUInt16(hexChar.ToString(), 16), 2).PadLeft(4, '0');
		}

		//检查喷油泵序号的正确性
		private bool checkInjectorNo(string value)
		{
			if (value.Length != 7)
			{ 
				return false;
			}
			for (int i = 0;i < value.Length;i++)
			{
				if (VDSCenter.get32To10(value.Substring(i, 1)) == -1)
				{
					return false;
				}
			}
			return true;
		}

		private void btnSensorPower_Click(object sender, EventArgs e)
		{
			vdsButtonNextMain.Enabled = true;
			Model_Name = "SensorPower";
		}

		private void btn_BendingLightTest_Click(object sender, EventArgs e)
		{
			vdsButtonNextMain.Enabled = true;
			Model_Name = "BendingLightTest";
		}

		/// <summary>
		/// This handler runs only from tabPage14, after the user confirms. The success tab shows
		/// the returned text with the finish label. The failure tab shows the error text instead. A
		/// decline or any other tab returns to the main page.
		/// </summary>
		private void vdsButton14_Click(object sender, EventArgs e)
		{
			string strReturn = "";
			VDSCenter.VDSForm.Enabled = false;
			ValueBox valueBox = new ValueBox();
			string strMes = string.Empty;
			if (Model_Name == "SensorPower")
			{
				strMes = VdsString.GetVdsString(2563);
			}
			else if (Model_Name == "BendingLightTest")
			{
				strMes = VdsString.GetVdsString(2571);
			}
			if (myTabControl12.SelectedTab.Name == "tabPage14")
			{
				using (MyMessageBox1 msgForm = new MyMessageBox1(strMes, valueBox))
				{
					MyFlatForm.showTransparentForm(msgForm);
				}
				if (valueBox.IsTrue)
				{
					myTabControl12.SelectTab("tabPage15");
					if (Model_Name == "SensorPower")
					{
						if (new ShortcutElse().SYRINEXSensorPower(out strReturn))
						{
							myTabControl12.SelectTab("tabPage15");
							vdsButton14.Text = VdsString.GetVdsString(836);
							label98.Text = strReturn;
						}
						else
						{
							label101.Text = strReturn;
							myTabControl12.SelectTab("tabPage16");
							vdsButton14.Text = VdsString.GetVdsString(24);
						}
					}
					else if (Model_Name == "BendingLightTest")
					{
						if (new ShortcutElse().SYRINEXBendingLightTest(out strReturn))
						{
							myTabControl12.SelectTab("tabPage15");
							vdsButton14.Text = VdsString.GetVdsString(836);
							label98.Text = strReturn;
						}
						else
						{
							label101.Text = strReturn;
							myTabControl12.SelectTab("tabPage16");
							vdsButton14.Text = VdsString.GetVdsString(24);
						}
					}
				}
				else
				{
                    myTabControl1.SelectTab("tabPageMain");
					myTabControl12.SelectTab(0);
					vdsButton14.Text = VdsString.GetVdsString(268);
				}
			}
			else
			{
                myTabControl12.SelectTab(0);
                myTabControl1.SelectTab("tabPageMain");
            }
			VDSCenter.VDSForm.Enabled = true;
		}

		private void vdsButton13_Click(object sender, EventArgs e)
		{
			myTabControl1.SelectTab("tabPageMain");
			TabLogicJumpHelper.UILogicOfShortcut(true);
			VDSCore.StrongLogManager.StopLog(false);

        }

		private void btnAutoTransmissionResetStudyValue_Click(object sender, EventArgs e)
		{ 
			vdsButtonNextMain.Enabled = true;
		}

    /// <summary>
    /// The tab name is only overwritten, never cleared. A name from an earlier selection persists,
    /// and Next is enabled once any option has been picked.
    /// </summary>
    private void rdoAtStdySelect_CheckedChanged(object sender, EventArgs e)
    {
        if (rdoAtStdyClutch.Checked)
        {
            tpAtStdyPageName = "tpAtStdyClutch";
        }

        if (rdoAccumulatorStaleness.Checked)
        {
            tpAtStdyPageName = "tpAtStdyAcmltor";
        }

        if (rdoDerailleurStudyBySelf.Checked)
        {
            tpAtStdyPageName = "tpAtStdyDrllr";
        }

				if (rdoDeleteTCMData.Checked)
				{
					tpAtStdyPageName = "tpAtStdyDelTCMData";
				}

				btnAtStdySelectNext.Enabled = !string.IsNullOrEmpty(tpAtStdyPageName);
    }

}

}
