/*
 * Shows the portrait activityPackageDetails screen, linked to frmPackage, and saves and restores
 * the pxlDataEntries map when the activity is recreated. OnSaveInstanceState serializes every map
 * entry into the Bundle under its key. OnCreateEL, when it receives a bundle, and
 * OnRestoreInstanceState rebuild the map from the keys the Bundle still contains. pxlDataEntries
 * is not declared in this class, so the map is shared state.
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
    [LinkedPIForm(PIForm = typeof(frmPackage))]
    public class Activity7 : PIActivity
    {
        // -------------------------------------------------------------------
        // Method:      OnCreateEL
        // Description: Locale before doing anything. Then perform bundle.
        // Parameters:  Bundle - app bundle.
        // -------------------------------------------------------------------
        protected override void OnCreateEL(Bundle bundle)
        {
            // The configuration is copied and given the pAppLanguage locale before the layout is
            // set, so that layout text resolves in the app's language.
            Configuration config = new Configuration(this.Resources.Configuration);
            config.Locale = new Locale(pAppLanguage);
            this.Resources.UpdateConfiguration(config, this.Resources.DisplayMetrics);

            SetContentView(Resource.Layout.activityPackageDetails);

            // Nothing is restored on a first start, when the bundle is null, or when no map
            // exists.
            if (bundle != null && pxlDataEntries != null)
            {
                // The result is built in a new dictionary because the current one is being
                // enumerated. Any key not found in the bundle is left out, so keys p and q with
                // only q saved yield a map with q.
                Dictionary<string, DataEntry> pxlBundleDataEntries = new Dictionary<string, DataEntry>();

                foreach (KeyValuePair<string, DataEntry> data in pxlDataEntries)
                {
                    if (bundle.ContainsKey(data.Key))
                    {
                        bundle.GetSerializable(data.Key);
                        // The cast throws if the bundle holds something other than a DataEntry
                        // under this key.
                        DataEntry tempData = (DataEntry) bundle.GetSerializable(data.Key);
                        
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
                    // Every entry is written, and its value must be serializable for the Bundle to
                    // accept it.
                    outState.PutSerializable(data.Key, data.Value);
                }
            }

            // The base implementation then saves the view state into the same bundle.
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

            // Android calls this with a non-null bundle, so only the map is checked. The rebuild
            // repeats the key filter used in OnCreateEL.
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
