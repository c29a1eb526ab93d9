/*
 * Shows the portrait activityAddPackageUnit screen linked to frmAddPackageUnit and carries the
 * pxlDataEntries map through recreation. OnSaveInstanceState writes each entry into the Bundle
 * under its key. OnCreateEL and OnRestoreInstanceState rebuild the map and keep only the keys the
 * Bundle contains. The map is declared outside this class and is shared with other code.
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


namespace AndroidGUI
{
    [Activity(WindowSoftInputMode = SoftInput.AdjustResize, ScreenOrientation = ScreenOrientation.Portrait)]
    [LinkedPIForm(PIForm = typeof(frmAddPackageUnit))]
    public class ActivityfrmAddPackageUnit : PIActivity
    {
        protected override void OnCreateEL(Bundle bundle)
        {
            // pAppLanguage is applied as the locale before SetContentView so that the inflated
            // layout uses that language's resources.
            Configuration config = new Configuration(this.Resources.Configuration);
            config.Locale = new Locale(pAppLanguage);
            this.Resources.UpdateConfiguration(config, this.Resources.DisplayMetrics);

            SetContentView(Resource.Layout.activityAddPackageUnit);

            // The map is left unchanged on a fresh start, when the bundle is null, or when no map
            // exists.
            if (bundle != null && pxlDataEntries != null)
            {
                // The results go into a new dictionary because the one being enumerated cannot be
                // modified. Keys e and f with only e saved produce a map holding e.
                Dictionary<string, DataEntry> pxlBundleDataEntries = new Dictionary<string, DataEntry>();

                foreach (KeyValuePair<string, DataEntry> data in pxlDataEntries)
                {
                    if (bundle.ContainsKey(data.Key))
                    {
                        bundle.GetSerializable(data.Key);
                        // This throws InvalidCastException if the bundle value is not a DataEntry.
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
                    // Values must be serializable for the Bundle, and each is stored under the map
                    // key that the restore code reads.
                    outState.PutSerializable(data.Key, data.Value);
                }
            }

            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            Console.WriteLine("OnRestoreInstance reached");

            // The base call restores the view state first, and the map is rebuilt afterwards.
            base.OnRestoreInstanceState(savedInstanceState);

            // Android passes a non-null bundle to this callback. The key filter from OnCreateEL is
            // applied again.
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
