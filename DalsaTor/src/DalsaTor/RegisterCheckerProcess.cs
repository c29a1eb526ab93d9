/*
 * Checks on each round of the base thread loop whether the last stored CDriver row is registered,
 * and if not asks MasterData.RegisterDevice to register it with its release number. On a success
 * result the row is marked registered and saved under the database lock.
 * Application.pbRegisterCheckerIsActive is raised around the registration call and cleared in both
 * callback paths.
 */
using Android.App;
using DatabaseLib;
using Fennenix.Mobil.BaseLib;
using GUILayer;
using System;
using System.Linq;

namespace DalsaTor
{
    public class RegisterCheckerProcess : CRegisterCheckerProcessThread
    {
        public RegisterCheckerProcess()
        {
            pi4Sleep = 180000;  //180 Sekunden
            pi4SleepByActivity = 180000;
        }

        protected override bool SingleWorkLoop()
        {
            var bStatusChanged = false;

            int driverTableSize = 0;
            // The lock is held only for this lookup and released before the driver query and the
            // registration call.
            using (CSQL.LockDb())
            {
                driverTableSize = CSQL.pDBLocked.GetTableInfo("CDriver").ToList().Count;
            }

            try
            {
                // A zero count skips all registration work and the round returns false.
                if (driverTableSize > 0)
                {
                    CDriver tmpDriver = null;
                    using (CSQL.LockDb())
                    {
                        // Only the last CDriver row is considered in each round.
                        tmpDriver = CSQL.pDBLocked.Table<CDriver>().LastOrDefault();
                    }

                    if (tmpDriver != null)
                    {
                        if (tmpDriver.pbIsRegister == false)
                        {
                            // add lock variable (registration for instant device usage)
                            Application.pbRegisterCheckerIsActive = true;

                            // check device registration
                            MasterData.RegisterDevice(tmpDriver.psReleaseNumber, (resultC, sNewHashKey, cdriver) =>
                            {
                                PIDevice.EResultCodes resultCode = resultC;
                                // On a non-Ok result the row is left unchanged, so the next round
                                // tries the registration again.
                                if (resultCode != PIDevice.EResultCodes.Ok)  // error
                                {
                                    // update lock variable (reachability of endpoints)
                                    Application.pbRegisterCheckerIsActive = false;

                                    bStatusChanged = false;
                                    return;
                                }

                                // update data
                                using (CSQL.LockDb())
                                {
                                    // tmpDriver is the instance read earlier; setting the flag and
                                    // calling Update persists it under a fresh lock.
                                    tmpDriver.pbIsRegister = true;
                                    CSQL.pDBLocked.Update(tmpDriver);
                                }

                                // update lock variable (registration for instant device usage)
                                Application.pbRegisterCheckerIsActive = false;

                                bStatusChanged = true;
                                return;

                            }, true, tmpDriver.psReleaseNumber);
                        }

                        // Checked right after RegisterDevice returns, so true is seen here only if
                        // the callback has already run by then.
                        if (bStatusChanged) { return true; }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged and the round returns false, so the next round
                // retries.
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception:" + ex.StackTrace));
                //Do nothing, attempt again
            }
            return false;
        }

        public static string GetRes(string res)
        {
            // A new PIResourceStrings is created on every call.
            return new PIResourceStrings().GetStringResource(res);
        }
    }
}
