/*
 * Collects a customer signature for one or more orders. EditSignature creates the form, sets the
 * signature date, parses the existing signature points and flattens every order's package items
 * into a static list. It also keeps the orders in a static field, shows the form and hooks
 * FormClosed to pass the result to the caller. InitForm publishes both static lists into
 * Application.pxlDataEntries under fixed keys, or restores them from there when the statics are
 * null. When the form is shown, the signature control is filled with address lines, the date,
 * custom text and filtered package items. OK stores a screenshot path on every order and keeps the
 * drawn points; Cancel and back drop them, so the caller receives null.
 */
using System;
using System.Collections.Generic;
using GUILayer;
using ThreadInterface;
using ThreadPriority = System.Threading.ThreadPriority;
using Android.Graphics;
using Fennenix.Mobil.BaseLib;
using Android.OS;
using Java.Lang;
using System.Threading;
using DatabaseLib;
using System.Linq;
using Exception = System.Exception;
using Environment = Android.OS.Environment;
using String = System.String;
using Thread = System.Threading.Thread;

namespace DalsaTor
{
    public class frmSignature : PIForm
    {
        PISignature imgSignature;
        /// <summary>
        /// Drawn signature points. Cancel and back set this to null, which makes the close handler
        /// report null.
        /// </summary>
        PISignature.CSignaturePoints m_Signature;
        /// <summary>
        /// Date shown on the control and returned to the caller. It stays at default(DateTime) when
        /// an order is read-only and no signature was passed in.
        /// </summary>
        DateTime m_SignatureDate;
        PIButton btnDelete;
        string m_CustomTest;
        /// <summary>
        /// Both lists are static, so every EditSignature call replaces them for all instances.
        /// </summary>
        private static List<PackageItemValues> packageItems;
        private static List<COrder> pOrders;

        public override int FormTag { get { return 131; } }

        public static void EditSignature(PIForm ParentForm, string sSignature, string sCustomText, Action<string, DateTime> OnSignatureRead,
            List<PackageItemValues> lsPackageItems, List<COrder> orders)
        {

            frmSignature SigForm = ParentForm.CreateForm(typeof(frmSignature)) as frmSignature;
            // Back goes through SaveAndBack, which discards the drawing.
            SigForm.BackAction = SigForm.SaveAndBack;

            // If any order is read-only, an existing signature keeps the first order's stored
            // date. Otherwise the current time stamps the new signature.
            if (orders.Any(o => o.pbReadOnly == true))
            {
                if (!string.IsNullOrEmpty(sSignature))
                {
                    SigForm.m_SignatureDate = orders.FirstOrDefault().pdtSignatureDate;
                }
            }
            else
            {
                SigForm.m_SignatureDate = DateTime.Now;
            }

            SigForm.m_Signature = new PISignature.CSignaturePoints(sSignature);
            SigForm.m_CustomTest = sCustomText;

            packageItems = new List<PackageItemValues>();
            foreach (var o in orders)
            {
                foreach (var item in o.pxlPackageItems)
                {
                    var tauschStatus = "";

                    // The value "-1" leaves the status empty. Any other key is looked up in
                    // pdicPackageStatusCodes, and a key that is not found yields a null Value and
                    // therefore an empty description.
                    if (item.pTauschStatus != "-1")
                    {
                        var pTauschStatus = DatabaseLib.CStatusCode.pdicPackageStatusCodes.Where(p => p.Key == item.pTauschStatus)
                            .FirstOrDefault().Value;
                        tauschStatus = pTauschStatus == null ? "" : pTauschStatus.psDescription;
                    }

                    packageItems.Add(new PackageItemValues(item.pTyp, item.pAnzahl, item.pZurueck, item.pNichtTausch, item.pi4ServerOId,
                        item.psRegType, tauschStatus, item.psComment));
                }
            }

            pOrders = orders;

            SigForm.Show(false);

            // Kept points are returned as a string together with the signature date; otherwise the
            // handler returns null and the current time.
            SigForm.FormClosed += (a, b) =>
            {
                if (SigForm.m_Signature != null)
                    OnSignatureRead(SigForm.m_Signature.ToString(), SigForm.m_SignatureDate);
                else
                    OnSignatureRead(null, DateTime.Now);
            };
        }

        private static void SigForm_FormShownForProgress(object sender, EventArgs e)
        {
            PIWaitingBox.Close();
        }

        public override List<IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }

        public override void InitForm()
        {
            this.GetControl<PIButton>("btnOk").Click += btnOk_Click;
            this.GetControl<PIButton>("btnCancel").Click += btnCancel_Click;
            btnDelete = this.GetControl<PIButton>("btnDelete");
            btnDelete.Click += (a, b) =>
            {
                try
                {
                    // Any exception from clearing is swallowed, so the delete tap cannot escape
                    // with an error.
                    imgSignature.Clear();
                } catch (Exception ex)
                {
                }
            };

            // When the static is null, the orders are restored from the "frmSignature_porders"
            // entry. Otherwise any old entry is removed and the current list is added, so the key
            // holds only the newest orders.
            if (pOrders == null)
            {
                var dataOrders = Application.pxlDataEntries.TryGetValue("frmSignature_porders");
                if (dataOrders != null)
                    pOrders = (List<COrder>)dataOrders.pDataEntry;
            }
            else
            {
                if (Application.pxlDataEntries.ContainsKey("frmSignature_porders"))
                {
                    Application.pxlDataEntries.Remove("frmSignature_porders");
                }

                var data = new DataEntry();
                data.pDataEntry = pOrders;
                Application.pxlDataEntries.Add("frmSignature_porders", data);
            }

            // The package items follow the same restore-or-publish rule under their own key.
            if (packageItems == null)
            {
                var dataItem = Application.pxlDataEntries.TryGetValue("frmSignature_packageitems");
                if (dataItem != null)
                    packageItems = (List<PackageItemValues>)dataItem.pDataEntry;
            }
            else
            {
                if (Application.pxlDataEntries.ContainsKey("frmSignature_packageitems"))
                {
                    Application.pxlDataEntries.Remove("frmSignature_packageitems");
                }

                var data = new DataEntry();
                data.pDataEntry = packageItems;
                Application.pxlDataEntries.Add("frmSignature_packageitems", data);
            }



            FormShown += frmSignature_FormShown;

            // From here on pOrders is dereferenced directly, so the static field or the stored
            // entry must have supplied it.
            if (pOrders.Any(o => o.pbReadOnly == true))
            {
                btnDelete.pbEnabled = false;
            }
        }

        private void frmSignature_FormShown(object sender, EventArgs e)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Show signature UI view"));
            // The control is fetched only once the form is shown. Cancel, back and OK all use
            // imgSignature, so they rely on this handler having run.
            imgSignature = this.GetControl<PISignature>("imgSignature");
            imgSignature.pData = m_Signature;
            imgSignature.isCipherScanner = Application.peManufacturer == Application.EManufacturer.CipherLab;
            var order = pOrders.FirstOrDefault();
            if (order != null)
            {
                CAddress address = null;
                // A Shipment order shows the recipient address; every other order type shows the
                // sender address.
                if (order.peOrderType == COrder.EOrderType.Shipment)
                {
                    address = order.pRecipientAddress;
                }
                else
                {
                    address = order.pSenderAddress;
                }

                // Builds three lines: name and country, then street, zip and city, then the
                // localized received-date label with the signature date in the localized format.
                // Both branches of the customer check build the same line.
                var customTextOrder = new List<string>();
                customTextOrder.Add(address.psName1 + ", " + address.psCountry);
                customTextOrder.Add(address.psStreet1 + " " + address.psZip + " " + address.psCity);
                if (Application.peCustomerSetting == Application.ECustomerSetting.OBVOVIO)
                {
                    customTextOrder.Add(PIResourceStrings.GetStringResForLanguage("OrderReceivedDate",
                           CDefLanguage.GetLanguageCode(CDriver.GetCurrentDriver().GetCustomerLanguageCode)) + " " +
                           m_SignatureDate.ToString(PIResourceStrings.GetStringResForLanguage("Message_DateFormat",
                           CDefLanguage.GetLanguageCode(CDriver.GetCurrentDriver().GetCustomerLanguageCode))));
                }
                else
                {
                    customTextOrder.Add(PIResourceStrings.GetStringResForLanguage("OrderReceivedDate",
                           CDefLanguage.GetLanguageCode(CDriver.GetCurrentDriver().GetCustomerLanguageCode)) + " " +
                           m_SignatureDate.ToString(PIResourceStrings.GetStringResForLanguage("Message_DateFormat",
                           CDefLanguage.GetLanguageCode(CDriver.GetCurrentDriver().GetCustomerLanguageCode))));
                }

                imgSignature.pxlOrdersText = customTextOrder;
            }

            if (m_CustomTest != null)
            {
                // The text is split on newlines and at most five lines are used. For example,
                // "A\nB" gives A and B for lines one and two, leaves lines three to five empty and
                // would ignore a sixth line.
                var customTextLines = m_CustomTest.Split('\n');
                imgSignature.psCustomText1 = customTextLines.Length > 0 ? customTextLines[0] : "";
                imgSignature.psCustomText2 = customTextLines.Length > 1 ? customTextLines[1] : "";
                imgSignature.psCustomText3 = customTextLines.Length > 2 ? customTextLines[2] : "";
                imgSignature.psCustomText4 = customTextLines.Length > 3 ? customTextLines[3] : "";
                imgSignature.psCustomText5 = customTextLines.Length > 4 ? customTextLines[4] : "";
            }

            // The OBVOVIO setting fixes the control's language to "de"; other settings use the
            // driver's customer language.
            if (Application.peCustomerSetting == Application.ECustomerSetting.OBVOVIO)
            {
                imgSignature.languageCode = "de";
            }
            else
            {
                imgSignature.languageCode = CDefLanguage.GetLanguageCode(CDriver.GetCurrentDriver().GetCustomerLanguageCode);
            }

            var pxlPackageItems = new List<GUILayer.PackageItemValues>();
            // Package items are shown only when freight tools are enabled. Items with psRegType
            // "man" are always included, other items only when their type is in
            // changeableStorageMeans, and the rest are dropped.
            if (CDriver.GetCurrentDriver().pGeneralSettings.pbShowFreightTools)
            {
                foreach (var pckg in packageItems)
                {
                    if (pckg.psRegType == "man")
                    {
                        pxlPackageItems.Add(new GUILayer.PackageItemValues(pckg.pTyp, pckg.pAnzahl, pckg.pZurueck, pckg.pNichtTausch, pckg.pTauschStatus));
                    }
                    else if (CStorageMean.changeableStorageMeans.Contains(pckg.pTyp))
                    {
                        if (Application.peCustomerSetting == Application.ECustomerSetting.OBVOVIO)
                        {
                            // The final flag is true only for the OBVOVIO customer setting.
                            pxlPackageItems.Add(new GUILayer.PackageItemValues(pckg.pTyp, pckg.pAnzahl, pckg.pZurueck, pckg.pNichtTausch, pckg.pTauschStatus, pckg.psComment, true));
                        }
                        else
                        {
                            pxlPackageItems.Add(new GUILayer.PackageItemValues(pckg.pTyp, pckg.pAnzahl, pckg.pZurueck, pckg.pNichtTausch, pckg.pTauschStatus, pckg.psComment, false));
                        }
                    }
                }
            }

            imgSignature.psCustomPackageItems = pxlPackageItems;

            // When any order is read-only, drawing is disabled.
            if (pOrders.Any(o => o.pbReadOnly == true))
            {
                imgSignature.pbEnabled = false;
            }
        }

        public override List<System.Threading.Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }

        #region internal functions
        public string GetRes(string res)
        {
            PIResourceStrings strings = new PIResourceStrings();
            return strings.GetStringResource(res);
        }
        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Taps within 1000 ms of the previous OK or Cancel are ignored. The two handlers
                // share mLastClickTime, so a Cancel one second after OK is skipped.
                if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000) // double click delay to quick
                {
                    return;
                }
                mLastClickTime = SystemClock.ElapsedRealtime();

                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Cancel signature view"));
                // After the views are released, m_Signature is set to null so the close handler
                // reports no signature.
                imgSignature.DisposeAllViews();
                System.Console.WriteLine("Memory1" + GC.GetTotalMemory(true));
                System.GC.Collect();
                System.Console.WriteLine("Memory2" + GC.GetTotalMemory(true));
                m_Signature = null;
                Close(true);
                System.GC.Collect();
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Back path. It runs the same steps as Cancel but without the tap delay or exception
        /// handling.
        /// </summary>
        public void SaveAndBack()
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Cancel signature view"));
            imgSignature.DisposeAllViews();
            System.Console.WriteLine("Memory1" + GC.GetTotalMemory(true));
            System.GC.Collect();
            System.Console.WriteLine("Memory2" + GC.GetTotalMemory(true));
            m_Signature = null;
            Close(true);
            System.GC.Collect();
        }

        /// <summary>
        /// Milliseconds from SystemClock.ElapsedRealtime. It starts at 0, so in practice the first
        /// tap is accepted.
        /// </summary>
        private long mLastClickTime;

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000) // double click delay to quick
            {
                return;
            }

            mLastClickTime = SystemClock.ElapsedRealtime();
            try
            {

                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Save signature"));
                string folder = Environment.ExternalStorageDirectory.AbsolutePath;
                string absolutePath;
                CMTGeneralSettings driverSettings = CDriver.GetCurrentDriver().pGeneralSettings;

                // The screenshot is saved under the external storage root. The returned path is
                // written to every order, each update under its own lock.
                absolutePath = PIDevice.SaveSignatureScreenshotToDevice(imgSignature.pBitmap, folder);

                foreach (var order in pOrders)
                {
                    order.psSignatureMediaImagePath = absolutePath;
                    using (CSQL.LockDb())
                    {
                        CSQL.pDBLocked.Update(order);
                    }
                }

                // The points are copied before the views are disposed so that the close handler
                // can return them.
                m_Signature = imgSignature.pData;
                imgSignature.DisposeAllViews();
                System.GC.Collect();
                Close(false);
            }
            catch (Exception ex)
            {
                // When an exception occurs before Close, it is logged and the form stays open.
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception Close signature view:" + ex.StackTrace));
            }

            // This is logged after the try block whether saving succeeded or not.
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Close signature view"));
        }
    }
}
