/*
 * Shows the portrait activityFreightTools screen linked to frmFreightTools and carries the
 * pxlDataEntries map through activity recreation. OnSaveInstanceState writes every entry into the
 * Bundle under its key. OnCreateEL and OnRestoreInstanceState read the entries back and drop any
 * key the Bundle lacks. The map is not declared here, so it is shared state.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.OS;
using Android.Content.Res;
using GUILayer;
using static DalsaTor.Application;
using Java.Util;
using DalsaTor;


namespace AndroidGUI
{

    [Activity(WindowSoftInputMode = SoftInput.AdjustResize, ScreenOrientation = ScreenOrientation.Portrait)]
    [LinkedPIForm(PIForm = typeof(frmFreightTools))]
    public class Activity77 : PIActivity
    {
        protected override void OnCreateEL(Bundle bundle)
        {
            // The app's language is applied before inflating the layout so that localized
            // resources resolve to pAppLanguage.
            Configuration config = new Configuration(this.Resources.Configuration);
            config.Locale = new Locale(pAppLanguage);
            this.Resources.UpdateConfiguration(config, this.Resources.DisplayMetrics);

            SetContentView(Resource.Layout.activityFreightTools);

            // The bundle is null on a first launch, and in that case the map is kept unchanged.
            if (bundle != null && pxlDataEntries != null)
            {
                // A new dictionary is filled instead of editing the one being enumerated. For
                // example, keys a and b with only b saved leave a map holding b.
                Dictionary<string, DataEntry> pxlBundleDataEntries = new Dictionary<string, DataEntry>();

                foreach (KeyValuePair<string, DataEntry> data in pxlDataEntries)
                {
                    if (bundle.ContainsKey(data.Key))
                    {
                        bundle.GetSerializable(data.Key);
                        // This throws InvalidCastException if the saved value is not a DataEntry.
                        DataEntry tempData = (DataEntry)bundle.GetSerializable(data.Key);

                        pxlBundleDataEntries.Add(data.Key, tempData);
                    }
                }

                pxlDataEntries = pxlBundleDataEntries;
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            if (pxlDataEntries != null)
            {
                foreach (KeyValuePair<string, DataEntry> data in pxlDataEntries)
                {
                    // Each value is stored as a serializable object under its own key so that the
                    // restore code can find it again.
                    outState.PutSerializable(data.Key, data.Value);
                }
            }

            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            Console.WriteLine("OnRestoreInstance reached");

            // The view hierarchy state is restored by the base call before the map is rebuilt.
            base.OnRestoreInstanceState(savedInstanceState);

            // This callback always receives a non-null bundle from Android. The map is filtered
            // again in the same way as in OnCreateEL.
            if (pxlDataEntries != null)
            {
                Dictionary<string, DataEntry> pxlBundleDataEntries = new Dictionary<string, DataEntry>();
                foreach (KeyValuePair<string, DataEntry> data in pxlDataEntries)
                {
                    if (savedInstanceState.ContainsKey(data.Key))
                    {
                        pxlBundleDataEntries.Add(data.Key, (DataEntry)savedInstanceState.GetSerializable(data.Key));
                    }
                }

                pxlDataEntries = pxlBundleDataEntries;
            }
        }
    }
}
