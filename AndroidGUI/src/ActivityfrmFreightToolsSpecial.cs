/*
 * Shows the portrait activityFreightToolSpecial screen linked to frmFreightToolsSpecial and keeps
 * the pxlDataEntries map across activity recreation. OnSaveInstanceState serializes each entry
 * into the Bundle under its key. OnCreateEL and OnRestoreInstanceState rebuild the map, keeping
 * only keys found in the Bundle. The map is declared outside this class, so the rebuilt map is
 * what other code then reads.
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
using Android.Graphics;
using Android.Views.InputMethods;
using Android.Text;
using Android.Text.Method;
using DalsaTor;
using static Android.Views.View;
using GUILayer.Controls;
using BaseLib;

namespace AndroidGUI
{
    [Activity(WindowSoftInputMode = SoftInput.AdjustResize, ScreenOrientation = ScreenOrientation.Portrait)]
    [LinkedPIForm(PIForm = typeof(frmFreightToolsSpecial))]

    public class ActivityfrmFreightToolsSpecial : PIActivity
    {
        protected override void OnCreateEL(Bundle bundle)
        {
            // The app's locale is applied before the layout is inflated so that its strings come
            // from pAppLanguage resources.
            Configuration config = new Configuration(this.Resources.Configuration);
            config.Locale = new Locale(pAppLanguage);
            this.Resources.UpdateConfiguration(config, this.Resources.DisplayMetrics);

            SetContentView(Resource.Layout.activityFreightToolSpecial);

            // Nothing is restored on a first start with a null bundle, or when there is no map.
            if (bundle != null && pxlDataEntries != null)
            {
                // A new dictionary is filled because the enumerated map cannot be changed. Keys j
                // and k with only j saved become a map holding j.
                Dictionary<string, DataEntry> pxlBundleDataEntries = new Dictionary<string, DataEntry>();

                foreach (KeyValuePair<string, DataEntry> data in pxlDataEntries)
                {
                    if (bundle.ContainsKey(data.Key))
                    {
                        bundle.GetSerializable(data.Key);
                        // This throws InvalidCastException if the bundle holds a non-DataEntry
                        // value under this key.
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
                    // Every value must be serializable, and it is stored under the key the restore
                    // paths use.
                    outState.PutSerializable(data.Key, data.Value);
                }
            }

            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            Console.WriteLine("OnRestoreInstance reached");

            // The base call restores the view hierarchy before the map is rebuilt.
            base.OnRestoreInstanceState(savedInstanceState);

            // Android calls this only with a non-null bundle. The same key filter as in OnCreateEL
            // is applied again to the current map.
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
