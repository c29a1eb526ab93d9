/*
 * Shows the portrait activityAddFreightTool screen linked to frmAddFreightTool and keeps the
 * pxlDataEntries map across recreation. OnSaveInstanceState serializes each entry under its key.
 * OnCreateEL and OnRestoreInstanceState read the entries back and drop keys the Bundle lacks. The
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
    [LinkedPIForm(PIForm = typeof(frmAddFreightTool))]
    public class ActivityfrmAddFreightTool : PIActivity
    {
        protected override void OnCreateEL(Bundle bundle)
        {
            // The app locale is set before the layout is inflated so that the layout's text
            // resolves to pAppLanguage.
            Configuration config = new Configuration(this.Resources.Configuration);
            config.Locale = new Locale(pAppLanguage);
            this.Resources.UpdateConfiguration(config, this.Resources.DisplayMetrics);

            SetContentView(Resource.Layout.activityAddFreightTool);

            // On a first start the bundle is null and the map stays unchanged.
            if (bundle != null && pxlDataEntries != null)
            {
                // A new dictionary is used because the current one is being enumerated. Keys c and
                // d with only d saved leave a map holding d.
                Dictionary<string, DataEntry> pxlBundleDataEntries = new Dictionary<string, DataEntry>();

                foreach (KeyValuePair<string, DataEntry> data in pxlDataEntries)
                {
                    if (bundle.ContainsKey(data.Key))
                    {
                        bundle.GetSerializable(data.Key);
                        // The cast throws if the saved value is not a DataEntry.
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
                    // Each value must be serializable, and it is stored under the key the restore
                    // paths look up.
                    outState.PutSerializable(data.Key, data.Value);
                }
            }

            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            Console.WriteLine("OnRestoreInstance reached");

            // The view state is restored by the base call before the map is rebuilt.
            base.OnRestoreInstanceState(savedInstanceState);

            // Android only invokes this with a non-null bundle. The map is filtered again as in
            // OnCreateEL.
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
