/*
 * Picks the download class for a vehicle and ECU by name at run time and forwards each
 * IECUDownload call to it. All calls except Initialize need a successful Initialize first.
 */
using System;

namespace Reprogramming
{
	public class ReprogramManager : IECUDownload
	{
		private IECUDownload m_Download;
		
		public int StartDownload()
		{
			return m_Download.StartDownload();
		}

		public int GetDownloadStatus(ref DownloadStatusOutput status)
		{
			return m_Download.GetDownloadStatus(ref status);
		}

		public int CancelDownload()
		{
			return m_Download.CancelDownload();
		}
		public bool AtDownloading()
		{
			return m_Download.AtDownloading();
		}

		public bool Initialize(string vehicle, GALBERADownloadConf conf)
		{
			bool bRet = true;

			try
			{
				// Builds Reprogramming.<vehicle>.<family>_<variant>, with spaces in the family
				// replaced by underscores. A name that is not found makes CreateInstance throw,
				// and Initialize then returns false.
				Type type = Type.GetType("Reprogramming." + vehicle + "." + conf.strFamily.Replace(" ", "_") + "_" + conf.strVariant);	
				m_Download = Activator.CreateInstance(type) as IECUDownload;
			}
			catch (Exception )
			{	
				bRet = false;
			}

			if(bRet == false)
			{
				return bRet;
			}

			return m_Download.Initialize(vehicle, conf);
		}
	}
}
