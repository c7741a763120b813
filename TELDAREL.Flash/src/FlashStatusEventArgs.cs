using System;
using System.Collections.Generic;
using TELDAREL.Flash.FlashHandlers;

namespace TELDAREL.Flash
{
    /// <summary>
    /// Provides event arguments for the Program Status event
    /// </summary>
    public class FlashStatusEventArgs : EventArgs
    {
        /// <summary>
        /// Which of the fields below are filled depends on the constructor used: progress counts,
        /// milestone status, or information text.
        /// </summary>
        private FlashStatusType _statusType;

        private FlashStatus _programStatus;
        private long _totalBlocks;
        private long _currentBlock;
        private string _information;



        /// <summary>
        /// Gets or sets the Flash status type.
        /// </summary>
        /// <value>The Flash status type.</value>
        public FlashStatusType StatusType
        {
            get { return _statusType; }
            set { _statusType = value; }
        }


        /// <summary>
        /// Gets or sets the Flash status.
        /// </summary>
        /// <value>The Flash status.</value>
        public FlashStatus ProgramStatus
        {
            get { return _programStatus; }
            set { _programStatus = value; }
        }

        /// <summary>
        /// Gets or sets the total number of blocks to be flashed.
        /// </summary>
        /// <value>The total blocks.</value>
        public long TotalBlocks
        {
            get { return _totalBlocks; }
            set { _totalBlocks = value; }
        }

        /// <summary>
        /// Gets or sets the current block.
        /// </summary>
        /// <value>The current block.</value>
        public long CurrentBlock
        {
            get { return _currentBlock; }
            set { _currentBlock = value; }
        }

        /// <summary>
        /// Gets or sets extra information supplied with the status update.
        /// </summary>
        /// <value>The information.</value>
        public string Information
        {
            get { return _information; }
            set { _information = value; }
        }

        /// <summary>
        /// Set only by the task-state constructor; every other constructor leaves it null.
        /// </summary>
        public Dictionary <FlashTasks,FlashTaskStateType> ProgrammingTaskStates { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlashStatusEventArgs"/> class.
        /// </summary>
        /// <param name="programmingTaskStates">The programming task states.</param>
        public FlashStatusEventArgs( Dictionary < FlashTasks,FlashTaskStateType > programmingTaskStates )
        {
            // StatusType keeps its default enum value here, since only the task states are given.
            ProgrammingTaskStates = programmingTaskStates;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlashStatusEventArgs"/> class.
        /// </summary>
        /// <param name="programStatusType">Type of the program status.</param>
        public FlashStatusEventArgs(FlashStatusType programStatusType)
        {
            _statusType = programStatusType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlashStatusEventArgs"/> class.
        /// </summary>
        /// <param name="programStatusType">Type of the program status.</param>
        /// <param name="programStatus">The program status.</param>
        public FlashStatusEventArgs(FlashStatusType programStatusType, FlashStatus programStatus)
        {
            _statusType = programStatusType;
            _programStatus = programStatus;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlashStatusEventArgs"/> class.
        /// </summary>
        /// <param name="programStatusType">Type of the program status.</param>
        /// <param name="currentBlock">The current block.</param>
        /// <param name="totalBlocks">The total blocks.</param>
        public FlashStatusEventArgs(FlashStatusType programStatusType, long currentBlock, long totalBlocks)
        {
            _statusType = programStatusType;
            _currentBlock = currentBlock;
            _totalBlocks = totalBlocks;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlashStatusEventArgs"/> class.
        /// </summary>
        /// <param name="programStatusType">Type of the program status.</param>
        /// <param name="information">The information.</param>
        public FlashStatusEventArgs(FlashStatusType programStatusType, string information)
        {
            _statusType = programStatusType;
            _information = information;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlashStatusEventArgs"/> class.
        /// </summary>
        /// <param name="programStatus">The program status.</param>
        public FlashStatusEventArgs(FlashStatus programStatus)
        {
            // A status with no type given is treated as a milestone.
            _statusType = FlashStatusType.MileStone;
            _programStatus = programStatus;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlashStatusEventArgs"/> class.
        /// </summary>
        /// <param name="currentBlock">The current block.</param>
        /// <param name="totalBlocks">The total blocks.</param>
        public FlashStatusEventArgs(long currentBlock, long totalBlocks)
        {
            // Block counts with no type given are treated as progress. Example: currentBlock 3 of
            // totalBlocks 10.
            _statusType = FlashStatusType.Progress;
            _currentBlock = currentBlock;
            _totalBlocks = totalBlocks;
        }

    }
}
