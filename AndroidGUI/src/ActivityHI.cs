/*
 * Shows the DalsaTor.frmHandlingInstructions form in portrait. It applies the language held in
 * Application.pAppLanguage before inflating the layout. The shared Application.pxlDataEntries
 * dictionary is written into the instance-state bundle on save and rebuilt from it on create and
 * on restore. Both rebuild paths enumerate the live dictionary's keys and replace that dictionary
 * with a new one holding the bundle's values.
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
    [GUILayer.LinkedPIForm(PIForm = typeof(DalsaTor.frmHandlingInstructions))]
	public class ActivityHI : GUILayer.PIActivity
    {
        protected override void OnCreateEL(Bundle bundle)
        {
            // set language
            Android.Content.Res.Configuration conf = new Android.Content.Res.Configuration(Resources.Configuration);
            conf.Locale = new Java.Util.Locale(Application.pAppLanguage);
            // Updating the resources' configuration first makes the following SetContentView
            // inflate the layout with the selected locale.
            Resources.UpdateConfiguration(conf, Resources.DisplayMetrics);

            SetContentView(Resource.Layout.frmHandlingInstructions);
            
            // avoid recreation
            if (bundle != null && Application.pxlDataEntries != null)
            {
                // For example, if the live keys are {X, Y} and the bundle holds X and Y, both
                // entries are replaced by the bundle's saved objects. If the bundle holds only Y,
                // the result is {Y}.
                Dictionary<String, DataEntry> pxlDataentries = new Dictionary<string, DataEntry>();

                foreach (KeyValuePair<String, DataEntry> pair in Application.pxlDataEntries)
                {
                    if (bundle.ContainsKey(pair.Key))
                    {
                      
                        Java.IO.ISerializable obj = bundle.GetSerializable(pair.Key);
                        // The bundle returns a Java serializable object, which is cast back to
                        // DataEntry. Any other type stored under the same key would throw
                        // InvalidCastException.
                        DataEntry d = (DataEntry)bundle.GetSerializable(pair.Key);
                        pxlDataentries.Add(pair.Key, d);
                    }
                }
                // Reassigning the field, rather than editing the existing dictionary, leaves any
                // earlier reference to the old dictionary unchanged.
                Application.pxlDataEntries = pxlDataentries;
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            if (Application.pxlDataEntries != null)
            {                
                foreach (KeyValuePair<String, DataEntry> pair in Application.pxlDataEntries)
                {                   
                    // Each entry goes in under its own key, so the bundle must not already use
                    // those keys for other values.
                    outState.PutSerializable(pair.Key, pair.Value);
                }
            }
            // The framework's view state is added to the same bundle after the entries.
            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            System.Console.WriteLine("OnRestoreInstance reached");
            // The base call runs first so that view state is restored before the shared dictionary
            // is rebuilt.
            base.OnRestoreInstanceState(savedInstanceState);
            if (Application.pxlDataEntries != null)
            {
                Dictionary<String, DataEntry> pxlDataentries = new Dictionary<string, DataEntry>();
                foreach (KeyValuePair<String, DataEntry> pair in Application.pxlDataEntries)
                {
                    // If the live dictionary is null, nothing is read, even if the bundle holds
                    // saved entries.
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
