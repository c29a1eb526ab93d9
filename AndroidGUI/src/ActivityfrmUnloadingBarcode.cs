/*
 * Shows the frmUnloadingBarcode layout on a portrait screen in the language from
 * DalsaTor.Application.pAppLanguage. It carries the shared static pxlDataEntries dictionary
 * through instance-state saving: OnSaveInstanceState puts each entry into the bundle, and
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
	[LinkedPIForm(PIForm = typeof(DalsaTor.frmUnloadingBarcode))]
	public class ActivityfrmUnloadingBarcode : PIActivity
	{
		protected override void OnCreateEL (Bundle bundle)
		{
			// Sets app display language
			Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(this.Resources.Configuration);
			// Because the locale is applied before the layout is set, the inflated views resolve
			// strings in the app language.
			configuration.Locale = new Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			this.Resources.UpdateConfiguration(configuration, this.Resources.DisplayMetrics);
			//Sets the .axml that contains the definition of the GUI
			SetContentView (Resource.Layout.frmUnloadingBarcode);

			if (bundle != null)
			{
				if (DalsaTor.Application.pxlDataEntries != null)
				{
					Dictionary<String, DataEntry> dataEntries = new Dictionary<String, DataEntry>();
					// Only keys already present in the dictionary are read from the bundle. For
					// keys A and B with only B saved, the new dictionary holds just B.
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
					// Each entry goes into the bundle under its key as a Java serializable. A null
					// dictionary adds nothing, and the base call still saves the view state.
					outState.PutSerializable (kvp.Key, kvp.Value);
				}
			}
			base.OnSaveInstanceState (outState);
		}

		protected override void OnRestoreInstanceState(Bundle savedInstanceState)
		{
			System.Console.WriteLine ("OnRestoreInstance reached");
			// The base restore runs first, then the dictionary is replaced by the entries this
			// bundle contains.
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
