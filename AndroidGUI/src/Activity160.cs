/*
 * Shows the frmTransportOrderLoadingScanSelect layout on a portrait screen in the language from
 * DalsaTor.Application.pAppLanguage. It keeps the shared static pxlDataEntries dictionary across
 * Android instance-state saving: OnSaveInstanceState writes every entry into the bundle, and
 * OnCreateEL and OnRestoreInstanceState rebuild the dictionary from a bundle.
 */
using System;

using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using GUILayer;

//Android Activity class is created for each UI form

namespace AndroidGUI
{
	[Activity (ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	[LinkedPIForm(PIForm = typeof(DalsaTor.frmTransportOrderLoadingScanSelect))]
	public class Activity160 : PIActivity
	{
		protected override void OnCreateEL (Bundle bundle)
		{
			// Sets app display language
			Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(this.Resources.Configuration);
			// The configuration is changed before SetContentView, so text in the inflated layout
			// resolves in the chosen language.
			configuration.Locale = new Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			this.Resources.UpdateConfiguration(configuration, this.Resources.DisplayMetrics);
			//Sets the .axml that contains the definition of the GUI
			SetContentView (Resource.Layout.frmTransportOrderLoadingScanSelect);

			if (bundle != null)
			{
				if (DalsaTor.Application.pxlDataEntries != null)
				{
					Dictionary<String, DataEntry> dataEntries = new Dictionary<String, DataEntry>();
					// Keys are taken from the existing dictionary; if it is null, saved entries
					// are not read back. With keys A and B and only A in the bundle, the rebuilt
					// dictionary holds A alone.
					foreach (KeyValuePair<String, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
					{
						if (bundle.ContainsKey (kvp.Key))
						{
							Java.IO.ISerializable jo = bundle.GetSerializable (kvp.Key);
							DataEntry de = (DataEntry)bundle.GetSerializable (kvp.Key);
							dataEntries.Add (kvp.Key, de);
						}
					}

					DalsaTor.Application.pxlDataEntries = dataEntries;
				}
			}
		}

		protected override void OnSaveInstanceState (Bundle outState)
		{
			if (DalsaTor.Application.pxlDataEntries != null)
			{
				foreach (KeyValuePair<String, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					// Values are written as Java serializables under their own keys. A null
					// dictionary writes none, and the base call still saves the view state.
					outState.PutSerializable (kvp.Key, kvp.Value);
				}
			}
			base.OnSaveInstanceState (outState);
		}

		protected override void OnRestoreInstanceState(Bundle savedInstanceState)
		{
			System.Console.WriteLine ("OnRestoreInstance reached");
			// View state is restored by the base call before the entry dictionary is filtered and
			// replaced.
			base.OnRestoreInstanceState(savedInstanceState);
			if (DalsaTor.Application.pxlDataEntries != null)
			{
				Dictionary<String, DataEntry> dataEntries = new Dictionary<String, DataEntry>();
				foreach (KeyValuePair<String, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					if (savedInstanceState.ContainsKey (kvp.Key))
					{
						dataEntries.Add (kvp.Key, (DataEntry)savedInstanceState.GetSerializable (kvp.Key)); 
					}
				}
				DalsaTor.Application.pxlDataEntries = dataEntries;
			}	
		}
	}//End of Class GUI
}//End of Namespace GUI
