/*
 * Drives the main menu for a single current tour. It loads the first open tour order from the
 * local database, shows the order's reference with a start or stop label, and lets the driver
 * record a start or stop status for it. InitForm restarts GPS location tracking, wires the buttons
 * and the push-order import event, and fills the labels. FormShown then starts the battery worker,
 * pulls orders from the service and offers any app update. InitForm and ShowCurrentTour reload the
 * shared torder field, and btnOrders_Click reads it. Menu buttons share one click timestamp, and
 * long jobs run on worker threads that post label changes back through RunOnUiThread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Graphics;
using Android.OS;
using DatabaseLib;
using DalsaTor.NonGUI;
using Fennenix.Mobil.BaseLib;
using GEOTrackingModule;
using GUILayer;
using Color = System.Drawing.Color;

namespace DalsaTor
{
	/// <summary>
	/// Class of the form Main menu alrira
	/// </summary>
	public class frmMainMenuAlrira : FormWithHeader
	{
		public bool isLaunched = false;

		private static bool m_bFirstRun = true;
		/// <summary>
		/// mLastClickTime is kept alongside the menu timestamp, but no method here reads or writes
		/// it.
		/// </summary>
		private long mLastClickTime;
		/// <summary>
		/// One timestamp, in milliseconds of SystemClock.ElapsedRealtime, shared by every throttled
		/// button. A tap on any of them blocks taps on all the others for one second.
		/// </summary>
		private long mLastButtonMenuClickTime;
		private PILabel ordersStatusText;
		private PILabel ordersText;
		private PILinearLayout main;

		private bool isGone = false;

		/// <summary>
		/// current alrira transport order
		/// </summary>
		private CAlriraTransportOrder torder;
		private CTransportOrder currentTransportOrder;
		private string m_message;
		/// <summary>
		/// Configuration row for the current driver, loaded in InitForm. It stays null when the
		/// driver has no row.
		/// </summary>
		private CConfigPreference pref;
		/// <summary>
		/// list of orders
		/// </summary>
		public List<COrder> pxlOrders { get; set; }
		/// <summary>
		/// order
		/// </summary>
		public COrder pOrder { get; set; }
		/// <summary>
		/// Form tag
		/// </summary>
		public override int aFormTag => 152;
		/// <summary>
		/// Method of the onclick event of the option support action
		/// </summary>
		internal void OptionSupportAction_Click()
		{
			// Declared before the delegate so the delegate can capture the thread and abort it if
			// starting the screen-sharing session throws.
			Thread th = null;
			try
			{
				th = new System.Threading.Thread(delegate ()
				{
					try
					{
						// Runs on the new thread, so the screen-sharing start does not block the
						// menu's UI thread.
						ScreenSharingWrapper.getInstance().startTeamViewerSession(GetMForm());
					}
					catch (Exception)
					{
						if (th != null) th.Abort();
					}
				});
			}
			catch (Exception)
			{
				if (th != null)
					th.Abort();
			}

			// The thread is only started here, after it has been fully constructed.
			th.Start();
		}

		/// <summary>
		/// Method of the init form
		/// </summary>
		public override void InitForm()
		{
			LogMessage m = new LogMessage(Logging.LogLevel.LogDebug, "Start Geo Location Locator");
			Logging.AddMessage(m);
			CDriver driver = CDriver.GetCurrentDriver();
			// Database access is wrapped in CSQL.LockDb so the query runs while the shared
			// connection is held locked.
			using (CSQL.LockDb())
			{
				pref = CSQL.pDBLocked.Table<CConfigPreference>().Where(cp => cp.piDriverId == driver.pi4OId)
					.FirstOrDefault();
			}

			// Defaults to 60000 and is replaced by the driver's logging interval when a preference
			// row exists. Here the value is only written to the log.
			int sendInterval = 60000;
			if (pref != null)
			{
				sendInterval = pref.pi4LoggingInterval;
			}

			m = new LogMessage(Logging.LogLevel.LogDebug, "Send Interval =" + sendInterval);
			Logging.AddMessage(m);
			m = new LogMessage(Logging.LogLevel.LogDebug, "Start Geo Location Locator");
			Logging.AddMessage(m);
			Application.StopGeoLoactionThread();

			// The locator is stopped and then started again, so the new Fine/High settings take
			// effect. Its interval comes from the device preference PREF_GPS_LOGGING_INTERVAL,
			// which defaults to 60000.
			PIDevice.StopLocator();
			PIDevice.StartLocator(Android.Locations.Accuracy.Fine, Android.Locations.Power.High, (int)PIDevice.GetPreference("PREF_GPS_LOGGING_INTERVAL", "int", "60000"));
			Application.StartGeoLoactionThread();

			// Whenever the push-order worker imports data, ShowCurrentTour refreshes the order
			// labels.
			Application.pPushOrderWorkerThread.pOnDataImported += pPushOrderWorkerThread_pOnDataImported;
			GetControl<PIButton>("btnOrders").Click += btnOrders_Click;
			GetControl<PIButton>("btnSettings").Click += btnConfig_Click;
			GetControl<PIButton>("btnRefresh").Click += btnRefresh_Click;
			GetControl<PIButton>("btnExit").Click += btnExit_Click;
			ordersStatusText = GetControl<PILabel>("ordersStatusText");
			ordersText = GetControl<PILabel>("ordersText");
			using (CSQL.LockDb())
			{
				// Picks the first order whose status is not 1 and whose record state is not 3. Any
				// further matching orders are not shown.
				torder = CSQL.pDBLocked.Table<CAlriraTransportOrder>()
					.Where(t => (int)t.eAlriraStatus != 1 && (int)t.peRecordState != 3)
					.FirstOrDefault();
			}

			if (torder != null)
			{
				ordersText.pText = torder.psReference;
				// Only the newest entry of the order's status list decides the label text.
				var lastStatus = torder.pxlAlriraStatus.LastOrDefault();

				if (lastStatus != null)
				{
					ordersStatusText.pbVisible = true;
					// The label shows the action the next tap will perform. After a stop status it
					// offers STARTEN, after a start status it offers STOPPEN, and any other or
					// missing status falls back to STARTEN.
					if (CStatusCode.AlriraStoppStatus() != null &&
					    CStatusCode.AlriraStoppStatus().ps4StatusCode == lastStatus.ps4StatusCode)
					{
						ordersStatusText.pText = "STARTEN";
						ordersStatusText.pColor = Color.GreenYellow;
					}
					else if (CStatusCode.AlriraStartStatus() != null &&
					         CStatusCode.AlriraStartStatus().ps4StatusCode == lastStatus.ps4StatusCode)
					{
						ordersStatusText.pText = "STOPPEN";
						ordersStatusText.pColor = Color.Red;
					}
					else
					{
						ordersStatusText.pText = "STARTEN";
						ordersStatusText.pColor = Color.GreenYellow;
					}
				}
				else
				{
					ordersStatusText.pText = "STARTEN";
					ordersStatusText.pColor = Color.GreenYellow;
				}

			}
			else
			{
				ordersText.pText = "Keine Daten vorhanden!";
				ordersStatusText.pbVisible = false;
				ordersStatusText.pColor = Color.Yellow;
			}

			main = GetControl<PILinearLayout>("linearMain");

			FormShown += frmMainMenuWithOverlay_FormShown;
         PIImage image = GetControl<PIImage>("imgLogo");
         // The logo is stored as raw image bytes on the driver's organisational unit and decoded
         // into a bitmap here.
         Bitmap bitmap = BitmapFactory.DecodeByteArray(CDriver.GetCurrentDriver().pOU.psImageLogo, 0, CDriver.GetCurrentDriver().pOU.psImageLogo.Length);
         image.SetImageBitmap(bitmap);
      }
      /// <summary>
      /// Set UpdateFlag
      /// </summary>
      /// <param name="flag">Bool update flag</param>
      private void SetUpdateFlag(bool flag)
		{
			Logging.AddMessage(new LogMessage(Logging.LogLevel.LogDebug, "Set Update flag to " + flag));

			CAppInfo appInfo = null;
			using (CSQL.LockDb())
			{
				appInfo = CSQL.pDBLocked.Table<CAppInfo>().FirstOrDefault();
				if (appInfo != null)
				{
					appInfo.pbUpdateIsAvailable = flag;
					CSQL.pDBLocked.Update(appInfo);
				}
			}
		}

		private void frmMainMenuWithOverlay_FormShown(object sender, EventArgs e)
		{
			Application.pBatterieCheckWorkerThread.StartThread();
			Logging.AddMessage(new LogMessage(Logging.LogLevel.LogDebug, "Batterie worker thread start"));
			Logging.AddMessage(new LogMessage(Logging.LogLevel.LogDebug, "Initital update get transport orders"));
			// Orders are fetched from the service every time the form is shown, before the update
			// check runs.
			CAppDB.FillOrdersFromService();
			// The flag is cleared first so a result from an earlier showing does not linger. It is
			// set again only when the device reports Ok for the current version number.
			SetUpdateFlag(false);

			if (PIDevice.IsUpdateAvailable(PIApp.pVersionNumber) == PIDevice.EResultCodes.Ok)
			{
				SetUpdateFlag(true);
			}

			if (CAppInfo.IsUpdateAvailable())
			{
				StandardAlertBox("Update", "Neues Update verfügbar", PIAlertBox.EAlertBoxButtons.YesNo,
					PIAlertBox.EDialogIcons.Information,
					button =>
					{
						if (button.peButton == PIAlertBox.EAlertBoxButtons.Yes)
						{
							// The download needs a live form. If there is none, or no app version
							// record exists, the failure is logged and the dialog is only closed.
							if (PIActivity.pLastCreatedForm != null)
							{
								// pbUpdateIsRunning is set before the download starts.
								Application.pbUpdateIsRunning = true;
								UpdateChecker uc = new UpdateChecker();
								CAppVersion appVersion = CAppVersion.GetAppVersion();
								if (appVersion != null)
									uc.DownloadAndInstall(appVersion.psDownloadLink, GetMForm());
								else
								{
									Logging.AddMessage(new LogMessage(Logging.LogLevel.LogError,
										"App Version is null close Updatedialog"));
									PIAlertBox.Close();
								}
							}
							else
							{
								Logging.AddMessage(new LogMessage(Logging.LogLevel.LogError,
									"Last created form is null close Updatedialog"));
								PIAlertBox.Close();
							}
						}
						else
						{
							PIAlertBox.Close();
						}
					});
			}
		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			// Drivers allowed to build tours by hand get the tour form instead of a service
			// refresh.
			if (CDriver.GetCurrentDriver().pGeneralSettings.pbAllowManuallTour)
				((frmTour) CreateForm(typeof(frmTour))).Show();			
			else
			{
				Logging.AddMessage(new LogMessage(Logging.LogLevel.LogDebug, "Manual update get transport orders"));
				var updateStatus = true;
				var messageList = new SortedDictionary<int, string>();
				messageList.Add(1, "");
				messageList.Add(10, "Starting Update");
				messageList.Add(30, GetRes("PrefUpdateTransportOrderSummary"));
				// The worker counts progressCount from 1 up to the progress maximum, sleeping 200
				// ms per step. The work happens at steps 10 and 30, and it fetches orders at step
				// 30. For example, with a maximum of 100 the loop sleeps 100 times, about 20
				// seconds in total, plus the fetch.
				StandartProgressBox(messageList, new Thread(delegate ()
				{
					var progressCount = 1;
					while (progressCount <= PIProgressBox.pProgress.Max)
					{
						if (progressCount == 1)
						{
							// Progress box calls are posted to the UI thread because this delegate
							// runs on the worker thread.
							RunOnUiThread(() => { PIProgressBox.SetActualStatus(1); });
							updateStatus = false;
							updateStatus = true;
						}

						if (progressCount == 10)
						{
							RunOnUiThread(() => { PIProgressBox.SetActualStatus(10); });
							updateStatus = false;
							Logging.AddMessage(
								new LogMessage(Logging.LogLevel.LogDebug, "Starting Update"));
							updateStatus = true;
						}
						else if (progressCount == 30)
						{
							RunOnUiThread(() => PIProgressBox.SetActualStatus(30));
							updateStatus = false;
							Logging.AddMessage(
								new LogMessage(Logging.LogLevel.LogDebug, "Update started"));
							CAppDB.FillOrdersFromService();
							updateStatus = true;

						}

						Thread.Sleep(200);

						// The counter only advances while updateStatus is true. Each branch sets
						// it back to true once its step's work has returned.
						if (updateStatus)
						{
							progressCount += 1;
							RunOnUiThread(() => { PIProgressBox.pProgressLabel = progressCount.ToString() + "%"; });
						}
					}

					// Closes the progress box once the loop has passed the maximum.
					DataRefreshFinish();
				}));
			}
		}

		/// <summary>
		/// If the refreshing data is finished, progress will closed.
		/// </summary>
		public void DataRefreshFinish()
		{
			PIProgressBox.Close();
		}

		/// <summary>
		/// Method of the event data imported of the background process
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">New Data args</param>
		private void pPushOrderWorkerThread_pOnDataImported(object sender, EventArgs e)
		{
			// The import event is handled by posting ShowCurrentTour to the UI thread, because
			// that method changes labels.
			RunOnUiThread(ShowCurrentTour);
		}

		/// <summary>
		/// Requeries the first open order with the same filter as InitForm. Unlike InitForm, it
		/// resets the label to STARTEN without reading the order's status history.
		/// </summary>
		private void ShowCurrentTour()
		{
			Logging.AddMessage(
									new LogMessage(Logging.LogLevel.LogDebug, "Update order badge"));
			using (CSQL.LockDb())
			{
				torder = CSQL.pDBLocked.Table<CAlriraTransportOrder>()
					.Where(t => (int)t.eAlriraStatus != 1 && (int)t.peRecordState != 3)
					.FirstOrDefault();
			}

			if (torder == null)
			{
				ordersText.pText = "Keine Daten vorhanden!";
				ordersStatusText.pbVisible = false;
				return;
			}

			ordersText.pText = torder.psReference;
			ordersStatusText.pbVisible = true;
			ordersStatusText.pText = "STARTEN";
			ordersStatusText.pColor = Color.GreenYellow;
		}

		/// <summary>
		/// Set the logo
		/// </summary>
		public void SetImageLogo()
		{
			PIImage img = GetControl<PIImage>("imageView1");
			using (CSQL.LockDb())
			{
				// First throws if the CMainData table is empty. The image is loaded from the
				// stored logo URL.
				CMainData data = CSQL.pDBLocked.Table<CMainData>().First();
				img.SetImageFromUrl(data.psLogo);
				Logging.AddMessage(new LogMessage(Logging.LogLevel.LogDebug, "Image logo set"));

			}			
		}

		/// <summary>
		/// The throttle works by time difference. For example, a tap at 5000 ms followed by one at
		/// 5600 ms gives 600, which is under 1000, so the second tap is ignored.
		/// </summary>
		private void btnHelp_Click(object sender, EventArgs e)
		{
			//if MenuButtonClick longer as 1 secoud block the new click
			if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000) return;
			//set the new time of klick
			mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();
			CreateForm(typeof(frmInfo)).Show();
			Logging.AddMessage(new LogMessage(Logging.LogLevel.LogDebug, "Enter info view"));
		}

		private void btnConfig_Click(object sender, EventArgs e)
		{
			//if MenuButtonClick longer as 1 secoud block the new click
			if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000) return;
			//set the new time of klick
			mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();
			((frmUserPreferences) CreateForm(typeof(frmUserPreferences))).Show();
			Logging.AddMessage(new LogMessage(Logging.LogLevel.LogDebug, "Enter configuration view"));
		}

		private void btnOrders_Click(object sender, EventArgs e)
		{
			//if MenuButtonClick longer as 1 secoud block the new click
			if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000) return;
			//set the new time of klick
			mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();

			// Uses the torder loaded earlier and does not requery the database, so it acts on the
			// order currently shown.
			if (torder != null)
			{
				var lastStatus = torder.pxlAlriraStatus.LastOrDefault();

				if (lastStatus != null)
				{
					ordersStatusText.pbVisible = true;
					// A last status equal to the stop code leads to a start request, and one equal
					// to the start code leads to a stop request. Any other last status does
					// nothing, while a missing status leads to a start request.
					if (CStatusCode.AlriraStoppStatus() != null &&
					    CStatusCode.AlriraStoppStatus().ps4StatusCode == lastStatus.ps4StatusCode)
					{
						CreateRNStatus("Start", torder);
						ordersStatusText.pText = "STARTEN";
						return;
					}
					else if (CStatusCode.AlriraStartStatus() != null &&
					         CStatusCode.AlriraStartStatus().ps4StatusCode == lastStatus.ps4StatusCode)
					{
						CreateRNStatus("Stop", torder);
						return;
					}
				}
				else
				{
					CreateRNStatus("Start", torder);
					return;
				}
				
			}
			else
			{
				ordersText.pText = "Keine Daten vorhanden!";
				ordersStatusText.pbVisible = false;
			}
		}

		/// <summary>
		/// Create a new status for the alriraorder 
		/// </summary>
		/// <param name="status">new start or stop status</param>
		/// <param name="order">current alriraorder</param>
		public void CreateRNStatus(string status, CAlriraTransportOrder order)
		{
			// Any value other than "Stop" takes the start branch.
			if (status == "Stop")
			{
				StandardAlertBox("Alrira status", "Wollen Sie die Tour stoppen?", PIAlertBox.EAlertBoxButtons.YesNo,
					PIAlertBox.EDialogIcons.Question,
					args =>
					{
						if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
						{
							Logging.AddMessage(new LogMessage(Logging.LogLevel.LogDebug,
								"Create a new status for alrira"));
							PIGeoCoordinateData location = PIDevice.GetLocation();
							CAlriraStatus statusdetail = new CAlriraStatus();
							// Links the new status to the local order id and to the order's server
							// id, which is stored as pi4RollCardId.
							statusdetail.pi4AlriraTOrderOId = order.pi4OId;
							statusdetail.peStatusType = CAlriraStatus.EStatusType.CustomerStatus;
							statusdetail.pi4RollCardId = order.pi4ServerOId;
							// Picks the first customer status code whose special meanings contain
							// the given word. If none matches, the default pair has a null Value
							// and ps4StatusCode stays unset.
							KeyValuePair<string, CStatusCode> code =
								CStatusCode.pDicCustomerStatusCodes.Where(c => c.Value.pxlSpecialMeaning.Contains(status))
									.FirstOrDefault();
							if (code.Value != null) statusdetail.ps4StatusCode = code.Value.ps4StatusCode;
							statusdetail.pxtCreatedOn = DateTime.Now;
							// Coordinates are stored only when a location fix exists and the
							// configuration enables saving geo coordinates.
							if (location != null && CConfig.pCurrent.piSaveGeoCoords == 1)
							{
								statusdetail.psCoordinateLatitude = location.psLatitude;
								statusdetail.psCoordinateLongitude = location.psLongitude;
								statusdetail.piProviderType = location.piProviderType;
								statusdetail.pfAccuracy = location.pfAccuracy;
							}

							// The status row is inserted before CreateAlriraMessage is called,
							// so the message is built from a status already stored locally.
							using (CSQL.LockDb())
							{
								CSQL.pDBLocked.Insert(statusdetail);
								Logging.AddMessage(new LogMessage(Logging.LogLevel.LogDebug,
									"DB insert new alrira status"));
							}

							CAppDB.CreateAlriraMessage(statusdetail, order);
							// After a stop, the label shows GESTOPPT and its colour is left
							// unchanged.
							ordersStatusText.pText = "GESTOPPT";
							PIAlertBox.Close();
						}
						else
						{
							PIAlertBox.Close();
						}
					});
			}
			else
			{
				StandardAlertBox("Alrira status", "Wollen Sie die Tour starten?", PIAlertBox.EAlertBoxButtons.YesNo,
					PIAlertBox.EDialogIcons.Question,
					args =>
					{
						if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
						{
							Logging.AddMessage(new LogMessage(Logging.LogLevel.LogDebug,
								"Create a new status for alrira"));
							PIGeoCoordinateData location = PIDevice.GetLocation();
							CAlriraStatus statusdetail = new CAlriraStatus();
							statusdetail.peStatusType = CAlriraStatus.EStatusType.CustomerStatus;
							statusdetail.pi4RollCardId = order.pi4ServerOId;
							statusdetail.pi4AlriraTOrderOId = order.pi4OId;
							KeyValuePair<string, CStatusCode> code =
								CStatusCode.pDicCustomerStatusCodes.Where(c => c.Value.pxlSpecialMeaning.Contains(status))
									.FirstOrDefault();
							if (code.Value != null) statusdetail.ps4StatusCode = code.Value.ps4StatusCode;
							statusdetail.pxtCreatedOn = DateTime.Now;
							if (location != null && CConfig.pCurrent.piSaveGeoCoords == 1)
							{
								statusdetail.psCoordinateLatitude = location.psLatitude;
								statusdetail.psCoordinateLongitude = location.psLongitude;
								statusdetail.piProviderType = location.piProviderType;
								statusdetail.pfAccuracy = location.pfAccuracy;
							}

							// As in the stop branch, the row is stored locally before the message
							// is created from it.
							using (CSQL.LockDb())
							{
								CSQL.pDBLocked.Insert(statusdetail);
								Logging.AddMessage(new LogMessage(Logging.LogLevel.LogDebug,
									"DB insert new alrira status"));
							}

							CAppDB.CreateAlriraMessage(statusdetail, order);
							// After a start, the label offers STOPPEN in red, so the next tap
							// sends the order down the stop path.
							ordersStatusText.pText = "STOPPEN";
							ordersStatusText.pColor = Color.Red;
							PIAlertBox.Close();
						}
						else
						{
							PIAlertBox.Close();
						}
					});
			}
		}
		/// <summary>
		/// demodata
		/// </summary>
		public void OptionLoadDemoAction_Click()
		{
			Logging.AddMessage(new LogMessage(Logging.LogLevel.LogDebug, "Load Demo data"));
			bool updateStatus = true;
			SortedDictionary<int, string> messageList = new SortedDictionary<int, string>();
			messageList.Add(1, "");
			messageList.Add(10, GetRes("Msg_LoadMasterData"));
			messageList.Add(50, GetRes("Msg_CreateSampleData"));
			messageList.Add(80, GetRes("Msg_SampleDataReady"));
			// Same stepped loop as the manual refresh, with a 100 ms sleep per step. It refreshes
			// the configuration at step 10, creates demo data at step 50 and adjusts the app mode
			// at step 80.
			StandartProgressBox(messageList, new Thread(delegate ()
			{
				int progressCount = 1;
				while (progressCount <= PIProgressBox.pProgress.Max)
				{
					if (progressCount == 1)
					{
						RunOnUiThread(() => { PIProgressBox.SetActualStatus(1); });
						updateStatus = false;
						updateStatus = true;
					}
					else if (progressCount == 10)
					{
						RunOnUiThread(() => { PIProgressBox.SetActualStatus(10); });
						updateStatus = false;
						CConfig.pCurrent.RefreshConfig();
						updateStatus = true;
					}
					else if (progressCount == 50)
					{
						RunOnUiThread(() => { PIProgressBox.SetActualStatus(50); });
						updateStatus = false;
						// Demo data is always built for the Stueckgut mode, because the mode is
						// set just before the call.
						CConfig.pCurrent.peAppMode = CConfig.EApplicationMode.Stueckgut;
						CAppDB.CreateDemoData(CConfig.pCurrent.peAppMode);
						updateStatus = true;
					}
					else if (progressCount == 80)
					{
						RunOnUiThread(() => { PIProgressBox.SetActualStatus(80); });
						updateStatus = false;
						CConfigEntry configEntry;
						using (CSQL.LockDb())
						{
							// SingleOrDefault throws if more than one AppMode entry exists.
							configEntry =
								CSQL.pDBLocked.Table<CConfigEntry>().Where(c => c.psKey == "AppMode")
									.SingleOrDefault();
						}

						if (CConfig.pCurrent.peAppMode ==
							CConfig.EApplicationMode.PickupSheet)
						{
							// When the mode is PickupSheet, the AppMode entry is rewritten and the
							// configuration reloaded so the stored value is picked up.
							configEntry.psValue = "tx1";
							using (CSQL.LockDb()) CSQL.pDBLocked.Update(configEntry);
							CConfig.pCurrent.RefreshConfig();
						}

						updateStatus = true;
					}

					Thread.Sleep(100);

					// Update progress text
					if (updateStatus)
					{
						progressCount += 1;
						RunOnUiThread(() => { PIProgressBox.pProgressLabel = progressCount.ToString() + "%"; });
					}
				}

				DemoDataFinish();
			}));
		}

		/// <summary>
		/// Demo data is finished
		/// </summary>
		public void DemoDataFinish()
		{
			PIProgressBox.Close();
		}

		public void OptionInfoAction_Click()
		{
			var infoForm = (frmInfo) CreateForm(typeof(frmInfo));
			// BackAction is set before Show, so leaving the info form goes through SaveAndBack.
			infoForm.BackAction = infoForm.SaveAndBack;
			infoForm.Show();
			Logging.AddMessage(new LogMessage(Logging.LogLevel.LogDebug, "Show info option view"));
		}

		public void OptionSettingsAction_Click()
		{
			((frmUserPreferences) CreateForm(typeof(frmUserPreferences))).Show();
			Logging.AddMessage(new LogMessage(Logging.LogLevel.LogDebug, "Show configuration option view"));
		}
		public void BackAction_Click()
		{
			// Exit needs confirmation. Cancel only closes the dialog.
			StandardAlertBox(GetRes("Main_Exit"), GetRes("Main_ExitMsg"), PIAlertBox.EAlertBoxButtons.OkCancel,
				PIAlertBox.EDialogIcons.Question,
				args =>
				{
					if (args.peButton == PIAlertBox.EAlertBoxButtons.Ok)
					{
						Logging.AddMessage(new LogMessage(Logging.LogLevel.LogDebug, "Close all threads"));
						Logging.AddMessage(new LogMessage(Logging.LogLevel.LogDebug, "Exit application"));
						try
						{
							// The named worker threads are ended first, and only when they exist
							// and are still running. Every thread in allThreads is then aborted.
							if (Application.pGeoTrackingStatusThread != null &&
								Application.pGeoTrackingStatusThread.pbRunning)
							{
								Application.pGeoTrackingStatusThread.EndThread();
							}

							if (Application.pGeoTrackingThread != null && Application.pGeoTrackingThread.pbRunning)
							{
								Application.pGeoTrackingThread.EndThread();
							}

							if (Application.pUpdateWorkerThread != null && Application.pUpdateWorkerThread.pbRunning)
							{
								Application.pUpdateWorkerThread.EndThread();
							}

							Application.allThreads.ForEach(thread => thread.Abort());
							Application.pOfflineStatusIcon.RemoveIcon();
							PIActivity.FinishAllActivities();
							PIDevice.ExitApp();

						}
						catch (Exception ex)
						{
							// If the teardown throws, the exception is logged and the remaining
							// shutdown steps are repeated, so the app still exits.
							Logging.AddMessage(new LogMessage(Logging.LogLevel.LogError,
								"Exception Exit app:" + ex.StackTrace));
							Application.allThreads.ForEach(thread => thread.Abort());
							Application.pOfflineStatusIcon.RemoveIcon();
							PIActivity.FinishAllActivities();
							PIDevice.ExitApp();
						}

					
					}
					else
					{
						PIAlertBox.Close();
					}
				});
		}

		/// <summary>
		/// Method of the onclick event of the button exit
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">EventArgs</param>
		public void btnExit_Click(object sender, EventArgs e)
		{
			// Shares the one-second throttle with the other menu buttons before asking for exit
			// confirmation.
			if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000) return;
			mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();
			Logging.AddMessage(new LogMessage(Logging.LogLevel.LogDebug, "Enter Exit App"));
			BackAction_Click();

		}

		private void SubformClosed(object sender, EventArgs e)
		{
			// When a subform closes with the Orders result, the orders button handler runs. That
			// call is still subject to the click throttle.
			switch ((sender as FormWithHeader).peDialogResult)
			{
				case FormWithHeader.EDialogResult.Orders:
					btnOrders_Click(this, new EventArgs());
					break;
			}
		}

		public string GetRes(string res)
		{
			// A new resource reader is created for each lookup.
			PIResourceStrings resources = new PIResourceStrings();
			return resources.GetStringResource(res);
		}
	}
}
