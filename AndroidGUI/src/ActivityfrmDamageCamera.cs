/*
 * Shows the DalsaTor.frmDamageCamera form in portrait with the app's chosen locale. It preserves
 * Application.pxlDataEntries by writing every entry into the instance-state bundle. When the
 * activity is rebuilt, OnCreateEL and OnRestoreInstanceState read the entries back. Each of them
 * builds a new dictionary holding only keys that are both in the live dictionary and in the
 * bundle.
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
    [Activity( ScreenOrientation = ScreenOrientation.Portrait)]
    [GUILayer.LinkedPIForm(PIForm = typeof(DalsaTor.frmDamageCamera))]
	public class ActivityfrmDamageCamera : GUILayer.PIActivity
    {
        protected override void OnCreateEL(Bundle bundle)
        {
            // set language
            Android.Content.Res.Configuration conf = new Android.Content.Res.Configuration(Resources.Configuration);
            conf.Locale = new Java.Util.Locale(Application.pAppLanguage);
            // The configuration is changed before SetContentView so that the layout's strings
            // resolve in the selected language.
            Resources.UpdateConfiguration(conf, Resources.DisplayMetrics);
            SetContentView(Resource.Layout.frmDamageCamera);
            // avoid recreation
            if (bundle != null && Application.pxlDataEntries != null)
            {
                // The filter is driven by the live dictionary. For example, a live {P, Q} and a
                // bundle holding {P, R} give {P}, because R is never looked up.
                Dictionary<String, DataEntry> pxlDataentries = new Dictionary<string, DataEntry>();
                foreach (KeyValuePair<String, DataEntry> pair in Application.pxlDataEntries)
                {
                    if (bundle.ContainsKey(pair.Key))
                    {
                      
                        Java.IO.ISerializable obj = bundle.GetSerializable(pair.Key);
                        // This cast relies on OnSaveInstanceState having stored a DataEntry under
                        // this key.
                        DataEntry d = (DataEntry)bundle.GetSerializable(pair.Key);
                        pxlDataentries.Add(pair.Key, d);
                    }
                }
                // The shared field now points at the filtered copy, and the previous dictionary
                // object is not modified.
                Application.pxlDataEntries = pxlDataentries;
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // When the dictionary is null, the bundle receives no entries and only the base state
            // is saved.
            if (Application.pxlDataEntries != null)
            {                
                foreach (KeyValuePair<String, DataEntry> pair in Application.pxlDataEntries)
                {                   
                    // The bundle key is the same string as the dictionary key, which lets both
                    // restore paths match entries by name.
                    outState.PutSerializable(pair.Key, pair.Value);
                }
            }
            // The base implementation stores the activity's view hierarchy state into the same
            // bundle after the entries.
            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            System.Console.WriteLine("OnRestoreInstance reached");
            // The base call restores view state before the shared dictionary is replaced.
            base.OnRestoreInstanceState(savedInstanceState);
            if (Application.pxlDataEntries != null)
            {
                Dictionary<String, DataEntry> pxlDataentries = new Dictionary<string, DataEntry>();
                foreach (KeyValuePair<String, DataEntry> pair in Application.pxlDataEntries)
                {
                    // This uses the same rule as OnCreateEL: a live key with no bundle entry is
                    // dropped from the result.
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
