/*
 * Shows the frmLoadingData layout on a portrait screen in the language held in
 * DalsaTor.Application.pAppLanguage. It also carries the shared static
 * DalsaTor.Application.pxlDataEntries dictionary through Android instance-state saving:
 * OnSaveInstanceState writes entries into the bundle, while OnCreateEL and OnRestoreInstanceState
 * rebuild the dictionary from a bundle.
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
	[LinkedPIForm(PIForm = typeof(DalsaTor.frmLoadingData))]
	public class Activity12 : PIActivity
	{
		protected override void OnCreateEL (Bundle bundle)
		{
			// Sets app display language
			Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(this.Resources.Configuration);
			// The locale is changed on the resources before SetContentView, so the strings in the
			// inflated layout resolve in the chosen language.
			configuration.Locale = new Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			this.Resources.UpdateConfiguration(configuration, this.Resources.DisplayMetrics);
			//Sets the .axml that contains the definition of the GUI
			SetContentView (Resource.Layout.frmLoadingData);

			if (bundle != null)
			{
				if (DalsaTor.Application.pxlDataEntries != null)
				{
					Dictionary<String, DataEntry> dataEntries = new Dictionary<String, DataEntry>();
					foreach (KeyValuePair<String, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
					{
						// Keys come from the current dictionary, not from the bundle. With keys A
						// and B but only A in the bundle, the new dictionary holds just A, and B
						// is dropped.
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
					// Each value is stored as a Java serializable under its own key. If the
					// dictionary is null, nothing is written here, but the base call still runs.
					outState.PutSerializable (kvp.Key, kvp.Value);
				}
			}
			base.OnSaveInstanceState (outState);
		}

		protected override void OnRestoreInstanceState(Bundle savedInstanceState)
		{
			System.Console.WriteLine ("OnRestoreInstance reached");
			// The base call runs first so view state is restored before the entry dictionary is
			// rebuilt by the same key filter as OnCreateEL.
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
