/*
 * A form with tag 112 that sets nothing up in InitForm and hands the PIForm base the application's
 * shared lists of worker threads and raw threads.
 */
using System.Collections.Generic;
using GUILayer;
using DatabaseLib;
using Fennenix.Mobil.BaseLib;
using ThreadInterface;

namespace DalsaTor
{
    public class frmLoggingView : PIForm
    {
        public override int FormTag { get { return 112; } }

        public override void InitForm()
        {
         
        }

        public override List<IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }

        public override List<System.Threading.Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }
	}
}
