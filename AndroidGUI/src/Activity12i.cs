/*
 * Shows the frmPhotoEngine layout on a portrait screen, linked to the frmPhotoEngine form, in the
 * language from DalsaTor.Application.pAppLanguage. It keeps the shared static pxlDataEntries
 * dictionary across instance-state saving: OnSaveInstanceState writes each entry into the bundle,
 * and OnCreateEL and OnRestoreInstanceState both rebuild the dictionary from a bundle.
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
	[LinkedPIForm(PIForm = typeof(DalsaTor.frmPhotoEngine))]
	public class Activity12i : PIActivity
	{
		protected override void OnCreateEL (Bundle bundle)
		{
			// Sets app display language
			Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(this.Resources.Configuration);
			// Setting the locale before SetContentView makes the layout's text resources resolve
			// in the app language when they are inflated.
			configuration.Locale = new Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			this.Resources.UpdateConfiguration(configuration, this.Resources.DisplayMetrics);
			//Sets the .axml that contains the definition of the GUI
			SetContentView (Resource.Layout.frmPhotoEngine);

			if (bundle != null)
			{
				// Restoring needs a non-null dictionary, because the keys looked up are the ones
				// it already holds. For example, keys A and B with only B saved leave a dictionary
				// holding just B.
				if (DalsaTor.Application.pxlDataEntries != null)
				{
					Dictionary<String, DataEntry> dataEntries = new Dictionary<String, DataEntry>();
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
					// Values go into the bundle by their dictionary keys. A null dictionary saves
					// none, and the base method still saves the view state.
					outState.PutSerializable (kvp.Key, kvp.Value);
				}
			}
			base.OnSaveInstanceState (outState);
		}

		protected override void OnRestoreInstanceState(Bundle savedInstanceState)
		{
			System.Console.WriteLine ("OnRestoreInstance reached");
			// View state is restored by the base call before the entries are filtered and
			// replaced, in the same way as in OnCreateEL.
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
