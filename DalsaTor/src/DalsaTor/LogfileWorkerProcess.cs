/*
 * Each cycle of the base worker loop, every 10 minutes by default, stops logging and renames the
 * current log file by appending "_trans" to its path. It then reads that file and hands its text
 * as ASCII bytes to PIDevice.SendLogFileToMTC. A successful send makes SingleWorkLoop return true,
 * which ends the background loop. An empty file, a failed send or any exception returns false, so
 * the cycle repeats after pi4Sleep.
 */
using System;
using System.Text;
using Fennenix.Mobil.BaseLib;
using GUILayer;
using System.IO;
using Java.IO;
using DatabaseLib;
using ThreadInterface;

namespace DalsaTor
{
    public class LogfileWorkerProcess : CBackgroundLogFileWorkerThread
    {
        public LogfileWorkerProcess()
            : base()
        {
            pi4Sleep = 600000;
            pi4SleepByActivity = 600000;
        }

        /// <summary>
        /// Stop logging and upload the logfile to the server
        /// </summary>
        /// <returns></returns>
        protected override bool SingleWorkLoop()
        {
            bool bThreadBeenden = false;

            //Stop logging and rename the logfile
            //-------------------------------------------
            StopLoggingAndRenameFile();

            //Upload logfile
            //--------------------------------------------
            if (SendLogFileToMTC())
                bThreadBeenden = true;

            if (bThreadBeenden)
                return true;

            return false;
        }

        private void StopLoggingAndRenameFile()
        {
            Logging.StopLogging();

            Java.IO.File oldFile = new Java.IO.File(Logging.pLogFile());
            Java.IO.File newFile = new Java.IO.File(Logging.pLogFile() + "_trans");
            // The boolean result of RenameTo is not checked, so the read below uses whatever file
            // exists at the _trans path.
            oldFile.RenameTo(newFile);
        }

        private bool SendLogFileToMTC()
        {
            bool sendSucsess = false;
            try
            {
                string messageText = "";
                // A missing file makes StreamReader throw, which the catch below turns into a
                // false result.
                using (StreamReader reader = new StreamReader(Logging.pLogFile() + "_trans"))
                {
                    messageText = reader.ReadToEnd();
                }

                if (!string.IsNullOrEmpty(messageText))
                    sendSucsess = PIDevice.SendLogFileToMTC(StringToByteArray(messageText));
            }
            catch (Exception ex)
            {

            }
            return sendSucsess;
        }

        private byte[] StringToByteArray(string str)
        {
            // ASCIIEncoding replaces each non-ASCII character with '?', so such characters in the
            // log do not survive the upload.
            System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
            return enc.GetBytes(str);
        }


        #region CAdD

        /// <summary>
        /// Translates the Resource of the Server if existing 
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        public static string GetRes(string res)
        {
            
            PIResourceStrings ctrl = new PIResourceStrings();
            return ctrl.GetStringResource(res);
        }

        
        #endregion CAdD
    }
}
