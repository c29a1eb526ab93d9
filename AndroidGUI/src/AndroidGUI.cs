/*
 * Defines the app's screens as Android activities. Each is portrait-only and paired with a form
 * type through LinkedPIForm, and ActivitySplash is the launcher entry point. Every activity except
 * the splash first switches the Resources locale to Application.pAppLanguage and only then
 * inflates its layout, so the views get text in the app language. Those activities also copy the
 * shared static Application.pxlDataEntries dictionary into the saved-state bundle. When recreated,
 * they rebuild that dictionary from the bundle, keeping only the keys it still holds. Because the
 * dictionary is static, a restore in any one activity replaces the dictionary that all of them
 * see.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;

using GUILayer.Controls;
using GUILayer;
using Android.Content.Res;
using Android.Preferences;
using Java.Util;
using System.Runtime.CompilerServices;
using Android.Net;
using Android.Graphics;
using Android.Provider;
using Android.Database;
using Android.Graphics.Drawables;
using Android.Locations;
using Android.Speech.Tts;
using Android.Telephony;
using Android.Media;
using Android.Hardware;
using Java.Interop;

namespace AndroidGUI
{
    #region symbols available in namespace AndroidGUI (these symbols can reference symbols outside of this namespace)
	
	// class ActivitySplash : PIActivity, LinearLayoutThatDetectsSoftKeyboard.Listener
	// class ActivityLogin : PIActivity, LinearLayoutThatDetectsSoftKeyboard.Listener
	// class ActivityfrmTour : PIActivity
	// class ActivityfrmDriverMap : PIActivity
	// class ActivityfrmSignaturePhoto : PIActivity
	// class ActivityfrmGallery : PIActivity
	// class ActivityfrmDmgImagesPreview : PIActivity
	// class ActivityfrmSpecialObvovio : PIActivity
	// class ActivityfrmShipmentBarcodeScan : PIActivity
	// class ActivityfrmShipmentSpecialPicture : PIActivity
	// class ActivityfrmShipmentStatusPicture : PIActivity
	
    #endregion

    [Activity(Label = "MOBILE TRACK", MainLauncher = true, Icon = "@drawable/iconmt1", Theme = "@android:style/Theme.NoTitleBar", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    [LinkedPIForm(PIForm = typeof(DalsaTor.frmSplashScreen))]
    public class ActivitySplash : PIActivity, LinearLayoutThatDetectsSoftKeyboard.Listener
    {

        /// <summary>
        /// Records the first launch in the default shared preferences and shows the splash layout.
        /// Unlike the other activities, it sets no locale and saves no dictionary state.
        /// </summary>
        protected override void OnCreateEL(Bundle bundle)
        {

            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            // A missing key reads as true, so this branch runs on the first launch only; once
            // false is committed, later launches skip it.
            if (prefs.GetBoolean("FIRSTRUN", true) == true)
            {
                ISharedPreferencesEditor editor = prefs.Edit();
                // Commit writes synchronously, so the flag is stored before the layout is
                // inflated; its boolean result is not checked.
                editor.PutBoolean("FIRSTRUN", false);
                editor.Commit();
            }
			// The splash layout is inflated with whatever locale the device already has, because
			// no configuration change is made here.
			SetContentView(Resource.Layout.frmSplashScreen);
        }

        /// <summary>
        /// This listener callback has an empty body, so keyboard show or hide events cause no
        /// action on the splash screen.
        /// </summary>
        public void onSoftKeyboardShown(bool isShowing)
        {
        }
    }

    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    [LinkedPIForm(PIForm = typeof(DalsaTor.frmLoginScreen))]
    public class ActivityLogin : PIActivity, LinearLayoutThatDetectsSoftKeyboard.Listener
    {
        /// <summary>
        /// The locale is applied first, so the inflated layout already uses the chosen language;
        /// the content view must be set before the listener lookup, which searches the inflated
        /// layout.
        /// </summary>
        protected override void OnCreateEL(Bundle bundle)
        {
            // Copies the current configuration instead of editing Resources.Configuration in
            // place, then changes only its Locale, built from the language code in pAppLanguage.
            Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(Resources.Configuration);
            configuration.Locale = new Locale(DalsaTor.Application.pAppLanguage);
            // UpdateConfiguration applies the copy to this activity's Resources with the current
            // display metrics, so later string lookups and layout inflation resolve against the
            // chosen locale.
            Resources.UpdateConfiguration(configuration, Resources.DisplayMetrics);

            SetContentView(Resource.Layout.frmLoginScreen);
            // Sets LANG to "C" in this process's environment once the layout exists. The next line
            // reaches the first child of the window's content frame and finds
            // activitymainRelativeLayout inside it. It casts that view to
            // LinearLayoutThatDetectsSoftKeyboard, so the layout must declare that type or the
            // cast throws.
            System.Environment.SetEnvironmentVariable("LANG", "C");
            (((LinearLayoutThatDetectsSoftKeyboard)(((ViewGroup)FindViewById(Android.Resource.Id.Content)).GetChildAt(0)).FindViewById(Resource.Id.activitymainRelativeLayout))).setListener(this);
            
            // Restore dictionary from instanceState bundle 
            if (bundle != null && DalsaTor.Application.pxlDataEntries != null)
            {
                // Builds a fresh dictionary rather than changing the one being enumerated, since
                // modifying a Dictionary during foreach invalidates the enumerator.
                Dictionary<string, DataEntry> tmp = new Dictionary<string, DataEntry>();
                DataEntry x;
                // Walks the keys currently in memory, not the keys in the bundle. Example: memory
                // holds A, B and C, and the bundle holds A, C and D; the result is A and C with
                // the bundle's values, B is dropped and D is ignored.
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries) {
                    if(bundle.ContainsKey(entry.Key)) {
                        bundle.GetSerializable(entry.Key);
                        // The cast expects the bundle value under this key to be the DataEntry
                        // that OnSaveInstanceState stored there; any other type makes the cast
                        // throw.
                        x = (DataEntry)bundle.GetSerializable(entry.Key);
                        // Keys come from an existing dictionary, so they are unique and Add never
                        // meets a duplicate.
                        tmp.Add(entry.Key, x);
                    }
                }
                // The rebuilt dictionary replaces the shared one. If the bundle held none of its
                // keys, a non-empty dictionary becomes empty.
                DalsaTor.Application.pxlDataEntries = tmp;
                
            }

        }


        /// <summary>
        /// Puts each entry into outState under its own dictionary key, so these keys sit in the
        /// same bundle as the base class's state.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {

            // Save dictionary to Bundle
            if (DalsaTor.Application.pxlDataEntries!=null)
            {
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {
                    // PutSerializable takes DataEntry as a Java serializable object; the
                    // dictionary key doubles as the bundle key, which is how both restore paths
                    // find the value again.
                    outState.PutSerializable(entry.Key, entry.Value);
                }           
            }
            // The base call runs after the entries are written; it adds the view hierarchy state
            // to the same bundle.
            base.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// Android passes this method the same saved bundle it gave the creation path. The second
        /// rebuild therefore filters an already filtered dictionary and leaves the key set
        /// unchanged.
        /// </summary>
        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {

            // Writes a trace line to the console whenever a restore begins.
            Console.WriteLine("OnRestoreInstance reached");
            // Restore the dictionary from the instance state bundle

            base.OnRestoreInstanceState(savedInstanceState);
            // A null dictionary stays null: the bundle's entries alone never recreate it.
            if (DalsaTor.Application.pxlDataEntries != null)
            {
                Dictionary<string, DataEntry> tmp = new Dictionary<string, DataEntry>();
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {
                    // Keys missing from the bundle are skipped and so vanish from the rebuilt
                    // dictionary.
                    if (savedInstanceState.ContainsKey(entry.Key))
                    {
                        tmp.Add(entry.Key, (DataEntry)savedInstanceState.GetSerializable(entry.Key));
                    }
                }
                // Replaces the shared dictionary with the filtered copy holding the bundle's
                // values.
                DalsaTor.Application.pxlDataEntries = tmp;
            }

        }


        protected override void OnPause()
        {
            
            // Only forwards to the base class; the login screen has no pause work of its own.
            base.OnPause();
            

        }

        protected override void OnResume()
        {

            // Only forwards to the base class; nothing is refreshed on resume.
            base.OnResume();
            
        }

        /// <summary>
        /// Called through the listener registered in OnCreateEL; with an empty body, keyboard
        /// visibility changes have no effect on the login screen.
        /// </summary>
        public void onSoftKeyboardShown(bool isShowing)
        {
        }

    }


    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    [LinkedPIForm(PIForm = typeof(DalsaTor.frmTour))]
    public class ActivityfrmTour : PIActivity
    {

        /// <summary>
        /// Applies the app language, inflates the tour layout, and, when a saved bundle is present,
        /// rebuilds the shared dictionary from it.
        /// </summary>
        protected override void OnCreateEL(Bundle bundle)
        {

            Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(Resources.Configuration);
            // The locale is read from pAppLanguage each time this activity is created, so the
            // current value at creation decides the screen's language.
            configuration.Locale = new Locale(DalsaTor.Application.pAppLanguage);
            Resources.UpdateConfiguration(configuration, Resources.DisplayMetrics);
        
            // Inflation must follow UpdateConfiguration; inflating first would build the views
            // with strings from the previous locale.
            SetContentView(Resource.Layout.frmTour);

            // Restore dictionary from instanceState bundle
            if (bundle != null && DalsaTor.Application.pxlDataEntries != null)
            {
                // Keeps only keys found both in memory and in the bundle, each carrying the
                // bundle's value; see the login screen's example.
                Dictionary<string, DataEntry> tmp = new Dictionary<string, DataEntry>();
                DataEntry x;
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {
                    if (bundle.ContainsKey(entry.Key))
                    {
                        bundle.GetSerializable(entry.Key);
                        x = (DataEntry)bundle.GetSerializable(entry.Key);
                        tmp.Add(entry.Key, x);
                    }
                }
                // Replaces the shared dictionary; a bundle without any current keys leaves it
                // empty.
                DalsaTor.Application.pxlDataEntries = tmp;

            }

        }
        
        /// <summary>
        /// Writes every in-memory entry into outState before the base class adds its own state; a
        /// null dictionary saves nothing.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {

            // Save dictionary to Bundle
            if (DalsaTor.Application.pxlDataEntries != null)
            {
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {
                    outState.PutSerializable(entry.Key, entry.Value);
                }
            }
            base.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// Runs the same filtered rebuild over the restored bundle, after the base class has
        /// restored the view state.
        /// </summary>
        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            // Restore the dictionary from the instance state bundle
            
            base.OnRestoreInstanceState(savedInstanceState);
            // Skipped when the dictionary is null, so a bundle cannot bring back a dictionary that
            // no longer exists.
            if (DalsaTor.Application.pxlDataEntries != null)
            {
                Dictionary<string, DataEntry> tmp = new Dictionary<string, DataEntry>();
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {
                    if (savedInstanceState.ContainsKey(entry.Key))
                    {
                        tmp.Add(entry.Key, (DataEntry)savedInstanceState.GetSerializable(entry.Key));
                    }
                }
                // The filtered copy becomes the shared dictionary for every activity.
                DalsaTor.Application.pxlDataEntries = tmp;
            }
        }
    }

    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    [LinkedPIForm(PIForm = typeof(DalsaTor.frmDriverMap))]
    public class ActivityfrmDriverMap : PIActivity
    {

        /// <summary>
        /// Localizes the resources, shows the driver map layout, and restores the shared dictionary
        /// from a non-null bundle.
        /// </summary>
        protected override void OnCreateEL(Bundle bundle)
        {

            Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(Resources.Configuration);
            configuration.Locale = new Locale(DalsaTor.Application.pAppLanguage);
            // Changing the configuration before SetContentView is what lets the map screen's
            // inflated text follow pAppLanguage.
            Resources.UpdateConfiguration(configuration, Resources.DisplayMetrics);

            SetContentView(Resource.Layout.frmDriverMap);

            // Restore dictionary from instanceState bundle
            if (bundle != null && DalsaTor.Application.pxlDataEntries != null)
            {
                // A new dictionary is filled while the old one is enumerated; it is assigned back
                // only after the loop ends.
                Dictionary<string, DataEntry> tmp = new Dictionary<string, DataEntry>();
                DataEntry x;
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {
                    // Entries whose keys were not saved are left out of the result rather than
                    // kept with their in-memory values.
                    if (bundle.ContainsKey(entry.Key))
                    {
                        bundle.GetSerializable(entry.Key);
                        x = (DataEntry)bundle.GetSerializable(entry.Key);
                        tmp.Add(entry.Key, x);
                    }
                }
                // From here on every screen reads this rebuilt dictionary.
                DalsaTor.Application.pxlDataEntries = tmp;

            }

        }

        /// <summary>
        /// Copies the shared dictionary into the bundle key by key, so the restore paths can
        /// rebuild it after recreation.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {

            // Save dictionary to Bundle
            if (DalsaTor.Application.pxlDataEntries != null)
            {
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {
                    outState.PutSerializable(entry.Key, entry.Value);
                }
            }
            // Base state is saved after the dictionary entries, in the same bundle.
            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            // Restore the dictionary from the instance state bundle

            base.OnRestoreInstanceState(savedInstanceState);
            // Null check: with no dictionary there are no keys to look up, so the bundle is not
            // read.
            if (DalsaTor.Application.pxlDataEntries != null)
            {
                Dictionary<string, DataEntry> tmp = new Dictionary<string, DataEntry>();
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {
                    if (savedInstanceState.ContainsKey(entry.Key))
                    {
                        // The value read back replaces the in-memory one for each surviving key.
                        tmp.Add(entry.Key, (DataEntry)savedInstanceState.GetSerializable(entry.Key));
                    }
                }
                DalsaTor.Application.pxlDataEntries = tmp;
            }
        }
    }

    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    [LinkedPIForm(PIForm = typeof(DalsaTor.frmSignaturePhoto))]
    public class ActivityfrmSignaturePhoto : PIActivity
    {

        /// <summary>
        /// Localizes, inflates the signature photo layout, then rebuilds the shared dictionary if a
        /// saved bundle arrived.
        /// </summary>
        protected override void OnCreateEL(Bundle bundle)
        {

            Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(Resources.Configuration);
            configuration.Locale = new Locale(DalsaTor.Application.pAppLanguage);
            // The locale is applied to this activity's Resources only through UpdateConfiguration;
            // the device's system setting is not touched by this code.
            Resources.UpdateConfiguration(configuration, Resources.DisplayMetrics);

            SetContentView(Resource.Layout.frmSignaturePhoto);

            // Restore dictionary from instanceState bundle
            if (bundle != null && DalsaTor.Application.pxlDataEntries != null)
            {
                // Filtering against the in-memory keys means only entries the app still tracks are
                // restored.
                Dictionary<string, DataEntry> tmp = new Dictionary<string, DataEntry>();
                DataEntry x;
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {
                    if (bundle.ContainsKey(entry.Key))
                    {
                        bundle.GetSerializable(entry.Key);
                        x = (DataEntry)bundle.GetSerializable(entry.Key);
                        tmp.Add(entry.Key, x);
                    }
                }
                // An empty result replaces the shared dictionary when none of its keys were saved.
                DalsaTor.Application.pxlDataEntries = tmp;

            }

        }


        /// <summary>
        /// One bundle entry is written per dictionary entry; the dictionary's key strings name
        /// them.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {

            // Save dictionary to Bundle
            if (DalsaTor.Application.pxlDataEntries != null)
            {
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {

                    outState.PutSerializable(entry.Key, entry.Value);

                }
            }
            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {

            // Logs the start of restoration before delegating to the base class.
            Console.WriteLine("OnRestoreInstance reached");
            // Restore the dictionary from the instance state bundle

            base.OnRestoreInstanceState(savedInstanceState);
            // As in the creation path, a null dictionary skips restoration entirely.
            if (DalsaTor.Application.pxlDataEntries != null)
            {
                Dictionary<string, DataEntry> tmp = new Dictionary<string, DataEntry>();
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {
                    if (savedInstanceState.ContainsKey(entry.Key))
                    {
                        tmp.Add(entry.Key, (DataEntry)savedInstanceState.GetSerializable(entry.Key));

                    }
                }
                // The rebuilt dictionary is shared by every activity in this file.
                DalsaTor.Application.pxlDataEntries = tmp;
            }
        }

    }

    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    [LinkedPIForm(PIForm = typeof(DalsaTor.frmGallery))]
    public class ActivityfrmGallery : PIActivity
    {

        /// <summary>
        /// Localizes, then inflates frmLoadFromGallery as the gallery screen's layout, and restores
        /// the shared dictionary from a non-null bundle.
        /// </summary>
        protected override void OnCreateEL(Bundle bundle)
        {

            Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(Resources.Configuration);
            configuration.Locale = new Locale(DalsaTor.Application.pAppLanguage);
            // Must run before SetContentView, so the gallery layout is inflated with the app
            // language.
            Resources.UpdateConfiguration(configuration, Resources.DisplayMetrics);

            SetContentView(Resource.Layout.frmLoadFromGallery);

            // Restore dictionary from instanceState bundle
            if (bundle != null && DalsaTor.Application.pxlDataEntries != null)
            {
                // A separate dictionary is collected so that the shared one is not changed while
                // it is being enumerated.
                Dictionary<string, DataEntry> tmp = new Dictionary<string, DataEntry>();
                DataEntry x;
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {
                    if (bundle.ContainsKey(entry.Key))
                    {
                        bundle.GetSerializable(entry.Key);
                        x = (DataEntry)bundle.GetSerializable(entry.Key);
                        tmp.Add(entry.Key, x);
                    }
                }
                // Only keys present both in memory and in the bundle remain after this assignment.
                DalsaTor.Application.pxlDataEntries = tmp;

            }

        }


        /// <summary>
        /// Saves every entry of the shared dictionary, whichever screen created it, into this
        /// activity's bundle.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {

            // Save dictionary to Bundle
            if (DalsaTor.Application.pxlDataEntries != null)
            {
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {

                    outState.PutSerializable(entry.Key, entry.Value);

                }
            }
            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {

            Console.WriteLine("OnRestoreInstance reached");
            // Restore the dictionary from the instance state bundle

            base.OnRestoreInstanceState(savedInstanceState);
            // Null dictionary: nothing to filter against, so no entries are read from the bundle.
            if (DalsaTor.Application.pxlDataEntries != null)
            {
                Dictionary<string, DataEntry> tmp = new Dictionary<string, DataEntry>();
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {
                    if (savedInstanceState.ContainsKey(entry.Key))
                    {
                        tmp.Add(entry.Key, (DataEntry)savedInstanceState.GetSerializable(entry.Key));

                    }
                }
                // Replaces the shared dictionary with values taken from the bundle.
                DalsaTor.Application.pxlDataEntries = tmp;
            }
        }

    }

    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    [LinkedPIForm(PIForm = typeof(DalsaTor.frmDmgImagesPreview))]
    public class ActivityfrmDmgImagesPreview : PIActivity
    {

        /// <summary>
        /// Localizes, inflates the damage image preview layout, and rebuilds the shared dictionary
        /// when recreated.
        /// </summary>
        protected override void OnCreateEL(Bundle bundle)
        {

            Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(Resources.Configuration);
            configuration.Locale = new Locale(DalsaTor.Application.pAppLanguage);
            // Applies the locale built from pAppLanguage before any view is inflated.
            Resources.UpdateConfiguration(configuration, Resources.DisplayMetrics);

            SetContentView(Resource.Layout.frmDmgImagesPreview);

            // Restore dictionary from instanceState bundle
            if (bundle != null && DalsaTor.Application.pxlDataEntries != null)
            {
                // Keys absent from the bundle are dropped; keys present carry the bundle's value.
                Dictionary<string, DataEntry> tmp = new Dictionary<string, DataEntry>();
                DataEntry x;
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {
                    if (bundle.ContainsKey(entry.Key))
                    {
                        bundle.GetSerializable(entry.Key);
                        x = (DataEntry)bundle.GetSerializable(entry.Key);
                        tmp.Add(entry.Key, x);
                    }
                }
                // The filtered copy becomes the shared dictionary.
                DalsaTor.Application.pxlDataEntries = tmp;

            }

        }


        /// <summary>
        /// Copies each entry into outState, then lets the base class save the view state.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {

            // Save dictionary to Bundle
            if (DalsaTor.Application.pxlDataEntries != null)
            {
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {

                    outState.PutSerializable(entry.Key, entry.Value);

                }
            }
            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {

            Console.WriteLine("OnRestoreInstance reached");
            // Restore the dictionary from the instance state bundle

            base.OnRestoreInstanceState(savedInstanceState);
            // Rebuilds again from the restored bundle; with unchanged keys, the result equals the
            // one from OnCreateEL.
            if (DalsaTor.Application.pxlDataEntries != null)
            {
                Dictionary<string, DataEntry> tmp = new Dictionary<string, DataEntry>();
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {
                    if (savedInstanceState.ContainsKey(entry.Key))
                    {
                        tmp.Add(entry.Key, (DataEntry)savedInstanceState.GetSerializable(entry.Key));

                    }
                }
                // Assignment makes the bundle's values the current shared state.
                DalsaTor.Application.pxlDataEntries = tmp;
            }
        }

    }

    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    [LinkedPIForm(PIForm = typeof(DalsaTor.frmSpecialObvovio))]
    public class ActivityfrmSpecialObvovio : PIActivity
    {

        /// <summary>
        /// The locale is applied before inflating frmSpecialObvovio.
        /// </summary>
        protected override void OnCreateEL(Bundle bundle)
        {

            Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(Resources.Configuration);
            configuration.Locale = new Locale(DalsaTor.Application.pAppLanguage);
            Resources.UpdateConfiguration(configuration, Resources.DisplayMetrics);

            // Inflated only after UpdateConfiguration, so the layout's strings resolve in the app
            // language.
            SetContentView(Resource.Layout.frmSpecialObvovio);

            // Restore dictionary from instanceState bundle
            if (bundle != null && DalsaTor.Application.pxlDataEntries != null)
            {
                // Fresh dictionary: adding to the enumerated one inside the loop would throw.
                Dictionary<string, DataEntry> tmp = new Dictionary<string, DataEntry>();
                DataEntry x;
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {
                    if (bundle.ContainsKey(entry.Key))
                    {
                        bundle.GetSerializable(entry.Key);
                        x = (DataEntry)bundle.GetSerializable(entry.Key);
                        tmp.Add(entry.Key, x);
                    }
                }
                // Replaces the shared dictionary, possibly with an empty one if no keys were
                // saved.
                DalsaTor.Application.pxlDataEntries = tmp;

            }

        }


        /// <summary>
        /// Each dictionary key becomes a bundle key holding that entry's DataEntry.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {

            // Save dictionary to Bundle
            if (DalsaTor.Application.pxlDataEntries != null)
            {
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {

                    outState.PutSerializable(entry.Key, entry.Value);

                }
            }
            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {

            Console.WriteLine("OnRestoreInstance reached");
            // Restore the dictionary from the instance state bundle

            base.OnRestoreInstanceState(savedInstanceState);
            // Without a dictionary the restore does nothing, even if the bundle holds entries.
            if (DalsaTor.Application.pxlDataEntries != null)
            {
                Dictionary<string, DataEntry> tmp = new Dictionary<string, DataEntry>();
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {
                    if (savedInstanceState.ContainsKey(entry.Key))
                    {
                        tmp.Add(entry.Key, (DataEntry)savedInstanceState.GetSerializable(entry.Key));

                    }
                }
                // The result, filtered by key, replaces the shared dictionary.
                DalsaTor.Application.pxlDataEntries = tmp;
            }
        }

    }

    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    [LinkedPIForm(PIForm = typeof(DalsaTor.frmShipmentBarcodeScan))]
    public class ActivityfrmShipmentBarcodeScan : PIActivity
    {

        /// <summary>
        /// Localizes, shows the shipment barcode scan layout, and restores the shared dictionary
        /// from a non-null bundle.
        /// </summary>
        protected override void OnCreateEL(Bundle bundle)
        {

            Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(Resources.Configuration);
            configuration.Locale = new Locale(DalsaTor.Application.pAppLanguage);
            // The updated configuration governs resource lookups for this activity from this point
            // on.
            Resources.UpdateConfiguration(configuration, Resources.DisplayMetrics);

            SetContentView(Resource.Layout.frmShipmentBarcodeScan);

            // Restore dictionary from instanceState bundle
            if (bundle != null && DalsaTor.Application.pxlDataEntries != null)
            {
                // Result dictionary: only keys found both in memory and in the bundle are copied
                // into it.
                Dictionary<string, DataEntry> tmp = new Dictionary<string, DataEntry>();
                DataEntry x;
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {
                    if (bundle.ContainsKey(entry.Key))
                    {
                        bundle.GetSerializable(entry.Key);
                        x = (DataEntry)bundle.GetSerializable(entry.Key);
                        tmp.Add(entry.Key, x);
                    }
                }
                // Entries missing from the bundle are lost from the shared dictionary here.
                DalsaTor.Application.pxlDataEntries = tmp;

            }

        }


        /// <summary>
        /// Entries are written before the base call, so they are in the bundle when the base class
        /// adds its state.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {

            // Save dictionary to Bundle
            if (DalsaTor.Application.pxlDataEntries != null)
            {
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {

                    outState.PutSerializable(entry.Key, entry.Value);

                }
            }
            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {

            Console.WriteLine("OnRestoreInstance reached");
            // Restore the dictionary from the instance state bundle

            base.OnRestoreInstanceState(savedInstanceState);
            // The null check keeps a missing dictionary missing.
            if (DalsaTor.Application.pxlDataEntries != null)
            {
                Dictionary<string, DataEntry> tmp = new Dictionary<string, DataEntry>();
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {
                    if (savedInstanceState.ContainsKey(entry.Key))
                    {
                        tmp.Add(entry.Key, (DataEntry)savedInstanceState.GetSerializable(entry.Key));

                    }
                }
                // Replaces the shared dictionary with the bundle-backed copy.
                DalsaTor.Application.pxlDataEntries = tmp;
            }
        }

    }

    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    [LinkedPIForm(PIForm = typeof(DalsaTor.frmShipmentSpecialPicture))]
    public class ActivityfrmShipmentSpecialPicture : PIActivity
    {

        /// <summary>
        /// Localizes, inflates the special shipment picture layout, and rebuilds the shared
        /// dictionary on recreation.
        /// </summary>
        protected override void OnCreateEL(Bundle bundle)
        {

            Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(Resources.Configuration);
            configuration.Locale = new Locale(DalsaTor.Application.pAppLanguage);
            // Applied before inflation so that this screen's text follows pAppLanguage.
            Resources.UpdateConfiguration(configuration, Resources.DisplayMetrics);

            SetContentView(Resource.Layout.frmShipmentSpecialPicture);

            // Restore dictionary from instanceState bundle
            if (bundle != null && DalsaTor.Application.pxlDataEntries != null)
            {
                // The same key filter as the other screens: the in-memory keys select which bundle
                // values return.
                Dictionary<string, DataEntry> tmp = new Dictionary<string, DataEntry>();
                DataEntry x;
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {
                    if (bundle.ContainsKey(entry.Key))
                    {
                        bundle.GetSerializable(entry.Key);
                        x = (DataEntry)bundle.GetSerializable(entry.Key);
                        tmp.Add(entry.Key, x);
                    }
                }
                // The shared dictionary now holds only the restored keys.
                DalsaTor.Application.pxlDataEntries = tmp;

            }

        }


        /// <summary>
        /// Saves the whole shared dictionary, entry by entry, under the entries' own keys.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {

            // Save dictionary to Bundle
            if (DalsaTor.Application.pxlDataEntries != null)
            {
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {

                    outState.PutSerializable(entry.Key, entry.Value);

                }
            }
            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {

            Console.WriteLine("OnRestoreInstance reached");
            // Restore the dictionary from the instance state bundle

            base.OnRestoreInstanceState(savedInstanceState);
            // Skipped for a null dictionary; otherwise rebuilt from the restored bundle.
            if (DalsaTor.Application.pxlDataEntries != null)
            {
                Dictionary<string, DataEntry> tmp = new Dictionary<string, DataEntry>();
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {
                    if (savedInstanceState.ContainsKey(entry.Key))
                    {
                        tmp.Add(entry.Key, (DataEntry)savedInstanceState.GetSerializable(entry.Key));

                    }
                }
                // Assigns the filtered copy back as the shared dictionary.
                DalsaTor.Application.pxlDataEntries = tmp;
            }
        }

    }

    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    [LinkedPIForm(PIForm = typeof(DalsaTor.frmShipmentStatusPicture))]
    public class ActivityfrmShipmentStatusPicture : PIActivity
    {

        /// <summary>
        /// Localizes, inflates the shipment status picture layout, and restores the shared
        /// dictionary when a bundle is present.
        /// </summary>
        protected override void OnCreateEL(Bundle bundle)
        {

            Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(Resources.Configuration);
            configuration.Locale = new Locale(DalsaTor.Application.pAppLanguage);
            // Locale change first; the SetContentView that follows uses it.
            Resources.UpdateConfiguration(configuration, Resources.DisplayMetrics);

            SetContentView(Resource.Layout.frmShipmentStatusPicture);

            // Restore dictionary from instanceState bundle
            if (bundle != null && DalsaTor.Application.pxlDataEntries != null)
            {
                // Builds the restored dictionary from keys present both in memory and in the
                // bundle.
                Dictionary<string, DataEntry> tmp = new Dictionary<string, DataEntry>();
                DataEntry x;
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {
                    if (bundle.ContainsKey(entry.Key))
                    {
                        bundle.GetSerializable(entry.Key);
                        x = (DataEntry)bundle.GetSerializable(entry.Key);
                        tmp.Add(entry.Key, x);
                    }
                }
                // Replaces the shared dictionary; keys absent from the bundle are dropped.
                DalsaTor.Application.pxlDataEntries = tmp;

            }

        }


        /// <summary>
        /// Writes each shared entry into the bundle so that this screen's restore can rebuild the
        /// dictionary.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {

            // Save dictionary to Bundle
            if (DalsaTor.Application.pxlDataEntries != null)
            {
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {

                    outState.PutSerializable(entry.Key, entry.Value);

                }
            }
            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {

            Console.WriteLine("OnRestoreInstance reached");
            // Restore the dictionary from the instance state bundle

            base.OnRestoreInstanceState(savedInstanceState);
            // A null dictionary leaves the bundle unread.
            if (DalsaTor.Application.pxlDataEntries != null)
            {
                Dictionary<string, DataEntry> tmp = new Dictionary<string, DataEntry>();
                foreach (KeyValuePair<string, DataEntry> entry in DalsaTor.Application.pxlDataEntries)
                {
                    if (savedInstanceState.ContainsKey(entry.Key))
                    {
                        tmp.Add(entry.Key, (DataEntry)savedInstanceState.GetSerializable(entry.Key));

                    }
                }
                // The rebuilt dictionary becomes the shared state seen by all of these activities.
                DalsaTor.Application.pxlDataEntries = tmp;
            }
        }

    }
}
