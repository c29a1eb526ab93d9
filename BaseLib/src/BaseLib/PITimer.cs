/*
 * Runs an action once after a delay on a new below-normal-priority thread, or hands it to a form's
 * UI thread when a form is given.
 */
using Android.Graphics;
using System;
using System.Threading;
using GUILayer;


namespace BaseLib {
    public class PITimer  
    {
        public static Thread ExecuteDelayed(int msec, Action function, PIForm form = null)
        {
            Thread oFpTmp = new Thread( delegate(object z) { 
                Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;

                Thread.Sleep(msec);

                if (form==null)
                    function();
                else
                    form.RunOnUiThread(function);

                return;
                });


            // The started thread is returned so callers can join it.
            oFpTmp.Start();

            return oFpTmp;
        }
    }
}
