/*
 * Acts as the app's entry form. It keeps the screen bright with a wake lock, waits six seconds on
 * a timer, then decides which screen comes first. StartLoginScreen walks the decision. Missing
 * preferences, auto-login off, or no driver stored for this device lead to the login screen. With
 * a network connection the driver is authorized online, local status codes are counted and an
 * update flag is checked. Without one, an offline authorization check either opens the main menu
 * in offline mode or shows an alert that exits the app. StartMainForm then chooses between two
 * main menu forms from the driver's general settings.
 */
using System;
using System.Linq;
using System.Timers;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Locations;
using Android.OS;
using Android.Net;


using Fennenix.Mobil.BaseLib;
using GUILayer;
using ThreadInterface;
using GEOTrackingModule;
using DatabaseLib;

namespace DalsaTor
{
	[GUIEntryPointAttribute]
	public class frmSplashScreen : PIForm
	{
		public override int FormTag
		{
			get { return 133; } //LoginScreen
		}

		private Android.OS.PowerManager m_pm;
		/// <summary>
		/// Created and acquired at most once per form instance, since InitForm only builds it while
		/// it is still null.
		/// </summary>
		private Android.OS.PowerManager.WakeLock m_wl;

		private System.Timers.Timer myTimer;

		public override void InitForm()
		{
			try
			{
				if (m_wl == null)
				{
					m_pm = (Android.OS.PowerManager) PIActivity.pLastCreatedForm.GetSystemService(Context.PowerService);
					if (m_pm != null) {
						m_wl = m_pm.NewWakeLock (Android.OS.WakeLockFlags.ScreenBright, "MOBILE TRACK");
						m_wl.Acquire ();
					}
				}
				
			}
			catch (Exception ex)
			{
				Logging.AddMessage (new LogMessage (Logging.LogLevel.Warning, "Exception Wakelock " + ex.StackTrace));
			}
			finally
			{
				
				// Placed in finally so the timer starts, and the app moves on, even when the wake
				// lock setup throws.
				myTimer = new System.Timers.Timer();
				myTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimeEvent);
				// 6000 ms, so the first screen appears six seconds after InitForm.
				myTimer.Interval = 6000D;
				myTimer.Start();

			}

		}

		/// <summary>
		/// System.Timers.Timer raises Elapsed on a thread-pool thread, so StartLoginScreen and the
		/// forms it creates run from that thread.
		/// </summary>
		private void OnTimeEvent(object source, ElapsedEventArgs e){
			Console.WriteLine("TimerEventend");
			// Stopped first because AutoReset defaults to true; otherwise the handler would fire
			// again every six seconds while navigation is running.
			myTimer.Stop();
			StartLoginScreen ();
			}


		/// <summary>
		/// Creates a new resource helper per call and returns the string for the given key, e.g.
		/// "ResultCode_" plus the numeric result code.
		/// </summary>
		public string GetRes(string res)
		{
			PIResourceStrings restring = new PIResourceStrings ();
			return restring.GetStringResource (res);
		}

		public override List<IWorkerThread> AllApplicationWorkerThreads()
		{
			return Application.allWorkerThreads;
		}
		public override List<Thread> AllApplicationThreads()
		{
			return Application.allThreads;
		}
		/// <summary>
		/// Writes the flag into the first CAppInfo row only; when the table is empty nothing is
		/// stored. Read and update both happen under the database lock.
		/// </summary>
		private void SetUpdateFlag(Boolean flag)
		{
			Logging.AddMessage (new LogMessage (Logging.LogLevel.Verbose, "Set Update flag in SplashScreen to "+flag.ToString()));
			CAppInfo last_info=null;
			using (CSQL.LockDb()) {
				last_info = CSQL.pDBLocked.Table<CAppInfo> ().FirstOrDefault ();
				if (last_info!=null) {
					last_info.pbUpdateIsAvailable = flag;
					CSQL.pDBLocked.Update (last_info);
				}
			}
		}
		/// <summary>
		/// Every branch ends by opening exactly one screen, or showing an alert; afterwards the
		/// timer is stopped and disposed.
		/// </summary>
		public void StartLoginScreen()
		{
			Logging.AddMessage (new LogMessage (Logging.LogLevel.Verbose, "Start LoginScreen"));
			DatabaseLib.CConfigPreference pref = DatabaseLib.CConfigPreference.GetConfigPreference();

			if (pref == null) {
				// Both branches start with "de"; a driver found for this device later replaces it
				// with the driver's own language.
				Application.pAppLanguage = "de";

				Console.WriteLine ("LoginScreen pref =null");
				// The five menu actions are bound to the login screen's own handlers right after
				// it is shown; the same block recurs for each route to the login screen.
				frmLoginScreen loginScreen =  (frmLoginScreen)this.CreateForm(typeof(frmLoginScreen));
				loginScreen.Show(false);
				loginScreen.BackAction = loginScreen.BackAction_Click;
				loginScreen.InfoAction = loginScreen.OptionInfoAction_Click;
				loginScreen.SettingsAction = loginScreen.OptionSettingsAction_Click;
				loginScreen.LoadDemoAction = loginScreen.OptionLoadDemoAction_Click;
				loginScreen.SupportAction = loginScreen.OptionSupportAction_Click;
			} else {
				Application.pAppLanguage = "de";
				Console.WriteLine ("pref is available");
				if (pref.pbAutoLogin) {
					Console.WriteLine ("autologin is true");
					Logging.AddMessage (new LogMessage (Logging.LogLevel.Verbose, "Auto login is true"));
					string deviceID = PIDevice.GetDeviceId ();
					Logging.AddMessage (new LogMessage (Logging.LogLevel.Verbose, "Device id is " + deviceID));
					CDriver driver = null;
					using (CSQL.LockDb()) {
						// The driver is matched by comparing its stored IMEI with the device id;
						// if several match, the first row is used.
						driver = CSQL.pDBLocked.Table<DatabaseLib.CDriver> ().Where (d => d.psIMEI == deviceID).FirstOrDefault ();
					}
					if (driver != null) {
						Application.pAppLanguage = driver.psAppLanguage;
						Logging.AddMessage (new LogMessage (Logging.LogLevel.Verbose, string.Format ("Driver {0} is available", driver.psName)));
						if (PIDevice.isConnected (PIDevice.serviceUrl)) {
							Logging.AddMessage (new LogMessage (Logging.LogLevel.Verbose, "Network connection is available"));
							// The raw answer of the authorization call is converted to a result
							// code; only Ok continues, any other code shows an error alert.
							PIDevice.EResultCodes resultCode = PIDevice.GetReturnCode (PIDevice.IsDriverAuthorized (driver.psIMEI));
							if (resultCode == PIDevice.EResultCodes.Ok) {
								// An authorized driver only reaches the main menu when at least
								// one status code is stored locally; with zero rows the login
								// screen is shown.
								int statusCodeCount = 0;
								using (CSQL.LockDb()) {
									statusCodeCount = CSQL.pDBLocked.Table<DatabaseLib.CStatusCode> ().Select (s=>s.ps4StatusCode).Count ();
								}
								// statuscodes were succesfuly loaded
								if (statusCodeCount > 0) {
									Logging.AddMessage (new LogMessage (Logging.LogLevel.Verbose, "Driver is successfuly authorized"));
									Application.pbIsConfigInitialized = true;
									Logging.AddMessage (new LogMessage (Logging.LogLevel.Verbose, "Config is initalized"));
									// The online check can only set the flag to true; this method
									// never clears it.
									if (PIDevice.IsUpdateAvailable (PIApp.pVersionNumber) == PIDevice.EResultCodes.Ok) {
										SetUpdateFlag(true);
									}


									// A flagged update sends an authorized driver to the login
									// screen instead of the main menu.
									if (CAppInfo.IsUpdateAvailable ()) {
										Logging.AddMessage (new LogMessage (Logging.LogLevel.Verbose, "Update is available. Start Login from splashscreen"));

										frmLoginScreen loginScreen = (frmLoginScreen)this.CreateForm(typeof(frmLoginScreen));
										loginScreen.Show(false);
										loginScreen.BackAction = loginScreen.BackAction_Click;
										loginScreen.InfoAction = loginScreen.OptionInfoAction_Click;
										loginScreen.SettingsAction = loginScreen.OptionSettingsAction_Click;
										loginScreen.LoadDemoAction = loginScreen.OptionLoadDemoAction_Click;
										loginScreen.SupportAction = loginScreen.OptionSupportAction_Click;
									} else {
										this.StartMainForm (driver);
										Logging.AddMessage (new LogMessage (Logging.LogLevel.Verbose, "Starting Main UI"));
									}
								} else {
									frmLoginScreen loginScreen = (frmLoginScreen)this.CreateForm(typeof(frmLoginScreen));
									loginScreen.Show(false);
									loginScreen.BackAction = loginScreen.BackAction_Click;
									loginScreen.InfoAction = loginScreen.OptionInfoAction_Click;
									loginScreen.SettingsAction = loginScreen.OptionSettingsAction_Click;
									loginScreen.LoadDemoAction = loginScreen.OptionLoadDemoAction_Click;
									loginScreen.SupportAction = loginScreen.OptionSupportAction_Click;
								}
							} else {
								// The key is built from the code's integer value, e.g. a value of
								// 4 gives "ResultCode_4"; no screen is opened on this path.
								Logging.AddMessage (new LogMessage (Logging.LogLevel.Error, GetRes ("ResultCode_" + ((int)resultCode).ToString ())));
								StandardAlertBox (GetRes ("ResultCodeErrorLabel")
									, GetRes ("ResultCode_" + ((int)resultCode).ToString ())
									, PIAlertBox.EAlertBoxButtons.ok
									, PIAlertBox.EDialogIcons.error
									, null, -1);
							}
						} else { 
							// check if driver is offline authorized
							try {
								// Offline route: authorization is checked against the driver's
								// stored release number, and the connection mode and status icon
								// are switched to offline before the menu opens.
								if (MasterData.IsDriverOfflineAuhorized (driver.psReleaseNumber, driver)) {
									Application.eConnectionModus = PIDevice.EConnectionModus.Offline;
									Application.pOfflineStatusIcon.SetIconAndText("offline_i", "Network", "Offline");
									Application.pbIsConfigInitialized = true;
									Logging.AddMessage (new LogMessage (Logging.LogLevel.Verbose, "Config is initalized"));
									StartMainForm (driver);
									Logging.AddMessage (new LogMessage (Logging.LogLevel.Verbose, "Starting Main UI in offline mode"));
								} else {
									// Pressing ok ends the battery check thread, finishes all
									// activities and exits the app.
									StandardAlertBox ("Keine Verbindung", "Es konnte keine Verbindung zum Service hergestellt werden. Bitte überprüfen Sie Ihre Internetverbindung und starten Sie die App neu"
										, PIAlertBox.EAlertBoxButtons.ok
										, PIAlertBox.EDialogIcons.error, args => {
											Logging.AddMessage (new LogMessage (Logging.LogLevel.Error, "No network connection to service"));
											Application.pBatterieCheckWorkerThread.EndThread ();
											Logging.AddMessage (new LogMessage (Logging.LogLevel.Verbose, "Finish all Activities"));
											PIActivity.FinishAllActivities ();
											Logging.AddMessage (new LogMessage (Logging.LogLevel.Verbose, "Exit MobileTrack"));
											PIDevice.ExitApp ();
										},-1);
								}
							} catch (Exception ex) {
								// Any exception from the offline check leads to the same exit
								// alert as a failed check.
								StandardAlertBox ("Keine Verbindung", "Es konnte keine Verbindung zum Service hergestellt werden. Bitte überprüfen Sie Ihre Internetverbindung und starten Sie die App neu"
									, PIAlertBox.EAlertBoxButtons.ok
									, PIAlertBox.EDialogIcons.error, args => {
										Logging.AddMessage (new LogMessage (Logging.LogLevel.Error, "No network connection to service"));
										Application.pBatterieCheckWorkerThread.EndThread ();
										Logging.AddMessage (new LogMessage (Logging.LogLevel.Verbose, "Finish all Activities"));
										PIActivity.FinishAllActivities ();
										Logging.AddMessage (new LogMessage (Logging.LogLevel.Verbose, "Exit MobileTrack"));
										PIDevice.ExitApp ();
									},-1);
							}
						}
					} else {
						Console.WriteLine ("LoginScreen driver is null");
						frmLoginScreen loginScreen =  (frmLoginScreen)this.CreateForm(typeof(frmLoginScreen));
						loginScreen.Show(false);
						loginScreen.BackAction = loginScreen.BackAction_Click;
						loginScreen.InfoAction = loginScreen.OptionInfoAction_Click;
						loginScreen.SettingsAction = loginScreen.OptionSettingsAction_Click;
						loginScreen.LoadDemoAction = loginScreen.OptionLoadDemoAction_Click;
						loginScreen.SupportAction = loginScreen.OptionSupportAction_Click;
					}
				} else {
					Console.WriteLine ("LoginScreen autolog is false");
					frmLoginScreen loginScreen =  (frmLoginScreen)this.CreateForm(typeof(frmLoginScreen));
					loginScreen.Show(false);
					loginScreen.BackAction = loginScreen.BackAction_Click;
					loginScreen.InfoAction = loginScreen.OptionInfoAction_Click;
					loginScreen.SettingsAction = loginScreen.OptionSettingsAction_Click;
					loginScreen.LoadDemoAction = loginScreen.OptionLoadDemoAction_Click;
					loginScreen.SupportAction = loginScreen.OptionSupportAction_Click;
				}
			}
			// Runs after every branch; OnTimeEvent has already stopped the timer, so this mainly
			// releases it.
			myTimer.Stop();
			myTimer.Dispose ();


		}

		/// <summary>
		/// Reads the driver's configuration to log the send interval, then shows one of two main
		/// menus and records a successful login.
		/// </summary>
		public void StartMainForm(CDriver driver)
		{
			DatabaseLib.CConfigPreference config = null;
			Logging.AddMessage (new LogMessage (Logging.LogLevel.Verbose, "Main UI"));
			Logging.AddMessage (new LogMessage (Logging.LogLevel.Verbose, "Start Geo Location Locator"));
			// The configuration is matched by driver id; with no match config stays null.
			using (CSQL.LockDb ())
				config = CSQL.pDBLocked.Table <DatabaseLib.CConfigPreference> ().Where (cp => cp.piDriverId == driver.pi4OId).FirstOrDefault ();
			
			// 60000 is used only when the driver has no configuration row; the value is logged
			// here and not passed on.
			int iSend = 60000;
			if (config != null)
				iSend = config.pi4LoggingInterval;
			Logging.AddMessage (new LogMessage (Logging.LogLevel.Verbose, "Send Interval =" + iSend));
			Logging.AddMessage (new LogMessage (Logging.LogLevel.Verbose, "Startint Main UI"));
			Console.WriteLine ("StartMainForm");

			CMTGeneralSettings generalSettings = driver.pGeneralSettings;
			// Missing general settings fall through to the overlay main menu.
			if (generalSettings!=null && generalSettings.pbAlriraActive) {
				frmMainMenuAlrira mainmenu = (frmMainMenuAlrira)this.CreateForm(typeof(frmMainMenuAlrira));
				mainmenu.BackAction = mainmenu.BackAction_Click;
				mainmenu.InfoAction = mainmenu.OptionInfoAction_Click;
				mainmenu.SettingsAction = mainmenu.OptionSettingsAction_Click;
				mainmenu.LoadDemoAction = mainmenu.OptionLoadDemoAction_Click;
				mainmenu.SupportAction = mainmenu.OptionSupportAction_Click;
				mainmenu.Show(false);
				// The login flag is set only after the menu is shown; the same happens in both
				// branches.
				Application.SetSucessfullyLoginFlag (true);
			} else {
				frmMainMenuWithOverlay mainmenu = (frmMainMenuWithOverlay)this.CreateForm(typeof(frmMainMenuWithOverlay));
				mainmenu.BackAction = mainmenu.BackAction_Click;
				mainmenu.InfoAction = mainmenu.OptionInfoAction_Click;
				mainmenu.SettingsAction = mainmenu.OptionSettingsAction_Click;
				mainmenu.LoadDemoAction = mainmenu.OptionLoadDemoAction_Click;
				mainmenu.SupportAction = mainmenu.OptionSupportAction_Click;
				mainmenu.Show(false);
				Application.SetSucessfullyLoginFlag (true);
			}

		}
	}
}
