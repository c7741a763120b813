/*
 * Base for the main download step. Subclasses implement DownloadTune, while this class holds the
 * files to flash, the block extractor used to read them, and the same task-state map and events as
 * the pre- and post-steps. Setting Files rebuilds a map from each path to a FlashFile built with
 * the step's extractor.
 */
using TELDAREL.Flash.FlashExtractors;
using TELDAREL.Flash.FlashHandlers;
using TELDAREL.Kernel.Services;
using TELDAREL.Messaging.Results;
using TELDAREL.Support.Functions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELDAREL.Flash.FlashSteps
{
    public abstract class FlashStep
    {
        
        protected bool _userCancelledDownload = false;

        protected ComponentService _service;
        protected string[] _files;
        /// <summary>
        /// Keyed by file path; rebuilt each time Files is set.
        /// </summary>
        protected Dictionary<string, FlashFile> _tuneApplicatgion = new Dictionary<string, FlashFile>();

        //For Application programming etc where the data blocks needs to be extracted 
        //from the file.
        protected FlashBlockExtractor _dataBlockExtractor;
 
        public abstract TeldarelResult DownloadTune();

        public event EventHandler<FlashStatusEventArgs> ProgramStatusUpdate;
        public event EventHandler<FlashStatusEventArgs> ProgramTaskStatusUpdate;

        public Dictionary<FlashTasks, FlashTaskStateType> DownloadTaskStates
        { get; set; }


        public bool UserCancelledDownload
        {
            get { return (_userCancelledDownload); }
            set { _userCancelledDownload = value; }
        }


        public virtual string[] Files
        {
            get { return (_files); }

            // Clears first, so the map holds only the new paths. A path given twice makes Add
            // throw part way, leaving only the earlier paths. A null array is stored, then the
            // loop throws.
            set
            {
                _tuneApplicatgion.Clear();

                _files = value;

                foreach (string file in _files)
                {
                    // Each FlashFile receives the same extractor instance passed to the
                    // constructor.
                    _tuneApplicatgion.Add(file, new FlashFile(file,_dataBlockExtractor));
                }
            }
        }

        public FlashStep(ComponentService service, FlashBlockExtractor dataBlockExtractor)
        {
            _userCancelledDownload = false;
            _service = service;
            _dataBlockExtractor = dataBlockExtractor;
        }

        public TeldarelResult HandleTaskUpdate()
        {
            TeldarelResult result = new TeldarelResult();

            try
            {
                if (this.DownloadTaskStates != null)
                {
                    FlashStatusEventArgs eventArgs = new FlashStatusEventArgs(this.DownloadTaskStates);

                    this.SendProgramTaskStates(eventArgs);
                }
            }
            catch (Exception e)
            {
                result = new TeldarelResult(e, ExceptionClassification.Error, ExceptionNumber._09_B0_1011, "Exception whilst updating download task information", "");
            }

            return (result);
        }

        public TeldarelResult HandleTaskUpdate(FlashTasks taskId, FlashTaskStateType stateType)
        {
            // Unlike the pre- and post-step versions, this returns null when the map is null or
            // lacks the task, and otherwise passes on the broadcast's result.
            TeldarelResult result = null;

            try
            {
                if (this.DownloadTaskStates != null)
                {
                    if (this.DownloadTaskStates.ContainsKey(taskId))
                    {
                        this.DownloadTaskStates[taskId] = stateType;

                        result = this.HandleTaskUpdate();
                    }
                }
            }
            catch (Exception e)
            {
                result = new TeldarelResult(e, ExceptionClassification.Error, ExceptionNumber._09_B0_1011, "Exception whilst updating download task information", "");
            }

            return (result);
        }

        public virtual void SendProgramStatus(FlashStatusEventArgs eventArgs)
        {
            if (this.ProgramStatusUpdate != null)
            {
                this.ProgramStatusUpdate(this, eventArgs);
            }
        }

        public virtual void SendProgramTaskStates(FlashStatusEventArgs eventArgs)
        {
            if (this.ProgramTaskStatusUpdate != null)
            {
                this.ProgramTaskStatusUpdate(this, eventArgs);
            }
        }
    }
}
