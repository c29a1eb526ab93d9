/*
 * Shows the DalsaTor.frmMainMenuWithOverlay form as a portrait Android screen. It applies the
 * app's chosen language before inflating the layout. It also carries the shared
 * Application.pxlDataEntries dictionary across activity recreation. OnSaveInstanceState writes
 * each entry into the bundle under its own key. OnCreateEL and OnRestoreInstanceState then read
 * those entries back and replace the live dictionary with a new one.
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
    /// The screen is locked to portrait, so turning the device does not switch this activity's
    /// layout orientation.
    /// </summary>
    [Activity(  ScreenOrientation = ScreenOrientation.Portrait)]
    [GUILayer.LinkedPIForm(PIForm = typeof(DalsaTor.frmMainMenuWithOverlay))]
	public class Activity1 : GUILayer.PIActivity
    {
        protected override void OnCreateEL(Bundle bundle)
        {
            // set language
            Android.Content.Res.Configuration conf = new Android.Content.Res.Configuration(Resources.Configuration);
            conf.Locale = new Java.Util.Locale(Application.pAppLanguage);
            // The locale has to be applied before SetContentView so that the inflated layout
            // resolves its strings in that language.
            Resources.UpdateConfiguration(conf, Resources.DisplayMetrics);
            SetContentView(Resource.Layout.MainMenuWithOverlay);        
            // avoid recreation
            if (bundle != null && Application.pxlDataEntries != null)
            {
                // Keys are taken from the live dictionary, not the bundle. For example, if the
                // live keys are {A, B} and the bundle holds only A, the result is {A, read from
                // the bundle}, and B is dropped.
                Dictionary<String, DataEntry> pxlDataentries = new Dictionary<string, DataEntry>();
                foreach (KeyValuePair<String, DataEntry> pair in Application.pxlDataEntries)
                {
                    if (bundle.ContainsKey(pair.Key))
                    {
                      
                        Java.IO.ISerializable obj = bundle.GetSerializable(pair.Key);
                        // The cast succeeds because OnSaveInstanceState stored a DataEntry under
                        // this key. Any other object type would throw InvalidCastException here.
                        DataEntry d = (DataEntry)bundle.GetSerializable(pair.Key);
                        pxlDataentries.Add(pair.Key, d);
                    }
                }
                // A new dictionary is assigned rather than the old one being changed, so any code
                // still holding the previous dictionary keeps its old contents.
                Application.pxlDataEntries = pxlDataentries;
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            if (Application.pxlDataEntries != null)
            {                
                foreach (KeyValuePair<String, DataEntry> pair in Application.pxlDataEntries)
                {                   
                    // Each entry's own key becomes its bundle key, which is how both restore paths
                    // find it again.
                    outState.PutSerializable(pair.Key, pair.Value);
                }
            }
            // The base call then adds the framework's own view state to the same bundle.
            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            // Android calls this only when saved state exists, so savedInstanceState is not null
            // here.
            base.OnRestoreInstanceState(savedInstanceState);
            if (Application.pxlDataEntries != null)
            {
                Dictionary<String, DataEntry> pxlDataentries = new Dictionary<string, DataEntry>();
                foreach (KeyValuePair<String, DataEntry> pair in Application.pxlDataEntries)
                {
                    // This uses the same filtering as OnCreateEL, so the result keeps only keys
                    // found in both the live dictionary and the bundle.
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
