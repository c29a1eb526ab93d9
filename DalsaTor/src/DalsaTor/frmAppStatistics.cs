/*
 * A form with tag 101 that sets up nothing when initialised and gives the framework the
 * application-wide thread and worker-thread lists from Application.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Content.Res;
using GUILayer;
using DatabaseLib;
using System.Collections.Generic;
using ThreadInterface;
using System.Threading;

namespace DalsaTor
{
    public class frmAppStatistics: PIForm
    {
        public override void InitForm()
        {
        }

        public override List<Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }

        public override List<IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }

        private void ShowServerBinararyForDriver() { }
        public override int FormTag
        {
            // Tag 101 sets this form apart from the others here, which use 102, 103, 104 and 138.
            get { return 101; }
        }

        private void GetDriverQuotas() { }
        private void GetOpenOrders() { }
    }
}
