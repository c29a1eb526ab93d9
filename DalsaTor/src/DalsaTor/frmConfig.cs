/*
 * Shows client-side configuration entries in an editable list, writes edits back to the database
 * when leaving, and offers clearing the database or loading demo data. FillList reads every
 * CConfigEntry row under the database lock and keeps only client settings. Each row's text box
 * copies its text into its entry when it loses focus, and btnHome_Click or SaveAndBack stores all
 * listed entries, refreshes the current config and closes. Demo loading asks for a data kind, then
 * a truck identifier, then clears and fills the database on a worker thread before showing an
 * alert on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DatabaseLib;
using GUILayer;
using ThreadInterface;
using Fennenix.Mobil.BaseLib;
using DalsaTor.NonGUI;

namespace DalsaTor
{
	public class frmConfig : PIForm
	{
        private PIListView lstItems;
        private PIResourceStrings pi;
		
		public override void InitForm()
		{
			lstItems = GetControl<PIListView>("lstItems");
			// The adapter renders every row, so it is set before FillList adds items.
			lstItems.SetAdapterType(typeof(CConfigItem));
			FillList();
			
            var btnClear = GetControl<PIButton>("btnEmpty");
            btnClear.pLocalizeText = "clearDB";
            btnClear.Click += new EventHandler(btnEmpty_Click);
			
			var btnDemo = GetControl<PIButton>("btnDemo");
			btnDemo.Click += btnDemo_Click;
            btnDemo.pLocalizeText = "demo";
			
			GetControl<PIButton>("btnHome").Click += btnHome_Click;
			GetControl<PIButton>("btnAdvanced").Click += btnAdvanced_Click;
			
			var lblDeviceId = GetControl<PILabel>("lblDeviceId");
			lblDeviceId.pLocalizeText = "deviceID";
			lblDeviceId.pText = lblDeviceId.pText + " " + PIDevice.GetDeviceId();
		}
		
		public override int FormTag {
			get	{
				return 106;
			}
		}
        public override List<System.Threading.Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }
        public override List<IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }
		
		void btnAdvanced_Click (object sender, EventArgs e)
		{
			var frmConfigAdvanced = (frmConfigAdvanced)CreateForm(typeof(frmConfigAdvanced));
			// When the advanced form goes back, it runs its own save method.
			frmConfigAdvanced.BackAction = frmConfigAdvanced.SaveAndBAck;
			frmConfigAdvanced.Show();
		}

		void btnDemo_Click (object sender, EventArgs e)
		{
			List<string> data = new List<string>();
			
			data.Add("Stückgut");

            
			ShowRadioMessageBox (
				"Demodaten", 
				"Welche Demodaten sollen geladen werden?", 
				EMessageBoxButtons.OkCancel, 
				"question", 
				new Action<MessageEventArgs>(
				argus => { 
					if (argus.peButton == EMessageBoxButtons.Ok && argus.psText != null) {
						DatabaseLib.CConfig.pCurrent.RefreshConfig();
						// Captured by the worker thread's lambdas and set in the truck-identifier
						// dialog before the thread starts, so ClearDB receives the entered value.
						int i4LKWNum = -1;
						// Created here but started only after the truck identifier is confirmed
						// with Ok; cancelling leaves it unstarted.
						Thread t = new Thread(() => {
							// The steps appear in this order: clear the database for the truck
							// number and refresh config, then set the mode and create demo data,
							// then post the alert to the UI thread.
							ShowProgress(GetRes("Msg_PleaseWait"), GetRes("Msg_LoadMasterData"), EMessageBoxButtons.None, 
							             () => { CAppDB.ClearDB(i4LKWNum); DatabaseLib.CConfig.pCurrent.RefreshConfig(); }, 
										"wait2");

							ShowProgress(GetRes("Msg_PleaseWait"), GetRes("Msg_CreateSampleData"), EMessageBoxButtons.None, 
							             () => { 
								if(argus.psText == "Stückgut") {
									DatabaseLib.CConfig.pCurrent.peAppMode = DatabaseLib.CConfig.EApplicationMode.Stueckgut;
								} else {
									 DatabaseLib.CConfig.pCurrent.peAppMode = DatabaseLib.CConfig.EApplicationMode.PickupSheet;
								}
								
								CAppDB.CreateDemoData(DatabaseLib.CConfig.pCurrent.peAppMode);
								
							}, "wait2");
							RunOnUiThread(() => {				
								StandardAlertBox(GetRes("Msg_Info"), GetRes("Msg_SampleDataReady"), 
								                 PIAlertBox.EAlertBoxButtons.Ok, 
								                 PIAlertBox.EDialogIcons.Info, new Action<AlertBoxEventArgs>(SampleDataReady_Closed), -1);
							});
						});

						MessageBox(GetRes("Msg_TruckIdentifier"), GetRes("Msg_InsertTruckIdentifier"), EMessageBoxButtons.OkCancel, "question", 
						           new Action<MessageEventArgs>((args) => 
							{
								
								if (args.peButton == EMessageBoxButtons.Ok)
								{
									// The value is stored before t.Start, so the thread's clearing
									// step reads the entered number.
									i4LKWNum = args.psText.ToInt(-1);
									t.Start ();
								}
								
							}));
					}
					
				}
			), data);
		}
		
		void btnHome_Click (object sender, EventArgs e)
		{
			// Only entries in the list are written, and lstItems holds only client settings, so
			// other config rows are not touched.
			using (CSQL.LockDb()) 
			{
				CSQL.pDBLocked.UpdateAll(from item in lstItems.pDataItems.OfType<CConfigListViewItem>() select (item).pConfigEntry, true);
			}
			DatabaseLib.CConfig.pCurrent.RefreshConfig();
			GSSpecific();
			Close();
        }
		
		public void SaveAndBack ()
		{
			using (CSQL.LockDb()) 
			{
				CSQL.pDBLocked.UpdateAll(from item in lstItems.pDataItems.OfType<CConfigListViewItem>() select (item).pConfigEntry, true);
			}
			DatabaseLib.CConfig.pCurrent.RefreshConfig();
			GSSpecific();

			Close();
		}

		/// <summary>
		/// Currently performs just another config refresh, after the one its callers already made.
		/// </summary>
		public void GSSpecific ()
		{
			DatabaseLib.CConfig.pCurrent.RefreshConfig();
		}
		
		
		void FillList()
		{
			lstItems.Clear();
            List<CConfigEntry> allConfigEntries = null;
			
			using (CSQL.LockDb()) 
			{
				allConfigEntries = CSQL.pDBLocked.Table<CConfigEntry>().ToList();
			}
			
			foreach (CConfigEntry config in allConfigEntries) {
				// Entries without pbClientSetting stay in the database but are not listed or saved
				// by this form.
				if (config.pbClientSetting) {
					lstItems.Add(new CConfigListViewItem(config));
				}
			}
		}

		void btnEmpty_Click (object sender, EventArgs e)
		{
			// Clearing runs off the UI thread with -1 as the truck number; Close is posted back to
			// the UI thread.
			new Thread(() => {
				ShowProgress(GetRes("Msg_PleaseWait"), GetRes("Msg_DeleteDB"), EMessageBoxButtons.None, 
				             () => { CAppDB.ClearDB(-1); }, 
				             "wait2");
				RunOnUiThread(() => {
					Close();
				});
			}).Start();
		}
		
		private class CConfigListViewItem : PIListViewItemData
		{
			public CConfigEntry pConfigEntry {get; set;}
			
			public CConfigListViewItem (CConfigEntry ConfigEntry)
			{
				pConfigEntry = ConfigEntry;
			}
		}
		
		public class CConfigItem: PIDataAdapter
        {
            
			public CConfigItem(PIListView listView) : base(listView, "config_listviewitem")
            {
			}
			
			public override void FillRow(int position, PIListViewItem item)
            {
                
				// The cast relies on FillList adding only CConfigListViewItem data.
				CConfigEntry config = ((CConfigListViewItem)item.pData).pConfigEntry;
				FillListViewItem(item, config);
			}
			
			private void FillListViewItem (PIListViewItem item, CConfigEntry config)
			{
				var lbl = item.GetControl<PILabel>("lbl");
				var value = item.GetControl<PITextBox>("value");
				
				var resource = new PIResourceStrings();
				lbl.pText = resource.GetStringResource(config.psKey);
				
				value.pText = config.psValue;
				value.pTag = item;			
				// The handler is attached only when pbNew is set; because pTag is refreshed on
				// every fill, that one handler acts on whichever row the box currently shows.
				if (item.pbNew) {
					value.LostFocus += new EventHandler(value_LostFocus);
				}
			}

			private void value_LostFocus (object sender, EventArgs e)
			{
				PITextBox value = sender as PITextBox;
				// Finds the row through the pTag set in FillListViewItem.
				PIListViewItem item = value.pTag as PIListViewItem;
				var configData = item.pData as CConfigListViewItem;
				if (configData != null)
					configData.pConfigEntry.psValue = value.pText;
			}
		}

		/// <summary>
		/// A new resource object is created on every call and kept in pi.
		/// </summary>
		public string GetRes(string res)
        {
			pi = new PIResourceStrings();
			return pi.GetStringResource(res);
		}
		
		private void SampleDataReady_Closed(AlertBoxEventArgs button)
		{
			CConfigEntry CPConfig = null;

			using (CSQL.LockDb())
			{
				// SingleOrDefault expects at most one AppMode row; the lock is released before the
				// later update.
				CPConfig = CSQL.pDBLocked.Table<CConfigEntry>().Where(c => c.psKey == "AppMode").SingleOrDefault();
			}
			if (DatabaseLib.CConfig.pCurrent.peAppMode == DatabaseLib.CConfig.EApplicationMode.PickupSheet)
			{
				// In PickupSheet mode the stored AppMode value becomes "tx1" and the config is
				// reloaded.
				CPConfig.psValue = "tx1";
				using (CSQL.LockDb())
				{
					CSQL.pDBLocked.Update(CPConfig);
				}
				DatabaseLib.CConfig.pCurrent.RefreshConfig();
			}

			Close();
		}
	
    }
}
