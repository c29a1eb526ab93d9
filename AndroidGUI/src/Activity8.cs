/*
 * Shows the portrait activityConfigAdv screen linked to frmConfigAdvanced and keeps the
 * pxlDataEntries map across recreation. The map is serialized into the Bundle entry by entry in
 * OnSaveInstanceState. OnCreateEL, when given a bundle, and OnRestoreInstanceState rebuild the map
 * so that only keys present in the Bundle survive. pxlDataEntries is not declared here, so any
 * code reading it sees the rebuilt map.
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

namespace AndroidGUI
{
    [Activity(WindowSoftInputMode = SoftInput.AdjustResize, ScreenOrientation = ScreenOrientation.Portrait)]
    [LinkedPIForm(PIForm = typeof(frmConfigAdvanced))]
    public class Activity8 : PIActivity
    {
        // -------------------------------------------------------------------
        // Method:      OnCreateEL
        // Description: Locale before doing anything. Then perform bundle.
        // Parameters:  Bundle - app bundle.
        // -------------------------------------------------------------------
        protected override void OnCreateEL(Bundle bundle)
        {
            // The locale must be set before SetContentView so that the inflated views use strings
            // for pAppLanguage.
            Configuration config = new Configuration(this.Resources.Configuration);
            config.Locale = new Locale(pAppLanguage);
            this.Resources.UpdateConfiguration(config, this.Resources.DisplayMetrics);

            SetContentView(Resource.Layout.activityConfigAdv);

            // Restoring only happens when there is both a saved bundle and a map. A fresh start
            // passes a null bundle.
            if (bundle != null && pxlDataEntries != null)
            {
                // A new dictionary avoids changing the enumerated one. Entries missing from the
                // bundle are discarded: keys m and n with only m saved leave a map holding m.
                Dictionary<string, DataEntry> pxlBundleDataEntries = new Dictionary<string, DataEntry>();

                foreach (KeyValuePair<string, DataEntry> data in pxlDataEntries)
                {
                    if (bundle.ContainsKey(data.Key))
                    {
                        bundle.GetSerializable(data.Key);
                        // The cast throws if the stored object is not a DataEntry.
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
                    // Values must be serializable to go into the Bundle, and each is stored under
                    // the key the restore paths look up.
                    outState.PutSerializable(data.Key, data.Value);
                }
            }

            // The base call then records the view state in the same bundle.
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

            // Android gives this callback a non-null bundle. The key filter is repeated on
            // whatever map is current, which may already have been rebuilt.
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
