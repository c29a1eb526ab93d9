/*
 * Every three minutes, deletes files older than the configured PurgeDataInDays from the log and
 * image folders on external storage, and removes orders and their transport orders whose signature
 * image path matches an expired image. The shared Application flags keep a purge from starting
 * while another purge is marked running or while a database insert is in progress. Purge runs log
 * files first, then signature images with their database rows, then any remaining old images.
 */
using Fennenix.Mobil.BaseLib;
using GUILayer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;

namespace DalsaTor
{
    public class MobileTrackPurger : CMobileTrackPurgerWorkerProcessThread
    {
        const string APP_SD_LOG_PATH = "MTLog";
        const string APP_SD_IMAGE_PATH = "MobileTrackPics";

        public MobileTrackPurger()
        {
            // Both waits are 3 min = 180000 ms.
            pi4Sleep = (int)TimeSpan.FromMinutes(3).TotalMilliseconds;
            pi4SleepByActivity = (int)TimeSpan.FromMinutes(3).TotalMilliseconds;
        }

        protected override bool SingleWorkLoop()
        {
            try
            {
                //Lock another acces to this method
                if (!Application.pbMobileTrackPurgerIsRunning && !Application.pbIsDatabaseActualInserting)
                {
                    // Set before reading settings so another caller checking the flag skips its
                    // purge while this one runs.
                    Application.pbMobileTrackPurgerIsRunning = true;

                    // get general settings
                    DatabaseLib.CMTGeneralSettings generalSetting = DatabaseLib.CDriver.GetCurrentDriver().pGeneralSettings;

                    // find out if the purge period is present in the settings
                    if (generalSetting.pdxlMultiSetting.ContainsKey("PurgeDataInDays"))
                    {
                        var delPurgeDataInDays = 0;
                        Int32.TryParse(generalSetting.pdxlMultiSetting.TryGetValue("PurgeDataInDays"), out delPurgeDataInDays);
                        // Zero, a negative number or an unparseable value leaves
                        // delPurgeDataInDays at or below 0, so nothing is purged.
                        if (delPurgeDataInDays > 0)
                        {
                            Purge(delPurgeDataInDays);
                        }
                    }
                }

                // The flag is also cleared when the purge was skipped. If Purge throws, the catch
                // path resets it.
                Application.pbMobileTrackPurgerIsRunning = false;
                return true;
            }
            catch (Exception ex)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception:" + ex.StackTrace));
                Application.pbMobileTrackPurgerIsRunning = false;
            }

            return false;
        }

        private void Purge(int delDays)
        {
            PurgeLogFiles(delDays);
            PurgeSignatureImages(delDays);
            PurgeImages(delDays);
        }

        private void PurgeSignatureImages(int delDays)
        {
            // A file is expired when LastModified plus this span is before now; with 7 days, a
            // file last changed 8 days ago is deleted and one changed 6 days ago is kept.
            long milliseconds = ConvertDaysToMilliseconds(delDays);

            Java.IO.File myExternalFile =
                    new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory, APP_SD_IMAGE_PATH);

            if (!myExternalFile.Exists())
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Warning, "Error: Image Directory not exists"));
                return;
            }

            List<Java.IO.File> files = myExternalFile.ListFiles().ToList<Java.IO.File>();

            foreach (Java.IO.File file in files)
            {
                if (file.LastModified() + milliseconds < Java.Lang.JavaSystem.CurrentTimeMillis())
                {
                    var imageName = file.AbsolutePath;

                    // The lock covers the lookup and all deletions for this file, so the matching
                    // orders and their transport orders are removed together.
                    using (CSQL.LockDb())
                    {
                        List<DatabaseLib.COrder> orders = CSQL.pDBLocked.Table<DatabaseLib.COrder>().Where(o => o.psSignatureMediaImagePath == imageName).ToList();

                        if (orders != null)
                        {
                            List<int> tpOrderIds = new List<int>();
                            foreach (var order in orders)
                            {
                                Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Purger: Order " + order.psReference + " delete"));

                                // Transport order ids are collected while the orders exist, so the
                                // transport orders can be fetched and deleted after the orders are
                                // gone.
                                tpOrderIds.Add(order.pTransportOrder.pi4OId);

                                order.DeleteOrderLinks();
                                CSQL.pDBLocked.Delete(order);
                            }

                            List<DatabaseLib.CTransportOrder> nestedTransportOrders = CSQL.pDBLocked.Table<DatabaseLib.CTransportOrder>().Where(t => tpOrderIds.Contains(t.pi4OId)).ToList();

                            if (nestedTransportOrders != null)
                            {
                                foreach (var tpOrder in nestedTransportOrders)
                                {
                                    CSQL.pDBLocked.Delete(tpOrder);
                                }
                            }

                            // The image is deleted after its orders; an expired image with no
                            // matching order is also deleted here, since an empty list passes the
                            // null check.
                            file.Delete();
                        }
                        else
                        {
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Purger: Image " + file.Name + " delete"));
                            file.Delete();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same folder as the signature purge, so it only sees old images that are still
        /// there after that step.
        /// </summary>
        private void PurgeImages(int delDays)
        {
            long milliseconds = ConvertDaysToMilliseconds(delDays);

            Java.IO.File myExternalFile =
                    new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory, APP_SD_IMAGE_PATH);

            if (!myExternalFile.Exists())
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Warning, "Error: Image Directory not exists"));
                return;
            }

            List<Java.IO.File> files = myExternalFile.ListFiles().ToList<Java.IO.File>();

            foreach (Java.IO.File file in files)
            {
                if (file.LastModified() + milliseconds < Java.Lang.JavaSystem.CurrentTimeMillis())
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Purger: Image " + file.Name + " delete"));
                    file.Delete();
                }

            }
        }

        public static long ConvertDaysToMilliseconds(double days)
        {
            // TimeSpan keeps fractional days, for example 1.5 days gives 129600000 ms.
            return Convert.ToInt64(TimeSpan.FromDays(days).TotalMilliseconds);
        }

        private void PurgeLogFiles(int delDays)
        {
            long milliseconds = ConvertDaysToMilliseconds(delDays);

            Java.IO.File myExternalFile =
                    new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory, APP_SD_LOG_PATH);

            if (!myExternalFile.Exists())
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Warning, "Error: Logfile Directory not exists"));
                return;
            }

            List<Java.IO.File> files = myExternalFile.ListFiles().ToList<Java.IO.File>();

            foreach (Java.IO.File file in files)
            {
                if (file.LastModified() + milliseconds < Java.Lang.JavaSystem.CurrentTimeMillis())
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Purger: Logfile " + file.Name + " delete"));
                    file.Delete();
                }
            }
        }

        public static string GetRes(string res)
        {
            PIResourceStrings resourceLayer = new PIResourceStrings();
            return resourceLayer.GetStringResource(res);
        }
    }
}
