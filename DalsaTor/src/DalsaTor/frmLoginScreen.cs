/*
 * Drives the driver log-in screen: InitForm wires the controls, fills the language list, and tries
 * to recognise a stored driver by device id and release number. The driver id is typed or scanned.
 * Each device-specific scanner form hands its result to a callback that writes the id into the
 * text box. btnLogin_Click then either checks offline authorisation when the service is
 * unreachable, or runs a worker thread that steps a counter through progress milestones: register
 * if needed, load master data, handling instructions and storage means, then update configuration.
 * CloseProgressDialog opens the main menu on success. The handlers share mDriver, isDriverAuth and
 * static Application fields, and every database access runs inside a CSQL.LockDb() scope.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Preferences;
using Android.Provider;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Fennenix.Mobil.BaseLib;
using DatabaseLib;
using GUILayer;
using SQLite;
using ThreadInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Timers;
using static GUILayer.PIDevice;
using static GUILayer.PIAlertBox;

namespace DalsaTor
{
    /// <summary>
    /// Log-in form. Its fields hold the controls fetched in InitForm and the state that InitForm,
    /// the auto-login checkbox handler, the scan callbacks and btnLogin_Click pass between each
    /// other.
    /// </summary>
    public class frmLoginScreen : PIForm
    {
        private GUILayer.PITextBox txtDriverId;
        GUILayer.PICustomCheckBox chkSaveLogin;
        private GUILayer.PIButton btnScanDriverId;
        private GUILayer.PIImageComboBox cmbLanguage;
        GUILayer.PILabel lblLanguage;
        /// <summary>
        /// The first ValueChanged from cmbLanguage is handled as the initial setup and restores the
        /// saved language. Only later changes switch the app language.
        /// </summary>
        bool firstShow = true;

        /// <summary>
        /// Set to true in InitForm only when a stored driver matches both this device's id and the
        /// text box content. When true, btnLogin_Click takes the shorter path that skips device
        /// registration.
        /// </summary>
        private bool isDriverAuth = false;
        /// <summary>
        /// Driver recognised in InitForm, or looked up by release number in the checkbox handler
        /// when still null. It is reused on later clicks even if the text box changes. The
        /// authorised login path reads and updates it.
        /// </summary>
        DatabaseLib.CDriver mDriver;
        /// <summary>
        /// The scanner form references are kept so that FinishBarcodeRead can close whichever form
        /// was opened. Each stays null until a scan starts on the matching device type.
        /// </summary>
        public DalsaTor.frmBarcode frmBar = null;
        public DalsaTor.frmCipherLabBarcode frmCLBarcode = null;
        public DalsaTor.frmBarcodeFocus frmBarFocus = null;
        /// <summary>
        /// One-shot fallback timer for registration. It is created at step 6 of the registration
        /// thread, and the RegisterDevice callback stops it when the answer arrives first.
        /// </summary>
        private System.Timers.Timer timer;

        public override int FormTag
        {
            get
            {
                return 109;
            }
        }

        public override void InitForm()
        {
            // The logo control is fetched now but only gets an image later, when a matching stored
            // driver has decodable logo bytes.
            PIImage logo = GetControl<PIImage>("imgLogo");
            this.FormShown += new EventHandler(frmLoginScreen_FormShown);
            PIDevice.SetOrderEvent(CreateForm(typeof(frmLoadingData)));

            btnScanDriverId = GetControl<GUILayer.PIButton>("btnScanDriverId");
            btnScanDriverId.Click += btnScanDriverId_Click;

            // Starts as false on every InitForm. Only the stored-driver match further down sets it
            // to true.
            isDriverAuth = false;

            GetControl<PIButton>("btnLogin").Click += btnLogin_Click;

            lblLanguage = GetControl<PILabel>("lblLanguage");
            lblLanguage.pText = GetRes("LoginLanguage");
            cmbLanguage = GetControl<PIImageComboBox>("cmbLanguage");
            cmbLanguage.ValueChanged += new EventHandler(cmbLanguage_ValueChanged);

            // Each entry of CDefLanguage.pdicDefLanguages becomes an item showing psLanguage with
            // psImageResId as its value. cmbLanguage_ValueChanged maps a selected value back to a
            // language through that same psImageResId.
            cmbLanguage.Fill(CDefLanguage.pdicDefLanguages.Select(Code => new PIImageComboBoxItem<string>(Code.Value.psLanguage, Code.Value.psImageResId)).ToList());

            chkSaveLogin = GetControl<GUILayer.PICustomCheckBox>("chkSaveLogin");
            // Reads the first CAppInfo row under the database lock. If there is no row, the
            // checkbox keeps the enabled state the control already had.
            using (CSQL.LockDb())
            { 
            CAppInfo ai = CSQL.pDBLocked.Table<CAppInfo>().FirstOrDefault();
            if (ai != null)
            {
                // Auto-login cannot be changed while an update is available but not yet installed.
                // In every other combination of the two flags the checkbox is enabled.
                if (!ai.isUpdateInstalled && ai.pbUpdateIsAvailable)

                {
                    chkSaveLogin.pbEnabled = false;
                }
                else
                {
                    chkSaveLogin.pbEnabled = true;
                }
            }
          }
            chkSaveLogin.pbVisible = true;
            // Gets a resource key rather than display text. cmbLanguage_ValueChanged later
            // overwrites pText with the text for the chosen language.
            chkSaveLogin.pLocalizedText = "LoginDriverAutoLogon";

 
            // The auto-login toggle handler finds the relevant config preference and sets the flag
            // on the driver, on the preference and in the device preference PREF_LOGIN_AUTO. It
            // finishes by writing the preference back to the database.
            chkSaveLogin.Click += new EventHandler((sender, e) =>
            {
                // The typed id is copied only when psRelNo is still empty, so an id already set by
                // a scan or a login attempt is kept.
                if (String.IsNullOrEmpty(Application.psRelNo))
                    Application.psRelNo = txtDriverId.pText;

                CConfigPreference preference = CConfigPreference.GetConfigPreference();
                if (preference == null)
                {
                    using (CSQL.LockDb())
                    {
                        // No current preference exists. The preference of the known or typed
                        // driver is used, or else the first stored row.
                        if (mDriver == null && !String.IsNullOrEmpty(txtDriverId.pText))
                        {
                            // Matches by release number only, not by device id. The found driver
                            // is cached in mDriver for this form.
                            mDriver = CSQL.pDBLocked.Table<CDriver>().Where(d => d.psReleaseNumber == txtDriverId.pText).FirstOrDefault();
                        }
                        if (mDriver != null)
                        {
                            preference = CSQL.pDBLocked.Table<CConfigPreference>().Where(c => c.piDriverId == mDriver.pi4OId).FirstOrDefault();
                        }
                        else
                        {
                            preference = CSQL.pDBLocked.Table<CConfigPreference>().FirstOrDefault();
                        }
                    }
                }

                // The checked state tested here is the state after the click.
                if (chkSaveLogin.pChecked)
                {
                    if (mDriver != null)
                    {
                        mDriver.pbAutoLogin = true;
                        // The flags on the stored preferences are reset first. The preference
                        // chosen below then gets its flag set.
                        CConfigPreference.SetAllAutoLoginFlagsToFalse();
                        // The current preference is read again after the reset. If that read
                        // yields null, the preference found earlier in this handler is kept.
                        preference = CConfigPreference.GetConfigPreference() ?? preference;
                        PIDevice.SetPreference("PREF_LOGIN_AUTO", true);
                        if (preference != null)
                            preference.pbAutoLogin = true;
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Auto login true"));
                    }
                    else
                    {
                        // With no known driver, a preference row with piDriverId 0 holds the
                        // auto-login flag.
                        CConfigPreference.SetAllAutoLoginFlagsToFalse();
                        preference = CConfigPreference.GetConfigPreference();
                        if (preference == null)
                        {
                            using (CSQL.LockDb())
                            {
                                // An existing row with driver id 0 is deleted before a fresh one
                                // is inserted, so at most one such row is left after this block.
                                var existingConfig = CSQL.pDBLocked.Table<CConfigPreference>().Where(c => c.piDriverId == 0).FirstOrDefault();
                                if (existingConfig != null)
                                {
                                    CSQL.pDBLocked.Delete(existingConfig);
                                }

                                preference = new CConfigPreference();
                                preference.piDriverId = 0;
                                // A new placeholder row gets a logging interval of 180000. Its
                                // other values are whatever a new CConfigPreference holds.
                                preference.pi4LoggingInterval = 180000;
                                CSQL.pDBLocked.Insert(preference);
                                // The object is read back from the table, so the Update at the end
                                // of the handler works on the stored row.
                                preference = CSQL.pDBLocked.Table<CConfigPreference>().Where(c => c.piDriverId == 0).FirstOrDefault();
                                Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "DB insert driver and create ConfigPreference object."));

                            }

                        }
                        preference.pbAutoLogin = true;
                        PIDevice.SetPreference("PREF_LOGIN_AUTO", true);
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Auto login true"));
                    }

                }
                else
                {
                    // Unchecking sets PREF_LOGIN_AUTO to false and clears the flag on the
                    // preference, if one was found. With a known driver, the driver object's flag
                    // is cleared in memory too. Only the preference is written by the Update
                    // below.
                    if (mDriver != null)
                    {
                        mDriver.pbAutoLogin = false;
                        PIDevice.SetPreference("PREF_LOGIN_AUTO", false);
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Auto login false"));
                        if (preference != null)
                            preference.pbAutoLogin = false;
                    }
                    else
                    {
                        PIDevice.SetPreference("PREF_LOGIN_AUTO", false);

                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Auto login false"));
                        if (preference != null)
                            preference.pbAutoLogin = false;
                    }
                }
                // The chosen preference is persisted in a separate lock scope after the flags are
                // decided.
                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.Update(preference);
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "DB Config update "));
                }
            });

            txtDriverId = GetControl<PITextBox>("txtDriverId");
            txtDriverId.pHint = GetRes("LoginDriverIdHint");
            // The keyboard opens right away, so the driver id can be typed as soon as the form
            // appears.
            txtDriverId.ShowKeyboard();
            using (CSQL.LockDb())
            {
                // The driver table is created if it does not exist yet, so the lookups below and
                // in btnLogin_Click do not fail on a fresh database.
                CSQL.pDBLocked.CreateTable<CDriver>();
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "DB Driver table create if not exists"));
            }

            String deviceID = GetDeviceId();
           
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, String.Format("Device id is {0}", deviceID)));
            CDriver driver = null;
            using (CSQL.LockDb())
            {
                // A stored driver is looked up by the device id alone. The release number is
                // compared in the next step.
                driver = CSQL.pDBLocked.Table<CDriver>().Where(d => d.psIMEI == deviceID).FirstOrDefault();
            }
            // The driver counts as recognised only when its release number equals the text
            // currently in the box. Otherwise the code runs the data-protection branch.
            if (driver != null && driver.psReleaseNumber == txtDriverId.pText)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "DB driver is available"));
                // The logo bytes are decoded with Android's BitmapFactory. That call returns null
                // for bytes it cannot decode, which leads to the warning branch.
                Bitmap bitmap = Android.Graphics.BitmapFactory.DecodeByteArray(driver.pOU.psImageLogo, 0, driver.pOU.psImageLogo.Length);
                if (bitmap != null)
                {
                    logo.SetImageBitmap(bitmap);
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Logo init sucessfully"));
                }
                else
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Warn, "No Logo found"));

                txtDriverId.pText = driver.psReleaseNumber;
                using (CSQL.LockDb())
                {
                    // The recognised driver row is written back unchanged before it becomes
                    // mDriver.
                    CSQL.pDBLocked.Update(driver);
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "DB Driver update"));
                }
                mDriver = driver;
                isDriverAuth = true;
               
                
                // Drivers with dynamic assignment get no auto-login checkbox. The flag is stored
                // during registration in btnLogin_Click.
                if (driver.pbIsAllowDynAssign)
                {
                    chkSaveLogin.pbVisible = false;
                }
                else
                {
                    chkSaveLogin.pbVisible = true;
                }
            }
            else
            {
                // For a device without a recognised driver, and with PREF_MT_DATA_PROTECTION on,
                // the privacy statement page is shown first. Answering No finishes all activities,
                // stops the geolocation thread and exits the app. Yes just closes the box.
                if ((bool)PIDevice.GetPreference("PREF_MT_DATA_PROTECTION", "bool", "false"))
                {
                    String url = "http://www.logistics-portal.example/de/kontakt/datenschutz.html";

                    ShowMessageBoxWithWebView("Datenschutzerklärung", url, EMessageBoxButtons.YesNo, "warning", args =>
                     {
                         if (args.peButton == EMessageBoxButtons.No)
                         {
                             PIActivity.FinishAllActivities();
                             Application.ExitGeoLOcationThread();
                             PIDevice.ExitApp();
                         }
                         return;
                     });
                }
            }
        }


        /// <summary>
        /// Reacts to cmbLanguage selection changes. The first call selects the item of the saved
        /// Application.pAppLanguage and localises the hint and checkbox text. Later calls switch
        /// the whole app language and also relabel lblLanguage.
        /// </summary>
        private void cmbLanguage_ValueChanged(object sender, EventArgs e)
        {
            String selecion = ((PIImageComboBox)sender).pSelectedValue;
            if (firstShow)
            {
                using (CSQL.LockDb())
                {
                    // The saved language is found by its psLanguage name. If no CDefLanguage row
                    // matches, the first call changes nothing, but firstShow is still cleared.
                    CDefLanguage default_lang = CSQL.pDBLocked.Table<CDefLanguage>().Where(l => l.psLanguage == Application.pAppLanguage).FirstOrDefault();
                    if (default_lang != null)
                    {
                        cmbLanguage.pSelectedValue = default_lang.psImageResId;
                        txtDriverId.pHint = PIResourceStrings.GetStringResForLanguage("LoginDriverIdHint", default_lang.psLanguage);
                        chkSaveLogin.pText = PIResourceStrings.GetStringResForLanguage("LoginDriverAutoLogon", default_lang.psLanguage);
                    }
                }
                firstShow = false;
            }
            else
            {
                // An empty selection is ignored after the first call.
                if (!String.IsNullOrEmpty(selecion))
                {
                    using (CSQL.LockDb())
                    {
                        // The selected value is an image resource id, because that is what Fill
                        // stored as the item value. For example, selecting an item whose id is R
                        // matches the CDefLanguage row with psImageResId R.
                        CDefLanguage language = CSQL.pDBLocked.Table<CDefLanguage>().Where(l => l.psImageResId == selecion).FirstOrDefault();

                        if (language != null)
                        {
                            // The app language is changed through the main form. The three texts
                            // are then re-read explicitly for the new language.
                            GetMForm().SetAppLanguage(language.psLanguage);

                            txtDriverId.pHint = PIResourceStrings.GetStringResForLanguage("LoginDriverIdHint", language.psLanguage);
                            chkSaveLogin.pText = PIResourceStrings.GetStringResForLanguage("LoginDriverAutoLogon", language.psLanguage);
                            lblLanguage.pText = PIResourceStrings.GetStringResForLanguage("LoginLanguage", language.psLanguage);
                        }
                    }
                }
            }
        }

        public override List<IWorkerThread> AllApplicationWorkerThreads()
        {
            // Hands the framework the application-wide worker thread list kept on Application.
            return Application.allWorkerThreads;
        }

        public override List<System.Threading.Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }

        /// <summary>
        /// After the form is shown, a notification is posted when CAppInfo reports an available
        /// update.
        /// </summary>
        void frmLoginScreen_FormShown(object sender, EventArgs e)
        {
            if (DatabaseLib.CAppInfo.IsUpdateAvailable())
            {

                PIDevice.createUpdateNotification(GetRes("UpdateAvailable"), GetMForm());
            }
        }

        /// <summary>
        /// Completion callback for the CipherLab, Xcover3 and default camera scanners. The Dolphin
        /// form calls it from a wrapper. The first barcode has one leading and one trailing
        /// asterisk removed and is written to the text box and to Application.psRelNo. An empty
        /// list clears the text box.
        /// </summary>
        void FinishBarcodeRead(List<CBarcode> barcodes)
        {
            // On CipherLab devices the result is handled only while frmCLBarcode is set. On the
            // other devices the form is closed if present, and the barcodes are handled in any
            // case.
            if (Application.peManufacturer == Application.EManufacturer.CipherLab)
            {
                if (frmCLBarcode != null)
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Barcode reader ui closed"));
                    frmCLBarcode.Close(true);

                    if (barcodes.Count > 0)
                    {
                        // Only the first barcode in the list is used. Any others are ignored.
                        String input = barcodes.First().psBarcode;

                        // Removes at most one asterisk on each side. For example, "*4711*" becomes
                        // "4711" and "**12" becomes "*12".
                        if (input.StartsWith("*"))
                            input = input.Substring(1);

                        if (input.EndsWith("*"))
                            input = input.Substring(0, input.Length - 1);
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, String.Format("Barcode scan driver id is {0}", input)));
                        txtDriverId.pText = input;
                        // psRelNo is set from the box, so the checkbox handler and the login keep
                        // the scanned id.
                        Application.psRelNo = txtDriverId.pText;
                    }
                    else
                    {
                        txtDriverId.pText = "";
                    }
                }
            }
            else
            {
                // Non-CipherLab devices are split into Xcover3, which uses frmBarFocus, and all
                // others, which use frmBar.
                if (DatabaseLib.CAppInfo.IsXcover3())
                {
                    if (frmBarFocus != null)
                    {
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Barcode reader ui closed"));
                        frmBarFocus.Close(true);
                    }
                    if (barcodes.Count > 0)
                    {
                        String input = barcodes.First().psBarcode;

                        if (input.StartsWith("*"))
                            input = input.Substring(1);

                        if (input.EndsWith("*"))
                            input = input.Substring(0, input.Length - 1);
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, String.Format("Barcode scan driver id is {0}", input)));
                        txtDriverId.pText = input;
                        Application.psRelNo = txtDriverId.pText;
                    }
                    else
                        txtDriverId.pText = "";
                }
                else
                {
                    if (frmBar != null)
                    {
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Barcode reader ui closed"));
                        frmBar.Close(true);
                    }

                    if (barcodes.Count > 0)
                    {
                        String input = barcodes.First().psBarcode;

                        if (input.StartsWith("*"))
                            input = input.Substring(1);

                        if (input.EndsWith("*"))
                            input = input.Substring(0, input.Length - 1);
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, String.Format("Barcode scan driver id is {0}", input)));
                        txtDriverId.pText = input;
                        Application.psRelNo = txtDriverId.pText;
                    }
                    else
                        txtDriverId.pText = "";
                }
            }
        }

        /// <summary>
        /// The scanner form depends on the device: CipherLab, Panasonic, Honeywell, Xcover3, or the default
        /// camera form. The completion callbacks are static members on the form types, so the last
        /// login scan sets them for every instance.
        /// </summary>
        void btnScanDriverId_Click(object sender, EventArgs e)
        {
            if (Application.peManufacturer == Application.EManufacturer.CipherLab)
            {
                frmCLBarcode = (frmCipherLabBarcode)CreateForm(typeof(frmCipherLabBarcode));
                // The callback is static on the form type, so it is assigned on the class while
                // the instance gets the per-scan settings.
                frmCipherLabBarcode.BarcodeReadingFinish = FinishBarcodeRead;
                frmCipherLabBarcode.pbLoginScan = true;
                // pxlOrders is null and pbLoginScan is true, which start the scanner for a login
                // scan rather than an order scan.
                frmCLBarcode.pxlOrders = null;
                // Once the scanner form reports it is shown, frmBar_FormShownForProgress closes
                // the waiting box.
                frmCLBarcode.FormShownForProgress += frmBar_FormShownForProgress;
                frmCLBarcode.Show(true);
            }
            else
            {
                if (Application.peManufacturer == Application.EManufacturer.PANASONIC)
                {
                    frmPanasonicBarcode dolphinBarcode;
                    dolphinBarcode = (frmPanasonicBarcode)CreateForm(typeof(frmPanasonicBarcode));
                    frmPanasonicBarcode.pbLoginScan = true;
                    dolphinBarcode.FormShownForProgress += frmBar_FormShownForProgress;
                    dolphinBarcode.psTitleText = "Login-Scannung";
                    // The Panasonic callback does its own asterisk trimming and closes its form.
                    // Unlike FinishBarcodeRead, it writes only the text box and leaves
                    // Application.psRelNo untouched.
                    dolphinBarcode.BarcodeReadingFinish = barcodes =>
                    {
                        if (barcodes.Count > 0)
                        {
                            String input = barcodes.First().psBarcode;

                            if (input.StartsWith("*"))
                                input = input.Substring(1);

                            if (input.EndsWith("*"))
                                input = input.Substring(0, input.Length - 1);
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, String.Format("Barcode scan driver id is {0}", input)));
                            txtDriverId.pText = input;
                        }
                        else
                            txtDriverId.pText = "";

                        dolphinBarcode.Close(true);
                    };
                    dolphinBarcode.Show();
                }
                else if (Application.peManufacturer == Application.EManufacturer.Dolphin)
                {
                    frmDolphinBarcode dolphinBarcode = (frmDolphinBarcode)CreateForm(typeof(frmDolphinBarcode));
                    frmDolphinBarcode.pbLoginScan = true;
                    dolphinBarcode.FormShownForProgress += frmBar_FormShownForProgress;
                    dolphinBarcode.psTitleText = "Login-Scannung";
                    // Dolphin results go through FinishBarcodeRead, which takes its non-CipherLab
                    // branch. The Dolphin form itself is closed here afterwards.
                    dolphinBarcode.BarcodeReadingFinish = barcodes => { FinishBarcodeRead(barcodes); dolphinBarcode.Close(true); };
                    dolphinBarcode.Show();
                }
                else
                {
                    if (DatabaseLib.CAppInfo.IsXcover3())
                    {
                        frmBarFocus = (frmBarcodeFocus)CreateForm(typeof(frmBarcodeFocus));
                        // frmBarcodeFocus uses a static callback named FinishBarcodeRead, and
                        // pbCheckOrders is false, so the scanned codes are not checked against
                        // orders.
                        frmBarcodeFocus.FinishBarcodeRead = FinishBarcodeRead;
                        frmBarFocus.pbCheckOrders = false;
                        frmBarFocus.isStartScan = true;
                        frmBarFocus.pxlOrders = null;
                        frmBarFocus.Show();
                    }
                    else
                    {
                        frmBar = (frmBarcode)CreateForm(typeof(frmBarcode));
                        frmBarcode.FinishBarcodeRead = FinishBarcodeRead;
                        frmBar.pbCheckOrders = false;
                        frmBar.isStartScan = true;
                        frmBar.pxlOrders = null;
                        frmBar.FormShownForProgress += frmBar_FormShownForProgress;
                        // The shared static barcode list is emptied before the form is shown, so
                        // codes from an earlier scan are not carried into this one.
                        if (frmBarcode.m_pxlBarcodes != null)
                        {
                            frmBarcode.m_pxlBarcodes.Clear();
                        }
                        this.frmBar.Show(true);
                    }
                }
            }
        }

        void frmBar_FormShownForProgress(object sender, EventArgs e)
        {
            // Event handler shared by the scanner forms that raise FormShownForProgress. It closes
            // the waiting box that is open while the scanner starts.
            PIWaitingBox.Close();
        }

        /// <summary>
        /// Starts a timer with a 3000 ms interval. In its first Elapsed event the timer stops
        /// itself and broadcasts the intent action "unitech.scanservice.close" with a boolean extra
        /// "close" set to true.
        /// </summary>
        void unitechBarcode_FormClosed(object sender, EventArgs e)
        {
            System.Timers.Timer myTimer = new System.Timers.Timer();

            myTimer.Elapsed += new System.Timers.ElapsedEventHandler((a,b) =>
            {
                System.Console.WriteLine("TimerEventend");
                myTimer.Stop();
                myTimer = null;

                Bundle bundle = new Bundle();
                bundle.PutBoolean("close", true);
              Intent intentFinish = new Intent().SetAction("unitech.scanservice.close").PutExtras(bundle);
                GetMForm().SendBroadcast(intentFinish);
            });

            myTimer.Interval = 3000;
            myTimer.Start();
        }


        void btnScanTour_Click(object sender, EventArgs e)
        {
        }

        void btnLogin_Click(object sender, EventArgs e)
        {
            // A value with a dash, such as "4711-9", has two parts. The field keeps only the first
            // part ("4711"), and the full value stays in psRelNoHidden. The register step later
            // prefers psRelNoHidden for validation. With more or fewer than two non-empty parts,
            // the field text is left unchanged. A value without a dash clears psRelNoHidden.
            Application.psRelNoHidden = null;
            // Lets a dashed value reach the register step unchanged through psRelNoHidden. The
            // text box then shows only the first part.
            if (txtDriverId.pText.Contains("-"))
            {
                Application.psRelNoHidden = txtDriverId.pText;
                List<String> parts = Application.psRelNoHidden.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                if (parts.Count == 2)
                {
                    txtDriverId.pText = parts[0];

                }
            }
                // If the service URL cannot be reached, no online login is tried. An active
                // network then allows an offline authorisation check for the current driver.
                // Without a network, a no-connection alert is shown.
                if (!PIDevice.isConnected(PIDevice.serviceUrl))
            {

                
                if (PIDevice.IsNetworkAktive())
                {
                    /*Check Offline autorisation*/
                    CDriver driverobj = CDriver.GetCurrentDriver();
                    if (driverobj != null)
                    {
                        // An empty id stops the offline path with an alert. A non-empty id is
                        // stored in psRelNo, and the selected language is saved on the current
                        // driver object.
                        if (txtDriverId.pText == "")

                        {
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Warn, "No driver id set"));
                            StandardAlertBox("Fehler", "Keine Fahrzeugnummer eingegeben");
                            return;
                        }
                        else
                        {
                            Application.psRelNo = txtDriverId.pText;
                            Application.pAppLanguage = cmbLanguage.pSelectedValue;
                            driverobj.psAppLanguage = Application.pAppLanguage;
                            
                             // Only a positive offline authorisation marks the configuration as
                             // initialised and opens the main form. If it fails, execution reaches
                             // the return below without any message.
                             if (MasterData.IsDriverOfflineAuhorized(txtDriverId.pText, driverobj))
                             {

                            Application.pbIsConfigInitialized = true;
                             Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Config is initalized"));

                             

                             StartMainForm();

                             
                             Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Starting Main UI in offline mode"));
                                return;
                            }
                        }

                    }
                    else
                    {
                        // There is no current driver to authorise offline, so the user sees the
                        // same no-connection alert as without a network.
                        StandardAlertBox(GetRes("NoConnectionLabel"), GetRes("NoConnectionText"));
                        return;
                    }

                }
                else
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "No network connection to service"));
                    StandardAlertBox(GetRes("NoConnectionLabel"), GetRes("NoConnectionText"));
                    return;
                }
                return;
            }

            try
            {
                // Cleared before the online login. StartMainForm sets it again once a login
                // succeeds.
                Application.pbIsConfigInitialized = false;

                if (txtDriverId.pText == "")

                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Warn, "No driver id set"));
                    StandardAlertBox("Fehler", "Keine Fahrzeugnummer eingegeben");
                }
                else
                {

                    // Recognised driver: the language is stored on mDriver, and the stages run
                    // without device registration.
                    if (isDriverAuth)

                    {
                        Application.psRelNo = txtDriverId.pText;

                        Boolean isSuccess = false;
                        Boolean updateStatus = true;
                        Application.pAppLanguage = cmbLanguage.pSelectedValue;

                        // mDriver is set whenever isDriverAuth is true, because InitForm assigns
                        // both together.
                        mDriver.psAppLanguage = Application.pAppLanguage;
                        using (CSQL.LockDb())
                        {
                            CSQL.pDBLocked.Update(mDriver);
                        }
                        PIDevice.EResultCodes resultCode = PIDevice.EResultCodes.None;

                        // Keys are counter values at which the progress box shows a new status
                        // text. The worker loop below runs each stage's work when its counter
                        // reaches that key. For example, at 30 it loads master data, and at 90 it
                        // marks success.
                        SortedDictionary<int, String> dicMilestone = new SortedDictionary<Int32, String>();
                        dicMilestone.Add(0, "");
                        dicMilestone.Add(1, GetRes("StartLogin"));
                        dicMilestone.Add(10, GetRes("LoginPermissions"));
                        dicMilestone.Add(30, GetRes("LoginInitMasterdata"));
                        dicMilestone.Add(36, GetRes("ProgressLoadHI"));
                        dicMilestone.Add(40, GetRes("ProgressLoadSM"));
                        dicMilestone.Add(50, GetRes("LoginUpdateConfig"));
                        dicMilestone.Add(90, GetRes("LoginStartApp"));
                        // StandartProgressBox receives the milestones together with the worker
                        // thread whose body runs the login stages.
                        StandartProgressBox(dicMilestone, new Thread(new ThreadStart(() =>
                            {
                                int progressCount = 1;

                                // Each pass handles at most one stage, sleeps briefly and then
                                // moves the counter on while updateStatus is true. A failed stage
                                // breaks out early with isSuccess still false.
                                while (progressCount <= PIProgressBox.pProgress.Max)
                                {
                                    if (progressCount == 1)
                                    {
                                        RunOnUiThread(() => { PIProgressBox.SetActualStatus(1); });
                                        updateStatus = false;
                                        updateStatus = true;
                                    }

                                    if (progressCount == 10)
                                    {
                                        RunOnUiThread(() => { PIProgressBox.SetActualStatus(10); });
                                        updateStatus = false;

                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Update driver IMEI"));

                                        updateStatus = true;
                                    }

                                    if (progressCount == 30)
                                    {
                                        RunOnUiThread(() => { PIProgressBox.SetActualStatus(30); });
                                        updateStatus = false;
                                            
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Init master data"));

                                        // Master data is loaded with the stored driver's device id
                                        // and release number. The result code feeds the error text
                                        // lookup.
                                        resultCode = MasterData.FillMasterData(this, mDriver.psIMEI, mDriver.psReleaseNumber);
                                        if (resultCode != EResultCodes.Ok)
                                        {
                                            // The error text comes from the resource named
                                            // "ResultCode_" plus the enum name. For example, a
                                            // code named Timeout would read the resource
                                            // "ResultCode_Timeout".
                                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Warn, GetRes("ResultCode_" + resultCode.ToString())));
                                            StandardAlertBox(GetRes("ResultCodeErrorLabel"), GetRes("ResultCode_" + resultCode.ToString()));
                                            break;
                                        }
                                        updateStatus = true;
                                    }

                                    if (progressCount == 36)
                                    {
                                        RunOnUiThread(() => { PIProgressBox.SetActualStatus(36); });
                                        updateStatus = false;
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Get HandlingInstructions"));

                                        // Handling instructions, and after them their pictures,
                                        // are loaded in the same stage. A failure in either stops
                                        // the loop.
                                        resultCode = MasterData.FillHandlingInstructions(mDriver.psReleaseNumber);
                                        if (resultCode != EResultCodes.Ok)
                                        {
                                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Warn, GetRes("ResultCode_" + resultCode.ToString())));
                                            StandardAlertBox(GetRes("ResultCodeErrorLabel"), GetRes("ResultCode_" + resultCode.ToString()));
                                            break;
                                        }
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Get HandlingInstructionsPics"));

                                        resultCode = MasterData.FillHandlingInstructionsPics();
                                        if (resultCode != EResultCodes.Ok)
                                        {
                                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Warn, GetRes("ResultCode_" + resultCode.ToString())));
                                            StandardAlertBox(GetRes("ResultCodeErrorLabel"), GetRes("ResultCode_" + resultCode.ToString()));
                                            break;
                                        }
                                        updateStatus = true;
                                    }

                                    if (progressCount == 40)
                                    {
                                        RunOnUiThread(() => { PIProgressBox.SetActualStatus(40); });
                                        updateStatus = false;
                                        
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Get storage means"));

                                        resultCode = MasterData.FillStorageMeans(mDriver.psReleaseNumber);
                                        if (resultCode != EResultCodes.Ok)
                                        {
                                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Warn, GetRes("ResultCode_" + resultCode.ToString())));
                                            StandardAlertBox(GetRes("ResultCodeErrorLabel"), GetRes("ResultCode_" + resultCode.ToString()));
                                            break;
                                        }

                                        updateStatus = true;
                                    }

                                    if (progressCount == 50)
                                    {
                                        RunOnUiThread(() => { PIProgressBox.SetActualStatus(50); });
                                        updateStatus = false;

                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Update configuration settings"));

                                        // No result code is checked for the configuration update,
                                        // so this stage always moves on.
                                        MasterData.UpdateConfigurationSetting();
                                        updateStatus = true;
                                    }

                                    if (progressCount == 90)
                                    {
                                        RunOnUiThread(() => { PIProgressBox.SetActualStatus(90); });
                                        updateStatus = false;
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Start Main UI"));
                                        
                                        // Success is set only when the counter reaches 90. Any
                                        // earlier break leaves isSuccess false.
                                        isSuccess = true;

                                        updateStatus = true;
                                    }

                                    Thread.Sleep(1);

                                    if (updateStatus)
                                    {
                                        progressCount++;
                                        // The label shows the counter followed by "%".
                                        RunOnUiThread(() => { PIProgressBox.pProgressLabel = progressCount.ToString() + "%"; });
                                    }
                                }

                                // Runs on the worker thread after the loop. It closes the progress
                                // box and opens the main form only on success.
                                CloseProgressDialog(isSuccess);
                            })));

                    }
                    else
                    {
                        // Unrecognised driver path. The device is registered at step 6, and the
                        // driver row is looked up at step 20 before the same loading stages run.
                        bool errorLogin = false;
                        bool pbRegisterStart = false;
                        bool pbRegisterResult = false;

                        using (CSQL.LockDb())
                        {
                            // The CLastDriver table is emptied before the typed id is inserted, so
                            // it holds one row after this scope.
                            CSQL.pDBLocked.DeleteAll<CLastDriver>();
                            CSQL.pDBLocked.Insert(new CLastDriver { psReleaseNumber = txtDriverId.pText });
                        }
                        // The device id is read once on the UI thread. The registration callbacks
                        // and the step-20 lookup then compare rows against it.
                        String deviceID = GetDeviceId();
                        CDriver driver = null;
                        Application.psRelNo = txtDriverId.pText;
                        
                        Boolean isSuccess = false;
                        Boolean updateStatus = true;
                        
                        PIDevice.EResultCodes resultCode = PIDevice.EResultCodes.None;
                        SortedDictionary<int, String> dicMilestone = new SortedDictionary<Int32, String>();
                        dicMilestone.Add(0, "");
                        dicMilestone.Add(1, GetRes("StartLogin"));
                        dicMilestone.Add(6, GetRes("LoginRegister"));
                        dicMilestone.Add(20, GetRes("LoginPermissions"));
                        dicMilestone.Add(30, GetRes("LoginInitMasterdata"));
                        dicMilestone.Add(36, GetRes("ProgressLoadHI"));
                        dicMilestone.Add(40, GetRes("ProgressLoadSM"));
                        dicMilestone.Add(50, GetRes("LoginUpdateConfig"));
                        dicMilestone.Add(90, GetRes("LoginStartApp"));
                        StandartProgressBox(dicMilestone, new Thread(new ThreadStart(() =>
                        {
                            int progressCount = 1;

                            while (progressCount <= PIProgressBox.pProgress.Max)
                            {
                                if (progressCount == 1)
                                {
                                    RunOnUiThread(() => { PIProgressBox.SetActualStatus(1); });
                                    updateStatus = false;
                                    updateStatus = true;
                                }
                                // Registration starts at most once, guarded by pbRegisterStart.
                                // updateStatus stays false after this step, so the loop keeps
                                // revisiting step 6 every 200 ms until the callback or the timer
                                // sets it to true, or errorLogin ends the loop.
                                if (progressCount == 6)
                                {
                                    RunOnUiThread(() => { PIProgressBox.SetActualStatus(6); });
                                    updateStatus = false;

                                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Register device"));
                                    if (!pbRegisterStart)
                                    {
                                        errorLogin = false;
                                        pbRegisterStart = true;
                                        String errorCode = "";

                                        // When the login kept a dashed value in psRelNoHidden, the
                                        // full value is validated instead of the shortened text.
                                        if (!String.IsNullOrEmpty(Application.psRelNoHidden))
                                        {
                                            errorCode = PIDevice.IsDriverRelNoValid(Application.psRelNoHidden);
                                        }
                                        else
                                        {
                                            errorCode = PIDevice.IsDriverRelNoValid(txtDriverId.pText);
                                        }
                                        // The text returned by the server is mapped to a result
                                        // code. Anything but Ok shows an alert.
                                        // Pressing OK sets errorLogin, and the next pass at step 6
                                        // then leaves the loop.
                                        EResultCodes resCode = GetReturnCode(errorCode);
                                        if (resCode != EResultCodes.Ok)
                                        {
                                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Warn, GetRes("ResultCode_" + resCode.ToString())));
                                            RunOnUiThread(() =>
                                            {
                                                StandardAlertBox(GetRes("ResultCodeErrorLabel"), GetRes("ResultCode_" + resCode.ToString()), EAlertBoxButtons.OK, EDialogIcons.Info, button =>
                                                {
                                                    if (button.peButton == EAlertBoxButtons.OK)
                                                    {
                                                        errorLogin = true;
                                                        PIAlertBox.Close();
                                                    }

                                                    return;
                                                });
                                            });
                                        }
                                        else
                                        {
                                            // If RegisterDevice has not answered within 30000 ms,
                                            // the one-shot timer starts the register checker
                                            // thread, looks up the driver, and releases the
                                            // waiting loop in the same way the callback would.
                                            timer = new System.Timers.Timer();
                                            timer.Elapsed += new System.Timers.ElapsedEventHandler((source, ea) =>
                                            {
                                                Application.pRegisterCheckerProcess.StartThread();
                                                using (CSQL.LockDb())
                                                {
                                                    driver = CSQL.pDBLocked.Table<CDriver>().Where(d => d.psIMEI == deviceID && d.psReleaseNumber == txtDriverId.pText).FirstOrDefault();
                                                }
                                                pbRegisterResult = true;
                                                updateStatus = true;
                                            });
                                            timer.Interval = 30000;
                                            timer.AutoReset = false;
                                            timer.Start();

                                            // The callback's own arguments are not used. The
                                            // driver is read again from the database by device id
                                            // and typed release number, the timer is stopped, and
                                            // the loop is released.
                                            MasterData.RegisterDevice(txtDriverId.pText, (resultC, sNewHashKey, cdriver) =>
                                            {
                                                if (this.timer != null)
                                                {
                                                    this.timer.Stop();
                                                }
                                                using (CSQL.LockDb())
                                                {
                                                    driver = CSQL.pDBLocked.Table<CDriver>().Where(d => d.psIMEI == deviceID && d.psReleaseNumber == txtDriverId.pText).FirstOrDefault();
                                                }
                                                pbRegisterResult = true;
                                                updateStatus = true;
                                            }, true, txtDriverId.pText);
                                        }
                                    }

                                    if (errorLogin)
                                    {
                                        break;
                                    }
                                }

                                // The driver is looked up by both device id and release number. If
                                // neither the callback nor the timer found it, it is looked up
                                // again here. When it is still null, the log-in stops here.
                                if (progressCount == 20)
                                {
                                    RunOnUiThread(() => { PIProgressBox.SetActualStatus(10); });
                                    updateStatus = false;

                                    // The driver is looked up again only when neither the callback
                                    // nor the timer found it.
                                    if (driver == null)
                                    {
                                        using (CSQL.LockDb())
                                        {
                                            driver = CSQL.pDBLocked.Table<CDriver>().Where(d => d.psIMEI == deviceID && d.psReleaseNumber == txtDriverId.pText).FirstOrDefault();
                                        }
                                    }

                                    if (driver != null)
                                    {
                                        // The selected language is copied onto the driver, and the
                                        // dynamic-assignment answer is stored along with it in the
                                        // Update below.
                                        Application.pAppLanguage = cmbLanguage.pSelectedValue;
                                        driver.psAppLanguage = Application.pAppLanguage;

                                        String resp = PIDevice.IsDriverAllowDyAssign();
                                        resultCode = GetReturnCode(resp);
                                        // Only DriverIsDynAssign turns dynamic assignment on.
                                        // Every other answer stores false. InitForm reads this
                                        // flag to hide the auto-login checkbox.
                                        if (resultCode == EResultCodes.DriverIsDynAssign)
                                        {
                                            driver.pbIsAllowDynAssign = true;
                                        }
                                        else
                                        {
                                            driver.pbIsAllowDynAssign = false;
                                        }

                                        using (CSQL.LockDb())
                                        {
                                            CSQL.pDBLocked.Update(driver);
                                        }
                                        updateStatus = false;

                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Update driver IMEI"));

                                        updateStatus = true;
                                    }
                                    else
                                    {
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Warn, "Driver not found after register"));
                                        break;
                                    }
                                }

                                if (progressCount == 30)
                                {
                                    RunOnUiThread(() => { PIProgressBox.SetActualStatus(30); });
                                    updateStatus = false;

                                    // driver is not null here, because step 20 breaks out of the
                                    // loop when it is null.
                                    if (driver != null)
                                    {
                                        updateStatus = false;

                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Init master data"));

                                        resultCode = MasterData.FillMasterData(this, driver.psIMEI, driver.psReleaseNumber);
                                        if (resultCode != EResultCodes.Ok)
                                        {
                                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Warn, GetRes("ResultCode_" + resultCode.ToString())));
                                            StandardAlertBox(GetRes("ResultCodeErrorLabel"), GetRes("ResultCode_" + resultCode.ToString()));
                                            break;
                                        }
                                        updateStatus = true;
                                    }
                                    updateStatus = true;
                                }

                                if (progressCount == 36)
                                {
                                    RunOnUiThread(() => { PIProgressBox.SetActualStatus(36); });
                                    updateStatus = false;
                                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Get HandlingInstructions"));

                                    // This stage and the next use the release number of the
                                    // registered driver row rather than the text box.
                                    resultCode = MasterData.FillHandlingInstructions(driver.psReleaseNumber);
                                    if (resultCode != EResultCodes.Ok)
                                    {
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Warn, GetRes("ResultCode_" + resultCode.ToString())));
                                        StandardAlertBox(GetRes("ResultCodeErrorLabel"), GetRes("ResultCode_" + resultCode.ToString()));
                                        break;
                                    }
                                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Get HandlingInstructionsPics"));

                                    resultCode = MasterData.FillHandlingInstructionsPics();
                                    if (resultCode != EResultCodes.Ok)
                                    {
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Warn, GetRes("ResultCode_" + resultCode.ToString())));
                                        StandardAlertBox(GetRes("ResultCodeErrorLabel"), GetRes("ResultCode_" + resultCode.ToString()));
                                        break;
                                    }
                                    updateStatus = true;
                                }

                                if (progressCount == 40)
                                {
                                    RunOnUiThread(() => { PIProgressBox.SetActualStatus(40); });
                                    updateStatus = false;

                                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Get storage means"));

                                    resultCode = MasterData.FillStorageMeans(driver.psReleaseNumber);
                                    if (resultCode != EResultCodes.Ok)
                                    {
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Warn, GetRes("ResultCode_" + resultCode.ToString())));
                                        StandardAlertBox(GetRes("ResultCodeErrorLabel"), GetRes("ResultCode_" + resultCode.ToString()));
                                        break;
                                    }
                                    updateStatus = true;
                                }


                                
                                if (progressCount == 50)
                                {
                                    RunOnUiThread(() => { PIProgressBox.SetActualStatus(50); });
                                    // The configuration update runs only with a known driver and
                                    // has no result check.
                                    if (driver != null)
                                    {
                                        updateStatus = false;

                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Update configuration settings"));

                                        MasterData.UpdateConfigurationSetting();
                                        updateStatus = true;
                                    }
                                }
                                
                                if (progressCount == 90)
                                {
                                    RunOnUiThread(() => { PIProgressBox.SetActualStatus(90); });
                                    updateStatus = false;
                                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Start Main UI"));
                                    isSuccess = true;
                                    updateStatus = true;
                                }
                                
                                // Each pass sleeps 200 ms, so how long the progress bar takes
                                // grows with pProgress.Max.
                                Thread.Sleep(200);

                                if (updateStatus)
                                {
                                    progressCount++;
                                    RunOnUiThread(() => { PIProgressBox.pProgressLabel = progressCount.ToString() + "%"; });
                                }
                            }

                            // If the user confirmed a registration error, isSuccess keeps its
                            // value. With a registration result, success means the counter passed
                            // Max, that is, no stage broke out. Without one, an error alert is
                            // posted and isSuccess is false.
                            if (!errorLogin)
                            {
                                if (pbRegisterResult)
                                {
                                    isSuccess = progressCount > PIProgressBox.pProgress.Max;
                                }
                                else
                                {
                                    isSuccess = false;

                                    RunOnUiThread(() =>
                                    {
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Warn, "Error Register device not ok"));
                                        StandardAlertBox(GetRes("ResultCodeErrorLabel"), GetRes("ResultCode_" + resultCode.ToString()));
                                    });
                                }
                            }
                            // Closes the progress box from the worker thread, and opens the main
                            // form when isSuccess is true.
                            CloseProgressDialog(isSuccess);
                        })));


                    }
                    
                }
            }

            catch (Exception ex)
            {
                // Only exceptions thrown on the calling thread land here. Code inside the worker
                // threads runs on another thread and is not covered by this catch. The message is
                // shown and logged before MasterData.FallbackLogin is called.
                StandardAlertBox("Fehler", "Beim Login ist folgender Fehler aufgetreten:\n" + ex.Message);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Fatal, "Login Exception " + ex.Message));
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "DB Login Rollback"));
                MasterData.FallbackLogin();
            }
        }

        /// <summary>
        /// Shared end of both login threads and the offline path's counterpart. The progress box is
        /// closed in every case, and the main form opens only when starting is true.
        /// </summary>
        public void CloseProgressDialog(bool starting)
        {
            PIProgressBox.Close();
            if (starting)
            {
                StartMainForm();
            }
        }

        public String GetRes(String res)
        {
            // A new PIResourceStrings instance is created for each lookup.
            return new GUILayer.PIResourceStrings().GetStringResource(res);
        }

        /// <summary>
        /// Offers demo data in a radio message box with the single option "Pickup sheet". On Yes
        /// with a selection, a thread clears the database with -1, creates demo data for the chosen
        /// mode and then shows an info alert.
        /// </summary>
        public void OptionLoadDemoAction_Click()
        {
            List<String> items = new List<String>();
            items.Add("Pickup sheet");

            Fennenix.Mobil.BaseLib.Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Loading Demo data"));
            ShowRadioMessageBox("Demodaten", "Welche Demodaten sollen geladen werden?", EMessageBoxButtons.YesNo, "question",
                                args =>
                                {
                                    if (args.peButton == EMessageBoxButtons.Yes && args.psText != null)
                                    {
                                        int i4LKWNum = -1;
                                        CConfig.pCurrent.RefreshConfig();
                                        new Thread(new ThreadStart(() =>
                                            {
                                                ShowProgress(GetRes("Msg_PleaseWait"), GetRes("Msg_LoadMasterData"), EMessageBoxButtons.None,
                                                    () =>
                                                    {
                                                        DalsaTor.NonGUI.CAppDB.ClearDB(i4LKWNum);
                                                        DatabaseLib.CConfig.pCurrent.RefreshConfig();
                                                    }, "wait2", null);

                                                ShowProgress(GetRes("Msg_PleaseWait"), GetRes("Msg_CreateSampleData"), EMessageBoxButtons.None,
                                                        () =>
                                                        {
                                                            // Only the text "Stückgut" selects that mode. Any
                                                            // other selected text, including the one offered
                                                            // option, selects PickupSheet.
                                                            if (args.psText == "Stückgut")
                                                            {
                                                                DatabaseLib.CConfig.pCurrent.peAppMode = CConfig.EApplicationMode.Stueckgut;
                                                            }
                                                            else
                                                            {
                                                                DatabaseLib.CConfig.pCurrent.peAppMode = CConfig.EApplicationMode.PickupSheet;
                                                            }
                                                            DalsaTor.NonGUI.CAppDB.CreateDemoData(DatabaseLib.CConfig.pCurrent.peAppMode);
                                                        }, "wait2", null);
                                                RunOnUiThread(() =>
                                                {
                                                    // When the info alert is answered in PickupSheet
                                                    // mode, the stored AppMode entry is set to "tx1" and
                                                    // the config is refreshed.
                                                    StandardAlertBox(GetRes("Msg_Info"), GetRes("Msg_SampleDataReady"), EAlertBoxButtons.OK, EDialogIcons.Info, delegate(AlertBoxEventArgs button)
                                                    {
                                                        using (CSQL.LockDb())
                                                        {
                                                            SQLite.TableQuery<CConfigEntry> entries = CSQL.pDBLocked.Table<CConfigEntry>();
                                                            // SingleOrDefault throws if more than one AppMode
                                                            // entry exists.
                                                            CConfigEntry item = entries.Where(c => c.psKey == "AppMode").SingleOrDefault();
                                                            if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
                                                            {
                                                                item.psValue = "tx1";
                                                                CSQL.pDBLocked.Update(item);
                                                                CConfig.pCurrent.RefreshConfig();
                                                            }
                                                        }
                                                    });
                                                });
                                            })).Start();
                                    }
                                },items);
        }

        public void BackAction_Click()
        {
            // Asks before exiting. Yes finishes all activities and exits the app, and No only
            // closes the alert.
            StandardAlertBox(GetRes("Main_Exit"), GetRes("Main_ExitMsg"), EAlertBoxButtons.YesNo, EDialogIcons.Question, (AlertBoxEventArgs args) =>
                {
                    if (args.peButton == EAlertBoxButtons.Yes)
                    {
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Finish all activities"));
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Exit MobileTrack"));
                        PIActivity.FinishAllActivities();
                        PIDevice.ExitApp();
                    }
                    else
                    {
                        PIAlertBox.Close();
                    }
                });
        }

        public void OptionInfoAction_Click()
        {
        	frmInfo frm = (frmInfo)CreateForm(typeof (frmInfo));
        	// The info form's back action is its own SaveAndBack method.
        	frm.BackAction = frm.SaveAndBack;
            frm.Show();
        }

        public void OptionSettingsAction_Click()
        {
            frmUserPreferences frmSettings = (frmUserPreferences)CreateForm(typeof(frmUserPreferences));
            frmSettings.Show();
        }
        
        /// <summary>
        /// Opens the Alrira main menu when the current driver's general settings enable it, and
        /// the overlay menu otherwise. In both cases the menu's own handlers are wired and the
        /// successful-login flag is set. GetCurrentDriver must not be null here.
        /// </summary>
        public void StartMainForm()
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Start Main Form"));

            // Set before the menu is created. Both menu branches below also set the
            // successful-login flag after showing the form.
            Application.pbIsConfigInitialized = true;

            PIForm frm;
            CMTGeneralSettings generalSettings = CDriver.GetCurrentDriver().pGeneralSettings;
            // If the driver has no general settings, the overlay menu is used.
            if(generalSettings != null && generalSettings.pbAlriraActive)
            {
                frm = (frmMainMenuAlrira)CreateForm(typeof(frmMainMenuAlrira));
                frm.BackAction = (frm as frmMainMenuAlrira).BackAction_Click;
                frm.InfoAction = (frm as frmMainMenuAlrira).OptionInfoAction_Click;
                frm.SettingsAction = (frm as frmMainMenuAlrira).OptionSettingsAction_Click;
                frm.LoadDemoAction = (frm as frmMainMenuAlrira).OptionLoadDemoAction_Click;
                frm.SupportAction = (frm as frmMainMenuAlrira).OptionSupportAction_Click;
                frm.Show();
                Application.SetSucessfullyLoginFlag(true);
            }
            else
            {
                frm = (frmMainMenuWithOverlay)CreateForm(typeof(frmMainMenuWithOverlay));
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Main Form with overlay"));
                frm.BackAction = (frm as frmMainMenuWithOverlay).BackAction_Click;
                frm.InfoAction = (frm as frmMainMenuWithOverlay).OptionInfoAction_Click;
                frm.SettingsAction = (frm as frmMainMenuWithOverlay).OptionSettingsAction_Click;
                frm.LoadDemoAction = (frm as frmMainMenuWithOverlay).OptionLoadDemoAction_Click;
                frm.SupportAction = (frm as frmMainMenuWithOverlay).OptionSupportAction_Click;
                frm.Show();
                Application.SetSucessfullyLoginFlag(true);
            }
        }

        /// <summary>
        /// Opens a remote support session on a new thread with the main form. An exception inside
        /// that thread aborts it. The surrounding try covers only creating the thread, and the
        /// thread is started after it.
        /// </summary>
        internal void OptionSupportAction_Click()
        {
            Thread th = null;
            try
            {
                th = new Thread(() =>
                {
                    try
                    {
                        ScreenSharingWrapper.getInstance().startTeamViewerSession(GetMForm());
                    }
                    catch (Exception e)
                    {
                        if (th != null)
                            th.Abort();
                    }
                });
            }
            catch (Exception e)
            {
                if (th != null)
                    th.Abort();
            }
            th.Start();
        }
    }
}
