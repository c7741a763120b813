/*
 * Holds the state every download shares and exposes the IECUDownload calls. Initialize stores the
 * vehicle and configuration and loads the flash files, and StartDownload runs
 * _InnerDownloadProcess once on a background thread. GetDownloadStatus lets another thread read
 * the status that thread writes, with confMutex guarding m_Status between them. Helper methods
 * send one hex request through VDSCore.MiddleWare, some wrapping it in a transaction.
 */
using System;
using System.Collections.Generic;
using VDS.LogComponent;
using VDS.Utils;

namespace Reprogramming
{
	public class ReprogramBase : IECUDownload
	{
		protected DownloadStatusOutput m_Status;
		protected const string PROG_VEH = "Prog_Veh";
		private long totalFirmwareLength;
		private System.Threading.Thread programThread;
		private RawDataDecorator rawDataLog = new RawDataDecorator();
		protected List<FlashHexFile> m_lstFlashFiles = new List<FlashHexFile>();
		private System.Threading.Mutex confMutex = new System.Threading.Mutex();

		/// <summary>
		/// Runs before Initialize has set Conf and Vehicle. Initialize later resets Status to
		/// default.
		/// </summary>
		public ReprogramBase()
		{
			_ChangeStatus(0, 0, "Download process is starting...", "Download process initializing");
		}

		/// <summary>
		/// Starts the thread only on the first call. Later calls return 1 without restarting it,
		/// even after it has ended.
		/// </summary>
		public int StartDownload()
		{
			if(programThread == null)
			{
				programThread = new System.Threading.Thread(this.DownloadFun);
				programThread.Start();
			}
			return 1;
		}

		/// <summary>
		/// Every call that sees a non-zero error_code or a proportion above 100 writes the raw data
		/// log to Conf.strRawdataFilePath again.
		/// </summary>
		public int GetDownloadStatus(ref DownloadStatusOutput status)
		{
			confMutex.WaitOne();
			status = Status;
			confMutex.ReleaseMutex();
			
			if(status.error_code != 0 || status.propotion > 100)
			{
				rawDataLog.WriteRawData(Conf.strRawdataFilePath);
			}
			return 1;
		}

		public int CancelDownload()
		{
			return 1;
		}

		public bool AtDownloading()
		{
			if(programThread != null && programThread.IsAlive)
			{
				return true;
			}
			
			return false;
		}

			
		public bool Initialize(string vehicle, GALBERADownloadConf conf)
		{
			Vehicle = vehicle;
			Conf = conf;
			Rush.Data.DataContainer.Conf = conf;
			Status = default(DownloadStatusOutput);

			return GetSRecordContent(conf.strFilePath);
		}

		protected void DownloadFun()
		{
			_InnerDownloadProcess();
		}

		virtual protected void _InnerDownloadProcess()
		{
		}

		protected void BeginChangeStatus()
		{
			try
			{
				confMutex.WaitOne();
			}
			catch(ApplicationException)
			{
			}
		}

		/// <summary>
		/// A Mutex belongs to the thread that took it, and ReleaseMutex throws ApplicationException
		/// from any other thread; both wrappers swallow that exception.
		/// </summary>
		protected void EndChangeStatus()
		{
			try
			{
				confMutex.ReleaseMutex();
			}
			catch(ApplicationException)
			{
			}
		}
		/// <summary>
		/// Before storing the new status, it ends the configured transaction and closes and reopens
		/// Vehicle, so every report through here also leaves the programming vehicle. Any exception
		/// is swallowed, in which case Status may stay as it was.
		/// </summary>
		protected void _ChangeStatus(int error, int pro, string strDesc, string strCause = "")
		{
			try
			{
				VDSCore.MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
				VDSCore.MiddleWare.GALBERACloseVehicle();
				VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);

				DownloadStatusOutput status;
				status = default(DownloadStatusOutput);
				status.error_code = error;
				status.propotion = pro;
				status.description = strDesc;
				status.cause = strCause;
            
				confMutex.WaitOne();
				Status = status;       
				confMutex.ReleaseMutex();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Wraps one request in its own transaction and returns len characters from start in the
		/// reply. It returns defaultVal when the transaction cannot begin or the reply is too
		/// short: start 6 and len 4 on AABBCC1234EE give 1234.
		/// </summary>
		protected string GetParameter(string family, string ecu, string cmd, int start, int len, string defaultVal)
		{
			string strVal = defaultVal;

			var galberaResult = VDSCore.MiddleWare.SAICECUBeginTransaction(family, ecu);

			if (galberaResult.galberaResult == 0)
			{
				try
				{
					var galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecu, cmd, false);
					strVal = galberaHexaResult.hexaString.Substring(start, len);
				}
				catch (Exception)
				{
				}

				VDSCore.MiddleWare.SAICECUEndTransaction(family, ecu);
			}

			return strVal;
		}

		protected string GetOpenedEcuParameter(string family, string ecu, string cmd, int start, int len, string defaultVal)
		{
			string strVal = defaultVal;

			try
			{
				var galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecu, cmd, false);
				strVal = galberaHexaResult.hexaString.Substring(start, len);
			}
			catch (Exception)
			{
			}
	
			return strVal;
		}

		/// <summary>
		/// Returns the begin result itself when the transaction cannot start. Otherwise its code
		/// and message are replaced by those of the request.
		/// </summary>
		protected GALBERAResult SendCommand(string family, string ecu, string cmd)
		{
			var galberaResult = VDSCore.MiddleWare.SAICECUBeginTransaction(family, ecu);

			if(galberaResult.galberaResult == 0)
			{
				var galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecu, cmd, false);
				galberaResult.galberaResult = galberaHexaResult.galberaResult;
				galberaResult.message = galberaHexaResult.message;
				VDSCore.MiddleWare.SAICECUEndTransaction(family, ecu);
			}

			return galberaResult;
		}

		protected GALBERAResult SendOpendEcuCommand(string family, string ecu, string cmd)
		{
			var galberaResult = new GALBERAResult();

			var galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(family, ecu, cmd, false);
			galberaResult.galberaResult = galberaHexaResult.galberaResult;
			galberaResult.message = galberaHexaResult.message;

			return galberaResult;
		}

		/// <summary>The middleware to the vehicle, as the download classes name it.</summary>
		protected static MiddleWare MiddleWare { get { return VDSCore.MiddleWare; } }

		protected string Vehicle { get; set; }

		protected GALBERADownloadConf Conf { get; set; }

		protected DownloadStatusOutput Status
		{
			get
			{
				return m_Status;
			}

			set
			{
				m_Status = value;
			}
		}

		/// <summary>
		/// Summed from the loaded files on the first read that finds it zero, then cached. Files
		/// added later are not counted, and an empty list is summed again on each read.
		/// </summary>
		protected long TotalFirmwareLength
		{
			get
			{
				if(totalFirmwareLength == 0)
				{
					foreach (FlashHexFile file in m_lstFlashFiles)
					{
						totalFirmwareLength += file.TotalBlockLength;
					}

					return totalFirmwareLength;
				}
			
				return totalFirmwareLength;
			}
		}

		/// <summary>
		/// Drops everything from @#$PN: on, then splits on @#$, skipping empty pieces. Each piece
		/// becomes one FlashHexFile appended to m_lstFlashFiles, so a.s19@#$b.s19@#$PN:X loads two
		/// files. Returns false only when no path is left.
		/// </summary>
		virtual protected  bool GetSRecordContent(string filePath)
		{
			bool bRet = false;
			int pos = filePath.IndexOf("@#$PN:");

			if (pos != -1)
			{
				filePath = filePath.Substring(0, pos);
			}

			string[] strFiles = filePath.Split(new string[] { "@#$" }, StringSplitOptions.RemoveEmptyEntries);

			if (strFiles.Length > 0)
			{				
				foreach(string strFile in strFiles)
				{
					FlashHexFile hexFile = new FlashHexFile(strFile);

					m_lstFlashFiles.Add(hexFile);
				}

				bRet = true;
			}

			return bRet;
		}
	}
}
