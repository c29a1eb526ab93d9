/*
 * Shows the DalsaTor.frmOrderImages form in portrait and applies the app language before inflating
 * its layout. The manifest attributes tell Android to keep the activity alive through orientation
 * and keyboard changes rather than recreating it. For other recreations, the
 * Application.pxlDataEntries entries are saved to the bundle one key at a time. They are read back
 * in OnCreateEL and OnRestoreInstanceState, each of which builds a new dictionary from the keys
 * the live dictionary still has.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using Android.Util;
using Android.Hardware;
using Android.Runtime;
using Android.Graphics.Drawables;
using GUILayer;
using DalsaTor;
using Application = DalsaTor.Application;


namespace AndroidGUI
{
    /// <summary>
    /// Listing Orientation and Keyboard in ConfigurationChanges means Android delivers those
    /// changes to the running activity instead of destroying and recreating it, so the save and
    /// restore paths do not run for them.
    /// </summary>
    [Activity( ScreenOrientation = ScreenOrientation.Portrait
        , ConfigurationChanges = (Android.Content.PM.ConfigChanges.Orientation
           | Android.Content.PM.ConfigChanges.Keyboard))]
    [GUILayer.LinkedPIForm(PIForm = typeof(DalsaTor.frmOrderImages))]
	public class OrderImagesAc : GUILayer.PIActivity
    {
        protected override void OnCreateEL(Bundle bundle)
        {
            // set language
            Android.Content.Res.Configuration conf = new Android.Content.Res.Configuration(Resources.Configuration);
            conf.Locale = new Java.Util.Locale(Application.pAppLanguage);
            // Setting the locale before SetContentView makes the inflated layout pick up that
            // language's resources.
            Resources.UpdateConfiguration(conf, Resources.DisplayMetrics);

            SetContentView(Resource.Layout.frmOrderImages);
            
            // avoid recreation
            if (bundle != null && Application.pxlDataEntries != null)
            {
                // Only live keys are looked up. For example, live {A, B, C} with a bundle holding
                // A and C gives {A, C}, and both values come from the bundle.
                Dictionary<String, DataEntry> pxlDataentries = new Dictionary<string, DataEntry>();
                foreach (KeyValuePair<String, DataEntry> pair in Application.pxlDataEntries)
                {
                    if (bundle.ContainsKey(pair.Key))
                    {
                        Java.IO.ISerializable obj = bundle.GetSerializable(pair.Key);
                        // The value read back is cast to DataEntry; any other object type under
                        // this key would throw InvalidCastException.
                        DataEntry d = (DataEntry) bundle.GetSerializable(pair.Key);
                        pxlDataentries.Add(pair.Key, d);
                    }
                }
                // A fresh dictionary replaces the shared one, so earlier references still see the
                // old entries.
                Application.pxlDataEntries = pxlDataentries;
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            if (Application.pxlDataEntries != null)
            {                
                foreach (KeyValuePair<String, DataEntry> pair in Application.pxlDataEntries)
                {                   
                    // Each entry is stored under its dictionary key, which the restore paths use
                    // to find it.
                    outState.PutSerializable(pair.Key, pair.Value);
                }
            }
            // The base call then saves the framework's view state to the same bundle.
            base.OnSaveInstanceState(outState);
        }
 

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            System.Console.WriteLine("OnRestoreInstance reached");
            // View state is restored first, and then the shared dictionary is rebuilt.
            base.OnRestoreInstanceState(savedInstanceState);
            if (Application.pxlDataEntries != null)
            {
                Dictionary<String, DataEntry> pxlDataentries = new Dictionary<string, DataEntry>();
                foreach (KeyValuePair<String, DataEntry> pair in Application.pxlDataEntries)
                {
                    // Keys missing from the saved bundle are left out of the rebuilt dictionary.
                    if (savedInstanceState.ContainsKey(pair.Key))
                    {
                        pxlDataentries.Add(pair.Key,(DataEntry) savedInstanceState.GetSerializable(pair.Key));
                    }
                }
                Application.pxlDataEntries = pxlDataentries;
            }
        }
    }
}
