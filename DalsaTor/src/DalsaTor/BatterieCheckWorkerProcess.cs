/*
 * Runs as the per-pass work of the background thread base. While PIDevice.IsDeviceIsLoading
 * reports false, it compares the battery level against a threshold taken from the driver's general
 * settings. If the level is lower, it shows a warning notification and, when text-to-speech is
 * configured, reads the warning aloud. Application.pbBatterieCheckIsRunning is set around the
 * warning so overlapping passes skip it, and it is cleared on exceptions too.
 */
using System;

using DatabaseLib;
using Fennenix.Mobil.BaseLib;

using GUILayer;

namespace DalsaTor
{
    public class BatterieCheckWorkerProcess : CBackgroundBatterieCheckWorkerProcessThread
    {
        public BatterieCheckWorkerProcess()
        {
            // Three minutes between passes; the base thread raises any shorter value to this
            // anyway.
            pi4Sleep = 180000; //minimum 3 min
            pi4SleepByActivity = pi4Sleep;
        }

        protected override bool SingleWorkLoop()
        {
            try
            {
                if (!PIDevice.IsDeviceIsLoading())
                {
                    // Default threshold of 30 percent, used only when the setting key is absent.
                    int batStart = 30;
                    int batStartSetting = 0;
                    bool checkBat = true;
                    int batLevel = PIDevice.GetBatterieLevel();
                    CMTGeneralSettings generalSetting = CDriver.GetCurrentDriver().pGeneralSettings;
                    if (generalSetting.pdxlMultiSetting.ContainsKey("BatteryWarningStartPercent"))
                    {
                        // An unparsable value leaves batStartSetting at 0, so both "0" and text
                        // like "abc" turn the check off; "15" warns only below 15 percent.
                        int.TryParse(generalSetting.pdxlMultiSetting.TryGetValue("BatteryWarningStartPercent"), out batStartSetting);
                        if (batStartSetting == 0)
                        {
                            checkBat = false;
                        }
                    }
                    else
                    {
                        batStartSetting = batStart;
                    }

                    // Example: with no setting and a level of 25, 25 < 30 and the warning fires;
                    // at a level of 30 it does not.
                    if (checkBat && batLevel < batStartSetting && !Application.pbBatterieCheckIsRunning)
                    {
                        Application.pbBatterieCheckIsRunning = true;
                        PIDevice.createWarningNotification("Achtung! Aktueller Batteriestatus " + batLevel + "%. Bitte laden Sie Ihr Gerät auf.", batLevel, PIActivity.pLastCreatedForm.ApplicationContext);
                        if (CConfigPreference.GetConfigPreference().pbTextToSpeech)
                        {
                            PIDevice.TextReadLoud("Achtung! Aktueller Batteriestatus " + batLevel + "%. Bitte laden Sie Ihr Gerät auf.");
                        }
                        bool intoSleep = true;
                        Application.pbBatterieCheckIsRunning = false;
                        if (intoSleep)
                        {
                            // Returning true makes the base use pi4SleepByActivity, which equals
                            // pi4Sleep here.
                            return true;
                        }   
                    }
                }
            }
            catch (Exception ex)
            {
                Application.pbBatterieCheckIsRunning = false;
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception:" + ex.StackTrace));
            }
            return false;
        }

        /// <summary>
        /// Looks up a localized string by key through a new PIResourceStrings instance.
        /// </summary>
        public static string GetRes(string res)
        {
            return new GUILayer.PIResourceStrings().GetStringResource(res);
        }
    }
}
