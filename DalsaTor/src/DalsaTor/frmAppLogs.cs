/*
 * A form with tag 103 that looks up its apply and cancel buttons when initialised and gives the
 * framework the application-wide thread lists. LogRequest carries a driver id, a start and end
 * date and a search text for a log query. LogResponse pairs a driver id with the returned log
 * text.
 */
using System;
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
using Android.Graphics;
using Android.Locations;

namespace DalsaTor
{
    public class frmAppLogs : PIForm
    {
        private PIButton btnApply;
        private PIButton btnCancel;

        public override void InitForm()
        {
            btnApply = GetControl<PIButton>("btnApply");
            btnCancel = GetControl<PIButton>("btnCancel");

            CDriver oxlDriver = CDriver.GetCurrentDriver();
        }

        public override int FormTag
        {
            // Each form in these files returns a different tag: 101, 102, 103, 104 or 138.
            get { return 103; }
        }

        public override List<Thread> AllApplicationThreads()
        {
            // Every form here returns Application.allThreads and Application.allWorkerThreads, so
            // all of them report the same application-wide collections.
            return Application.allThreads;
        }

        public override List<IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }
    }

    public class LogResponse
    {
        public int pi4DriverOId { get; set; }
        public string psLogResponse { get; set; }
    }

    public class LogRequest
    {
        public int pi4DriverOId { get; set; }
        public DateTime dtStartLogDate { get; set; }
        public DateTime dtEndLogDate { get; set; }
        public string psSearchRequest { get; set; }
    }
}
