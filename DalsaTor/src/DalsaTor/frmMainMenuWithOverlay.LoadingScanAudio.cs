/*
 * Runs the loading-scan workflow from the main menu. It opens the barcode scan forms, and when a
 * scan finishes it reloads the open orders and picks a result form based on a driver setting. It
 * also runs the startup work when the form is shown (worker threads, order fetch, update prompt)
 * and a manual refresh behind a progress box. It reads a transport order aloud by synthesizing
 * speech to a WAV file and playing it in an overlay media player. The handlers share the pxlOrders
 * list, the mLastClickTime debounce stamp, and the mProcessed/isPlayerShown flags with the rest of
 * the partial class.
 */
using System;
using Android.Content;
using Android.Database;
using System.Collections.Generic;
using DatabaseLib;
using System.Linq;
using GUILayer;
using System.Threading;
using Android.Provider;
using Android.Speech.Tts;
using static Fennenix.Mobil.BaseLib.Logging;
using Android.OS;
using Fennenix.Mobil.BaseLib;

namespace DalsaTor
{
	public partial class frmMainMenuWithOverlay
	{		
		/// <summary>
		/// Creations the and open symbol scan form.
		/// </summary>
		/// <param name="SelectedTOrder">If the parameter is null the order must be selected manually!</param>
		public void CreateAndOpenSymbolScanForm(CTransportOrder SelectedTOrder)
		{

			// The scan form is created first and is only shown at the end, after its order list
			// and completion callback are set.
			frmSymbolBarcodeLoading barDolph = (frmSymbolBarcodeLoading)CreateForm(typeof(frmSymbolBarcodeLoading));

			// With no order given, pxlOrders becomes a new list holding the not-Done shipments of
			// every transport order whose status is not LoadingFinish, read under the database
			// lock.
			if (SelectedTOrder == null)
			{
				using (CSQL.LockDb())
				{
					pxlOrders = new List<COrder>();
					List<CTransportOrder> tOLoading =  CSQL.pDBLocked.Table<CTransportOrder>().Where(o => o.peTransportOrderStatus != CTransportOrder.ETransportOrderStatus.LoadingFinish).ToList();

					if (tOLoading.Count > 0)
					{
						foreach(var to in tOLoading)
						{
							pxlOrders.AddRange(to.pxlShipments.Where(o => o.peRecordState != COrder.ERecordState.Done).ToList());
						}
					}
				}
			}
			else
			{
				// Unlike the null case, this reuses the existing list object and takes every
				// shipment of the given order, including Done ones.
				pxlOrders.Clear();
				pxlOrders.AddRange(SelectedTOrder.pxlShipments);
			}

			// The form gets the list object pxlOrders holds right now. The callback below assigns
			// a new list to pxlOrders, and the form does not see that new list.
			barDolph.pxlOrders = pxlOrders;
			barDolph.psTitleText = "Packstück-Scannung";
			barDolph.BarcodeReadingFinish = new Action<List<CLoadingBarcode>, CTransportOrder>((loadingBarcodes, SelTOrder) =>
			{
                // Debounce: a call within 1000 ms of mLastClickTime is dropped. For example, last
                // at 5000 ms and now at 5600 ms gives 600 < 1000, so it returns.
                // LoadingBarcodeReaderFinish shares the same stamp, so either callback blocks the
                // other for a second.
                if ((SystemClock.ElapsedRealtime() - mLastClickTime) < 1000)
                {
                    return;
                }
                mLastClickTime = SystemClock.ElapsedRealtime();
				Logging.AddMessage(new LogMessage(LogLevel.Debug, "Barcode reader finish"));
				// A failure while closing the scan form is only logged; the finally block still
				// processes the scanned barcodes.
				try
				{
					if (barDolph != null)
					{
						barDolph.Close(true);
					}
					
				}
				catch (Exception ex)
				{
					Logging.AddMessage(new LogMessage(LogLevel.Error, "Exception Barcode redaer finish:" + ex.Message + " " + ex.StackTrace));
				}
				finally
				{
					// The barcodes are joined with ':' and the trailing separator is removed, so
					// "A" and "B" become "A:B:" and then "A:B".
					string barcode = "";
					if (loadingBarcodes.Count > 0)
					{
						foreach (var tmp in loadingBarcodes)
						{
							barcode += tmp.psBarcode + ":";
						}
						barcode = barcode.Remove(barcode.Length - 1);

						// pxlOrders is replaced by a fresh list of every not-Done order in the
						// database.
						using (CSQL.LockDb())
						{
							pxlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => o.peRecordState != COrder.ERecordState.Done).ToList();
						}

						// The special short result view is used only when the multi-setting key
						// exists and its value is exactly "1".
						if (CDriver.GetCurrentDriver().pGeneralSettings.pdxlMultiSetting.ContainsKey("MelleraSpecialView") &&
							CDriver.GetCurrentDriver().pGeneralSettings.pdxlMultiSetting.TryGetValue("MelleraSpecialView") == "1")
						{
							// When the form was opened without an order,
							// pSelectedTOrderLoadingScan is used instead. This assigns the
							// captured parameter, so later runs of this same callback also see it.
							if(SelectedTOrder == null && pSelectedTOrderLoadingScan != null)
							{
								SelectedTOrder = pSelectedTOrderLoadingScan;
							}
							if (SelectedTOrder != null)
							{
								// The database result from above is cleared here and refilled with
								// only the not-Done shipments of the chosen order.
								pxlOrders.Clear();
								pxlOrders.AddRange(SelectedTOrder.pxlShipments.Where(s => s.peRecordState != COrder.ERecordState.Done));
							}
							else
							{
								// Without any chosen order, the list is built from the not-Done
								// shipments of every entry in CTOrderSelected.pxlSelectedTOs.
								pxlOrders.Clear();
								foreach (var tour in CTOrderSelected.pxlSelectedTOs)
								{
									pxlOrders.AddRange(tour.pxlShipments.Where(s => s.peRecordState != COrder.ERecordState.Done));
								}
							}

							// The short result form receives the orders both as an argument and
							// through its property. pbIsLoading is static, so it marks loading
							// mode for the form class as a whole.
							frmScanResultShortLoading ScanForm = frmScanResultShortLoading.ShowScannedBarcodesForm(this, loadingBarcodes, pxlOrders);
							ScanForm.pxlOrders = pxlOrders;
							frmScanResultShortLoading.pbIsLoading = true;
							ScanForm.FormClosed += SubformClosed;
							// The waiting box is closed only once the result form has actually
							// been shown.
							ScanForm.FormShown += (sender1, e1) =>
							{
								PIWaitingBox.Close();
							};
						}
						else
						{
							// The out-scan result form receives only the barcodes, not the order
							// list.
							frmScanResultOutScan ScanFormOutLoading = frmScanResultOutScan.ShowScannedBarcodesForm(this, loadingBarcodes);
							frmScanResultOutScan.pbIsLoading = true;
							ScanFormOutLoading.FormClosed += SubformClosed;
							ScanFormOutLoading.FormShown += (sender1, e1) =>
							{
								PIWaitingBox.Close();
							};
						}
					}
					else
					{
						// With no scanned barcodes, no result form opens and only the waiting box
						// is closed.
						PIWaitingBox.Close();
					}
				}
			});
			barDolph.Show(false);        
		}

		/// <summary>
		/// Opens the plain loading barcode form when at least one transport order has not finished
		/// loading; otherwise it shows an information alert.
		/// </summary>
		private void btnLoadingScan_Click(object sender, EventArgs e)
		{
			List<CTransportOrder> tOLoading = new List<CTransportOrder>();

			using (CSQL.LockDb())
			{
				tOLoading = CSQL.pDBLocked.Table<CTransportOrder>().Where(t => t.peTransportOrderStatus != CTransportOrder.ETransportOrderStatus.LoadingFinish).ToList();
			}

			if (tOLoading.Count > 0)
			{
				if (tOLoading.All(o => o.peTransportOrderStatus == CTransportOrder.ETransportOrderStatus.LoadingFinish))
				{
					StandardAlertBox("", GetRes("LoadingDataScanIsFinish"), PIAlertBox.EAlertBoxButtons.eCancel, PIAlertBox.EDialogIcons.eInformation,
						(AlertBoxEventArgs args) =>
						{
							if (args.peButton == PIAlertBox.EAlertBoxButtons.eCancel)
							{
								PIAlertBox.Close();
							}
						});
					return;
				}
				// Barcodes left over from an earlier scan are cleared before a new session starts.
				if(Application.pBarcodeScanned != null)
				{
					Application.pBarcodeScanned.Clear();
				}
				loadingBar = (frmLoadingBarcode)CreateForm(typeof(frmLoadingBarcode));
				// Completion is routed to LoadingBarcodeReaderFinish, and pbCheckOrders asks the
				// form to check scans against pxlOrders.
				loadingBar.BarcodeReadingFinish = new Action<List<CLoadingBarcode>>(LoadingBarcodeReaderFinish);
				loadingBar.pbCheckOrders = true;

				using (CSQL.LockDb())
				{
					// The form receives every not-Done order in the database, not just the orders
					// of the pending transport orders counted above.
					pxlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => o.peRecordState != COrder.ERecordState.Done).ToList();
				}
				loadingBar.pxlOrders = pxlOrders;
				loadingBar.Show(false);
			}
			else
			{
				// The alert has only a cancel button, and its callback closes it.
				StandardAlertBox("", GetRes("NoLoadingDataAvailable"), PIAlertBox.EAlertBoxButtons.eCancel, PIAlertBox.EDialogIcons.eInformation,
					(AlertBoxEventArgs args) =>
					{
						if (args.peButton == PIAlertBox.EAlertBoxButtons.eCancel)
						{
							PIAlertBox.Close();
						}
					});
			}
		}

		/// <summary>
		/// Handles the end of a frmLoadingBarcode scan. Unlike the callback in
		/// CreateAndOpenSymbolScanForm, it uses an isLaunched guard, never narrows orders to a
		/// selected transport order, and closes the waiting box only in the special view.
		/// </summary>
		void LoadingBarcodeReaderFinish(List<CLoadingBarcode> loadingBarcodes)
        {
            // Same 1000 ms debounce as the symbol-scan callback, sharing mLastClickTime.
            if ((SystemClock.ElapsedRealtime() - mLastClickTime) < 1000)
            {
                return;
            }
            mLastClickTime = SystemClock.ElapsedRealtime();

            Logging.AddMessage(new LogMessage(LogLevel.Debug, "Loading Barcode reader finish"));
			// isLaunched blocks re-entry until the FormClosed handler attached below resets it.
			if (!isLaunched)
			{
				isLaunched = true;
				if (loadingBar != null)
				{
					// The reset handler is attached before Close, so it fires on this very close.
					loadingBar.FormClosed += (object sender, EventArgs e) =>
					{
						isLaunched = false;
					}; 
					loadingBar.Close(true);
				}

				string barcode = "";
				// An empty barcode list opens no result form.
				if (loadingBarcodes.Count > 0)
				{
					foreach (var tmp in loadingBarcodes)
					{
						barcode += tmp.psBarcode + ":";
					}
					barcode = barcode.Remove(barcode.Length - 1);

					using (CSQL.LockDb())
					{
						pxlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => o.peRecordState != COrder.ERecordState.Done).ToList();
					}
                    
					if (CDriver.GetCurrentDriver().pGeneralSettings.pdxlMultiSetting.ContainsKey("MelleraSpecialView") &&
                        CDriver.GetCurrentDriver().pGeneralSettings.pdxlMultiSetting.TryGetValue("MelleraSpecialView") == "1")
                    {
                        // Here the result form gets all not-Done orders from the database, with no
                        // narrowing by transport order.
                        frmScanResultShortLoading ScanForm = frmScanResultShortLoading.ShowScannedBarcodesForm(this, loadingBarcodes, pxlOrders);
						ScanForm.pxlOrders = pxlOrders;
                        frmScanResultShortLoading.pbIsLoading = true;
                        ScanForm.FormClosed += SubformClosed;
                        ScanForm.FormShown += (object sender, EventArgs e) =>
                        {
                            // The setting is checked again when the form is shown, and only then
                            // is the waiting box closed.
                            if (CDriver.GetCurrentDriver().pGeneralSettings.pdxlMultiSetting.ContainsKey("MelleraSpecialView") &&
                                CDriver.GetCurrentDriver().pGeneralSettings.pdxlMultiSetting.TryGetValue("MelleraSpecialView") == "1")
                            {
                                PIWaitingBox.Close();
                            }
                        };
                    }
                    else
                    {
                        frmScanResultOutScan ScanFormOutLoading = frmScanResultOutScan.ShowScannedBarcodesForm(this, loadingBarcodes);
                        frmScanResultOutScan.pbIsLoading = true;
                        ScanFormOutLoading.FormClosed += SubformClosed;
                        // The out-scan variant's FormShown handler does nothing, so the waiting
                        // box is not closed here.
                        ScanFormOutLoading.FormShown += (object sender, EventArgs e) =>
                        {
                        };                        
                    }
				}
			}
		}

		/// <summary>
		/// Writes the flag to the first CAppInfo row only. With no row, nothing is stored beyond
		/// the log line.
		/// </summary>
		void SetUpdateFlag(bool flag)
		{
			Logging.AddMessage(new LogMessage(LogLevel.Debug, "Set Update flag to " + flag));

			CAppInfo lAppInfo = null;
			using (CSQL.LockDb())
			{
				lAppInfo = CSQL.pDBLocked.Table<CAppInfo>().FirstOrDefault();
				if (lAppInfo != null)
				{
					lAppInfo.pbUpdateIsAvailable = flag;
					CSQL.pDBLocked.Update(lAppInfo);
				}
			}
		}

		/// <summary>
		/// Startup work done each time the form is shown: start the battery and purger worker
		/// threads, fetch orders, refresh the stored update flag, then offer the update.
		/// </summary>
		void frmMainMenuWithOverlay_FormShown(object sender, EventArgs e)
		{
			Application.pBatterieCheckWorkerThread.StartThread();
            Application.pMobileTrackPurger.StartThread();
            Logging.AddMessage(new LogMessage(LogLevel.Debug, "MobileTrack Purger worker thread start"));

            Logging.AddMessage(new LogMessage(LogLevel.Debug, "Batterie worker thread start"));
			Logging.AddMessage(new LogMessage(LogLevel.Debug, "Initital update get transport orders"));
			NonGUI.CAppDB.FillOrdersFromService();
			// The flag is reset to false first, so it is true only when this check returns Ok.
			SetUpdateFlag(false);
			if (PIDevice.IsUpdateAvailable(PIApp.pVersionNumber) == PIDevice.EResultCodes.Ok)
			{
				SetUpdateFlag(true);
			}

			// The prompt depends on CAppInfo.IsUpdateAvailable, not directly on the check result
			// above.
			if (CAppInfo.IsUpdateAvailable())
			{
				StandardAlertBox("Update", "Neues Update verfügbar", PIAlertBox.EAlertBoxButtons.eYesNo, PIAlertBox.EDialogIcons.eOptionQuestion, (AlertBoxEventArgs button) =>
				{
					if (button.peButton == PIAlertBox.EAlertBoxButtons.eYes)
					{
						// An update is started only if a last created form exists. It sets
						// pbUpdateIsRunning and then downloads from the CAppVersion link; each
						// other path just closes the dialog.
						if (PIActivity.pLastCreatedForm != null)
						{
							Application.pbUpdateIsRunning = true;
							UpdateChecker updater = new UpdateChecker();
							CAppVersion lAppVersion = CAppVersion.GetAppVersion();
							if (lAppVersion != null)
							{
								updater.DownloadAndInstall(lAppVersion.psDownloadLink, GetMForm());
							}
							else
							{
								Logging.AddMessage(new LogMessage(LogLevel.Warning, "App Version is null close Updatedialog"));
								//Close the updatedialog
								PIAlertBox.Close();
							}
						}
						else
						{
							Logging.AddMessage(new LogMessage(LogLevel.Warning, "Last created form is null close Updatedialog"));
							//Close the updatedialog
							PIAlertBox.Close();
						}
					}
					else
					{
						//Close the updatedialog
						PIAlertBox.Close();
					}
				});
			}
		}

		/// <summary>
		/// Takes the text-to-speech engine from the main form, or from the last created form if
		/// that is null, and registers this class for utterance-completed callbacks.
		/// </summary>
		private void InitText2Speech()
		{
			m_pTextToSpeech = GetMForm().m_TextToSpeech;

		
			if (m_pTextToSpeech != null)
			{
				m_pTextToSpeech.SetOnUtteranceCompletedListener(this);
			}
			else
			{
				m_pTextToSpeech = PIActivity.pLastCreatedForm.m_TextToSpeech;
				m_pTextToSpeech.SetOnUtteranceCompletedListener(this);
			}
		}

		/// <summary>
		/// Toggles the player overlay. A visible overlay stops any playback and fades out; a hidden
		/// one gives the main view weight 1.4 and fades in. Both paths clear mProcessed, so the
		/// next play reloads the audio.
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
		{
			if (isPlayerShown)
			{
				if (mMediaPlayer != null && mMediaPlayer.IsPlaying)
				{
					mMediaPlayer.Stop();
				}
				isPlayerShown = false;
				overlay.StartAnimation(fadeOut);
			}
			else
			{
				var param = new Android.Widget.LinearLayout.LayoutParams(Android.Views.ViewGroup.LayoutParams.WrapContent, Android.Views.ViewGroup.LayoutParams.MatchParent);
				param.Weight = 1.4f;
				main.SetLayoutParamerter(param);
				isPlayerShown = true;
				isGone = false;
				overlay.StartAnimation(fadeIn);
			}
			mProcessed = false;
		}

		private void btnStop_Click(object sender, EventArgs e)
		{
			// While playing, mode 2 stops playback. In either case the button shows the play icon
			// and mProcessed is cleared.
			if ((mMediaPlayer != null) && (mMediaPlayer.IsPlaying))
			{
				btnPlayPause.SetBackgroundResource(PIResourceExternal.GetIdForResource("mt_play"));
				playMediaPlayer(2);
				mProcessed = false;
				return;
			}
			mProcessed = false;
			btnPlayPause.SetBackgroundResource(PIResourceExternal.GetIdForResource("mt_play"));
		}

		private void btnPlayPause_Click(object sender, System.EventArgs e)
		{
			// Play/pause does nothing unless the speech engine reported success in mStatus.
			if (mStatus == TextToSpeech.Success)
			{
				if (mMediaPlayer != null && mMediaPlayer.IsPlaying)
				{
					btnPlayPause.SetBackgroundResource(PIResourceExternal.GetIdForResource("mt_play"));
					// A running player is paused (mode 1), not stopped, so a later start continues
					// it.
					playMediaPlayer(1);
				}
				else
				{
					Dictionary<string, string> myHashRender = new Dictionary<string, string>();
					string fileName = "wpta";
					// The utterance id travels in the parameter map passed to SynthesizeToFile.
					myHashRender.Add(TextToSpeech.Engine.KeyParamUtteranceId, fileName);
					// When mProcessed is false, the player is prepared from the stored path and
					// started only if preparation succeeded. Setting mProcessed then makes the
					// next press just restart the prepared player.
					if (!mProcessed)
					{
						if (!String.IsNullOrEmpty(currentTransportOrder.psReadableOrder))
						{
							initializeMediaPlayer(currentTransportOrder.psReadableOrder);
							if (mediaPlayerIsInitialized)
							{
								playMediaPlayer(0);
								mProcessed = true;
							}
						}
						else
						{
							// The path is external storage root + FILENAME + server id + "_" +
							// language + ".wav", so id 42 in language "de" ends in "42_de.wav". It
							// is saved on the order before synthesis, and this press starts no
							// playback.
							String filePath = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + FILENAME + currentTransportOrder.pi4ServerOId.ToString() + "_" + PIResourceStrings.GetActiveLanguage() + ".wav";
							using (CSQL.LockDb())
							{
								currentTransportOrder.psReadableOrder = filePath;
								CSQL.pDBLocked.Update(currentTransportOrder);
							}
							m_pTextToSpeech.SynthesizeToFile(this.m_message, myHashRender, filePath);
						}
					}
					else
					{
						// With mProcessed set, the already prepared player is started without
						// reloading the file.
						playMediaPlayer(0);
					}
				}
			}
		}

		private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			// If manual tours are allowed, the tour form opens instead of a refresh.
			if (CDriver.GetCurrentDriver().pGeneralSettings.pbAllowManuallTour)
			{
				frmTour f = (frmTour)CreateForm(typeof(frmTour));
				f.Show(false);
			}
			else
			{
				Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Manual update get transport orders"));
				Boolean updateStatus = true;

				// Keys are the progress steps where work happens (1, 10, 30), and the values are
				// their labels.
				SortedDictionary<int, string> dxlProgress = new SortedDictionary<int, string>();
				dxlProgress.Add(1, "");
				dxlProgress.Add(10, "Starting Update");
				dxlProgress.Add(30, GetRes("PrefUpdateTransportOrderSummary"));

				// The background thread counts from 1 up to the progress box maximum. At steps 1,
				// 10 and 30 it updates the status on the UI thread, and at step 30 it fetches
				// orders synchronously on this thread.
				StandartProgressBox(dxlProgress, new Thread(() => {
					var progressCount = 1;
					while (progressCount <= PIProgressBox.pProgress.Max)
					{
						if (progressCount == 1)
						{
							//Call Main Thread
							RunOnUiThread(() =>
							{
								PIProgressBox.SetActualStatus(1);
							});
							updateStatus = false;
							updateStatus = true;
						}
						if (progressCount == 10)
						{
							RunOnUiThread(() =>
							{
								PIProgressBox.SetActualStatus(10);
							});
							updateStatus = false;

							Logging.AddMessage(new LogMessage(LogLevel.Debug, "Starting Update"));
							updateStatus = true;
						}
						if (progressCount == 30)
						{
							RunOnUiThread(() =>
							{
								PIProgressBox.SetActualStatus(30);
							});
							updateStatus = false;
							Logging.AddMessage(new LogMessage(LogLevel.Debug, "Update started"));
							NonGUI.CAppDB.FillOrdersFromService();
							updateStatus = true;
						}


						// Each step waits 200 ms, so a maximum of 100 takes about 20 s plus the
						// fetch time.
						System.Threading.Thread.Sleep(200);
						if (updateStatus)
						{
							progressCount += 1;

							RunOnUiThread(() =>
							{
								// The lambda captures progressCount itself, so the label may show
								// a value from a later step than the one that queued it.
								PIProgressBox.pProgressLabel = progressCount.ToString() + "%";
							});
						}
					}

					// The progress box is closed from the background thread once the loop passes
					// the maximum.
					DataRefreshFinish();
				}));				
			}
		}

		public void DataRefreshFinish()
		{
			PIProgressBox.Close();
		}

		/// <summary>
		/// p selects the action: 0 starts, 1 pauses, 2 stops. The icon changes on the UI thread,
		/// and any other value does nothing.
		/// </summary>
		private void playMediaPlayer(int p)
		{
			if (p == 0)
			{
				RunOnUiThread(() => {
					btnPlayPause.SetBackgroundResource(PIResourceExternal.GetIdForResource("mt_pause"));
				});
				mMediaPlayer.Start();
				mMediaPlayer.Completion += mMediaPlayer_Completion;
			}
			if(p == 1)
			{
				RunOnUiThread(() => {
					btnPlayPause.SetBackgroundResource(PIResourceExternal.GetIdForResource("mt_play"));
				});
				mMediaPlayer.Pause();
			}
			if (p == 2)
			{
				RunOnUiThread(() => {
					btnPlayPause.SetBackgroundResource(PIResourceExternal.GetIdForResource("mt_play"));
				});
				mMediaPlayer.Stop();
			}
		}

		/// <summary>
		/// When playback ends, the play icon returns and mProcessed is cleared, so the next press
		/// prepares the player again from the stored path.
		/// </summary>
		private void mMediaPlayer_Completion(object sender, EventArgs e)
		{
			RunOnUiThread(() => {
				btnPlayPause.SetBackgroundResource(PIResourceExternal.GetIdForResource("mt_play"));
			});
			mProcessed = false;
			System.Console.WriteLine("Mediaplayer complete");
		}

		/// <summary>
		/// Prepares mMediaPlayer for a WAV file. An empty name falls back to the default per-order
		/// path in the MobileTrack folder on external storage, which is created if missing.
		/// </summary>
		private void initializeMediaPlayer(String fileName)
		{
			String filePath = fileName;

			if (String.IsNullOrEmpty(fileName))
			{
				Java.IO.File sdCard = new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory, "MobileTrack");
				if (!sdCard.Exists())
				{
					sdCard.Mkdirs();
				}
				filePath = sdCard + FILENAME + currentTransportOrder.pi4ServerOId.ToString() + "_" + PIResourceStrings.GetActiveLanguage() + ".wav";
			}


			Android.Net.Uri path = Android.Net.Uri.Parse("file://" + filePath);

			// An existing player is released and replaced by a new one, with this class as its
			// completion listener.
			if (mMediaPlayer != null)
			{
				mMediaPlayer.Release();
				mMediaPlayer = new Android.Media.MediaPlayer();
				mMediaPlayer.SetOnCompletionListener(this);
			}
			mMediaPlayer.SetAudioStreamType(Android.Media.Stream.Music);
			try
			{
				// Failures of SetDataSource or Prepare are only written to the console. In that
				// case mediaPlayerIsInitialized is set to false.
				mMediaPlayer.SetDataSource(GetMForm().ApplicationContext, path);
				// Prepare runs synchronously, so the player is ready to start when it returns.
				mMediaPlayer.Prepare();
				mediaPlayerIsInitialized = true;
			}
			catch (Exception e)
			{
				mediaPlayerIsInitialized = false;
				System.Console.WriteLine(e.StackTrace);
			}

		}

		/// <summary>
		/// Builds the spoken text from the order lines, stores the WAV path on the transport order,
		/// synthesizes the text, and opens the player overlay.
		/// </summary>
		private void StartReading(List<String> pxlOrderDataList, CTransportOrder tOrder)
		{
			isStartingReading = true;
			// mProcessed is cleared only when the transport order changes (by pi4OId), so an
			// already prepared file for the same order is reused.
			if (currentTransportOrder == null || currentTransportOrder.pi4OId != tOrder.pi4OId)
			{
				mProcessed = false;
			}
			currentTransportOrder = tOrder;
			if (m_pTextToSpeech != null)
			{
				m_pTextToSpeech.SetOnUtteranceCompletedListener(this);
			}
			if (pxlOrderDataList != null)
			{
				var builder = new System.Text.StringBuilder();
				foreach (var value in pxlOrderDataList)
				{
					// AppendLine ends every entry with a newline. btnPlayPause_Click also
					// synthesizes m_message.
					builder.AppendLine(value);
				}
				m_message = builder.ToString();

				if (mStatus == TextToSpeech.Success)
				{
					btnPlayPause.SetBackgroundResource(PIResourceExternal.GetIdForResource("mt_play"));
					Dictionary<string, string> myHashRender = new Dictionary<string, string>();
					string fileName = "mtc";
					myHashRender.Add(TextToSpeech.Engine.KeyParamUtteranceId, fileName);
					Java.IO.File sdCard = new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory, "MobileTrack");
					if (!sdCard.Exists())
					{
						sdCard.Mkdirs();
					}
					// Same naming scheme as in initializeMediaPlayer: MobileTrack folder +
					// FILENAME + server id + "_" + language + ".wav".
					String filePath = sdCard + FILENAME + currentTransportOrder.pi4ServerOId.ToString() + "_" + PIResourceStrings.GetActiveLanguage() + ".wav";
					tOrder.psReadableOrder = filePath;
					using (CSQL.LockDb())
					{
						CSQL.pDBLocked.Update(tOrder);
					}

					// When mProcessed is set, synthesis is skipped and the existing file is kept.
					if(!mProcessed)
					{
						m_pTextToSpeech.SynthesizeToFile(this.m_message, myHashRender, filePath);
					}

					// The overlay is opened the same way btnClose_Click does, but only if it is
					// not already shown.
					if(!isPlayerShown)
					{
						var param = new Android.Widget.LinearLayout.LayoutParams(Android.Views.ViewGroup.LayoutParams.WrapContent, Android.Views.ViewGroup.LayoutParams.MatchParent);
						param.Weight = 1.4f;
						main.SetLayoutParamerter(param);
						isPlayerShown = true;
						isGone = false;
						overlay.StartAnimation(fadeIn);
					}
				}
			}
		}
	}
}
