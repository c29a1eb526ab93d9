/*
 * Shows the portrait activityAddPositions screen linked to frmAddPositions and preserves the
 * pxlDataEntries map across recreation. OnSaveInstanceState writes every entry under its key.
 * OnCreateEL and OnRestoreInstanceState rebuild the map from the Bundle and drop missing keys. The
 * map is not declared here, so it is shared state.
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
    [LinkedPIForm(PIForm = typeof(frmAddPositions))]
    public class ActivityfrmAddPositions : PIActivity
    {
        protected override void OnCreateEL(Bundle bundle)
        {
            // The locale is set before inflating the layout so that resources resolve to
            // pAppLanguage.
            Configuration config = new Configuration(this.Resources.Configuration);
            config.Locale = new Locale(pAppLanguage);
            this.Resources.UpdateConfiguration(config, this.Resources.DisplayMetrics);

            SetContentView(Resource.Layout.activityAddPositions);

            // A null bundle on a first launch leaves the map untouched.
            if (bundle != null && pxlDataEntries != null)
            {
                // A fresh dictionary avoids editing the enumerated map. Keys g and h with only h
                // saved leave a map holding h.
                Dictionary<string, DataEntry> pxlBundleDataEntries = new Dictionary<string, DataEntry>();

                foreach (KeyValuePair<string, DataEntry> data in pxlDataEntries)
                {
                    if (bundle.ContainsKey(data.Key))
                    {
                        bundle.GetSerializable(data.Key);
                        // The cast throws if the stored value is not a DataEntry.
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
                    // Each value must be serializable, and it is saved under the key used to read
                    // it back.
                    outState.PutSerializable(data.Key, data.Value);
                }
            }

            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            Console.WriteLine("OnRestoreInstance reached");

            // The view state is restored by the base call before the map is filtered.
            base.OnRestoreInstanceState(savedInstanceState);

            // Android supplies a non-null bundle here. The map is filtered once more, in the same
            // way as in OnCreateEL.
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
