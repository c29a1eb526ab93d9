/*
 * Shows a portrait screen with the activityReg layout, linked through LinkedPIForm to frmInfo, and
 * keeps the pxlDataEntries map across activity recreation. OnSaveInstanceState writes every map
 * entry into the outgoing Bundle under its own key. OnCreateEL and OnRestoreInstanceState then
 * rebuild the map from that Bundle and keep only the keys the Bundle still holds. pxlDataEntries
 * is not declared here, so the map it names is state shared with code outside this class.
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
using BaseLib;
using GUILayer.Controls;
using ZXing.Mobile;
using GUILayer;
using ZXing;

namespace AndroidGUI
{
    [Activity(WindowSoftInputMode = SoftInput.AdjustResize, ScreenOrientation = ScreenOrientation.Portrait)]
    [LinkedPIForm(PIForm = typeof(frmInfo))]
    public class Activity5 : PIActivity
    {
        protected override void OnCreateEL(Bundle bundle)
        {
            // The locale is set from pAppLanguage before the layout is inflated, so that resources
            // in the layout resolve to the app's language rather than the device's.
            Configuration config = new Configuration(this.Resources.Configuration);
            config.Locale = new Locale(pAppLanguage);
            this.Resources.UpdateConfiguration(config, this.Resources.DisplayMetrics);

            SetContentView(Resource.Layout.activityReg);
            // On a first launch the bundle is null and the map is left as it is; nothing is
            // restored when no map exists.
            if (bundle != null && pxlDataEntries != null)
            {
                // A new dictionary is filled because changing a Dictionary while enumerating it
                // throws. Keys missing from the bundle are dropped: a map with keys a and b, where
                // only a was saved, becomes a map holding just a.
                Dictionary<string, DataEntry> pxlBundleDataEntries = new Dictionary<string, DataEntry>();

                foreach (KeyValuePair<string, DataEntry> data in pxlDataEntries)
                {
                    if (bundle.ContainsKey(data.Key))
                    {
                        bundle.GetSerializable(data.Key);
                        // This throws InvalidCastException if the object stored under this key is
                        // not a DataEntry.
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
                // if in main activity, add all of the form elements into the bundle so that it is available between screen orientation changes
                foreach (KeyValuePair<string, DataEntry> data in pxlDataEntries)
                {
                    // Each value must be serializable to go into the Bundle. The map's own keys
                    // are reused so that the restore code can look them up again.
                    outState.PutSerializable(data.Key, data.Value);
                }
            }

            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            Console.WriteLine("OnRestoreInstance reached");

            // restore elements
            base.OnRestoreInstanceState(savedInstanceState);

            // Android passes a non-null bundle to this callback, so no null check is made. The
            // same key filter runs again on the map that OnCreateEL may already have rebuilt.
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
