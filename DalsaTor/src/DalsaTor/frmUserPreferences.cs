/*
 * A settings form with tag 113 that closes itself on back, keeps the most recently initialized
 * instance in a static property, and passes the application's shared thread lists to the PIForm
 * base.
 */
using System.Collections.Generic;
using GUILayer;
using ThreadInterface;
using DatabaseLib;

namespace DalsaTor
{
    public class frmUserPreferences : PIForm
    {
        public static frmUserPreferences pInstance { get; set; }

        public override int FormTag { get { return 113; } }

        public frmUserPreferences()
        {
            // None of the callers sets a back action: back closes the settings.
            BackAction = SaveAndBack;
        }

        public void SaveAndBack()
        {
            // The whole save-and-back step is this Close(true) call; nothing else is written here.
            this.Close(true);
        }

        public override void InitForm()
        {
            // Set in InitForm rather than in the constructor, so it points at the form initialized
            // last, not the one constructed last.
            pInstance = this;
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
