/*
 * Part of the order detail form that fills the new-state spinner, opens the signature-photo and
 * order-image forms, and adds package units to the current order. AddBarcodeUnits takes one of two
 * paths. If the ShipmentPickupAutomotiveMode setting is "1", it opens frmAddPositions with
 * AddFreightAction as the callback. Otherwise it opens a barcode scanner form (frmCipherLabBarcode
 * on CipherLab devices, frmBarcode elsewhere) with BarcodeReadingFinishAddUnit as the callback.
 * That callback closes the scanner and stores one package unit and one overcount status per
 * scanned barcode. The form fields bar, clBar, addPositions, pxlOrders, mLastClickTime and
 * isLaunched carry state between these steps.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using DatabaseLib;
using DalsaTor;
using Fennenix.Mobil.BaseLib;
using GUILayer;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;

namespace DalsaTor
{
    public partial class frmOrderDetail : FormWithHeader
    {
        #region private methods
        /// <summary>
        /// Stores the list in pxlStatusCodeInCMBox and rebuilds the spinner adapter. When key is
        /// not the default "-1", it selects the first item whose poInternalValue equals key; for
        /// example, key "5" matching the third item gives SetSelection(2). If nothing matches, no
        /// selection is made.
        /// </summary>
        public void Fill(List<PISpinnerMultiItem<String>> xlContent, string key = "-1")
        {
            pxlStatusCodeInCMBox = xlContent;
            cmbStateNew.Adapter = null;
            ArrayAdapter<PISpinnerMultiItem<String>> adapter = null;
            // The closed spinner uses the "spinnerview" layout and the open list uses
            // "double_dropdownlist". Both are looked up by name at runtime.
            adapter = new ArrayAdapter<PISpinnerMultiItem<String>>(PIActivity.pLastCreatedForm.ApplicationContext, PIResourceExternal.GetLayoutResource("spinnerview"), xlContent);
            adapter.SetDropDownViewResource(PIResourceExternal.GetLayoutResource("double_dropdownlist"));
            cmbStateNew.SetMulitAdapter(adapter);

            if (key != "-1")
            {
                if (xlContent.Where(s => s.poInternalValue == key).FirstOrDefault() != null)
                {
                    // The index is taken from the same list the adapter holds, so it matches the
                    // spinner position.
                    int id = xlContent.IndexOf(xlContent.Where(s => s.poInternalValue == key).First());
                    cmbStateNew.SetSelection(id);
                }
            }
            
            cmbStateNew.NotifySpinner();
            cmbStateNew.Invalidate();
        }

        private void frmOrderDetail_FormShown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the signature photo preview for the current order and hands it ClosePreviewView as
        /// its close callback.
        /// </summary>
        private void btnSignaturePhotoPreview_Click(object sender, EventArgs e)
        {
            sigPhoto = (frmSignaturePhoto)CreateForm(typeof(frmSignaturePhoto));
            sigPhoto.pOrder = this.pSingleOrder;
            sigPhoto.ClosePreview = this.ClosePreviewView;
            sigPhoto.Show();
        }
        
        private void AddBarcodeUnits()
        {
            // ContainsKey is checked first, and automotive mode applies only when the stored value
            // is exactly "1".
            if(generalSetting.pdxlMultiSetting.ContainsKey("ShipmentPickupAutomotiveMode") && generalSetting.pdxlMultiSetting.TryGetValue("ShipmentPickupAutomotiveMode") == "1")
            {
                if (pSingleOrder != null)
                {
                    // The form is kept in addPositions so that AddFreightAction can close it
                    // later.
                    addPositions = (frmAddPositions)CreateForm(typeof(frmAddPositions));
                    addPositions.pOrder = this.pSingleOrder;
                    addPositions.pAddAction = AddFreightAction;
                    addPositions.Show();
                }
            }
            else
            {
                if (pSingleOrder != null)
                {
                    CDriver driver = CDriver.GetCurrentDriver();
                    using (CSQL.LockDb())
                    {
                        // Loads the current driver's preference row into pref, reading under the
                        // database lock.
                        pref = CSQL.pDBLocked.Table<CConfigPreference>().Where(cp => cp.piDriverId == driver.pi4OId).FirstOrDefault();
                    }

                    if (Application.peManufacturer == Application.EManufacturer.CipherLab)
                    {
                        
                        clBar = (frmCipherLabBarcode)CreateForm(typeof(frmCipherLabBarcode));
                        // On CipherLab, the callback and flags are set on the frmCipherLabBarcode
                        // type itself rather than on the clBar instance. pbCheckOrders false
                        // together with pbAddBarcodes true puts the scanner in add-units mode.
                        frmCipherLabBarcode.BarcodeReadingFinish = BarcodeReadingFinishAddUnit;
                        frmCipherLabBarcode.pbCheckOrders = false;
                        frmCipherLabBarcode.pbAddBarcodes = true;
                        //getDetailObjects for form pBarcode

                        using (CSQL.LockDb())
                        {
                            // The scanner is given every order whose record state is not Done.
                            pxlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => o.peRecordState != COrder.ERecordState.Done).ToList();
                        }

                        clBar.pxlOrders = pxlOrders;
                        clBar.Show();
                    }
                    else
                    {

                        bar = (frmBarcode)CreateForm(typeof(frmBarcode));
                        bar.BarcodeReadingFinish = BarcodeReadingFinishAddUnit;
                        bar.pbCheckOrders = false;
                        bar.pbAddBarcodes = true;
                        //getDetailObjects for form pBarcode

                        using (CSQL.LockDb())
                        {
                            pxlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => o.peRecordState != COrder.ERecordState.Done).ToList();
                        }

                        bar.pxlOrders = pxlOrders;
                        bar.Show();
                    }
                }
            }
            }
            /// <summary>
            /// Callback from frmAddPositions. It closes that form and reloads the positions, and
            /// does nothing if the form was never opened.
            /// </summary>
            private void AddFreightAction()
            {
                if (addPositions!=null)
                {
                    addPositions.Close();
                    FillPositionList();
                }
            }
            

        /// <summary>
        /// Called by the scanner form with the read barcodes. A null list only closes the scanner.
        /// </summary>
        private void BarcodeReadingFinishAddUnit(List<CBarcode> barcodes)
        {
            //double click protection
            if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
            {
                return;
            }
            mLastClickTime = SystemClock.ElapsedRealtime();
            Logging.AddMessage(new LogMessage(Logging.LogLevel.debug, "Barcode reader finish"));
            if (Application.peManufacturer == Application.EManufacturer.CipherLab)
            {
                if (clBar != null)
                {
                    // The handler is attached before Close so that isLaunched is reset once the
                    // form has actually closed.
                    clBar.FormClosed += delegate {
                        isLaunched = false;
                    };
                    clBar.Close();
                }
            }
            else
            {
                // On Xcover3 devices the frmBarcode opened by AddBarcodeUnits is the one closed here.
                if (CAppInfo.IsXcover3())
                {
                   if (bar != null)
                    {
                        bar.FormClosed += delegate
                        {
                            isLaunched = false;
                        };
                        bar.Close();
                    }
                }
                else
                {

                   if (bar != null)
                    {
                        bar.FormClosed += delegate
                        {
                            isLaunched = false;
                        };
                        bar.Close();
                    }
                }
            }

            // Statuses are collected here and written in one batch after the loop.
            List<CStatus> pxlPosStatus = new List<CStatus>();

            if (barcodes != null)
            {
                try
                {
                    CPosition pos;

                    // An order without positions gets position 1, with its amount set to the
                    // barcode count; three barcodes give pi4Amount 3.
                    if (pSingleOrder.pxlPositions.Count == 0)
                    {
                        pos = new CPosition();
                        pos.pi4PosNo = 1;
                        pos.pi4OrderOId = pSingleOrder.pi4OId;
                        pos.pi4Amount = barcodes.Count;

                        using (CSQL.LockDb())
                        {
                            CSQL.pDBLocked.Insert(pos);
                        }
                    }
                    //save pack unit for response position
                    foreach (CBarcode barcode in barcodes)
                    {
                        CPackageUnit pkgUnit = new CPackageUnit();
                        // Every new unit is attached to the first position in
                        // pSingleOrder.pxlPositions.
                        pkgUnit.pi4PositionOId = pSingleOrder.pxlPositions.FirstOrDefault().pi4OId;
                        pkgUnit.psBarcode = barcode.psBarcode;
                        pkgUnit.pePuStatusType = CPackageUnit.EPUStatusType.Add;
                        using (CSQL.LockDb())
                        {
                            // The insert runs before the status is built, and the status takes
                            // pkgUnit.pi4OId as it stands after the insert.
                            CSQL.pDBLocked.Insert(pkgUnit);
                        }
                        //save status for new pkg unit
                        CStatus currentUnitStatus = new CStatus();
                        currentUnitStatus.peStatusType = CStatus.EStatusType.None;
                        currentUnitStatus.pi4OrderOId = pSingleOrder.pi4OId;
                        currentUnitStatus.pi4OIdTranspoDispoServer = pSingleOrder.pi4OIdTranspoDispoServer;
                        currentUnitStatus.pi4PositionOId = pkgUnit.pi4PositionOId;
                        currentUnitStatus.pi4PUOId = pkgUnit.pi4OId;
                        currentUnitStatus.pxtCreatedOn = DateTime.Now;
                        // Each added unit is recorded with status type None and the package-unit
                        // overcount code.
                        currentUnitStatus.ps4StatusCode = CStatusCode.pi4PackageUnitStatusOvercount;
                        pxlPosStatus.Add(currentUnitStatus);
                    }
                    using (CSQL.LockDb())
                    {
                        CSQL.pDBLocked.InsertAll(pxlPosStatus, true);
                    }
                    // Refreshes the displayed list after all units and statuses are stored.
                    UpdateList();
                }
                catch (Exception ex)
                {
                    // Only the stack trace is logged, and rows already inserted before the
                    // exception remain.
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.error, "Exception:" + ex.StackTrace));
                }
            }
        }

        private void btnPhotoClick(object sender, EventArgs e)
        {
            // The order is set both on the form and on Application.pOrderForImage before the image
            // form is shown.
            frmOrderImages imgForm = (frmOrderImages)CreateForm(typeof(frmOrderImages));
            imgForm.pOrder = this.pSingleOrder;
            Application.pOrderForImage = pSingleOrder;
            imgForm.Show();
        }
        #endregion
    }
}
