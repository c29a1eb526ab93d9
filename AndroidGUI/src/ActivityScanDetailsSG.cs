/*
 * Shows the portrait activitySGScanDetailsDialog layout linked to frmScanDetails_SG, and preserves
 * the pxlDataEntries map when the activity is recreated. OnSaveInstanceState puts each entry into
 * the Bundle under its key. OnCreateEL and OnRestoreInstanceState rebuild the map from the Bundle,
 * keeping only keys found there. The map is declared outside this class, so the rebuilt map
 * replaces the one that other code sees.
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
using System.ComponentModel;
using BaseLib;
using GUILayer.Controls;
using ZXing.Mobile;
using GUILayer;

namespace AndroidGUI
{
    [Activity(WindowSoftInputMode = SoftInput.AdjustResize, ScreenOrientation = ScreenOrientation.Portrait)]
    [LinkedPIForm(PIForm = typeof(frmScanDetails_SG))]

    public class ActivityScanDetailsSG : PIActivity
    {
        // -------------------------------------------------------------------
        // Method:      OnCreateEL
        // Description: Locale before doing anything. Then perform bundle.
        // Parameters:  Bundle - app bundle.
        // -------------------------------------------------------------------
        protected override void OnCreateEL(Bundle bundle)
        {
            // The configuration copy gets the pAppLanguage locale before the layout is inflated,
            // so that the layout's resources use that language.
            Configuration config = new Configuration(this.Resources.Configuration);
            config.Locale = new Locale(pAppLanguage);
            this.Resources.UpdateConfiguration(config, this.Resources.DisplayMetrics);

            SetContentView(Resource.Layout.activitySGScanDetailsDialog);

            // The bundle is null on a first launch; the map is only touched when both the bundle
            // and the map exist.
            if (bundle != null && pxlDataEntries != null)
            {
                // Rebuilding into a new dictionary avoids altering the one being enumerated. Keys
                // not in the bundle are dropped: keys a and b with only a saved become a map
                // holding a.
                Dictionary<string, DataEntry> pxlBundleDataEntries = new Dictionary<string, DataEntry>();

                foreach (KeyValuePair<string, DataEntry> data in pxlDataEntries)
                {
                    if (bundle.ContainsKey(data.Key))
                    {
                        bundle.GetSerializable(data.Key);
                        // This throws InvalidCastException if the value under the key is not a
                        // DataEntry.
                        DataEntry tempData = (DataEntry)bundle.GetSerializable(data.Key);

                        pxlBundleDataEntries.Add(data.Key, tempData);
                    }
                }

                pxlDataEntries = pxlBundleDataEntries;
            }
        }

        // -------------------------------------
        // Event: OnSaveInstanceState
        // Description: Save data in elements.
        // Parameters: outState - bundle
        // -------------------------------------
        protected override void OnSaveInstanceState(Bundle outState)
        {
            if (pxlDataEntries != null)
            {
                // if in main activity, add all of the form elements into the bundle so that it is available between screen orientation changes
                foreach (KeyValuePair<string, DataEntry> data in pxlDataEntries)
                {
                    // Each DataEntry must be serializable, and it is stored under the same key
                    // that is used to read it back.
                    outState.PutSerializable(data.Key, data.Value);
                }
            }

            // The base call adds the view hierarchy's state to the same bundle.
            base.OnSaveInstanceState(outState);
        }

        // --------------------------------------------
        // Event: OnRestoreInstanceState
        // Description: Override of restoreinstancestate.
        // --------------------------------------------
        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            Console.WriteLine("OnRestoreInstance reached");

            // restore elements
            base.OnRestoreInstanceState(savedInstanceState);

            // Android passes a non-null bundle here. The filter applied in OnCreateEL runs again
            // on the current map.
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
