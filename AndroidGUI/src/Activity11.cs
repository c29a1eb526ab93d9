/*
 * Shows the DalsaTor.frmZXingBarcode form in portrait. It sets the app language and keeps
 * Application.pxlDataEntries alive across recreation by saving each entry into the instance-state
 * bundle. OnCreateEL and OnRestoreInstanceState read the entries back through the live
 * dictionary's keys. Unlike the other screens, no layout is inflated here.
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
    [GUILayer.LinkedPIForm(PIForm = typeof(DalsaTor.frmZXingBarcode))]
    public class Activity11 : GUILayer.PIActivity {
        protected override void OnCreateEL(Bundle bundle) {
            // set language
            Android.Content.Res.Configuration conf = new Android.Content.Res.Configuration(Resources.Configuration);
            conf.Locale = new Java.Util.Locale(Application.pAppLanguage);
            // No SetContentView follows, so the updated configuration only affects resources that
            // are loaded later.
            Resources.UpdateConfiguration(conf, Resources.DisplayMetrics);
            // avoid recreation
            if (bundle != null && Application.pxlDataEntries != null) {
                // The lookup runs over the live dictionary's keys. A saved entry whose key is no
                // longer in the live dictionary is never read, and a live key missing from the
                // bundle is dropped.
                Dictionary<String, DataEntry> pxlDataentries = new Dictionary<string, DataEntry>();

                foreach (KeyValuePair<String, DataEntry> pair in Application.pxlDataEntries) {
                    if (bundle.ContainsKey(pair.Key)) {

                        Java.IO.ISerializable obj = bundle.GetSerializable(pair.Key);
                        // DataEntry implements Java.IO.ISerializable, as PutSerializable requires,
                        // so the object read back can be cast directly.
                        DataEntry d = (DataEntry)bundle.GetSerializable(pair.Key);
                        pxlDataentries.Add(pair.Key, d);
                    }
                }
                // The old dictionary object is left untouched; only the shared reference now
                // points to the filtered copy.
                Application.pxlDataEntries = pxlDataentries;
            }
        }

        protected override void OnSaveInstanceState(Bundle outState) {
            // A null dictionary adds nothing to the bundle, and later restores skip their work,
            // because they test the same field.
            if (Application.pxlDataEntries != null) {                

                foreach (KeyValuePair<String, DataEntry> pair in Application.pxlDataEntries) {                   
                    // Bundle keys equal the dictionary keys, so the restore paths can look entries
                    // up by name.
                    outState.PutSerializable(pair.Key, pair.Value);
                }
            }
            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState) {
            // This writes a trace line to the console every time saved state is restored.
            System.Console.WriteLine("OnRestoreInstance reached");
            base.OnRestoreInstanceState(savedInstanceState);
            if (Application.pxlDataEntries != null) {
                Dictionary<String, DataEntry> pxlDataentries = new Dictionary<string, DataEntry>();
                foreach (KeyValuePair<String, DataEntry> pair in Application.pxlDataEntries) {
                    // Only keys present both in the live dictionary and in the bundle survive into
                    // the new dictionary.
                    if (savedInstanceState.ContainsKey(pair.Key)) {
                        pxlDataentries.Add(pair.Key,(DataEntry) savedInstanceState.GetSerializable(pair.Key));
                    }
                }
                Application.pxlDataEntries = pxlDataentries;
            }
        }
    }
}
