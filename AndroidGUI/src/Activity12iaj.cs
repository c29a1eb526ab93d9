/*
 * Shows the frmPhotoEnginePreview layout on a portrait screen for the frmPhotoEnginePreview form,
 * in the language held in DalsaTor.Application.pAppLanguage. It carries the shared static
 * pxlDataEntries dictionary across instance-state saving: OnSaveInstanceState stores entries, and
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
	[LinkedPIForm(PIForm = typeof(DalsaTor.frmPhotoEnginePreview))]
	public class Activity12iaj : PIActivity
	{
		protected override void OnCreateEL (Bundle bundle)
		{
			// Sets app display language
			Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(this.Resources.Configuration);
			// Applying the locale before SetContentView means the layout inflates with strings in
			// the app language.
			configuration.Locale = new Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			this.Resources.UpdateConfiguration(configuration, this.Resources.DisplayMetrics);
			//Sets the .axml that contains the definition of the GUI
			SetContentView (Resource.Layout.frmPhotoEnginePreview);

			if (bundle != null)
			{
				if (DalsaTor.Application.pxlDataEntries != null)
				{
					Dictionary<String, DataEntry> dataEntries = new Dictionary<String, DataEntry>();
					// The bundle is searched only for keys the dictionary already has, so a null
					// dictionary skips restoring. With keys A and B and only A saved, the result
					// holds just A.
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
					// Each entry is stored under its own key as a Java serializable. A null
					// dictionary stores nothing, but the base state is still saved.
					outState.PutSerializable (kvp.Key, kvp.Value);
				}
			}
			base.OnSaveInstanceState (outState);
		}

		protected override void OnRestoreInstanceState(Bundle savedInstanceState)
		{
			System.Console.WriteLine ("OnRestoreInstance reached");
			// View state is restored by the base call before the entries are filtered and the
			// dictionary is replaced.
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
