using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace VDS.Utils
{
    /// <summary>
    /// Runs the queued tasks on the thread pool, at most maxDegreeOfParallelism of them at a time
    /// (the queue listeners in Util start one task per queued message).
    /// </summary>
    public class LimitedConcurrencyLevelTaskScheduler : TaskScheduler
    {
        private readonly LinkedList<Task> tasks = new LinkedList<Task>();
        private readonly int maxDegreeOfParallelism;
        private int running;

        public LimitedConcurrencyLevelTaskScheduler(int maxDegreeOfParallelism)
        {
            this.maxDegreeOfParallelism = maxDegreeOfParallelism;
        }

        public override int MaximumConcurrencyLevel
        {
            get { return maxDegreeOfParallelism; }
        }

        protected override void QueueTask(Task task)
        {
            lock (tasks)
            {
                tasks.AddLast(task);
                if (running < maxDegreeOfParallelism)
                {
                    running++;
                    ThreadPool.UnsafeQueueUserWorkItem(_ => RunQueued(), null);
                }
            }
        }

        /// <summary>Runs queued tasks until the queue is empty, then gives its slot back.</summary>
        private void RunQueued()
        {
            while (true)
            {
                Task next;
                lock (tasks)
                {
                    if (tasks.Count == 0)
                    {
                        running--;
                        return;
                    }
                    next = tasks.First.Value;
                    tasks.RemoveFirst();
                }
                TryExecuteTask(next);
            }
        }

        /// <summary>Tasks are not run inline, so the limit holds for all of them.</summary>
        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            return false;
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            lock (tasks)
            {
                return new List<Task>(tasks);
            }
        }
    }
}
