/*
 * Base class keeping a list of observers under a lock on the list itself. Attach ignores null and
 * duplicates, and Detach removes an observer if it is present. Each Notify method queues one
 * thread-pool work item per attached observer and returns at once. As a result, the observers'
 * Start, Update or Stop calls run concurrently on pool threads, in no set order, after the lock
 * has been released.
 */
using System.Collections.Generic;
using System.Threading;

namespace VDS.RTDComponent
{
    internal class ISubject
    {
        private List<IObserver> m_lstObserver;

        /// <summary>
        /// Protected, so only derived classes create a subject.
        /// </summary>
        protected ISubject()
        {
            m_lstObserver = new List<IObserver>();
        }

        /// <summary>
        /// 添加观察者
        /// </summary>
        public int Attach(IObserver observer)
        {
            // Null gives -1; a duplicate is ignored and still gives 0.
            if (null == observer) return -1;

            lock (m_lstObserver)
            {
                if (!m_lstObserver.Contains(observer))
                {
                    m_lstObserver.Add(observer);
                }
            }

            return 0;
        }

        /// <summary>
        /// 删除观察者
        /// </summary>
        public int Detach(IObserver observer)
        {
            if (null == observer) return -1;

            lock (m_lstObserver)
            {
                int index = m_lstObserver.IndexOf(observer);
                // IndexOf gives -1 for an observer that is not attached, which leaves the list
                // unchanged and still returns 0.
                if (0 <= index && index < m_lstObserver.Count)
                {
                    m_lstObserver.RemoveAt(index);
                }
            }
            return 0;
        }

        /// <summary>
        /// 删除所有观察者
        /// </summary>
        public int DetachAll()
        {
            lock (m_lstObserver)
            {
                m_lstObserver.Clear();
            }

            return 0;
        }

        /// <summary>
        /// 通知所有观察者
        /// </summary>
        public int NotifyStart()
        {
            lock (m_lstObserver)
            {
                // The lock covers only the queuing. An observer attached or detached afterwards
                // does not change work already queued.
                for (int i = 0; i < m_lstObserver.Count; i++)
                {
                    AsyncStart(m_lstObserver[i]);
                }
            }

            return 0;
        }

        // 异步开始
        private void AsyncStart(IObserver observer)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(InvokeStart), observer);
        }

        private void InvokeStart(object objObserver)
        {
            // The state object is the observer queued by AsyncStart; anything else is ignored.
            IObserver observer = objObserver as IObserver;
            if (null != observer)
            {
                observer.Start();
            }
        }

        /// <summary>
        /// 通知所有观察者
        /// </summary>
        public int NotifyUpdate()
        {
            lock (m_lstObserver)
            {
                for (int i = 0; i < m_lstObserver.Count; i++)
                {
                    AsyncUpdate(m_lstObserver[i]);
                }
            }

            return 0;
        }

        // 异步通知
        private void AsyncUpdate(IObserver observer)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(InvokeUpdate), observer);
        }

        private void InvokeUpdate(object objObserver)
        {
            IObserver observer = objObserver as IObserver;
            if (null != observer)
            {
                // Runs on a pool thread, and nothing here catches an exception the observer
                // throws.
                observer.Update();
            }
        }

        /// <summary>
        /// 通知所有观察者
        /// </summary>
        public int NotifyStop()
        {
            lock (m_lstObserver)
            {
                for (int i = 0; i < m_lstObserver.Count; i++)
                {
                    AsyncStop(m_lstObserver[i]);
                }
            }

            return 0;
        }

        // 异步停止
        private void AsyncStop(IObserver observer)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(InvokeStop), observer);
        }

        private void InvokeStop(object objObserver)
        {
            IObserver observer = objObserver as IObserver;
            if (null != observer)
            {
                observer.Stop();
            }
        }
    }
}
