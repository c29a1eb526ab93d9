/*
 * Defines a set of portrait-locked Android activities, each paired through LinkedPIForm with one
 * form type and each inflating its own layout. On creation every activity first forces the
 * resource locale to DalsaTor.Application.pAppLanguage, then inflates its layout. When it is
 * recreated, it rebuilds the shared dictionary DalsaTor.Application.pxlDataEntries from the saved
 * bundle. OnSaveInstanceState writes each dictionary entry into the bundle under its own key.
 * OnRestoreInstanceState repeats the bundle-driven rebuild after the base restore, and each
 * rebuild swaps the one dictionary all these activities share. Activity3 also listens for the soft
 * keyboard and records its visibility in DalsaTor.Application.pbKeyboardIsOpen.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Content.PM;
using GUILayer;
using GUILayer.Controls;
using SQLite;
using System.Diagnostics;
using Android.Support.V4.App;
using Java.Util;
using Android.Text;
using Android.Views.InputMethods;
using static Android.Widget.TextView;
using static Android.Views.View;
using Android.Media;
using Android.Webkit;
using DalsaTor;
using DalsaTor.NonGUI;

namespace AndroidGUI
	{
    /// <summary>
    /// Paired with frmUnloadingOrders and the Stammdatenpflege layout; the locale setup and
    /// data-entry round trip below are repeated line for line in every activity in this file, so a
    /// change to that scheme has to be made in each of them.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
	[LinkedPIForm( PIForm = typeof( frmUnloadingOrders ) )]
    public class Activity244 : PIActivity
    {                               
		/// <summary>
		/// A null bundle skips the dictionary rebuild and leaves the shared entries as they are; a
		/// non-null bundle triggers the rebuild after the layout is in place.
		/// </summary>
		protected override void OnCreateEL(Bundle bundle)
		{
			// Copies the current configuration and changes only its locale, built from the
			// language code in pAppLanguage, so density, orientation and other settings stay as
			// they were.
			var configuration = new global::Android.Content.Res.Configuration(Resources.Configuration);
			configuration.Locale = new global::Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			// The locale has to be applied before SetContentView; otherwise the layout would be
			// inflated with the device-locale strings and resources instead of those for the app
			// language.
			Resources.UpdateConfiguration(configuration, Resources.DisplayMetrics);															  
			SetContentView(Resource.Layout.Stammdatenpflege);

			// Both checks are needed: without the bundle check, ContainsKey would be called on
			// null, and without the dictionary check there would be no key set to iterate.
			if (bundle != null && DalsaTor.Application.pxlDataEntries != null)
			{
				// A fresh dictionary, so entries whose key is missing from the bundle are dropped
				// rather than keeping their old value. Example: entries A, B and C with a bundle
				// holding only A and C give a new dictionary of A and C, each holding the value
				// read from the bundle.
				Dictionary<string, DataEntry> dicNewDataEntries = new Dictionary<string, DataEntry>();
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					// The current dictionary supplies the key set; a key that exists only in the
					// bundle is never picked up.
					if (bundle.ContainsKey(kvp.Key))
					{
						// The rebuilt dictionary holds the objects read back from the bundle, not
						// the instances that were in memory before.
						DataEntry b = (DataEntry)bundle.GetSerializable(kvp.Key);
						dicNewDataEntries.Add(kvp.Key, b);
					}
				}
				// Replacing the shared reference affects every activity that reads pxlDataEntries,
				// not only this one.
				DalsaTor.Application.pxlDataEntries = dicNewDataEntries;
			}
		}


        /// <summary>
        /// Writes each entry under its dictionary key, the same key that OnCreateEL and
        /// OnRestoreInstanceState look up later. A null dictionary saves nothing. If the dictionary
        /// is non-null by the time of the rebuild, none of its keys are then found and it becomes
        /// empty.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {
			if (DalsaTor.Application.pxlDataEntries != null)
			{
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					// PutSerializable accepts only Java-serializable objects, so DataEntry has to
					// be one for this call to compile.
					outState.PutSerializable(kvp.Key, kvp.Value);
				}
			}
            // The base call adds the standard activity state, such as the view hierarchy state, to
            // the same bundle.
            base.OnSaveInstanceState(outState); 
        }

        /// <summary>
        /// Android calls this after onStart, and only when saved state exists. It applies the same
        /// key filter as OnCreateEL to whatever dictionary is current at that point. Each matched
        /// value is replaced again with a freshly read copy from the bundle.
        /// </summary>
        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
		{
			System.Console.WriteLine("OnRestoreInstance reached");
            // The base restore brings back the view state from the bundle before the dictionary is
            // replaced.
            base.OnRestoreInstanceState(savedInstanceState);
			if (DalsaTor.Application.pxlDataEntries != null)
			{
				Dictionary<string, DataEntry> dicNewEntries = new Dictionary<string, DataEntry>();
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					// savedInstanceState needs no null check here because Android passes this
					// method a non-null bundle.
					if (savedInstanceState.ContainsKey(kvp.Key))
					{
						dicNewEntries.Add(kvp.Key, (DataEntry)savedInstanceState.GetSerializable(kvp.Key));
					}
				}
				// When none of the current keys are in the bundle, the result is an empty but
				// non-null dictionary, so later null checks on pxlDataEntries still pass.
				DalsaTor.Application.pxlDataEntries = dicNewEntries;
			}

        }
	}

	/// <summary>
	/// Paired with frmMessages and the Messages layout; same lifecycle handling as Activity244.
	/// </summary>
	[Activity(ScreenOrientation = ScreenOrientation.Portrait)]
	[LinkedPIForm(PIForm = typeof(frmMessages))]
	public class ActivityMessages : PIActivity
	{
		protected override void OnCreateEL(Bundle bundle)
		{
			var configuration = new global::Android.Content.Res.Configuration(Resources.Configuration);
			configuration.Locale = new global::Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			Resources.UpdateConfiguration(configuration, Resources.DisplayMetrics);
			SetContentView(Resource.Layout.Messages);

			// Skipped on a first start, so entries prepared before this screen opened are kept as
			// they are.
			if (bundle != null && DalsaTor.Application.pxlDataEntries != null)
			{
				Dictionary<string, DataEntry> dicNewDataEntries = new Dictionary<string, DataEntry>();
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					if (bundle.ContainsKey(kvp.Key))
					{
						// Lookup is by exact key string; a key renamed between save and restore
						// counts as missing and its entry is lost in the rebuild.
						DataEntry b = (DataEntry)bundle.GetSerializable(kvp.Key);
						dicNewDataEntries.Add(kvp.Key, b);
					}
				}
				DalsaTor.Application.pxlDataEntries = dicNewDataEntries;
			}
		}


		protected override void OnSaveInstanceState(Bundle outState)
		{
			if (DalsaTor.Application.pxlDataEntries != null)
			{
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					// An entry added to the dictionary after this method runs is not in the bundle
					// and will be dropped by the next rebuild.
					outState.PutSerializable(kvp.Key, kvp.Value);
				}
			}
			base.OnSaveInstanceState(outState);
		}

		protected override void OnRestoreInstanceState(Bundle savedInstanceState)
		{
			System.Console.WriteLine("OnRestoreInstance reached");
			base.OnRestoreInstanceState(savedInstanceState);
			if (DalsaTor.Application.pxlDataEntries != null)
			{
				Dictionary<string, DataEntry> dicNewEntries = new Dictionary<string, DataEntry>();
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					if (savedInstanceState.ContainsKey(kvp.Key))
					{
						dicNewEntries.Add(kvp.Key, (DataEntry)savedInstanceState.GetSerializable(kvp.Key));
					}
				}
				DalsaTor.Application.pxlDataEntries = dicNewEntries;
			}

		}
	}

	/// <summary>
	/// Paired with frmNewMessage and the NewMessage layout, with the shared locale and data-entry
	/// handling.
	/// </summary>
	[Activity(ScreenOrientation = ScreenOrientation.Portrait)]
	[LinkedPIForm(PIForm = typeof(frmNewMessage))]
	public class ActivitySchlagmichtot : PIActivity
	{
		protected override void OnCreateEL(Bundle bundle)
		{
			var configuration = new global::Android.Content.Res.Configuration(Resources.Configuration);
			configuration.Locale = new global::Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			Resources.UpdateConfiguration(configuration, Resources.DisplayMetrics);
			// Inflated only after UpdateConfiguration, so the NewMessage layout resolves its
			// strings in the app language.
			SetContentView(Resource.Layout.NewMessage);

			if (bundle != null && DalsaTor.Application.pxlDataEntries != null)
			{
				Dictionary<string, DataEntry> dicNewDataEntries = new Dictionary<string, DataEntry>();
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					if (bundle.ContainsKey(kvp.Key))
					{
						DataEntry b = (DataEntry)bundle.GetSerializable(kvp.Key);
						dicNewDataEntries.Add(kvp.Key, b);
					}
				}
				DalsaTor.Application.pxlDataEntries = dicNewDataEntries;
			}
		}


		protected override void OnSaveInstanceState(Bundle outState)
		{
			if (DalsaTor.Application.pxlDataEntries != null)
			{
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					outState.PutSerializable(kvp.Key, kvp.Value);
				}
			}
			base.OnSaveInstanceState(outState);
		}

		protected override void OnRestoreInstanceState(Bundle savedInstanceState)
		{
			System.Console.WriteLine("OnRestoreInstance reached");
			base.OnRestoreInstanceState(savedInstanceState);
			if (DalsaTor.Application.pxlDataEntries != null)
			{
				Dictionary<string, DataEntry> dicNewEntries = new Dictionary<string, DataEntry>();
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					if (savedInstanceState.ContainsKey(kvp.Key))
					{
						// Each matched key is read from the bundle a second time here, so the
						// entries rebuilt in OnCreateEL are replaced by new objects again.
						dicNewEntries.Add(kvp.Key, (DataEntry)savedInstanceState.GetSerializable(kvp.Key));
					}
				}
				DalsaTor.Application.pxlDataEntries = dicNewEntries;
			}

		}
	}

	/// <summary>
	/// Paired with frmScanResult and the ScanResult layout, using the shared scheme.
	/// </summary>
	[Activity(ScreenOrientation = ScreenOrientation.Portrait)]
	[LinkedPIForm(PIForm = typeof(frmScanResult))]
	public class ActivityEgalWas : PIActivity
	{
		protected override void OnCreateEL(Bundle bundle)
		{
			var configuration = new global::Android.Content.Res.Configuration(Resources.Configuration);
			configuration.Locale = new global::Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			Resources.UpdateConfiguration(configuration, Resources.DisplayMetrics);
			SetContentView(Resource.Layout.ScanResult);

			// Rebuilding here, and again in OnRestoreInstanceState, keeps both passes keyed on the
			// same dictionary; the second pass can only find keys the first pass kept.
			if (bundle != null && DalsaTor.Application.pxlDataEntries != null)
			{
				Dictionary<string, DataEntry> dicNewDataEntries = new Dictionary<string, DataEntry>();
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					if (bundle.ContainsKey(kvp.Key))
					{
						DataEntry b = (DataEntry)bundle.GetSerializable(kvp.Key);
						dicNewDataEntries.Add(kvp.Key, b);
					}
				}
				DalsaTor.Application.pxlDataEntries = dicNewDataEntries;
			}
		}


		protected override void OnSaveInstanceState(Bundle outState)
		{
			if (DalsaTor.Application.pxlDataEntries != null)
			{
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					// The value is written even if it is null; the key is still present in the
					// bundle and is restored as null.
					outState.PutSerializable(kvp.Key, kvp.Value);
				}
			}
			base.OnSaveInstanceState(outState);
		}

		protected override void OnRestoreInstanceState(Bundle savedInstanceState)
		{
			System.Console.WriteLine("OnRestoreInstance reached");
			base.OnRestoreInstanceState(savedInstanceState);
			if (DalsaTor.Application.pxlDataEntries != null)
			{
				Dictionary<string, DataEntry> dicNewEntries = new Dictionary<string, DataEntry>();
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					if (savedInstanceState.ContainsKey(kvp.Key))
					{
						dicNewEntries.Add(kvp.Key, (DataEntry)savedInstanceState.GetSerializable(kvp.Key));
					}
				}
				DalsaTor.Application.pxlDataEntries = dicNewEntries;
			}

		}
	}

	/// <summary>
	/// Paired with frmScanResultShortLoading and its ScanResultShortLoading layout, sharing the
	/// same lifecycle handling.
	/// </summary>
	[Activity(ScreenOrientation = ScreenOrientation.Portrait)]
	[LinkedPIForm (PIForm = typeof (frmScanResultShortLoading))]
    public class ActivityfrmScanResultShortLoading : PIActivity
    {
        protected override void OnCreateEL(Bundle bundle)
        {
			var configuration = new global::Android.Content.Res.Configuration(Resources.Configuration);
			configuration.Locale = new global::Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			Resources.UpdateConfiguration(configuration, Resources.DisplayMetrics);							  
            SetContentView(Resource.Layout.ScanResultShortLoading);
			// The restored dictionary is available from the end of OnCreateEL onward.
			if (bundle != null && DalsaTor.Application.pxlDataEntries != null)
			{
				Dictionary<string, DataEntry> dicNewDataEntries = new Dictionary<string, DataEntry>();
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					if (bundle.ContainsKey(kvp.Key))
					{
						DataEntry b = (DataEntry)bundle.GetSerializable(kvp.Key);
						dicNewDataEntries.Add(kvp.Key, b);
					}
				}
				DalsaTor.Application.pxlDataEntries = dicNewDataEntries;
			}
		}


        protected override void OnSaveInstanceState(Bundle outState)
        {
			if (DalsaTor.Application.pxlDataEntries != null)
			{
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					outState.PutSerializable(kvp.Key, kvp.Value);
				}
			}
            base.OnSaveInstanceState(outState); 
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
		{
			// Console trace showing that the restore path ran for this activity.
			System.Console.WriteLine("OnRestoreInstance reached");
            base.OnRestoreInstanceState(savedInstanceState);
			if (DalsaTor.Application.pxlDataEntries != null)
			{
				Dictionary<string, DataEntry> dicNewEntries = new Dictionary<string, DataEntry>();
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					if (savedInstanceState.ContainsKey(kvp.Key))
					{
						dicNewEntries.Add(kvp.Key, (DataEntry)savedInstanceState.GetSerializable(kvp.Key));
					}
				}
				DalsaTor.Application.pxlDataEntries = dicNewEntries;
			}

        }
	}

	/// <summary>
	/// Paired with frmScanResultShort and the ScanResultShort layout, with the same locale and
	/// bundle handling.
	/// </summary>
	[Activity(ScreenOrientation = ScreenOrientation.Portrait)]
	[LinkedPIForm (PIForm = typeof (frmScanResultShort))]
    public class ActivityfrmScanResultShort : PIActivity
    {
        protected override void OnCreateEL(Bundle bundle)
        {
			var configuration = new global::Android.Content.Res.Configuration(Resources.Configuration);
			configuration.Locale = new global::Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			Resources.UpdateConfiguration(configuration, Resources.DisplayMetrics);							  
            SetContentView(Resource.Layout.ScanResultShort);
			if (bundle != null && DalsaTor.Application.pxlDataEntries != null)
			{
				Dictionary<string, DataEntry> dicNewDataEntries = new Dictionary<string, DataEntry>();
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					if (bundle.ContainsKey(kvp.Key))
					{
						DataEntry b = (DataEntry)bundle.GetSerializable(kvp.Key);
						// Add cannot meet a duplicate key here, because the keys come from an
						// existing dictionary into a new empty one.
						dicNewDataEntries.Add(kvp.Key, b);
					}
				}
				DalsaTor.Application.pxlDataEntries = dicNewDataEntries;
			}
		}


        protected override void OnSaveInstanceState(Bundle outState)
        {
			if (DalsaTor.Application.pxlDataEntries != null)
			{
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					outState.PutSerializable(kvp.Key, kvp.Value);
				}
			}
            base.OnSaveInstanceState(outState); 
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
		{
			System.Console.WriteLine("OnRestoreInstance reached");
            base.OnRestoreInstanceState(savedInstanceState);
			if (DalsaTor.Application.pxlDataEntries != null)
			{
				Dictionary<string, DataEntry> dicNewEntries = new Dictionary<string, DataEntry>();
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					if (savedInstanceState.ContainsKey(kvp.Key))
					{
						dicNewEntries.Add(kvp.Key, (DataEntry)savedInstanceState.GetSerializable(kvp.Key));
					}
				}
				// Swaps the shared dictionary for the filtered copy, as the other activities do.
				DalsaTor.Application.pxlDataEntries = dicNewEntries;
			}

        }
	}

	/// <summary>
	/// Paired with frmUnloadingScanResult and the ScanResultUnloading layout, with the same locale
	/// and data-entry handling.
	/// </summary>
	[Activity(ScreenOrientation = ScreenOrientation.Portrait)]
	[LinkedPIForm(PIForm = typeof(frmUnloadingScanResult))]
	public class ActivityEgalWas22 : PIActivity
	{
		protected override void OnCreateEL(Bundle bundle)
		{
			var configuration = new global::Android.Content.Res.Configuration(Resources.Configuration);
			configuration.Locale = new global::Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			Resources.UpdateConfiguration(configuration, Resources.DisplayMetrics);
			SetContentView(Resource.Layout.ScanResultUnloading);

			if (bundle != null && DalsaTor.Application.pxlDataEntries != null)
			{
				Dictionary<string, DataEntry> dicNewDataEntries = new Dictionary<string, DataEntry>();
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					if (bundle.ContainsKey(kvp.Key))
					{
						// Keys are visited in the current dictionary's enumeration order, and the
						// new dictionary is filled in that order.
						DataEntry b = (DataEntry)bundle.GetSerializable(kvp.Key);
						dicNewDataEntries.Add(kvp.Key, b);
					}
				}
				DalsaTor.Application.pxlDataEntries = dicNewDataEntries;
			}
		}


		protected override void OnSaveInstanceState(Bundle outState)
		{
			if (DalsaTor.Application.pxlDataEntries != null)
			{
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					// Entries are saved before the base call, but the order does not matter for
					// lookup because each one has its own key.
					outState.PutSerializable(kvp.Key, kvp.Value);
				}
			}
			base.OnSaveInstanceState(outState);
		}

		protected override void OnRestoreInstanceState(Bundle savedInstanceState)
		{
			System.Console.WriteLine("OnRestoreInstance reached");
			base.OnRestoreInstanceState(savedInstanceState);
			if (DalsaTor.Application.pxlDataEntries != null)
			{
				Dictionary<string, DataEntry> dicNewEntries = new Dictionary<string, DataEntry>();
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					if (savedInstanceState.ContainsKey(kvp.Key))
					{
						dicNewEntries.Add(kvp.Key, (DataEntry)savedInstanceState.GetSerializable(kvp.Key));
					}
				}
				DalsaTor.Application.pxlDataEntries = dicNewEntries;
			}

		}
	}

	/// <summary>
	/// Paired with frmOrderDetail. AdjustPan makes the window pan rather than resize when the soft
	/// keyboard opens. The class also implements the keyboard-detection listener, so it can report
	/// keyboard visibility through onSoftKeyboardShown.
	/// </summary>
	[Activity (WindowSoftInputMode = SoftInput.AdjustPan, ScreenOrientation = ScreenOrientation.Portrait)]
    [LinkedPIForm(PIForm = typeof(frmOrderDetail))]
    public class Activity3 : PIActivity , LinearLayoutThatDetectsSoftKeyboard.Listener
    {                               
		protected override void OnCreateEL(Bundle bundle)
		{
			var configuration = new global::Android.Content.Res.Configuration(Resources.Configuration);
			configuration.Locale = new global::Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			Resources.UpdateConfiguration(configuration, Resources.DisplayMetrics);							  
			// Must run before the lookup below, because the content frame has no child until the
			// layout is inflated.
			SetContentView(Resource.Layout.OrderDetail);
			// The android.R.id.content frame holds the inflated layout, and its child 0 is the
			// root set by SetContentView; root_linear_layout is searched inside it. The cast
			// throws if that view is not a LinearLayoutThatDetectsSoftKeyboard.
			var rootLayout = (LinearLayoutThatDetectsSoftKeyboard) this.FindViewById<ViewGroup>(global::Android.Resource.Id.Content).GetChildAt(0).FindViewById( Resource.Id.root_linear_layout );
			// Registers this activity so the layout reports keyboard changes to
			// onSoftKeyboardShown.
			rootLayout.setListener(this);
			if (bundle != null && DalsaTor.Application.pxlDataEntries != null)
			{
				Dictionary<string, DataEntry> dicNewDataEntries = new Dictionary<string, DataEntry>();
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					if (bundle.ContainsKey(kvp.Key))
					{
						DataEntry b = (DataEntry)bundle.GetSerializable(kvp.Key);
						dicNewDataEntries.Add(kvp.Key, b);
					}
				}
				DalsaTor.Application.pxlDataEntries = dicNewDataEntries;
			}
		}


        protected override void OnSaveInstanceState(Bundle outState)
        {
			if (DalsaTor.Application.pxlDataEntries != null)
			{
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					outState.PutSerializable(kvp.Key, kvp.Value);
				}
			}
            base.OnSaveInstanceState(outState); 
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
		{
			System.Console.WriteLine("OnRestoreInstance reached");
            base.OnRestoreInstanceState(savedInstanceState);
			if (DalsaTor.Application.pxlDataEntries != null)
			{
				Dictionary<string, DataEntry> dicNewEntries = new Dictionary<string, DataEntry>();
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					if (savedInstanceState.ContainsKey(kvp.Key))
					{
						dicNewEntries.Add(kvp.Key, (DataEntry)savedInstanceState.GetSerializable(kvp.Key));
					}
				}
				DalsaTor.Application.pxlDataEntries = dicNewEntries;
			}

        }

		/// <summary>
		/// Callback from the layout registered in OnCreateEL; it stores the reported state in the
		/// shared pbKeyboardIsOpen flag so code outside this activity can read whether the keyboard
		/// is open.
		/// </summary>
		public void onSoftKeyboardShown(Boolean isShowing)
		{
			DalsaTor.Application.pbKeyboardIsOpen = isShowing;
		}

	}

	/// <summary>
	/// Paired with frmConfig and the AppSettings layout. It uses AdjustPan like Activity3 but
	/// registers no keyboard listener, so this class never updates pbKeyboardIsOpen.
	/// </summary>
	[Activity (WindowSoftInputMode = SoftInput.AdjustPan, ScreenOrientation = ScreenOrientation.Portrait)]
    [LinkedPIForm(PIForm = typeof(frmConfig))]
    public class Activity4 : PIActivity
    {                               
		protected override void OnCreateEL(Bundle bundle)
		{
			var configuration = new global::Android.Content.Res.Configuration(Resources.Configuration);
			configuration.Locale = new global::Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			Resources.UpdateConfiguration(configuration, Resources.DisplayMetrics);															  
			SetContentView(Resource.Layout.AppSettings);

			// Same rebuild as in the other activities; the settings screen gets no extra restore
			// step.
			if (bundle != null && DalsaTor.Application.pxlDataEntries != null)
			{
				Dictionary<string, DataEntry> dicNewDataEntries = new Dictionary<string, DataEntry>();
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					if (bundle.ContainsKey(kvp.Key))
					{
						DataEntry b = (DataEntry)bundle.GetSerializable(kvp.Key);
						dicNewDataEntries.Add(kvp.Key, b);
					}
				}
				DalsaTor.Application.pxlDataEntries = dicNewDataEntries;
			}
		}


        protected override void OnSaveInstanceState(Bundle outState)
        {
			if (DalsaTor.Application.pxlDataEntries != null)
			{
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					outState.PutSerializable(kvp.Key, kvp.Value);
				}
			}
            base.OnSaveInstanceState(outState); 
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
		{
			// Console trace for the restore path, identical in every activity, so the output alone
			// does not show which screen was restored.
			System.Console.WriteLine("OnRestoreInstance reached");
            base.OnRestoreInstanceState(savedInstanceState);
			if (DalsaTor.Application.pxlDataEntries != null)
			{
				Dictionary<string, DataEntry> dicNewEntries = new Dictionary<string, DataEntry>();
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					if (savedInstanceState.ContainsKey(kvp.Key))
					{
						dicNewEntries.Add(kvp.Key, (DataEntry)savedInstanceState.GetSerializable(kvp.Key));
					}
				}
				DalsaTor.Application.pxlDataEntries = dicNewEntries;
			}

        }
	}



	/// <summary>
	/// Paired with frmScanDetails_PUS and the UpdateScanDetails layout, with AdjustPan and the
	/// shared data-entry handling.
	/// </summary>
	[Activity(WindowSoftInputMode = SoftInput.AdjustPan, ScreenOrientation = ScreenOrientation.Portrait)]
    [LinkedPIForm(PIForm = typeof(frmScanDetails_PUS))]
    public class ActivityScanDetails : PIActivity
    {                               
		protected override void OnCreateEL(Bundle bundle)
		{
			var configuration = new global::Android.Content.Res.Configuration(Resources.Configuration);
			configuration.Locale = new global::Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			Resources.UpdateConfiguration(configuration, Resources.DisplayMetrics);															  
			SetContentView(Resource.Layout.UpdateScanDetails);

			if (bundle != null && DalsaTor.Application.pxlDataEntries != null)
			{
				Dictionary<string, DataEntry> dicNewDataEntries = new Dictionary<string, DataEntry>();
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					if (bundle.ContainsKey(kvp.Key))
					{
						DataEntry b = (DataEntry)bundle.GetSerializable(kvp.Key);
						dicNewDataEntries.Add(kvp.Key, b);
					}
				}
				DalsaTor.Application.pxlDataEntries = dicNewDataEntries;
			}
		}


        protected override void OnSaveInstanceState(Bundle outState)
        {
			if (DalsaTor.Application.pxlDataEntries != null)
			{
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					// Each entry goes into the bundle whole, so every DataEntry field that must
					// survive recreation has to be part of its serialized form.
					outState.PutSerializable(kvp.Key, kvp.Value);
				}
			}
            base.OnSaveInstanceState(outState); 
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
		{
			System.Console.WriteLine("OnRestoreInstance reached");
            base.OnRestoreInstanceState(savedInstanceState);
			if (DalsaTor.Application.pxlDataEntries != null)
			{
				Dictionary<string, DataEntry> dicNewEntries = new Dictionary<string, DataEntry>();
				foreach (KeyValuePair<string, DataEntry> kvp in DalsaTor.Application.pxlDataEntries)
				{
					if (savedInstanceState.ContainsKey(kvp.Key))
					{
						dicNewEntries.Add(kvp.Key, (DataEntry)savedInstanceState.GetSerializable(kvp.Key));
					}
				}
				// Last rebuild in the restore sequence; from here on every screen sees only the
				// entries that were found in this bundle.
				DalsaTor.Application.pxlDataEntries = dicNewEntries;
			}

        }
	}
}
