/*
 * Shows a progress message box that a background thread advances by 2 every 200 ms until it
 * reaches its maximum. The message text changes at 30, 60 and 90, and the form closes when the
 * loop ends.
 */
using System.Collections.Generic;

using Android.Graphics.Drawables;
using Android.Text.Method;

using DalsaTor;
using System.Threading;
using System;
using GUILayer;

namespace DalsaTor
{
    public class frmLoadingData : PIForm
    {
        override public int FormTag => 121;

        override public void InitForm()
        {
            bool updateStatus = true;
            Action aNothing = () => this.DoNothing();

            ShowProgressMessageBox("Lade Konfiguration ...",
                         aNothing,
                         new Thread(() => {

                // Messages change only when progress equals exactly 30, 60 or 90, so each one
                // appears only if the steps of 2 land on that value.
                while (PIMessageBox.pProgress.Progress < PIMessageBox.pProgress.Max) {
                    if (PIMessageBox.pProgress.Progress == 30) {
                        // Message updates go through RunOnUiThread because this loop runs on the
                        // background thread.
                        RunOnUiThread(() => PIMessageBox.pProgress.SetMessage("Importiere Aufträge"));
                    } else if (PIMessageBox.pProgress.Progress == 60) {
                        RunOnUiThread(() => PIMessageBox.pProgress.SetMessage("Aufträge wurden importiert ..."));
                            updateStatus = false;
                        updateStatus = true;
                    } else if (PIMessageBox.pProgress.Progress == 90) {
                        RunOnUiThread(() => PIMessageBox.pProgress.SetMessage("Beende Updater ..."));
                    }
                    Thread.Sleep(200);

                    if (updateStatus) {
                        PIMessageBox.pProgress.IncrementProgressBy(2);
                    }
                }
                // Closes the form once progress reaches the maximum.
                this.DoNothing();
            }));
        }

        /// <summary>
        /// Returns the shared application lists that CBackgroundMessageWorkerThread registers its
        /// thread and worker into.
        /// </summary>
        public override List<ThreadInterface.IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }
        public override List<Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }

        public void DoNothing(){this.Close(true);}
    }
}
