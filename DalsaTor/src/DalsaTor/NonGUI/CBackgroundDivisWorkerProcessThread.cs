/*
 * Provides a reusable background worker that repeatedly calls the subclass's SingleWorkLoop on a
 * dedicated thread, pausing between passes. StartThread and ResumeThread create the thread and
 * register this instance in Application.allWorkerThreads, replacing any entry with the same thread
 * name. EndThread stops the loop by signalling m_EndThreadEvent and then blocks until the worker
 * signals m_ThreadEnded. The running flag is what keeps a second start, or a stop while already
 * stopped, from having any effect.
 */
using System.Linq;
using System.Threading;
using System.Collections.Generic;
using ThreadInterface;

namespace DalsaTor.NonGUI
{
	public abstract class CBackgroundDivisWorkerProcessThread : IWorkerThread
	{

		
		public int pi4Sleep { get; set; }
		public List<string> importResult { get; set; }
		public int TryCount { get; set; }
		public int pi4SleepByActivity { get; set; }


		public int divisTryCount { get; set; }

		#region Background Thread (die Synchro betreffend)
		/// <summary>
		/// Set only by the starting and stopping methods on the calling side, so it shows whether a
		/// start or stop was requested rather than whether the worker thread is still executing.
		/// </summary>
		private bool m_bThreadRunning;
		private Thread m_WorkerThread;
		private ManualResetEvent m_EndThreadEvent;
		private ManualResetEvent m_ThreadEnded;
		
	    public bool pbRunning
		{
			get
			{
				return m_bThreadRunning;
			}
		}

		void IWorkerThread.StartThread()
		{
			StartThread();
		}

		public CBackgroundDivisWorkerProcessThread()
		{
			m_bThreadRunning = false;
			pi4Sleep = 1000;
			pi4SleepByActivity = 1000;
			m_EndThreadEvent = new ManualResetEvent(false);
		}
		

		public void StartThread()
		{
			if (!m_bThreadRunning)
			{
				m_EndThreadEvent.Reset();
				m_WorkerThread = new System.Threading.Thread(BackgroundWorker);
				m_WorkerThread.Name = "CBackgroundDivisWorkerProcessThread";
				// Any registered worker with the same name is removed first, so the registry holds
				// at most one entry under this name per start.
				var existingThread =  Application.allWorkerThreads.Where(w => w.threadName() == "CBackgroundDivisWorkerProcessThread").FirstOrDefault();
				if (existingThread != null) {
					Application.allWorkerThreads.Remove(existingThread);
				 }
				Application.allWorkerThreads.Add(this);
				m_WorkerThread.Start();
				m_bThreadRunning = true;
			}
		}

		bool IWorkerThread.isRunning()
		{
			return m_bThreadRunning;
		}

		public string threadName()
		{
			return m_WorkerThread.Name;
		}

		public Thread thread()
		{
			return m_WorkerThread;
		}

		public void ResumeThread()
		{
			if (!m_bThreadRunning)
			{
				// The flag is false here, so this call does nothing, and the restart below behaves
				// exactly like StartThread.
				EndThread();
				m_EndThreadEvent.Reset();
				m_WorkerThread = new System.Threading.Thread(BackgroundWorker);
				m_WorkerThread.Name = "CBackgroundDivisWorkerProcessThread";
				var existingThread = Application.allWorkerThreads.Where(w => w.threadName() == "CBackgroundDivisWorkerProcessThread").FirstOrDefault();
				if (existingThread != null)
				{
					Application.allWorkerThreads.Remove(existingThread);
				}
				Application.allWorkerThreads.Add(this);
				m_WorkerThread.Start();
				m_bThreadRunning = true;
			}
		}
		
		void IWorkerThread.ResumeThread()
		{
			ResumeThread();
		}
		public void EndThread()
		{
			if (m_bThreadRunning)
			{
				// The ended event must exist before the end event is set, because the worker
				// signals it as soon as its loop exits; creating it afterwards could leave the
				// worker touching a null field.
				m_ThreadEnded = new ManualResetEvent(false);
				m_bThreadRunning = false;
				m_EndThreadEvent.Set();
				m_ThreadEnded.WaitOne();
				m_ThreadEnded = null;
			}
		}
		
		protected void BackgroundWorker()
		{
			while (!m_EndThreadEvent.WaitOne(0))
			{


					// The pause is raised to at least 15000 ms, so the default values of 1000 ms
					// still give a 15 second wait between passes; only settings above 15000 take
					// effect unchanged.
					int sleep = SingleWorkLoop() ? pi4SleepByActivity : pi4Sleep;
                    if(sleep < 15000) {
						sleep = 15000;
					}

				// Waiting on the end event instead of sleeping lets EndThread wake the worker at
				// once instead of waiting out the full pause.
				m_EndThreadEvent.WaitOne(sleep);
			}

			// Releases the caller blocked in EndThread.
			m_ThreadEnded.Set();
		}

		protected abstract bool SingleWorkLoop();


		#endregion
	}
}
