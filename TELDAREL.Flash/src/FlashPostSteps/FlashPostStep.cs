/*
 * Base for the step that runs after the download. Subclasses implement PostDownload, while this
 * class keeps a task-state map and raises events so listeners can follow progress.
 * HandleTaskUpdate changes one task's state and then sends the whole map through
 * ProgramTaskStatusUpdate.
 */
using TELDAREL.Flash.FlashHandlers;
using TELDAREL.Kernel.Services;
using TELDAREL.Messaging.Results;
using TELDAREL.Support.Functions;
using System;
using System.Collections.Generic;

namespace TELDAREL.Flash.FlashPostSteps
{
    public abstract class FlashPostStep
    {
        protected bool _userCancelledDownload = false;

        protected ComponentService _service;

        public abstract TeldarelResult PostDownload();

        public event EventHandler<FlashStatusEventArgs> ProgramStatusUpdate;
        public event EventHandler<FlashStatusEventArgs> ProgramTaskStatusUpdate;

        /// <summary>
        /// Set by the owner; while null, both HandleTaskUpdate overloads skip all work and return
        /// their freshly created result.
        /// </summary>
        public Dictionary<FlashTasks, FlashTaskStateType> DownloadTaskStates
        { get; set; }

        public bool UserCancelledDownload
        {
            get { return (_userCancelledDownload); }
            set { _userCancelledDownload = value; }
        }

        public FlashPostStep(ComponentService service)
        {
            _userCancelledDownload = false;
            _service = service;
        }

        public TeldarelResult HandleTaskUpdate()
        {
            var result = new TeldarelResult();

            try
            {
                if (this.DownloadTaskStates != null)
                {
                    // An exception thrown by an event subscriber surfaces here and becomes the
                    // error result.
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
            var result = new TeldarelResult();

            try
            {
                if (this.DownloadTaskStates != null)
                {
                    // Only tasks already in the map are updated; an unknown task is ignored and
                    // never added.
                    if (this.DownloadTaskStates.ContainsKey(taskId))
                    {
                        this.DownloadTaskStates[taskId] = stateType;

                        // Sends the whole map, not just the changed entry.
                        this.HandleTaskUpdate();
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
            // The event is raised only when at least one handler is attached.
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
