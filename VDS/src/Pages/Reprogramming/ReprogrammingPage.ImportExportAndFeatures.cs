/*
 * Handles two exchanges of encoded files for ECU reprogramming, plus matching feature expressions
 * against a hex feature key. Import: the user picks a .Pro file and it is decoded to a temporary
 * XML file. Its VIN and hardware number are checked against the values read from the vehicle, and
 * the matching assembly's program files are gathered into m_strFilePaths. Export runs on a
 * background thread: it reads the vehicle numbers, shows FormAuth, then writes a request XML and
 * encodes it to the chosen .Pro path. Both flows block on m_hEvent after GotoInit before reading
 * m_strVIN and m_strFK, and on failure return the UI through GotoStartup and
 * UILogicOfProgramAndCode(true). StartLog records the state of the strong log that
 * btnAuthorization_Click closes before starting a new one.
 */
namespace VDS.Pages.Reprogramming
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Security.Permissions;
	using System.Text;
	using System.Threading;
	using System.Windows.Forms;
	using System.Xml;
	using LibUsbDotNet;
	using LibUsbDotNet.LibUsb;
	using LibUsbDotNet.Main;
	using SYMELOR.Support.Tools;
	using VDS.Common.Forms;
	using VDS.Common.Tools;
	using VDS.Ctrls;
	using VDS.Dico;
	using VDS.Forms;
	using VDS.LogComponent;
	using VDS.ProgramAndCode2;
	using VDS.Units;
	using VDS.Utils;
	using VDS.Version;
	using VDS = global::VDS;
	using ECUInfo = VDS.LogComponent.ECUInfo;
	public partial class ReprogrammingPage : BaseUserControl
	{
		/// <summary>
		/// Blocks its calling thread twice: first until another part of the class sets extnum to a
		/// nonzero value, then until m_hEvent is signalled.
		/// </summary>
		private void ImportFile1()
		{
			using (OpenFileDialog openfiledialog = new OpenFileDialog())
			{
				XmlDocument doc = new XmlDocument();
				openfiledialog.Filter = VdsString.GetVdsString(200) + "(*.Pro)|*.Pro";
				openfiledialog.RestoreDirectory = true;
				if (openfiledialog.ShowDialog() == DialogResult.OK)
				{
					// Polls every 100 ms; nothing in this method sets extnum, so the wait ends
					// only when another path changes it.
					while (extnum == 0)
					{
						Thread.Sleep(100);
					}

					// Resetting to zero makes the next import wait for a fresh signal instead of
					// passing straight through.
					extnum = 0;
					try
					{
						Dictionary<string, string> logContend = new Dictionary<string, string>();
						logContend.Add("AssemblyNumber", "");
						string filePath = openfiledialog.FileName;
						// Any earlier decoded file at this path is deleted first, so the document
						// loaded below comes from this run's decode of the chosen file.
						string tempPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\refreshApply.xml";
						if (File.Exists(tempPath))
						{
							File.Delete(tempPath);
						}

						// The .Pro file is never parsed directly; Security.RefreshLicenceDecode
						// writes the decoded XML to tempPath, which is what gets loaded.
						Security.RefreshLicenceDecode(filePath, tempPath);
						XmlTextReader textReader = new XmlTextReader(tempPath);
						try
						{
							// On a load failure the user is told and the page returns to startup;
							// the finally block closes the reader on both the success and failure
							// paths.
							doc.Load(textReader);
						}
						catch
						{
							MessageBox.Show(VdsString.GetVdsString(202));
							GotoStartup();
							TabLogicJumpHelper.UILogicOfProgramAndCode(true);
							return;
						}
						finally
						{
							textReader.Close();
						}

						// Each Accredit element read here must exist: SelectSingleNode returns
						// null for a missing element, so .InnerText throws and the outer catch
						// shows the exception message.
						string ECUName = null;
						if (doc.SelectSingleNode("Accredit/ECUName").InnerText != null)
						{
							ECUName = doc.SelectSingleNode("Accredit/ECUName").InnerText;
						}

						string HardwareNumber = doc.SelectSingleNode("Accredit/HardwareNO").InnerText == null ? "" : doc.SelectSingleNode("Accredit/HardwareNO").InnerText;
						string AssemblyNumber = doc.SelectSingleNode("Accredit/AssemblyNO").InnerText == null ? "" : doc.SelectSingleNode("Accredit/AssemblyNO").InnerText;
						string NetworkNumber = doc.SelectSingleNode("Accredit/NetworkNO").InnerText == null ? "" : doc.SelectSingleNode("Accredit/NetworkNO").InnerText;
						// SoftwareNumber comes from the SenorNO element and SensorNumber from
						// SoftwareNO; below, SensorNumber is displayed as the software number and
						// SoftwareNumber as the calibration number.
						string SoftwareNumber = doc.SelectSingleNode("Accredit/SenorNO").InnerText == null ? "" : doc.SelectSingleNode("Accredit/SenorNO").InnerText;
						string SensorNumber = doc.SelectSingleNode("Accredit/SoftwareNO").InnerText == null ? "" : doc.SelectSingleNode("Accredit/SoftwareNO").InnerText;
						string VIN = doc.SelectSingleNode("Accredit/VIN").InnerText == null ? "" : doc.SelectSingleNode("Accredit/VIN").InnerText;
						string FeatureKey = doc.SelectSingleNode("Accredit/FeatureKey").InnerText == null ? "" : doc.SelectSingleNode("Accredit/FeatureKey").InnerText;
						string vehicleConfig = null;
						if (doc.SelectSingleNode("Accredit/ASCName").InnerText != null)
						{
							vehicleConfig = doc.SelectSingleNode("Accredit/ASCName").InnerText;
						}

						string computerID = null;
						if (doc.SelectSingleNode("Accredit/ComputerID").InnerText != null)
						{
							computerID = doc.SelectSingleNode("Accredit/ComputerID").InnerText;
						}

						string ElcVersion = null;
						if (doc.SelectSingleNode("Accredit/ElcVersion").InnerText != null)
						{
							ElcVersion = doc.SelectSingleNode("Accredit/ElcVersion").InnerText;
						}

						string DatasetVersion = null;
						if (doc.SelectSingleNode("Accredit/DatasetVersion").InnerText != null)
						{
							DatasetVersion = doc.SelectSingleNode("Accredit/DatasetVersion").InnerText;
						}

						string AddDate = null;
						if (doc.SelectSingleNode("Accredit/AddDate").InnerText != null)
						{
							AddDate = doc.SelectSingleNode("Accredit/AddDate").InnerText;
						}

						string Remark = null;
						if (doc.SelectSingleNode("Accredit/Remark").InnerText != null)
						{
							Remark = doc.SelectSingleNode("Accredit/Remark").InnerText;
						}

						string DealerName = null;
						if (doc.SelectSingleNode("Accredit/DealerName").InnerText != null)
						{
							DealerName = doc.SelectSingleNode("Accredit/DealerName").InnerText;
						}

						// This starts from the vehicle's stored VIN but is replaced by the VIN
						// read after GotoInit, which is the value compared with the file.
						string currentVIN = string.Empty;
						currentVIN = VDSCenter.Vehicle.VIN;
						log_AssemblyNumber = AssemblyNumber;
						// Replaces the empty placeholder with the file's assembly number; the
						// break is required because changing the dictionary while enumerating its
						// keys would make the next enumeration step throw.
						foreach (string key in logContend.Keys)
						{
							if (key == "AssemblyNumber")
							{
								logContend.Remove("AssemblyNumber");
								logContend.Add("AssemblyNumber", AssemblyNumber);
								break;
							}
						}

						PartNumber = AssemblyNumber;
						GotoInit();
						// m_strFK and m_strVIN are read only after the event is signalled, so they
						// hold whatever was stored before that signal.
						WaitHandle.WaitAll(new WaitHandle[] { m_hEvent });
						string fk = m_strFK;
						string vin = m_strVIN;
						if (string.IsNullOrEmpty(vin))
						{
							VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(885));
							GotoStartup();
							TabLogicJumpHelper.UILogicOfProgramAndCode(true);
							return;
						}

						currentVIN = vin;
						// With no current ECU, the import, search, authorization and exit buttons
						// are re-enabled while Start stays disabled.
						ECU ecu = GetCurrentECU();
						if (ecu == null)
						{
							ThreadSafetyUIHelper.ChangeControlEnable(btnExit, true);
							ThreadSafetyUIHelper.ChangeControlEnable(btnAuthorization, true);
							ThreadSafetyUIHelper.ChangeControlEnable(btnImport, true);
							ThreadSafetyUIHelper.ChangeControlEnable(btnSearch, true);
							ThreadSafetyUIHelper.ChangeControlEnable(btnStart, false);
							VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(1297));
							ThreadSafetyUIHelper.ChangeControlEnable(btnStart, false);
							GotoStartup();
							TabLogicJumpHelper.UILogicOfProgramAndCode(true);
							return;
						}

						if (ecu != null)
						{
							ECUInfo infoECU = new ECUInfo(ecu.Name, ecu.Family.Name);
							VDSCore.StrongLogManager.AppendData(infoECU);
						}

						// The ECU info is logged before the dictionary holding the assembly
						// number.
						VDSCore.StrongLogManager.AppendData(logContend);
						// Both the VIN and the ECU hardware number must equal the file's values.
						// For example, a matching VIN with hardware "A1" in the file but "A2" on
						// the ECU takes the else branch and shows message 1297.
						if (currentVIN == VIN && ecu.HardwareNumber == HardwareNumber)
						{
							m_strFilePaths = "";
							List<string> lstSoftware = new List<string>();
							List<string> lstNetwork = new List<string>();
							List<string> lstData = new List<string>();
							bool haveProgramFile = GetProgramFileFromELC2(lstSoftware, lstNetwork, lstData, HardwareNumber, AssemblyNumber);
							if (haveProgramFile)
							{
								// Paths are ordered software, then data, then network, and joined
								// with "@#$" and no trailing separator; ["x.bin","y.bin"] becomes
								// "x.bin@#$y.bin".
								List<string> paths = new List<string>();
								paths.AddRange(lstSoftware);
								paths.AddRange(lstData);
								paths.AddRange(lstNetwork);
								StringBuilder pathBuilder = new StringBuilder();
								for (int i = 0; i < paths.Count; i++)
								{
									pathBuilder.Append(paths[i]);
									if (i < paths.Count - 1)
									{
										pathBuilder.Append("@#$");
									}
								}

								m_strFilePaths = pathBuilder.ToString();
								List<string> strLstValue = new List<string>();
								strLstValue.Add(VIN);
								strLstValue.Add(FeatureKey);
								strLstValue.Add(HardwareNumber);
								strLstValue.Add(NetworkNumber);
								strLstValue.Add(SensorNumber);
								// The info panel is made read-only and filled from the file, not
								// from the ECU, before the info tab is selected.
								this.vehicleInfo1.ReadOnly = true;
								this.vehicleInfo1.ShowSoftwareNumber = true;
								this.vehicleInfo1.VIN = VIN;
								this.vehicleInfo1.FK = FeatureKey;
								this.vehicleInfo1.HardwareNumber = HardwareNumber;
								this.vehicleInfo1.NetworkNumber = NetworkNumber;
								this.vehicleInfo1.SoftwareNumber = SensorNumber;
								this.vehicleInfo1.CaliNumber = SoftwareNumber;
								ThreadSafetyUIHelper.SelectTabPage(myTabControl1, tabPageInfo);
								// 2 marks a completed flow; the next btnAuthorization_Click stops
								// the log with true.
								StartLog = 2;
							}
							else
							{
								ThreadSafetyUIHelper.ChangeControlEnable(btnExit, true);
								ThreadSafetyUIHelper.ChangeControlEnable(btnAuthorization, true);
								ThreadSafetyUIHelper.ChangeControlEnable(btnImport, true);
								ThreadSafetyUIHelper.ChangeControlEnable(btnSearch, true);
								ThreadSafetyUIHelper.ChangeControlEnable(btnStart, false);
								// The error form lists the file's VIN, feature key, hardware
								// number and network number next to message 870.
								using (FormError form = new FormError(new string[] { VdsString.GetVdsString(870), VIN, FeatureKey, HardwareNumber, NetworkNumber }, false))
								{
									MyFlatForm.showTransparentForm(form);
								}

								ThreadSafetyUIHelper.ChangeControlEnable(btnStart, false);
								GotoStartup();
								TabLogicJumpHelper.UILogicOfProgramAndCode(true);
							}
						}
						else
						{
							ThreadSafetyUIHelper.ChangeControlEnable(btnExit, true);
							ThreadSafetyUIHelper.ChangeControlEnable(btnAuthorization, true);
							ThreadSafetyUIHelper.ChangeControlEnable(btnImport, true);
							ThreadSafetyUIHelper.ChangeControlEnable(btnSearch, true);
							ThreadSafetyUIHelper.ChangeControlEnable(btnStart, false);
							VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(1297));
							ThreadSafetyUIHelper.ChangeControlEnable(btnStart, false);
							GotoStartup();
							TabLogicJumpHelper.UILogicOfProgramAndCode(true);
						}
					}
					catch (Exception ee)
					{
						MessageBox.Show(ee.Message);
					}
				}
			}
		}

		/// <summary>
		/// Appends to the caller's lists rather than clearing them, so callers pass fresh lists.
		/// Hashtable enumeration order is unspecified, so when several assemblies share assemblyNO,
		/// the one used is whichever is enumerated first. Files whose type is not software, data or
		/// network (case-insensitive) are ignored. Exceptions are logged and yield false, even if
		/// some paths were already added.
		/// </summary>
		private bool GetProgramFileFromELC2(List<string> lstSoftware, List<string> lstNetwork, List<string> lstData, string hardwareNO, string assemblyNO)
		{
			bool haveProgramFile = false;
			try
			{
				Hashtable ecuSeriesColl = VDSCenter.AssemblyColl;
				VDS.Units.ECUAssembly assembly = null;
				List<VDS.Units.ECUAssembly> sameAssemblyLst = new List<VDS.Units.ECUAssembly>();
				foreach (DictionaryEntry de in ecuSeriesColl)
				{
					assembly = (VDS.Units.ECUAssembly)de.Value;
					if (assembly != null && assemblyNO == assembly.AssemblyNumber)
					{
						sameAssemblyLst.Add(assembly);
					}
				}

				if (sameAssemblyLst.Count >= 1)
				{
					assembly = sameAssemblyLst[0];
					// The relative part ends in a separator, so FullName ends with one and plain
					// concatenation with filename gives a valid path.
					DirectoryInfo softDir = new DirectoryInfo(Path.Combine(VDSCore.VdsExeDirectory, @"../VDSCommon/ELC/bin/"));
					foreach (file assemblyFile in assembly.AssemblyFiles)
					{
						if (assemblyFile.fileType.ToString().Equals("software", StringComparison.OrdinalIgnoreCase))
						{
							string path = softDir.FullName + assemblyFile.filename;
							lstSoftware.Add(path);
						}
						else if (assemblyFile.fileType.ToString().Equals("data", StringComparison.OrdinalIgnoreCase))
						{
							string path = softDir.FullName + assemblyFile.filename;
							lstData.Add(path);
						}
						else if (assemblyFile.fileType.ToString().Equals("network", StringComparison.OrdinalIgnoreCase))
						{
							string path = softDir.FullName + assemblyFile.filename;
							lstNetwork.Add(path);
						}
					}
				}

				// Start is enabled whenever the search finishes without an exception, even when no
				// file is found; the caller disables it again on that path.
				ThreadSafetyUIHelper.ChangeControlEnable(btnStart, true);
				// True when at least one file of any of the three types was found.
				haveProgramFile = (lstSoftware.Count > 0) || (lstNetwork.Count > 0) || (lstData.Count > 0);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.ToString());
				VDSCore.Log.Append(ex.ToString());
			}

			return haveProgramFile;
		}

		private void btnExit_Click(object sender, EventArgs e)
		{
			// During a forced flash that has already run (flow1run > 0), the result form decides:
			// Cancel leaves for startup, any other result selects the family chosen in the form
			// and stays on the page.
			if (isForceFlash && flow1run > 0)
			{
				FlashResoultForm frm = new FlashResoultForm();
				frm.Data = VDSCenter.Vehicle.CurrentMasterFlashGroup;
				frm.reprogrammingPage = this;
				DialogResult dr = frm.ShowDialog(this.FindForm());
				if (dr == DialogResult.Cancel)
				{
					frm.Dispose();
					ThreadSafetyUIHelper.ChangeControlEnable(btnStart, false);
					GotoStartup();
					TabLogicJumpHelper.UILogicOfProgramAndCode(true);
					return;
				}
				else
				{
					setSelectedIdex(frm.GetSelectFamily);
				}

				frm.Dispose();
			}
			else
			{
				ThreadSafetyUIHelper.ChangeControlEnable(btnStart, false);
				GotoStartup();
				TabLogicJumpHelper.UILogicOfProgramAndCode(true);
			}
		}

		/// <summary>
		/// Performs the same return to startup as the non-forced exit path.
		/// </summary>
		private void Go27Fmain()
		{
			ThreadSafetyUIHelper.ChangeControlEnable(btnStart, false);
			GotoStartup();
			TabLogicJumpHelper.UILogicOfProgramAndCode(true);
		}

		private void btnAuthorization_Click(object sender, EventArgs e)
		{
			// Closes any open strong log first: state 2, set after a completed import or export,
			// stops with true; state 1 stops with false.
			if (StartLog == 2)
			{
				VDSCore.StrongLogManager.StopLog(true);
				StartLog = 0;
			}
			else if (StartLog == 1)
			{
				VDSCore.StrongLogManager.StopLog(false);
				StartLog = 0;
			}

			// The new log is started before the export thread, and StartLog 1 marks it as open but
			// not completed.
			VDSCore.StrongLogManager.StartLog(FunctionType.生成严格证书, btnAuthorization.Text);
			StartLog = 1;
			TabLogicJumpHelper.UILogicOfProgramAndCode(false);
			ThreadSafetyUIHelper.ChangeControlText(labelStartup, string.Empty);
			ThreadSafetyUIHelper.SelectTabPage(myTabControl1, tabPage1);
			// GotoInit runs on the UI thread before ExportFile starts, and ExportFile then waits
			// on m_hEvent for its results.
			GotoInit();
			Thread objThread = new Thread(ExportFile);
			objThread.IsBackground = true;
			objThread.Start();
			// The thread is a background thread, so it cannot keep the process alive; it is also
			// registered in VDSCore.ListThread.
			VDSCore.ListThread.Add(objThread);
		}

		/// <summary>
		/// Runs on a worker thread and touches controls only through ThreadSafetyUIHelper. The main
		/// form is disabled for the whole run, and the finally block re-enables it on every exit,
		/// including the early returns.
		/// </summary>
		private void ExportFile()
		{
			TabLogicJumpHelper.UILogicOfProgramAndCode(false);
			try
			{
				Dictionary<string, string> logContend = new Dictionary<string, string>();
				logContend.Add("VIN", "");
				logContend.Add("FeatureKey", "");
				logContend.Add("HardwareNumber", "");
				ThreadSafetyUIHelper.ChangeControlText(labelStartup, VdsString.GetVdsString(879));
				ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
				WaitHandle.WaitAll(new WaitHandle[] { m_hEvent });
				string fk = m_strFK;
				if (string.IsNullOrEmpty(m_strVIN))
				{
					VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(885));
					GotoStartup();
					TabLogicJumpHelper.UILogicOfProgramAndCode(true);
					return;
				}

				if (string.IsNullOrEmpty(fk))
				{
					VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(1295));
					GotoStartup();
					TabLogicJumpHelper.UILogicOfProgramAndCode(true);
					return;
				}

				ECU ecu = GetCurrentECU();
				if (ecu == null)
				{
					GotoStartup();
					TabLogicJumpHelper.UILogicOfProgramAndCode(true);
					return;
				}

				// Each loop swaps one placeholder for its value and breaks at once so the modified
				// dictionary is not enumerated further.
				foreach (string key in logContend.Keys)
				{
					if (key == "VIN")
					{
						logContend.Remove("VIN");
						logContend.Add("VIN", m_strVIN);
						break;
					}
				}

				foreach (string key in logContend.Keys)
				{
					if (key == "FeatureKey")
					{
						logContend.Remove("FeatureKey");
						logContend.Add("FeatureKey", m_strFK);
						break;
					}
				}

				foreach (string key in logContend.Keys)
				{
					if (key == "HardwareNumber")
					{
						logContend.Remove("HardwareNumber");
						logContend.Add("HardwareNumber", ecu.HardwareNumber);
						break;
					}
				}

				ECUInfo infoECU = new ECUInfo(ecu.Name, ecu.Family.Name);
				VDSCore.StrongLogManager.AppendData(infoECU);
				VDSCore.StrongLogManager.AppendData(logContend);
				string familyName = ecu.Family.Name;
				string eCUName = ecu.Name;
				StringBuilder strSoftware = new StringBuilder();
				StringBuilder strNetwork = new StringBuilder();
				int bReturn = 0;
				// Fills strSoftware and strNetwork. A nonzero bReturn goes back to startup without
				// reaching FormAuth, and bOK selects the branch below.
				int bOK = Read_HardwareNumber_NetworkNumber(familyName, eCUName, strSoftware, strNetwork, out bReturn);
				if (bReturn != 0)
				{
					GotoStartup();
					return;
				}

				string[] numbers = new string[] { m_strVIN, m_strFK, strSoftware.ToString(), strNetwork.ToString(), m_strSoftwareNumber };
				// When bOK is nonzero, FormAuth is shown without a value box, the log is stopped
				// with false and no file is written.
				if (bOK != 0)
				{
					using (FormAuth authform = new FormAuth(numbers))
					{
						MyFlatForm.showTransparentForm(authform);
						VDSCore.StrongLogManager.StopLog(false);
						return;
					}
				}

				// The box carries the user's choice out of FormAuth; only IsTrue leads to the save
				// dialog.
				ValueBox box = new ValueBox();
				using (FormAuth authform = new FormAuth(numbers, box))
				{
					MyFlatForm.showTransparentForm(authform);
				}

				if (box.IsTrue)
				{
					// The default name is the VIN, a local timestamp and "_R", for example
					// VIN_<timestamp>_R.
					string defaultName = string.Format("{0}_{1}_R", m_strVIN, DateTime.Now.ToString("yyyyMMddhhmmss"));
					XmlDocument doc = new XmlDocument();
					using (SaveFileDialog saveFileDialog1 = new SaveFileDialog())
					{
						saveFileDialog1.Filter = "授权码文件 (*.Pro)|*.Pro";
						saveFileDialog1.FileName = defaultName;
						saveFileDialog1.RestoreDirectory = true;
						if (saveFileDialog1.ShowDialog(VDSCenter.VDSForm) == DialogResult.OK)
						{
							try
							{
								// With no active account, both the user name and the machine code
								// are written as empty strings.
								string ASCNumber = VDSCenter.CurrentActiveAccount() != null ? VDSCenter.CurrentActiveAccount().UserName : string.Empty;
								string FeatureKey = m_strFK;
								string VIN = m_strVIN;
								string VehicleModel = VDSCenter.Vehicle.DisplayModel;
								string ComputerID = VDSCenter.CurrentActiveAccount() != null ? VDSCenter.CurrentActiveAccount().MachineCode : string.Empty;
								string ECUName = eCUName;
								string VehicleConfig = string.Empty;
								// The HardwareNumber element is written from strSoftware, as
								// filled by Read_HardwareNumber_NetworkNumber.
								string HardwareNumber = strSoftware.ToString();
								string SoftwareNumber = m_strSoftwareNumber;
								string DataNumber = m_strCalibrerNumber;
								string NetworkNumber = strNetwork.ToString();
								string DataSetVersion = VDS.Version.Dataset.Instance.DatasetVersion;
								string ElcVersion = ELC.Instance.ELCVersion;
								// A relative path, so the plain XML is written in the process's
								// current directory before being encoded to the chosen file.
								string tempPath = "RefreshRequestCode.xml";
								string finallyPath = saveFileDialog1.FileName;
								string tempFileName = string.Empty;
								string loardPath = string.Empty;
								string currentLanguage = ConfigurationPublic.GetLanguage();
								string directoryPath = finallyPath.Substring(0, finallyPath.LastIndexOf("\\") + 1);
								string fileName = finallyPath.Substring(finallyPath.LastIndexOf("\\") + 1);
								XmlWriterSettings settings = new XmlWriterSettings();
								settings.Indent = true;
								settings.IndentChars = "	";
								// WriteStartDocument(true) marks the declaration standalone, and
								// output is indented with a tab.
								using (XmlWriter xmlWriter = XmlWriter.Create(tempPath, settings))
								{
									xmlWriter.WriteStartDocument(true);
									xmlWriter.WriteComment("This XML file represents the details of vehicle refreshing");
									xmlWriter.WriteStartElement("Accredit");
									xmlWriter.WriteElementString("ASCNumber", ASCNumber);
									xmlWriter.WriteElementString("FeatureKey", FeatureKey);
									xmlWriter.WriteElementString("VIN", VIN);
									xmlWriter.WriteElementString("VehicleMode", VehicleModel);
									xmlWriter.WriteElementString("ComputerID", ComputerID);
									xmlWriter.WriteElementString("ECUName", ECUName);
									xmlWriter.WriteElementString("VehicleConfig", VehicleConfig);
									xmlWriter.WriteElementString("HardwareNumber", HardwareNumber);
									xmlWriter.WriteElementString("SoftwareNumber", SoftwareNumber);
									xmlWriter.WriteElementString("DataNumber", DataNumber);
									xmlWriter.WriteElementString("NetworkNumber", NetworkNumber);
									xmlWriter.WriteElementString("DataSetVersion", DataSetVersion);
									xmlWriter.WriteElementString("ElcVersion", ElcVersion);
									xmlWriter.WriteEndElement();
									xmlWriter.WriteEndDocument();
									xmlWriter.Flush();
								}

								// The encoded file goes to the user's path and the plain temporary
								// file is deleted. StartLog becomes 2 only when every step
								// succeeds; an exception here is swallowed and the page still
								// returns to startup.
								Security.RefreshRequestEncode(tempPath, finallyPath);
								File.Delete(tempPath);
								StartLog = 2;
							}
							catch (Exception)
							{
							}
						}
					}

					// Reached whether the save dialog was confirmed or cancelled.
					GotoStartup();
					TabLogicJumpHelper.UILogicOfProgramAndCode(true);
				}
				else
				{
					GotoStartup();
					TabLogicJumpHelper.UILogicOfProgramAndCode(true);
				}
			}
			catch (Exception)
			{
				// Any other exception stops the log as not completed; the finally block still
				// re-enables the main form.
				VDSCore.StrongLogManager.StopLog(false);
				return;
			}
			finally
			{
				ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
			}
		}

		public void Cleanup()
		{
			GotoStartup();
		}

		private void ReprogrammingPage_VisibleChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// 用于匹配feature
		/// </summary>
		private bool matchTheFeature_And(XmlDocument fcfdoc, string strFeature, string fkrefresh)
		{
			// Grammar: "TRUE" or "FALSE" (any case) is a constant. Otherwise '+' separates terms
			// that must all match, a term containing '/' matches if any alternative does, and a
			// keyword may start with '!'. For example, "A+B/!C" is true when A matches and either
			// B matches or C does not. Evaluation stops at the first failing term, and an
			// expression with no nonempty term, such as "" or "+", gives false.
			bool result = false;
			if (strFeature.ToUpper().ToString() == "TRUE")
			{
				result = true;
			}
			else if (strFeature.ToUpper().ToString() == "FALSE")
			{
				result = false;
			}
			else if (strFeature.ToUpper().ToString() != "TRUE" && strFeature.ToUpper().ToString() != "FALSE")
			{
				string[] groupSymbol = strFeature.Split("+".ToCharArray());
				for (int indexSymbol = 0; indexSymbol < groupSymbol.Length; indexSymbol++)
				{
					if (!string.IsNullOrEmpty(groupSymbol[indexSymbol]))
					{
						if (groupSymbol[indexSymbol].Contains("/"))
						{
							string[] onelastgroupSpliter = groupSymbol[indexSymbol].Split('/');
							bool groupMatched = false;
							for (int i = 0; i < onelastgroupSpliter.Length; i++)
							{
								if (!string.IsNullOrEmpty(onelastgroupSpliter[i]))
								{
									groupMatched = matchFeatrue_non_new(fcfdoc, onelastgroupSpliter[i], fkrefresh);
									if (groupMatched)
									{
										break;
									}
								}
							}

							// If every alternative is empty, as in "/", groupMatched stays false
							// and the whole expression fails.
							result = groupMatched;
						}
						else
						{
							result = matchFeatrue_non_new(fcfdoc, groupSymbol[indexSymbol], fkrefresh);
						}

						if (!result)
						{
							break;
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// 专用于匹配非逻辑
		/// </summary>
		private bool matchFeatrue_non(XmlDocument fcfdoc, string strFeature, string fkrefresh)
		{
			// TrimStart removes every leading '!', so "!!A" negates once. A keyword with no
			// Feature node counts as unset, which means true when negated. The group's index is a
			// 1-based byte position: for index 3 and fkrefresh "0A1B2C", Substring(4,2) gives
			// 0x2C, and with group mask F0 that is 0x20, which matches a feature mask of "20".
			// fkrefresh must hold at least index*2 characters or Substring throws.
			bool istru = true;
			bool isFk = true;
			if (strFeature.StartsWith("!"))
			{
				strFeature = strFeature.TrimStart(new char[] { '!' });
				istru = false;
			}

			XmlNode node = fcfdoc.SelectSingleNode("/FeatureConversionFile/FeatureKey/FeatureGroup/Feature[@keyword='" + strFeature + "']");
			if (node == null)
			{
				isFk = false;
			}
			else
			{
				String index = node.ParentNode.Attributes["index"].Value;
				String m_mask = node.ParentNode.Attributes["mask"].Value;
				String mask = node.Attributes["mask"].Value;
				int indexTemp = Convert.ToInt32(index);
				int m_maskTemp = Convert.ToInt32(m_mask, 16);
				int maskTemp = Convert.ToInt32(mask, 16);
				if (((Convert.ToInt32(fkrefresh.Substring((indexTemp * 2 - 2), 2), 16) & m_maskTemp) != maskTemp))
				{
					isFk = false;
				}
			}

			if (!istru)
			{
				return !isFk;
			}

			return isFk;
		}

		/// <summary>
		/// 专用于匹配非逻辑
		/// </summary>
		private bool matchFeatrue_non_new(XmlDocument fcfdoc, string strFeatureKeyword, string fk)
		{
			// Same lookup and byte selection as matchFeatrue_non, but the group's featureType
			// decides the test. "value" compares the masked byte with the feature mask. "bitwise"
			// checks whether any bit of byte & groupMask & featureMask is set. Any other type
			// leaves the result true once the node is found. A missing featureType attribute
			// throws, which is not caught here.
			bool bl2True = true;
			bool bl2IsFk = true;
			if (strFeatureKeyword.StartsWith("!"))
			{
				strFeatureKeyword = strFeatureKeyword.TrimStart(new char[] { '!' });
				bl2True = false;
			}

			XmlNode node = fcfdoc.SelectSingleNode("/FeatureConversionFile/FeatureKey/FeatureGroup/Feature[@keyword='" + strFeatureKeyword + "']");
			if (null == node)
			{
				bl2IsFk = false;
			}
			else
			{
				String index = node.ParentNode.Attributes["index"].Value;
				String groupMask = node.ParentNode.Attributes["mask"].Value;
				String mask = node.Attributes["mask"].Value;
				int indexTemp = Convert.ToInt32(index);
				int m_maskTemp = Convert.ToInt32(groupMask, 16);
				int bitMask = Convert.ToInt32(mask, 16);
				string featureType = node.ParentNode.Attributes["featureType"].Value;
				int fkT = Convert.ToInt32(fk.Substring((indexTemp * 2 - 2), 2), 16);
				if (featureType == "value")
				{
					fkT = fkT & m_maskTemp;
					if (fkT == bitMask)
					{
						bl2IsFk = true;
					}
					else
					{
						bl2IsFk = false;
					}
				}
				else if (featureType == "bitwise")
				{
					// Example: byte 0x2C, group mask FF, feature mask 04 gives 0x04, which is
					// nonzero, so the bit counts as set.
					fkT = fkT & m_maskTemp;
					fkT = fkT & bitMask;
					if (fkT != 0)
					{
						string valueSet = null;
						if (node.Attributes["valueSet"] != null)
						{
							valueSet = node.Attributes["valueSet"].Value;
						}

						// An absent valueSet or "true" means a set bit matches; any other valueSet
						// inverts this, so a clear bit matches instead.
						if (valueSet == null || valueSet == "true")
						{
							bl2IsFk = true;
						}
						else
						{
							bl2IsFk = false;
						}
					}
					else
					{
						string valueSet = null;
						if (node.Attributes["valueSet"] != null)
						{
							valueSet = node.Attributes["valueSet"].Value;
						}

						if (valueSet == null || valueSet == "true")
						{
							bl2IsFk = false;
						}
						else
						{
							bl2IsFk = true;
						}
					}
				}
			}

			if (!bl2True)
			{
				return !bl2IsFk;
			}

			return bl2IsFk;
		}

		public void GetForceFlashSoftwareVersionNumbeAndCalibrationNumber()
		{
			// Fills the target software, calibration and part numbers for each ECU of the current
			// master flash group, at most once per group. haveReadTargetValue is set only after
			// the loop finishes without an exception, so a failure leaves it false and the next
			// call retries.
			try
			{
				int index = myTableECU.SelectedIndex;
				if (index < 0)
				{
					return;
				}

				try
				{
					if (VDSCenter.Vehicle.CurrentMasterFlashGroup.haveReadTargetValue)
					{
						return;
					}

					// During a forced flash, ELC.T5 is extracted only once and haveExtractT5
					// records it; otherwise it is extracted on each call that gets this far.
					if (!isForceFlash || !haveExtractT5)
					{
						Extract("ELC.T5");
						if (isForceFlash)
						{
							haveExtractT5 = true;
						}
					}

					foreach (FlashGroupECU flashGroupSubECU in VDSCenter.Vehicle.CurrentMasterFlashGroup.FlashGroupECUs)
					{
						// GetProgramFileFromELCForForceFlash is called after the selection moves
						// to each family, and haveBid and the targets are set only when it returns
						// true.
						setSelectedIdex(flashGroupSubECU.FamilyName);
						string targetSoftwareVersionNumbe = "";
						string targetCalibrationNumber = "";
						string targetPartNumber = "";
						if (GetProgramFileFromELCForForceFlash(out targetSoftwareVersionNumbe, out targetCalibrationNumber, out targetPartNumber))
						{
							flashGroupSubECU.targetSoftwareVersionNumbe = targetSoftwareVersionNumbe;
							flashGroupSubECU.targetCalibrationNumber = targetCalibrationNumber;
							flashGroupSubECU.targetPartNumber = targetPartNumber;
							flashGroupSubECU.haveBid = true;
						}
					}

					VDSCenter.Vehicle.CurrentMasterFlashGroup.haveReadTargetValue = true;
				}
				catch (Exception e)
				{
					Console.WriteLine(e.ToString());
					VDSCore.Log.Append(e.ToString());
				}
				finally
				{
					// Restores the row the user had selected, since the loop moved the selection
					// through each family.
					myTableECU.SelectedIndex = index;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(e.ToString());
				VDSCore.Log.Append(e.ToString());
			}
		}
	}
}
