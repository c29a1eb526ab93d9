using Android.App;
using Android.OS;
using GUILayer;

//Android Activity class is created for each UI form

namespace AndroidGUI
{
	// The forms below are opened by CreateForm and had no Activity linking them.

	[Activity (ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	[LinkedPIForm(PIForm = typeof(DalsaTor.frmOrders))]
	public class ActivityfrmOrders : PIActivity
	{
		protected override void OnCreateEL (Bundle bundle)
		{
			// Sets app display language
			Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(this.Resources.Configuration);
			configuration.Locale = new Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			this.Resources.UpdateConfiguration(configuration, this.Resources.DisplayMetrics);
			//Sets the .axml that contains the definition of the GUI
			SetContentView (Resource.Layout.frmOrders);
		}
	}

	[Activity (ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	[LinkedPIForm(PIForm = typeof(DalsaTor.frmMainMenu))]
	public class ActivityfrmMainMenu : PIActivity
	{
		protected override void OnCreateEL (Bundle bundle)
		{
			// Sets app display language
			Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(this.Resources.Configuration);
			configuration.Locale = new Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			this.Resources.UpdateConfiguration(configuration, this.Resources.DisplayMetrics);
			//Sets the .axml that contains the definition of the GUI
			SetContentView (Resource.Layout.frmMainMenu);
		}
	}

	[Activity (ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	[LinkedPIForm(PIForm = typeof(DalsaTor.frmUserPreferences))]
	public class ActivityfrmUserPreferences : PIActivity
	{
		protected override void OnCreateEL (Bundle bundle)
		{
			// Sets app display language
			Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(this.Resources.Configuration);
			configuration.Locale = new Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			this.Resources.UpdateConfiguration(configuration, this.Resources.DisplayMetrics);
			//Shows the user preferences (Resources/xml/preferences.xml), kept in the app's default preferences that PIDevice.GetPreference reads
			FragmentManager.BeginTransaction().Replace(Android.Resource.Id.Content, new UserPreferencesFragment()).Commit();
		}

		public class UserPreferencesFragment : Android.Preferences.PreferenceFragment
		{
			public override void OnCreate (Bundle bundle)
			{
				base.OnCreate(bundle);
				AddPreferencesFromResource(Resource.Xml.preferences);
			}
		}
	}

	[Activity (ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	[LinkedPIForm(PIForm = typeof(DalsaTor.frmFinishedScanOrders))]
	public class ActivityfrmFinishedScanOrders : PIActivity
	{
		protected override void OnCreateEL (Bundle bundle)
		{
			// Sets app display language
			Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(this.Resources.Configuration);
			configuration.Locale = new Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			this.Resources.UpdateConfiguration(configuration, this.Resources.DisplayMetrics);
			//Sets the .axml that contains the definition of the GUI
			SetContentView (Resource.Layout.frmFinishedScanOrders);
		}
	}

	[Activity (ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	[LinkedPIForm(PIForm = typeof(DalsaTor.frmScanResultOutScan))]
	public class ActivityfrmScanResultOutScan : PIActivity
	{
		protected override void OnCreateEL (Bundle bundle)
		{
			// Sets app display language
			Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(this.Resources.Configuration);
			configuration.Locale = new Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			this.Resources.UpdateConfiguration(configuration, this.Resources.DisplayMetrics);
			//Sets the .axml that contains the definition of the GUI
			SetContentView (Resource.Layout.frmScanResultOutScan);
		}
	}

	[Activity (ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	[LinkedPIForm(PIForm = typeof(DalsaTor.frmPicturePreview))]
	public class ActivityfrmPicturePreview : PIActivity
	{
		protected override void OnCreateEL (Bundle bundle)
		{
			// Sets app display language
			Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(this.Resources.Configuration);
			configuration.Locale = new Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			this.Resources.UpdateConfiguration(configuration, this.Resources.DisplayMetrics);
			//Sets the .axml that contains the definition of the GUI
			SetContentView (Resource.Layout.frmPicturePreview);
		}
	}

	[Activity (ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	[LinkedPIForm(PIForm = typeof(DalsaTor.frmPicturePreviewOrder))]
	public class ActivityfrmPicturePreviewOrder : PIActivity
	{
		protected override void OnCreateEL (Bundle bundle)
		{
			// Sets app display language
			Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(this.Resources.Configuration);
			configuration.Locale = new Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			this.Resources.UpdateConfiguration(configuration, this.Resources.DisplayMetrics);
			//Sets the .axml that contains the definition of the GUI
			SetContentView (Resource.Layout.frmPicturePreviewOrder);
		}
	}

	[Activity (ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	[LinkedPIForm(PIForm = typeof(DalsaTor.frmBarcode))]
	public class ActivityfrmBarcode : PIActivity
	{
		protected override void OnCreateEL (Bundle bundle)
		{
			// Sets app display language
			Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(this.Resources.Configuration);
			configuration.Locale = new Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			this.Resources.UpdateConfiguration(configuration, this.Resources.DisplayMetrics);
			//Sets the .axml that contains the definition of the GUI
			SetContentView (Resource.Layout.frmBarcode);
		}
	}

	[Activity (ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	[LinkedPIForm(PIForm = typeof(DalsaTor.frmBarcodeFocus))]
	public class ActivityfrmBarcodeFocus : PIActivity
	{
		protected override void OnCreateEL (Bundle bundle)
		{
			// Sets app display language
			Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(this.Resources.Configuration);
			configuration.Locale = new Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			this.Resources.UpdateConfiguration(configuration, this.Resources.DisplayMetrics);
			//Sets the .axml that contains the definition of the GUI
			SetContentView (Resource.Layout.frmBarcodeFocus);
		}
	}

	[Activity (ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	[LinkedPIForm(PIForm = typeof(DalsaTor.frmCipherLabBarcode))]
	public class ActivityfrmCipherLabBarcode : PIActivity
	{
		protected override void OnCreateEL (Bundle bundle)
		{
			// Sets app display language
			Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(this.Resources.Configuration);
			configuration.Locale = new Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			this.Resources.UpdateConfiguration(configuration, this.Resources.DisplayMetrics);
			//Sets the .axml that contains the definition of the GUI
			SetContentView (Resource.Layout.frmCipherLabBarcode);
		}
	}

	[Activity (ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	[LinkedPIForm(PIForm = typeof(DalsaTor.frmCipherLabBarcodeUnloading))]
	public class ActivityfrmCipherLabBarcodeUnloading : PIActivity
	{
		protected override void OnCreateEL (Bundle bundle)
		{
			// Sets app display language
			Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(this.Resources.Configuration);
			configuration.Locale = new Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			this.Resources.UpdateConfiguration(configuration, this.Resources.DisplayMetrics);
			//Sets the .axml that contains the definition of the GUI
			SetContentView (Resource.Layout.frmCipherLabBarcodeUnloading);
		}
	}

	[Activity (ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	[LinkedPIForm(PIForm = typeof(DalsaTor.frmCipherLabGateBarcode))]
	public class ActivityfrmCipherLabGateBarcode : PIActivity
	{
		protected override void OnCreateEL (Bundle bundle)
		{
			// Sets app display language
			Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(this.Resources.Configuration);
			configuration.Locale = new Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			this.Resources.UpdateConfiguration(configuration, this.Resources.DisplayMetrics);
			//Sets the .axml that contains the definition of the GUI
			SetContentView (Resource.Layout.frmCipherLabGateBarcode);
		}
	}

	[Activity (ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	[LinkedPIForm(PIForm = typeof(DalsaTor.frmDolphinBarcode))]
	public class ActivityfrmDolphinBarcode : PIActivity
	{
		protected override void OnCreateEL (Bundle bundle)
		{
			// Sets app display language
			Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(this.Resources.Configuration);
			configuration.Locale = new Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			this.Resources.UpdateConfiguration(configuration, this.Resources.DisplayMetrics);
			//Sets the .axml that contains the definition of the GUI
			SetContentView (Resource.Layout.frmDolphinBarcode);
		}
	}

	[Activity (ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	[LinkedPIForm(PIForm = typeof(DalsaTor.frmGateBarcodeReader))]
	public class ActivityfrmGateBarcodeReader : PIActivity
	{
		protected override void OnCreateEL (Bundle bundle)
		{
			// Sets app display language
			Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(this.Resources.Configuration);
			configuration.Locale = new Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			this.Resources.UpdateConfiguration(configuration, this.Resources.DisplayMetrics);
			//Sets the .axml that contains the definition of the GUI
			SetContentView (Resource.Layout.frmGateBarcodeReader);
		}
	}

	[Activity (ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	[LinkedPIForm(PIForm = typeof(DalsaTor.frmLoadingBarcode))]
	public class ActivityfrmLoadingBarcode : PIActivity
	{
		protected override void OnCreateEL (Bundle bundle)
		{
			// Sets app display language
			Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(this.Resources.Configuration);
			configuration.Locale = new Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			this.Resources.UpdateConfiguration(configuration, this.Resources.DisplayMetrics);
			//Sets the .axml that contains the definition of the GUI
			SetContentView (Resource.Layout.frmLoadingBarcode);
		}
	}

	[Activity (ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	[LinkedPIForm(PIForm = typeof(DalsaTor.frmMetricBarcode))]
	public class ActivityfrmMetricBarcode : PIActivity
	{
		protected override void OnCreateEL (Bundle bundle)
		{
			// Sets app display language
			Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(this.Resources.Configuration);
			configuration.Locale = new Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			this.Resources.UpdateConfiguration(configuration, this.Resources.DisplayMetrics);
			//Sets the .axml that contains the definition of the GUI
			SetContentView (Resource.Layout.frmMetricBarcode);
		}
	}

	[Activity (ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	[LinkedPIForm(PIForm = typeof(DalsaTor.frmPanasonicBarcode))]
	public class ActivityfrmPanasonicBarcode : PIActivity
	{
		protected override void OnCreateEL (Bundle bundle)
		{
			// Sets app display language
			Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(this.Resources.Configuration);
			configuration.Locale = new Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			this.Resources.UpdateConfiguration(configuration, this.Resources.DisplayMetrics);
			//Sets the .axml that contains the definition of the GUI
			SetContentView (Resource.Layout.frmPanasonicBarcode);
		}
	}

	[Activity (ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	[LinkedPIForm(PIForm = typeof(DalsaTor.frmSymbolBarcode))]
	public class ActivityfrmSymbolBarcode : PIActivity
	{
		protected override void OnCreateEL (Bundle bundle)
		{
			// Sets app display language
			Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(this.Resources.Configuration);
			configuration.Locale = new Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			this.Resources.UpdateConfiguration(configuration, this.Resources.DisplayMetrics);
			//Sets the .axml that contains the definition of the GUI
			SetContentView (Resource.Layout.frmSymbolBarcode);
		}
	}

	[Activity (ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	[LinkedPIForm(PIForm = typeof(DalsaTor.frmSymbolBarcodeLoading))]
	public class ActivityfrmSymbolBarcodeLoading : PIActivity
	{
		protected override void OnCreateEL (Bundle bundle)
		{
			// Sets app display language
			Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(this.Resources.Configuration);
			configuration.Locale = new Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			this.Resources.UpdateConfiguration(configuration, this.Resources.DisplayMetrics);
			//Sets the .axml that contains the definition of the GUI
			SetContentView (Resource.Layout.frmSymbolBarcodeLoading);
		}
	}

	[Activity (ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	[LinkedPIForm(PIForm = typeof(DalsaTor.frmUnitechBarcode))]
	public class ActivityfrmUnitechBarcode : PIActivity
	{
		protected override void OnCreateEL (Bundle bundle)
		{
			// Sets app display language
			Android.Content.Res.Configuration configuration = new Android.Content.Res.Configuration(this.Resources.Configuration);
			configuration.Locale = new Java.Util.Locale(DalsaTor.Application.pAppLanguage);
			this.Resources.UpdateConfiguration(configuration, this.Resources.DisplayMetrics);
			//Sets the .axml that contains the definition of the GUI
			SetContentView (Resource.Layout.frmUnitechBarcode);
		}
	}
}
