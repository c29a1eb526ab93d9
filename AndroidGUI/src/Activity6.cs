/*
 * Shows the portrait activityFrmSignature screen linked to frmSignature, keeps the pxlDataEntries
 * map across recreation and tracks whether the soft keyboard is open. After the layout is set,
 * OnCreateEL finds root_layout and registers this activity as its listener, so the layout's
 * callback reaches onSoftKeyboardShown, which stores the state in pbKeyboardIsOpen.
 * OnSaveInstanceState writes each map entry into the Bundle under its key. OnCreateEL and
 * OnRestoreInstanceState rebuild the map from that Bundle and drop any key it lacks. Neither field
 * is declared here, so both hold state shared beyond this class.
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
using GUILayer.Controls;

namespace AndroidGUI
{
    [Activity(WindowSoftInputMode = SoftInput.AdjustResize, ScreenOrientation = ScreenOrientation.Portrait)]
    [LinkedPIForm(PIForm = typeof(DalsaTor.frmSignature))]
    public class Activity6 : PIActivity, LinearLayoutThatDetectsSoftKeyboard.Listener
    {
        // -------------------------------------------------------------------
        // Method:      OnCreateEL
        // Description: Locale before doing anything. Then perform bundle.
        // Parameters:  Bundle - app bundle.
        // -------------------------------------------------------------------
        protected override void OnCreateEL(Bundle bundle)
        {
            // The locale is applied before SetContentView so that the inflated layout picks up
            // strings in pAppLanguage.
            Configuration config = new Configuration(this.Resources.Configuration);
            config.Locale = new Locale(pAppLanguage);
            this.Resources.UpdateConfiguration(config, this.Resources.DisplayMetrics);

            SetContentView(Resource.Layout.activityFrmSignature);

            // This only works after SetContentView: it takes the first child of the window's
            // content frame and searches it for root_layout. The cast fails if that view is
            // another type, and a null result makes setListener throw.
            LinearLayoutThatDetectsSoftKeyboard root_layout = (LinearLayoutThatDetectsSoftKeyboard)((ViewGroup)FindViewById(Android.Resource.Id.Content)).GetChildAt(0).FindViewById(Resource.Id.root_layout);

            root_layout.setListener(this);

            // This step is skipped on a fresh start with a null bundle, or when there is no map to
            // filter.
            if (bundle != null && pxlDataEntries != null)
            {
                // A separate dictionary avoids modifying the one being enumerated. Entries whose
                // key is absent from the bundle are removed, so keys x and y with only y saved
                // leave a map holding y alone.
                Dictionary<string, DataEntry> pxlBundleDataEntries = new Dictionary<string, DataEntry>();

                foreach (KeyValuePair<string, DataEntry> data in pxlDataEntries)
                {
                    if (bundle.ContainsKey(data.Key))
                    {
                        bundle.GetSerializable(data.Key);
                        // This throws InvalidCastException if the stored value is not a DataEntry.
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
                    // Each DataEntry is stored under the same key the restore paths later use to
                    // read it back.
                    outState.PutSerializable(data.Key, data.Value);
                }
            }

            // The base call adds the view hierarchy's own state to the same bundle.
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

            // Android supplies a non-null bundle here. The filter from OnCreateEL is applied once
            // more to the current map.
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

        // ----------------------------------------------
        // Event: onSoftKeyboardShown
        // Description: Notifies system that keyboard is open.
        // Parameters: isShowing - keyboard status
        // ----------------------------------------------
        public void onSoftKeyboardShown(Boolean isShowing)
        {
            // Each callback overwrites the flag, so the most recently reported state wins.
            pbKeyboardIsOpen = isShowing;
        }
    }
}
