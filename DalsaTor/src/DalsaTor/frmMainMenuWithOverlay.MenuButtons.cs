/*
 * Handles the main menu's button and callback actions: opening the orders view according to the
 * state of stored transport orders, confirming and carrying out app exit, showing info, settings
 * and demo progress, and running a barcode scan whose results open a result form. Menu taps share
 * one 1000 ms debounce timestamp. Each form here that attaches SubformClosed sends its closing
 * dialog result back into the messages, orders or scanner handler. The class is also an animation,
 * text-to-speech and media listener: animation start and end together show or collapse the
 * overlay, and a completed utterance can start media playback of the current order text.
 */
using System;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Graphics;
using Android.Views.Animations;
using System.Threading;
using DatabaseLib;
using Fennenix.Mobil.BaseLib;
using GEOTrackingModule;
using GUILayer;
using Java.IO;
using System.Collections.Generic;
using Android.Content.Res;
using Android.Speech.Tts;
using Java.Util;
using Android.Media;
using System.Linq;

namespace DalsaTor
{
	public partial class frmMainMenuWithOverlay : FormWithHeader, global::Android.Views.Animations.Animation.IAnimationListener, TextToSpeech.IOnInitListener, TextToSpeech.IOnUtteranceCompletedListener, global::Android.Media.MediaPlayer.IOnCompletionListener
	{
		public int MY_DATA_CHECK_CODE = 123;
		string FILENAME = "/mtc_tts_";

		public static int VOICE_RECOGNITION_REQUEST_CODE = 1234;
		static bool m_bFirstRun = true;


		#region Buttons
		/// <summary>
		/// Opens the orders view by one of three paths. It opens at once when manual tours are not
		/// allowed. It opens after a read-only prompt when New transport orders exist and no orders
		/// are selected. Otherwise it opens when at least one Started order remains after
		/// filtering. If none of these applies, a no-data notice is shown instead.
		/// </summary>
		void btnOrders_Click(object sender, EventArgs e)
		{
			// A tap within 1000 ms of the last accepted menu tap is ignored; the timestamp is
			// shared with btnExit_Click, so tapping Orders at 5000 ms and Exit at 5600 ms drops
			// the Exit tap.
			if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000){return;}
			mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();

			// An empty cell type is filled with "order_type_2" and saved before the orders list is
			// built, so that list always has a layout to use.
			if (string.IsNullOrEmpty(CConfig.pCurrent.psOrderCellType))
			{
				CConfig psConfig = CConfig.pCurrent;
				if (psConfig != null)
				{
					CConfig.pCurrent.psOrderCellType = "order_type_2";

					// The update runs under the database lock, as does every database access in
					// this file.
					using (CSQL.LockDb())
					{
						CSQL.pDBLocked.Update(psConfig);
					}
				}
			}

			var driver = CDriver.GetCurrentDriver();
			// Without manual tours allowed, the view opens with no status checks on the stored
			// orders.
			if (!driver.pGeneralSettings.pbAllowManuallTour)
			{
				frmOrders frm = (frmOrders)CreateForm(typeof(frmOrders));
				// SubformClosed is attached so the closing form's dialog result can route on to
				// messages, orders or scan.
				frm.FormClosed += new global::System.EventHandler(this.SubformClosed);
				frm.BackAction = frm.SaveAndBack;
				frm.Show();
				Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Enter orders view"));
				return;
			}

			var tOrderList = new List<CTransportOrder>();
			int newTOCount = 0;
			using (CSQL.LockDb())
			{
				// newTOCount stays 0 unless the special-view setting is "1"; then it holds the
				// number of selected transport orders, and any nonzero count skips the read-only
				// prompt below.
				if (driver.pGeneralSettings.pdxlMultiSetting.ContainsKey("MelleraSpecialView") && driver.pGeneralSettings.pdxlMultiSetting.TryGetValue("MelleraSpecialView") == "1")
				{
					newTOCount = CTOrderSelected.pxlSelectedTOs.Count;
				}
				tOrderList = CSQL.pDBLocked.Table<CTransportOrder>().Where(o => o.peTransportOrderStatus == CTransportOrder.ETransportOrderStatus.New).ToList();
			}

			// Example: two New orders and no special view give Count 2 and newTOCount 0, so the
			// prompt is shown; with the special view on and three selected orders, newTOCount 3
			// skips it and falls through to the Started check.
			if (tOrderList.Count > 0 && newTOCount == 0)
			{
				StandardAlertBox("", GetRes("Order_OpenReadOnlyMsgNotScan"), PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Question, (args) =>
				{
					if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
					{
						// The list is non-empty here, so the first New order exists; only its
						// shipments are marked read-only, each written back under its own lock
						// before the view opens.
						CTransportOrder tpOrderNew = tOrderList.FirstOrDefault();
						foreach (var cOrderNew in tpOrderNew.pxlShipments)
						{
							cOrderNew.pbReadOnly = true;
							using (CSQL.LockDb())
							{
								CSQL.pDBLocked.Update(cOrderNew);
							}
						}
						frmOrders frm = (frmOrders)CreateForm(typeof(frmOrders));
						frm.FormClosed += new global::System.EventHandler(this.SubformClosed);
						frm.BackAction = frm.SaveAndBack;
						frm.Show();
						Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Enter orders view"));
						PIAlertBox.Close();
					}
					else
					{
						PIAlertBox.Close();
					}
				}, -1);
				// The rest is left to the prompt callback, so the Started check below is not
				// reached on this path.
				return;
			}
			// The list is rebuilt from Started orders; under the special view only those whose
			// pi4OId matches a selected entry are kept.
			using (CSQL.LockDb())
			{
				if (driver.pGeneralSettings.pdxlMultiSetting.ContainsKey("MelleraSpecialView") && driver.pGeneralSettings.pdxlMultiSetting.TryGetValue("MelleraSpecialView") == "1")
				{
					var selList = CTOrderSelected.pxlSelectedTOs;

					tOrderList.Clear();
					var transportOrdersQuery = CSQL.pDBLocked.Table<CTransportOrder>().Where(o => o.peTransportOrderStatus == CTransportOrder.ETransportOrderStatus.Started).ToList();
					foreach (var tOrderStared in transportOrdersQuery)
					{
						var tovalue = selList.Where(t => t.pi4OId == tOrderStared.pi4OId);
						var tOrderStarted = tovalue.FirstOrDefault();
						if (tOrderStarted != null)
						{
							tOrderList.Add(tOrderStared);
						}
					}
				}
				else
				{
					tOrderList = CSQL.pDBLocked.Table<CTransportOrder>().Where(o => o.peTransportOrderStatus == CTransportOrder.ETransportOrderStatus.Started).ToList();
				}
			}
			if (tOrderList.Count > 0)
			{
				frmOrders frm = (frmOrders)CreateForm(typeof(frmOrders));
				frm.FormClosed += new global::System.EventHandler(this.SubformClosed);
				frm.BackAction = frm.SaveAndBack;
				frm.Show();
				Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Enter orders view"));
				return;
			}
			// Reached when neither the New-order prompt nor any Started order applied.
			StandardAlertBox("", GetRes("NoLoadingDataAvailable"), PIAlertBox.EAlertBoxButtons.OK, PIAlertBox.EDialogIcons.Information, (args) =>
			{
				if (args.peButton == PIAlertBox.EAlertBoxButtons.OK)
				{
					PIAlertBox.Close();
				}
			}, -1);
		}

		/// <summary>
		/// Loads testdata in the db
		/// </summary>
		public void OptionLoadDemoAction_Click()
		{
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Load Demo data"));
			bool updateStatus = true;

			// The progress box gets messages keyed 1, 10, 50 and 80, and the thread sets those
			// keys in ascending order; key 1 carries an empty message.
			var statusDictionary = new SortedDictionary<int, string>();
			statusDictionary.Add(1, "");
			statusDictionary.Add(10, GetRes("Msg_LoadMasterData"));
			statusDictionary.Add(50, GetRes("Msg_CreateSampleData"));
			statusDictionary.Add(80, GetRes("Msg_SampleDataReady"));

			StandartProgressBox(statusDictionary, new Thread(() =>
						  {
							  PIProgressBox.SetActualStatus(1);
							  // load the master data
							  PIProgressBox.SetActualStatus(10);

							  // load the other data
							  PIProgressBox.SetActualStatus(50);
							  PIProgressBox.SetActualStatus(80);
						  }
								  )
			);
		}
		/// <summary>
		/// Closes the progress box opened by OptionLoadDemoAction_Click.
		/// </summary>
		public void DemoDataFinish()
		{
			PIProgressBox.Close();
		}
		#endregion
		/// <summary>
		/// Show the Info(about) Screen
		/// </summary>
		public void OptionInfoAction_Click()
		{
			frmInfo frm = (frmInfo)CreateForm(typeof(frmInfo));
			frm.BackAction = frm.SaveAndBack;
			frm.Show();
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Show info option view"));
		}

		/// <summary>
		/// Show the Settings Menu
		/// </summary>
		public void OptionSettingsAction_Click()
		{
			((frmUserPreferences)CreateForm(typeof(frmUserPreferences))).Show();
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Show configuration option view"));
		}

		/// <summary>
		/// Close the Application
		/// </summary>
		public void BackAction_Click()
		{
			// Exit must be confirmed first. On Yes, the three named worker threads are ended if
			// running, then all threads in allThreads are aborted, the offline icon is removed,
			// all activities are finished and the process exits. If any step throws, the catch
			// repeats the abort, icon and exit steps, so closing is still attempted.
			StandardAlertBox(GetRes("Main_Exit"), GetRes("Main_ExitMsg"), PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Question, (args) =>
			{
				if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
				{
					Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Close all threads"));
					Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Exit application"));
					try
					{
						if (Application.pGeoTrackingStatusThread != null && Application.pGeoTrackingStatusThread.pbRunning)
							Application.pGeoTrackingStatusThread.EndThread();
						if (Application.pGeoTrackingThread != null && Application.pGeoTrackingThread.pbRunning)
							Application.pGeoTrackingThread.EndThread();
						if (Application.pUpdateWorkerThread != null && Application.pUpdateWorkerThread.pbRunning)
							Application.pUpdateWorkerThread.EndThread();

						Application.allThreads.ForEach(thread =>
						{
							thread.Abort();
						});
						Application.pOfflineStatusIcon.RemoveIcon();
						PIActivity.FinishAllActivities();
						PIDevice.ExitApp();
					}
					catch (Exception ex)
					{
						Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception Exit app:" + ex.StackTrace));
						Application.allThreads.ForEach(thread =>
						{
							thread.Abort();
						});
						Application.pOfflineStatusIcon.RemoveIcon();
						PIActivity.FinishAllActivities();
						PIDevice.ExitApp();
					}
				}
				else
				{
					PIAlertBox.Close();
				}
			}, -1);
		}

		/// <summary>
		///		Beendet die App.
		/// </summary>
		public void btnExit_Click(object sender, EventArgs e)
		{
			if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000){return;}
			mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Enter Exit App"));

			// The Exit button and any other caller of BackAction_Click share the same confirmation
			// dialog.
			BackAction_Click();
		}

		/// <summary>
		/// Re-dispatches on the closed form's dialog result: Messages, Orders and Scan reopen the
		/// matching view, and any other result does nothing. The Scan case passes on the original
		/// sender and arguments, while the other two pass this form. An Orders result within 1000
		/// ms of the last accepted menu tap is dropped by the debounce in btnOrders_Click.
		/// </summary>
		void SubformClosed(object sender, EventArgs e)
		{
			if (sender is FormWithHeader)
			{
				FormWithHeader.EDialogResult dialogResult = (sender as FormWithHeader).peDialogResult;

				if (dialogResult == FormWithHeader.EDialogResult.Messages)
				{
					this.btnMessages_Click(this, new EventArgs());
				}
				else if (dialogResult == FormWithHeader.EDialogResult.Orders)
				{
					this.btnOrders_Click(this, new EventArgs());
				}
				else if (dialogResult == FormWithHeader.EDialogResult.Scan)
				{
					this.btnScanner_Click(sender, e);
				}

			}
		}

		#region UIRestore
		/// <summary>
		/// A new PIResourceStrings is created for each lookup, and the key is passed straight
		/// through.
		/// </summary>
		public string GetRes(string res)
		{
			PIResourceStrings strRes = new PIResourceStrings();
			return strRes.GetStringResource(res);
		}
		#endregion

		#region handling Animation
		/// <summary>
		/// Acts only after a hiding animation, which OnAnimationStart marks through isGone. The
		/// main area then gets wrap-content width, match-parent height and weight 4, and the
		/// overlay is hidden.
		/// </summary>
		public void OnAnimationEnd(Animation animation)
		{
			if (isGone)
			{
				global::Android.Widget.LinearLayout.LayoutParams layerParams = new global::Android.Widget.LinearLayout.LayoutParams(-2, -1);
				layerParams.Weight = 4;
				main.SetLayoutParamerter(layerParams);
				overlay.pbVisible = false;
			}
		}


		public void OnAnimationRepeat(Animation animation) { }


		/// <summary>
		/// While the player is shown, the overlay is made visible and isGone is left unchanged;
		/// otherwise isGone is set so OnAnimationEnd collapses the overlay.
		/// </summary>
		public void OnAnimationStart(Animation animation)
		{
			if (isPlayerShown)
			{
				overlay.pbVisible = true;
				return;
			}
			isGone = true;
		}
		#endregion

		public void OnInit([GeneratedEnum] OperationResult status)
		{
			Locale locale = PIResourceStrings.GetLocale();
			// The language is set only when the locale is available at language, country or
			// variant level; in other cases the engine keeps its own default.
			if (status == OperationResult.Success)
			{
				if (m_pTextToSpeech.IsLanguageAvailable(locale) >= LanguageAvailableResult.Available)
				{
					m_pTextToSpeech.SetLanguage(locale);
				}
			}
			else if (status == OperationResult.Error)
			{
				// Statuses other than Success and Error are ignored.
				System.Console.WriteLine("Error");
			}
		}

		#region TextToSpeachProcessed
		public void OnUtteranceCompleted(string utteranceId)
		{
			// After the first utterance, playback of the readable order starts at 0 if the player
			// could be prepared, and the flag is cleared. With no readable text the flag stays
			// set, so the next utterance tries again.
			if (isStartingReading)
			{
				if (!string.IsNullOrEmpty(currentTransportOrder.psReadableOrder))
				{
					isStartingReading = false;
					initializeMediaPlayer(currentTransportOrder.psReadableOrder);
					if (mediaPlayerIsInitialized)
						playMediaPlayer(0);
				}
				else
				{
					// With no readable text, the player is still initialised with an empty string,
					// and nothing is played.
					initializeMediaPlayer("");
				}
			}

			// mProcessed is set after every utterance, whatever the reading state.
			mProcessed = true;

		}
		#endregion

		public void OnCompletion(MediaPlayer mp)
		{
		}
		/// <summary>
		/// Loads every order not yet Done into pxlOrders and hands it to the barcode form. The
		/// form's finish callback closes the form and opens a scan-result form, whose closing then
		/// goes through SubformClosed.
		/// </summary>
		public void CallMetricScanner()
		{
			var barDolph = (frmMetricBarcode)CreateForm(typeof(frmMetricBarcode));

			using (CSQL.LockDb())
			{
				pxlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => o.peRecordState != COrder.ERecordState.Done).ToList();
			}

			barDolph.pxlOrders = pxlOrders;
			// pbLoginScan is reached through the type, so clearing it applies to every
			// frmMetricBarcode.
			frmMetricBarcode.pbLoginScan = false;
			barDolph.psTitleText = "Packstück-Scannung";
			barDolph.BarcodeReadingFinish = barcodeList =>
			{
				// The callback has its own 1000 ms debounce on mLastClickTime, kept apart from the
				// menu tap timestamp.
				if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
				{
					return;
				}
				mLastClickTime = SystemClock.ElapsedRealtime();
				Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Barcode reader finish"));
				try
				{
					if (barDolph != null)
					{
						barDolph.Close();
					}
				}
				catch (Exception ex)
				{
					Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception Barcode redaer finish:" + ex.Message + " " + ex.StackTrace));
				}
				finally
				{

					// Results are shown from the finally block, so an exception while closing the
					// barcode form does not stop them; an empty barcode list shows nothing.
					var retVal = "";
					if (barcodeList.Count > 0)
					{
						foreach (var bc in barcodeList)
						{
							retVal += bc.psBarcode + ":";
						}
						// Barcodes are joined with ':' and the trailing colon removed, so A1 and
						// B2 give "A1:B2"; this string is used only by frmScanResult.
						retVal = retVal.Remove(retVal.Length - 1);
						// Special treatment for the special view setting
						if (genSettings.pdxlMultiSetting.ContainsKey("MelleraSpecialView") && genSettings.pdxlMultiSetting.TryGetValue("MelleraSpecialView") == "1")
						{
							List<CLoadingStatus> lsList = null;
							List<string> scannedPUs = new List<string>();
							using (CSQL.LockDb())
							{
								// Package units with the OK status code make up the
								// already-scanned list, which goes to the short result form
								// together with the new barcodes and the open orders.
								lsList = CSQL.pDBLocked.Table<CLoadingStatus>().Where(l => l.ps4StatusCode == CStatusCode.pi4PackageUnitStatusOk).ToList();
								if (lsList != null)
								{
									foreach (var status in lsList)
									{
										scannedPUs.Add(status.pPU.psBarcode);
									}
								}
							}
							var scanResult = frmScanResultShort.ShowScannedBarcodesForm(this, barcodeList, scannedPUs, pxlOrders);
							scanResult.FormClosed += new global::System.EventHandler(this.SubformClosed);
						}
						else
						{
							frmScanResult scanResult = frmScanResult.ShowScannedBarcodesForm(this, retVal, barcodeList);
							scanResult.FormClosed += new global::System.EventHandler(this.SubformClosed);
						}
					}
				}
			};
			barDolph.Show();
		}
		/// <summary>
		/// All seven ResetIsLaunched handlers only clear isLaunched and differ in name alone.
		/// </summary>
		private void ResetIsLaunched1(object sender, EventArgs e)
		{
			this.isLaunched = false;
		}

		private void ResetIsLaunched2(object sender, EventArgs e)
		{
			this.isLaunched = false;
		}

		private void ResetIsLaunched3(object sender, EventArgs e)
		{
			this.isLaunched = false;
		}

		private void ResetIsLaunched4(object sender, EventArgs e)
		{
			this.isLaunched = false;
		}

		private void ResetIsLaunched5(object sender, EventArgs e)
		{
			this.isLaunched = false;
		}

		private void ResetIsLaunched6(object sender, EventArgs e)
		{
			this.isLaunched = false;
		}

		private void ResetIsLaunched7(object sender, EventArgs e)
		{
			this.isLaunched = false;
		}
	}

}
