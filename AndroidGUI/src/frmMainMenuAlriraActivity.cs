/*
 * Shows the DalsaTor.frmMainMenuAlrira form in portrait. It applies the language from
 * Application.pAppLanguage before the layout is inflated. The shared Application.pxlDataEntries
 * dictionary survives recreation because each entry is written into the instance-state bundle.
 * OnCreateEL and OnRestoreInstanceState then read the entries back into a new dictionary, keyed by
 * what the live dictionary still holds.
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
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    [GUILayer.LinkedPIForm(PIForm = typeof(DalsaTor.frmMainMenuAlrira))]
    public class frmMainMenuAlriraActivity : GUILayer.PIActivity
    {
        protected override void OnCreateEL(Bundle bundle)
        {
            // set language
            Android.Content.Res.Configuration conf = new Android.Content.Res.Configuration(Resources.Configuration);
            conf.Locale = new Java.Util.Locale(Application.pAppLanguage);
            // The locale must be in place before SetContentView, or the layout would be inflated
            // with the previous language.
            Resources.UpdateConfiguration(conf, Resources.DisplayMetrics);
            
            SetContentView(Resource.Layout.frmMainMenuAlrira);           

            // avoid recreation
            if (bundle != null && Application.pxlDataEntries != null)
            {
                // For example, a live dictionary {K1, K2} and a bundle containing only K2 produce
                // {K2} with the bundle's value, so K1 is dropped.
                Dictionary<String, DataEntry> pxlDataentries = new Dictionary<string, DataEntry>();
                foreach (KeyValuePair<String, DataEntry> pair in Application.pxlDataEntries)
                {
                    if (bundle.ContainsKey(pair.Key))
                    {
                      
                        Java.IO.ISerializable obj = bundle.GetSerializable(pair.Key);
                        // The cast back to DataEntry works because OnSaveInstanceState stored
                        // DataEntry objects under these keys.
                        DataEntry d = (DataEntry)bundle.GetSerializable(pair.Key);
                        pxlDataentries.Add(pair.Key, d);
                    }
                }
                // Assigning a new dictionary leaves the previous object unchanged for any code
                // still holding it.
                Application.pxlDataEntries = pxlDataentries;
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // With a null dictionary the bundle gets no entries, and both restore paths skip their
            // rebuild for the same reason.
            if (Application.pxlDataEntries != null)
            {                
                foreach (KeyValuePair<String, DataEntry> pair in Application.pxlDataEntries)
                {                   
                    // The dictionary key doubles as the bundle key, which is how the restore paths
                    // locate each entry.
                    outState.PutSerializable(pair.Key, pair.Value);
                }
            }
            // The base implementation adds the view hierarchy state to the same bundle.
            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            System.Console.WriteLine("OnRestoreInstance reached");
            // View state is restored by the base call before the shared dictionary is replaced.
            base.OnRestoreInstanceState(savedInstanceState);
            if (Application.pxlDataEntries != null)
            {
                Dictionary<String, DataEntry> pxlDataentries = new Dictionary<string, DataEntry>();
                foreach (KeyValuePair<String, DataEntry> pair in Application.pxlDataEntries)
                {
                    // Only keys present in both the live dictionary and the saved bundle end up in
                    // the new dictionary.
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
