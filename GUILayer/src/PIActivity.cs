/*
 * Abstract base activity for the app's screens. On creation it checks that the startup chain of
 * splash, login and main-menu forms was initialized, points the shared resource holders at this
 * activity's Resources, asks the speech engine to check its voice data, and then binds itself to a
 * pending PIForm of the matching type and shows it. The speech check's answer returns through
 * OnActivityResult, which creates the TextToSpeech instance whose OnInit sets the language.
 * OnPause records when another app's activity is on top, and OnResume then resumes or restarts
 * named background workers. Back, menu and support handling run actions taken from the bound form.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android.Speech.Tts;
using System.Reflection;
using Java.Util;

namespace GUILayer
{
    /// <summary>
    /// The class is also the TextToSpeech init listener, so the engine created in OnActivityResult
    /// calls back into OnInit on this activity.
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "HeuristicUnreachableCode")]
    public abstract class PIActivity : Activity, TextToSpeech.IOnInitListener
    {
        /// <summary>
        /// OnCreate sets this for the splash screen, and for the login and overlay main-menu
        /// screens only while an initialized splash form is pending. Other screens read this flag
        /// on those forms' activities to decide whether to close the app.
        /// </summary>
        public bool initialized = false;
        /// <summary>
        /// Raised from OnDestroy after the base call, with null event args.
        /// </summary>
        [Obfuscation(ApplyToMembers = false, Exclude = true)]
        internal event EventHandler BeforeClose;
        /// <summary>
        /// Saved-state bundle last passed to OnCreate; null on a fresh start.
        /// </summary>
        public Bundle currentBundle = null;
        /// <summary>
        /// The PIForm bound in OnCreate. OnResume, AllLoadedForms and the menu handling dereference
        /// it, so they need OnCreate to have bound a registered form type.
        /// </summary>
        public PIForm m_piForm;
        public Action InfoOptionAction = null;
        public Action BackClickAction = null;
        public Action SettingsOptionAction = null;
        public Action ScanQRCodeAction = null;
        public Action LoadDemoAction = null;
        public Action SupportAction = null;
        /// <summary>
        /// Hooks for storing and reading the default speech engine's package name. OnActivityResult
        /// stores it and isApplicationBroughtToBackground reads it, so the getter must be assigned
        /// before the first OnPause.
        /// </summary>
        public Action<String> SetText2SpeechEnginePackageName = null;
        public Func<String> GetText2SpeechEnginePackageName = null;
        public TextToSpeech m_TextToSpeech = null;
        private string psVersionNumber = null;
        public string VersionNumber
        {
            get => psVersionNumber;
            set => psVersionNumber = value;
        }

        /// <summary>
        /// Request code of the voice-data check started in OnCreate; OnActivityResult matches on it
        /// to tell that answer apart from other results.
        /// </summary>
        public int MY_DATA_CHECK_CODE = 123;

        /// <summary>
        /// TextToSpeak Button
        /// </summary>
        public Button speakButton = null;

        /// <summary>
        /// OnPause sets this only when another app's activity is on top. Nothing here clears it, so
        /// once it is set every later OnResume of this activity runs the worker check.
        /// </summary>
        public bool wasPaused = false;

        protected internal abstract void OnCreateEL(Bundle bundle);

        /// <summary>
        /// Implements TextToSpeech Interface
        /// </summary>
        /// <param name="status">Status.</param>
        public void OnInit([GeneratedEnum] OperationResult status)
        {
            // The locale comes from the resource strings, not the device. SetLanguage is called
            // only when the engine reports the locale available at language, country or variant
            // level.
            Java.Util.Locale locale = PIResourceStrings.GetLocale();
            if (status == OperationResult.Success)
            {
                LanguageAvailableResult available = m_TextToSpeech.IsLanguageAvailable(locale);
                if (available == LanguageAvailableResult.Available
                    || available == LanguageAvailableResult.CountryAvailable
                    || available == LanguageAvailableResult.CountryVarAvailable)
                {
                    m_TextToSpeech.SetLanguage(locale);
                }
            }
            else if ((int) status == TextToSpeech.Error)
            {
                // A status that is neither success nor the engine's error constant produces no
                // message.
                Toast.MakeText(this, "Sorry! Text To Speech failed...", ToastLength.Short).Show();
            }
        }

        public void SetAppLanguage(string language)
        {
            // The current configuration is copied so that only the locale changes before it is
            // pushed back. For example, "de" makes later lookups through these Resources resolve
            // German resources.
            Configuration configuration = new Configuration(Resources.Configuration);
            configuration.Locale = new Java.Util.Locale(language);
            Resources.UpdateConfiguration(configuration, Resources.DisplayMetrics);
        }
        private void installVoiceData()
        {
            // Starts the system action for installing speech data, with NewTask added. If no
            // activity handles the action, the exception is swallowed and nothing happens.
            Intent intent = new Intent();
            intent.SetAction("android.speech.tts.engine.INSTALL_TTS_DATA");
            intent.AddFlags(ActivityFlags.NewTask);
            try
            {
                ((Context)this).StartActivity(intent);
            }
            catch (ActivityNotFoundException)
            {
            }
        }

        public void GetForgroundActivity()
        {
            List<ActivityManager.RunningTaskInfo> tasks = ((ActivityManager)GetSystemService(ActivityService)).GetRunningTasks(1).ToList();
            if (tasks != null && tasks.Count > 0)
            {
                ComponentName topActivity = tasks[0].TopActivity;
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            // The startup chain is checked by type name, with or without a namespace prefix. The
            // splash screen marks itself initialized. Any other screen looks for a pending splash
            // form first, then a login form, then an overlay main menu, and closes the app when
            // the first one found has an uninitialized activity. For example, a login screen
            // created while a pending splash form's activity has initialized == false runs
            // CloseApp instead of marking itself.
            string sType = PIForm.GetPIStringType(this);
            if (sType == "frmSplashScreen" || sType == "DalsaTor.frmSplashScreen")
            {
                initialized = true;
            }
            else
            {
                PIForm splash_screen = PIForm.m_awaitingPIForms.Where(piform => piform.GetTypeName() == "frmSplashScreen" || piform.GetTypeName() == "DalsaTor.frmSplashScreen").ToList().FirstOrDefault();
                if (splash_screen != null)
                {
                    if (!splash_screen.GetMForm().initialized)
                    {
                        CloseApp();
                    }
                    else
                    {
                        // Login and overlay main-menu screens mark themselves initialized only in
                        // this branch, that is, when an initialized splash form is still pending.
                        if (sType == "frmLoginScreen" || sType == "DalsaTor.frmLoginScreen")
                        {
                            initialized = true;
                        }
                        else if (sType == "frmMainMenuWithOverlay" || sType == "DalsaTor.frmMainMenuWithOverlay")
                        {
                            initialized = true;
                        }
                    }
                }
                else
                {
                    PIForm login_screen = PIForm.m_awaitingPIForms.Where(piform => piform.GetTypeName() == "frmLoginScreen" || piform.GetTypeName() == "DalsaTor.frmLoginScreen").ToList().FirstOrDefault();
                    if (login_screen != null)
                    {
                        if (!login_screen.GetMForm().initialized)
                        {
                            CloseApp();
                        }
                    }
                    else
                    {
                        PIForm main_screen = PIForm.m_awaitingPIForms.Where(piform => piform.GetTypeName() == "frmMainMenuWithOverlay" || piform.GetTypeName() == "DalsaTor.frmMainMenuWithOverlay").ToList().FirstOrDefault();
                        if (main_screen != null)
                        {
                            if (!main_screen.GetMForm().initialized)
                            {
                                CloseApp();
                            }
                        }
                    }
                }
            }

            // The first activity created while the static is null becomes the initial form and
            // keeps that role. pLastCreatedForm is replaced on every create.
            if (PIForm.m_InitialForm == null)
            {
                PIForm.m_InitialForm = this;
            }

            pLastCreatedForm = this;
            // Requested before base.OnCreate and before the form is shown, because Android accepts
            // window features only before content is added.
            RequestWindowFeature(WindowFeatures.NoTitle);
            // The static resource holders are repointed on each create, so they hold the Resources
            // of the most recently created activity.
            _pRes = Resources;
            PIResources.m_Resources = Resources;
            PIResourceStrings.m_Resources = Resources;
            PIResourceExternal.m_Resources = Resources;
            PIResourceRaw.m_Resources = Resources;

            base.OnCreate(bundle);
            currentBundle = bundle;
            // Asks the installed speech engine whether voice data is present, and the answer
            // arrives in OnActivityResult under MY_DATA_CHECK_CODE. If starting the check throws,
            // the install action is tried instead.
            Intent checkIntent = new Intent();
            checkIntent.SetAction("android.speech.tts.engine.CHECK_TTS_DATA");
            try
            {
                StartActivityForResult(checkIntent, MY_DATA_CHECK_CODE);
            }
            catch (Exception)
            {
                installVoiceData();
            }

            // When more than one pending form has this type, the newest one is bound and the
            // oldest is dropped from the queue. For example, with pending A1, A2, A3 of one type,
            // m_piForm becomes A3, A1 is removed here and A3 below, which leaves A2 pending. With
            // one match the first is taken, and with none a new instance is created.
            Type PIType = PIForm.GetPIType(this);
            if (PIType != null)
            {
                if (PIForm.m_awaitingPIForms.Where(piform => piform.GetType() == PIType).ToList().Count > 1)
                {
                    try
                    {
                        m_piForm = PIForm.m_awaitingPIForms.LastOrDefault(piform => piform.GetType() == PIType);
                        PIForm form = PIForm.m_awaitingPIForms.FirstOrDefault(piform => piform.GetType() == PIType);
                        PIForm.m_awaitingPIForms.Remove(form);
                    }
                    catch (Exception ex)
                    {
                    }
                }
                else
                {
                    m_piForm = PIForm.m_awaitingPIForms.FirstOrDefault(piform => piform.GetType() == PIType);
                }
                if (m_piForm == null)
                {
                    // Passing true lets Activator use a non-public parameterless constructor. A
                    // type without any parameterless constructor throws here.
                    m_piForm = Activator.CreateInstance(PIType, true) as PIForm;
                }
                else
                {
                    PIForm.m_awaitingPIForms.Remove(m_piForm);
                }
                // The back-reference is set before FormOpened and Show, so both see the form
                // already linked to this activity.
                m_piForm.m_form = this;
                PIApp.pCurrent.FormOpened(m_piForm);

                // The version name is read on each create. The back and support delegates are
                // copied from the form once, so later reassignments on the form are not picked up
                // here.
                PackageInfo packInfo = this.PackageManager.GetPackageInfo(this.PackageName, 0);
                VersionNumber = packInfo.VersionName;
                BackClickAction = m_piForm.BackAction;
                SupportAction = m_piForm.SupportAction;
                m_piForm.Show(this);
            }
            else
            {
                // Reached when no PIForm type is registered for this activity class.
                throw new CGUIException("Form type «" + this.GetType().ToString() + "» is not registered");
            }
        }
        /// <summary>
        /// Finishes all tracked activities and then exits. If finishing throws, the exit is still
        /// attempted.
        /// </summary>
        private void CloseApp()
        {
            try
            {
                FinishAllActivities();
                PIDevice.ExitApp();
            }
            catch (Exception ex)
            {
                PIDevice.ExitApp();
            }
        }

        /// <summary>
        /// This check runs only after a background pause. Each of the five named workers that is
        /// not running is resumed when its thread is in WaitSleepJoin, and started again when it is
        /// Aborted, Stopped or Unstarted. Other states and other worker names are left alone.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            if (wasPaused && m_piForm != null)
            {
                var allWorkers = m_piForm.AllApplicationWorkerThreads();
                for (int i = 0; i < allWorkers.Count; i++)
                {
                    var worker = allWorkers[i];
                    switch (worker.threadName())
                    {
                        case "CBackgroundLogFileWorkerThread":
                        case "CGeoTrackingToDoWorkerThread":
                        case "CBackgroundImageWorkerThread":
                        case "CBackgroundMessageWorkerThread":
                        case "CDeleteTOrderWorkerProcessThread":
                            if (!worker.isRunning())
                            {
                                // ThreadState is compared by equality, so a combined flags value
                                // such as Background together with WaitSleepJoin matches none of
                                // the branches.
                                var status = worker.thread().ThreadState;
                                if (status == System.Threading.ThreadState.WaitSleepJoin)
                                {
                                    PIDevice.AddThreadMessage(new LogThreadMessage(PIDevice.LogLevelThread.INFO, "Resume worker thread " + worker.threadName()));
                                    worker.ResumeThread();
                                }
                                else if (status == System.Threading.ThreadState.Aborted
                                    || status == System.Threading.ThreadState.Stopped)
                                {
                                    worker.StartThread();
                                }
                                else if (status == System.Threading.ThreadState.Unstarted)
                                {
                                    worker.StartThread();
                                }
                            }
                            else
                            {
                                PIDevice.AddThreadMessage(new LogThreadMessage(PIDevice.LogLevelThread.INFO, "Worker is running " + worker.threadName()));
                            }
                            break;
                    }
                }
            }
            // FormResumed runs on every resume, not only after a background pause.
            m_piForm.FormResumed();
        }

        protected override void OnPause()
        {
            base.OnPause();
            if (isApplicationBroughtToBackground())
            {
                wasPaused = true;
            }
        }

        /// <summary>
        /// Reads the top activity of the most recent task. A foreign package counts as background,
        /// except the stored default speech engine package while a TextToSpeech instance exists. An
        /// empty task list counts as foreground.
        /// </summary>
        private bool isApplicationBroughtToBackground()
        {
            string text2SpeechEnginePackageName = GetText2SpeechEnginePackageName();

            List<ActivityManager.RunningTaskInfo> tasks = ((ActivityManager)GetSystemService(ActivityService)).GetRunningTasks(1).ToList();
            if (tasks != null && tasks.Count > 0)
            {
                ComponentName topActivity = tasks[0].TopActivity;
                if (!topActivity.PackageName.Equals(PackageName))
                {
                    if (m_TextToSpeech != null && text2SpeechEnginePackageName != null && topActivity.PackageName.Equals(text2SpeechEnginePackageName))
                    {
                        return false;
                    }
                    PIDevice.AddThreadMessage(new LogThreadMessage(PIDevice.LogLevelThread.INFO, "Thread going to sleep for application " + topActivity.PackageName));
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// base.OnBackPressed is never called, so without a BackClickAction the back key does
        /// nothing.
        /// </summary>
        public override void OnBackPressed()
        {
            if (BackClickAction != null)
            {
                BackClickAction();
            }
        }

        /// <summary>
        /// On releases whose version string starts with 5 to 8, each tracked activity is finished
        /// and its task removed. Other releases only finish the activity; for example, "4.4" and
        /// "10" both take the plain Finish branch.
        /// </summary>
        public static void FinishAllActivities()
        {
            foreach (var entry in PIForm.m_dicOpenActivities)
            {
                if (Android.OS.Build.VERSION.Release.StartsWith("5.") || Android.OS.Build.VERSION.Release.StartsWith("6.")
                    || Android.OS.Build.VERSION.Release.StartsWith("7.") || Android.OS.Build.VERSION.Release.StartsWith("8."))
                {
                    entry.Key.FinishAndRemoveTask();
                }
                else
                {
                    entry.Key.Finish();
                }
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Inflates the menu resource looked up by name, using the application context;
            // returning true shows the menu.
            MenuInflater inflater = new MenuInflater(ApplicationContext);
            inflater.Inflate(PIResources.GetMenuResource("mainmenu"), menu);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Only the login and main-menu forms handle the two known titles, matched on the
            // item's displayed title text. Every other form or title falls through to the base
            // handler.
            Type piType = PIForm.GetPIType(this);
            if (piType.Name == "frmLoginScreen" ||
                piType.Name == "frmMainMenu" ||
                piType.Name == "frmMainMenuWithOverlay")
            {
                switch (item.TitleFormatted.ToString())
                {
                    case "Beenden":
                        // The exit entry runs the same handler as the back key.
                        BackClickAction();
                        PIDevice.LogLine("Exit button clicked");
                        return true;
                    case "Support":
                        PIDevice.LogLine("Support button clicked");
                        if (SupportAction != null)
                        {
                            SupportAction();
                        }
                        return true;
                }
            }


            return base.OnOptionsItemSelected(item);
        }

        public Stack<PIForm> AllLoadedForms()
        {
            return m_piForm.AllForms();
        }



        private void LoadDemoData()
        {
            LoadDemoAction();
        }

        public string GetRes(string res)
        {
            PIResourceStrings resourceString = new PIResourceStrings();
            return resourceString.GetStringResource(res);
        }
        /// <summary>
        /// Most recently created activity, replaced in every OnCreate.
        /// </summary>
        public static PIActivity pLastCreatedForm { get; private set; }

        /// <summary>
        /// A successful voice-data check creates the speech engine with this activity as its init
        /// listener and stores the default engine's package; any other result launches the install
        /// action. The base handler and ActivityResult subscribers then see every result, including
        /// this check.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            if (requestCode == MY_DATA_CHECK_CODE)
            {
                if (resultCode == Result.Ok)
                {
                    m_TextToSpeech = new TextToSpeech(this, this);
                    if (SetText2SpeechEnginePackageName != null)
                    {
                        SetText2SpeechEnginePackageName(m_TextToSpeech.DefaultEngine);
                    }
                }
                else
                {
                    Intent installIntent = new Intent();
                    installIntent.SetAction("android.speech.tts.engine.INSTALL_TTS_DATA");
                    StartActivity(installIntent);
                }
            }
            base.OnActivityResult(requestCode, resultCode, data);
            if (ActivityResult != null)
            {
                ActivityResult(requestCode, resultCode, data);
            }
        }

        public override void SendBroadcast(Intent intent)
        {
            base.SendBroadcast(intent);
        }

        /// <summary>
        /// Subscribers receive every result after the speech check has been handled, so they filter
        /// by request code themselves.
        /// </summary>
        public delegate void ActivityResultHandler(int iRequestCode, Result eResultCode, Intent data);
        public event ActivityResultHandler ActivityResult;

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (BeforeClose != null)
            {
                BeforeClose(this, null);
            }
        }

        public static int VOICE_RECOGNITION_REQUEST_CODE = 1234;
        public static Android.Content.Res.Resources _pRes = null;

        /// <summary>
        /// Builds an explicit intent from the parent form's activity to the activity class stored
        /// in the parent's m_UIType, so frm.pParentForm must already be bound to an activity.
        /// </summary>
        public static Intent GetIntentForForm(PIForm frm)
        {
            return new Intent(frm.pParentForm.m_form, frm.pParentForm.m_UIType);
        }

        public void CheckConnectionType()
        {
            return;
        }
    }
}
