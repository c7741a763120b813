/*
 * Holds the three phases of a flash download: a pre-step, the download step and a post-step. It
 * merges the task-state maps each phase owns into one dictionary for reporting. A null step is
 * left out. Merging runs pre, download, post, so for a task listed by more than one step the
 * earliest step's state is kept.
 */
using System;
using System.Collections.Generic;
using TELDAREL.Flash.FlashSteps;
using TELDAREL.Flash.FlashPreSteps;
using TELDAREL.Flash.FlashPostSteps;
using TELDAREL.Support.Functions;
using TELDAREL.Messaging.Results;

namespace TELDAREL.Flash.FlashHandlers
{
    public abstract class FlashHandler
    {
        protected FlashPreStep _preDownload;
        protected FlashStep _download;
        protected FlashPostStep _postDownload;

		public FlashPreStep PreDownload
		{
			get { return (_preDownload); }
			set { _preDownload = value;  }
		}

		public FlashStep Download
		{
			get { return (_download); }
			set { _download = value;  }
		}

		public FlashPostStep PostDownload
		{
			get { return (_postDownload); }
			set { _postDownload = value;  }
		}

		public FlashHandler(FlashPreStep preDownload,
							FlashStep download,
							FlashPostStep postDownload)
		{
			this._preDownload = preDownload;
			this._download = download;
			this._postDownload = postDownload;
		}

		public virtual Dictionary<FlashTasks, FlashTaskStateType> GetDownloadTaskStates()
		{
			// Same as asking for FlashTaskStates.AllTasks.
			return(this.GetDownloadTaskStates(FlashTaskStates.AllTasks));
		}

		public virtual Dictionary<FlashTasks, FlashTaskStateType> GetDownloadTaskStates(FlashTaskStates taskStates)
		{
			// A new dictionary on each call holding enum values, so later state changes in the
			// steps show only when this is called again.
			Dictionary<FlashTasks, FlashTaskStateType> downloadTaskStates = new Dictionary<FlashTasks, FlashTaskStateType>();

			if ((this._preDownload != null) &&
				(taskStates == FlashTaskStates.AllTasks || taskStates == FlashTaskStates.FlashPreStepTasks))
			{
				this.TransferDownloadTasks(this._preDownload.DownloadTaskStates, downloadTaskStates);
			}

			if ((this._download != null) &&
				(taskStates == FlashTaskStates.AllTasks || taskStates == FlashTaskStates.FlashStepTasks))
			{
				this.TransferDownloadTasks(this._download.DownloadTaskStates, downloadTaskStates);
			}

			if ((this._postDownload != null) &&
				(taskStates == FlashTaskStates.AllTasks || taskStates == FlashTaskStates.FlashPostStepTasks))
			{
				this.TransferDownloadTasks(this._postDownload.DownloadTaskStates, downloadTaskStates);
			}

			return (downloadTaskStates);
		}

		private TeldarelResult TransferDownloadTasks(Dictionary<FlashTasks, FlashTaskStateType> downloadTasks,
												Dictionary<FlashTasks, FlashTaskStateType> programmingTasks)
		{
			TeldarelResult result = null;

			if (downloadTasks != null)
			{
				foreach (FlashTasks taskName in downloadTasks.Keys)
				{
					try
					{
						// Add throws on a key already present; the catch keeps the earlier entry
						// and moves on to the remaining keys.
						programmingTasks.Add(taskName, downloadTasks[taskName]);
					}
					catch (Exception e)
					{
						result = new TeldarelResult(e, ExceptionClassification.Error, ExceptionNumber._09_B0_1011, "Exception whilst setting up feedback task information", "");
					}
				}
			}

			// Null when every key was added.
			return (result);
		}
    }
}
