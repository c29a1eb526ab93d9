/*
 * Shows one package unit of an order and lets the user record a new position status for it, with
 * an optional comment, photo and location, written to the local database through CSQL. InitForm
 * must run first: it resolves the order, looks up the controls, fills the status spinner and
 * decides which picture, delete and edit controls are visible or enabled. The handlers then share
 * pOrder, pPackageUnit and the spinner selection, while the camera and preview forms report back
 * through EngineFinish and the preview's delete button. Each database write here runs inside a
 * CSQL.LockDb scope.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using GUILayer;
using Fennenix.Mobil.BaseLib;
using DatabaseLib;

namespace DalsaTor
{
    public class frmScanDetails_SG : FormWithHeader 
    {
        /// <summary>
        /// Set by the caller before InitForm; if it is left null, InitForm falls back to
        /// Application.pLastSelectedOrder.
        /// </summary>
        public COrder pOrder { get; set; }
        /// <summary>
        /// InitForm reads this unit's barcode and status history directly, so it has to be set
        /// before the form is initialised.
        /// </summary>
        public CPackageUnit pPackageUnit { get; set; }
        /// <summary>
        /// Reads through pPackageUnit, so it only works once that unit is set.
        /// </summary>
        public CPosition pPosition
        {
            get { return pPackageUnit.pPosition; }
        }

        // Controls
        private PIImage imgOrderType;
        private PILabel lblStatus;
        private PILabel lblBarcode;
        private PILabel lblId;
        private PIWebViewTextBox lblInfo;
        private PITextBox txtArticleNo;
        private PISpinnerAdvanced<string> cmbState;
        private PITextBox txtComment;
        private PILabel lblScanCount;
        private PIButton btnSave;
        private PIButton btnCancel;
        private PILabel lblComment;
        private PIButton btnCamera;
        private PIButton btnPreviewPicture;
        private PILabel lblPictureAvailable;
        private PILabel lblDeletePU;
        private PIButton btnDeletePU;

        /// <summary>
        /// Taken from the current driver in InitForm. It picks between the single-picture and
        /// damage-gallery modes and decides whether hand-added units may be deleted.
        /// </summary>
        private CMTGeneralSettings generalSetting;

        public override int aFormTag { get {return 145;}}

	    public override void InitForm() {
            base.InitForm();
            // The caller's order wins; the last selected order is used only when none was passed
            // in.
            if (pOrder == null) {
                pOrder = Application.pLastSelectedOrder;
            }
            // The null order is only logged, and the method carries on.
            if (pOrder == null) {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "frmScanDetail_SG pOrder = null"));
            }



            lblInfo = GetControl<PIWebViewTextBox>("lblInfo");
            lblId = GetControl<PILabel>("lblId");
            txtComment = GetControl<PITextBox>("txtComment");
            btnSave = GetControl<PIButton>("btnSave");
            btnCancel = GetControl<PIButton>("btnCancel");
            lblScanCount = GetControl<PILabel>("lblScanCount");
            lblScanCount.pLocalizeText = "OrderScanDetail_ScanCount";
            lblPictureAvailable = GetControl<PILabel>("lblPictureAvailable");
            lblPictureAvailable.pLocalizeText = "OrderScanDetail_PictureAvailable";
            imgOrderType = GetControl<PIImage>("symbol");
            txtArticleNo = GetControl<PITextBox>("txtArticleNo");
            cmbState = GetControl<PISpinnerAdvanced<string>>("cmbStatus");
            lblComment = GetControl<PILabel>("lblComment");
            lblComment.pLocalizeText = "OrderScanDetail_Comment";
            lblBarcode = GetControl<PILabel>("lblBarcode");
            lblBarcode.pLocalizeText = "OrderScanDetail_Barcode";
            lblStatus = GetControl<PILabel>("lblStatus");
            lblStatus.pLocalizeText = "OrderScanDetail_Status";

            btnCamera = GetControl<PIButton>("btnCamera");
            btnCamera.Click += new EventHandler(btnCamera_Click);

            btnPreviewPicture = GetControl<PIButton>("btnPreviewPicture");
            btnPreviewPicture.Click += new EventHandler(btnPreviewPicture_Click);
            generalSetting = CDriver.GetCurrentDriver().pGeneralSettings;
            // More than one damage picture per unit selects gallery mode. The preview button and
            // counter appear only when the unit already has damage image ids, so 3 ids give a
            // label ending in "/ 3". With no ids, showMaxDmgPics stays false and both controls
            // keep the visibility the layout gave them.
            if (generalSetting.pi4PuDamagePic > 1) {
                if (pPackageUnit != null && pPackageUnit.pxlDmgImagesGuids != null && pPackageUnit.pxlDmgImagesGuids.Count > 0) {

                    showMaxDmgPics = true;
                    btnPreviewPicture.pbVisible = true;
                    lblPictureAvailable.pbVisible = true;
                    lblPictureAvailable.pText = String.Format("{0} / {1}", generalSetting.pbTransmitDamagePics , pPackageUnit.pxlDmgImagesGuids.Count);  
                }
            } else {
                // In single-picture mode the preview controls follow whether the unit has a
                // picture id.
                showMaxDmgPics = false;
                if (pPackageUnit != null && pPackageUnit.psPictureGuid != null) {
                    btnPreviewPicture.pbVisible = true;
                    lblPictureAvailable.pbVisible = true;
                } else {
                    btnPreviewPicture.pbVisible = false;
                    lblPictureAvailable.pbVisible = false;
                }
            }

            lblDeletePU = GetControl<PILabel>("lblDeletePU");

            btnDeletePU = GetControl<PIButton>("btnDeletePU");

            // Hidden by default; the pickup-scan setting further down may show them again.
            lblDeletePU.pbVisible = false;
            btnDeletePU.pbVisible = false;

            lblInfo.pHtmlText = pOrder.GetShortInfoString(false);
            lblId.pHtmlText = "<b>" + GetRes("OrderDetail_ShipmentNr") + " " + pOrder.psReference + "</b>";
            txtComment.pText = "";
            txtComment.pHint = GetRes("OrderScanDetail_CommentHint");
            txtArticleNo.pText = pPackageUnit.psBarcode;
            txtArticleNo.pbEnabled = false;

            // Each spinner item shows the status abbreviation and carries its code as value. Code
            // "-1" is left out, so it can only be the selection when it is set directly below.
            cmbState.Fill(
                CStatusCode.pdicPositionStatusCodes.Where(c => c.Key != "-1").Select(SC => new PISpinnerAdvancedItem<string>(SC.Value.psAbbreviation, SC.Key)).ToList());

            // The newest entry in the unit's status history preselects the spinner, and a unit
            // with no history gets "-1".
            cmbState.pSelectedValue = pPackageUnit.pxlStatus.Count > 0 ? pPackageUnit.pxlStatus.Last().ps4StatusCode : "-1";
            btnSave.pbEnabled = cmbState.pSelectedValue != "0";
            // The comment box and its label show unless the status definition marks the comment
            // field Invisible; cmbState_ValueChanged applies the same rule when the selection
            // changes.
            txtComment.pbVisible = (CStatusCode.pdicPositionStatusCodes[cmbState.pSelectedValue].peCommentField != CStatusCode.ECommentField.Invisible);
            lblComment.pbVisible = txtComment.pbVisible;
            cmbState.ValueChanged += new EventHandler(cmbState_ValueChanged);

            // Counts across all positions of the order. With 4 units, 3 of which have a status, "
            // 3/4" is appended to the localized label text.
            List<CPackageUnit> allpackageUnits = pOrder.pxlPositions.SelectMany(pos => pos.pxlPackageUnits).ToList();
            lblScanCount.pText += " " + allpackageUnits.Count(PU => PU.pbStatusExists) + "/" + allpackageUnits.Count;

            if (pOrder.peOrderType == COrder.EOrderType.Pickup) {
                imgOrderType.SetImageResource("pickupicon_black");
            } else {
                imgOrderType.SetImageResource("deliveryicon_black");
            }

            btnSave.Click += new EventHandler(btnSave_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            txtArticleNo.SetNumericMode();
            txtArticleNo.DisableKeyboard();

            // This replaces the assignment made after preselection, so Save ends up enabled for
            // any code except "-1", including "0".
            btnSave.pbEnabled = cmbState.pSelectedValue != "-1";

            if (generalSetting != null && generalSetting.pbAllowBarcodeScanOnPickup) {
                // The delete option appears when the unit shown on this screen was added by hand,
                // and the handler deletes that unit.
                if (pPackageUnit.pePuStatusType == CPackageUnit.EPUStatusType.Add) {
                    lblDeletePU.pbVisible = true;
                    btnDeletePU.pbVisible = true;

                    btnDeletePU.Click += (object sender, EventArgs e) => {
                        this.StandardAlertBox(
                            GetRes("DeletePU"),
                            GetRes("DeletePUText"),
                            PIAlertBox.EAlertBoxButtons.OKCancel,
                            PIAlertBox.EDialogIcons.Info,
                            args => {
                                // Only OK deletes the unit and closes this form; the alert itself
                                // is closed whichever button was pressed.
                                if (args.peButton == PIAlertBox.EAlertBoxButtons.OK) {
                                    using (CSQL.LockDb()) {
                                        CSQL.pDBLocked.Delete(pPackageUnit);
                                    }
                                    this.Close(true);
                                }
                                PIAlertBox.Close();
                            });
                    };
                }
            }

            // Read-only orders disable every editing control and override the states set above.
            // Cancel and the picture preview stay usable.
            if (pOrder.pbReadOnly) {
                btnDeletePU.pbEnabled = false;
                btnCamera.pbEnabled = false;
                btnSave.pbEnabled = false;
                cmbState.pbEnabled = false;
                txtComment.pbEnabled = false;
                txtArticleNo.pbEnabled = false;
            }
        }

        /// <summary>
        /// Keeps Save and the comment field in step with the selection, using the same rules as
        /// InitForm.
        /// </summary>
        private void cmbState_ValueChanged(object sender, EventArgs e) {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "State changed"));
            btnSave.pbEnabled = cmbState.pSelectedValue != "-1";
            txtComment.pbVisible = (CStatusCode.pdicPositionStatusCodes[cmbState.pSelectedValue].peCommentField != CStatusCode.ECommentField.Invisible);
            lblComment.pbVisible = txtComment.pbVisible;
        }

        /// <summary>
        /// Kept so that EngineFinish can close the photo form that reported back.
        /// </summary>
        private frmPhotoEngine camEngine;

        /// <summary>
        /// Opens a new camera window
        /// </summary>
        private void btnCamera_Click(object sender, EventArgs e) {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Camera view is clicked"));
            camEngine = (frmPhotoEngine)this.CreateForm(typeof(frmPhotoEngine));
            camEngine.PhotoEngineFinish = EngineFinish;
            camEngine.Show(false);
        }
        /// <summary>
        /// Callback set on the photo form. A non-empty string becomes the unit's picture id and is
        /// stored at once, before any status is saved. An empty one only closes the camera and
        /// hides the preview controls, leaving any stored picture id as it was.
        /// </summary>
        private void EngineFinish(string sImageString) {
            if (!String.IsNullOrEmpty(sImageString)) {
                pPackageUnit.psPictureGuid = sImageString;
                using (CSQL.LockDb()) {
                    CSQL.pDBLocked.Update(pPackageUnit);
                }
                btnPreviewPicture.pbVisible = true;
                lblPictureAvailable.pbVisible = true;
                if (camEngine != null) {
                    camEngine.Close(true);
                }
            } else {
                if (camEngine != null) {
                    camEngine.Close(true);
                }
                btnPreviewPicture.pbVisible = false;
                lblPictureAvailable.pbVisible = false;
            }


        }

        /// <summary>
        /// Set in InitForm; when true, btnPreviewPicture_Click takes the damage gallery branch.
        /// </summary>
        private bool showMaxDmgPics;
        private void btnPreviewPicture_Click(object sender, EventArgs e) {
            if (showMaxDmgPics) {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Preview Gallery is clicked"));
 
            } else {
                // In the single-picture branch, the preview form gets the unit and the order, and
                // its delete button is wired once the form has been shown.
                var frmPreviewPicture = (frmPicturePreview)this.CreateForm(typeof(frmPicturePreview));
                frmPreviewPicture.pPackage = pPackageUnit;
                frmPreviewPicture.pOrder = pOrder;
                frmPreviewPicture.FormShown += new EventHandler(PreviewFormFinishLoading);
                frmPreviewPicture.Show(false);

                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Preview Image is clicked"));
            }
        }

        /// <summary>
        /// The preview's delete button is looked up after FormShown fires and routed to this form,
        /// which holds the unit being changed.
        /// </summary>
        private void PreviewFormFinishLoading(object sender, EventArgs e) {
            PIButton btnPreviewDelete = ((PIForm)sender).GetControl<PIButton>("btnPreviewDelete");
            btnPreviewDelete.Click += new EventHandler(btnPreviewDelete_Click);

        }

        private void btnPreviewDelete_Click(object sender, EventArgs e) {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Delete image"));

            // The stored id is cleared only if the gallery delete succeeds. On failure the id and
            // the preview stay as they are, and an error is logged.
            if (pPackageUnit != null && pPackageUnit.psPictureGuid != null) {
                if (PIDevice.DeleteImageFromGallery(pPackageUnit.psPictureGuid)) {
                    pPackageUnit.psPictureGuid = null;
                    using (CSQL.LockDb()) {
                        CSQL.pDBLocked.Update(pPackageUnit);
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Update Package Unit"));
                    }
                    ((frmPicturePreview)((PIButton)sender).pParent.pForm).Close(true);
                    btnPreviewPicture.pbVisible = false;
                } else {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Delete image not possible"));
                }
            }
        }

        /// <summary>
        /// Same as Cancel: closes the form without writing anything.
        /// </summary>
        public void SaveAndBack() {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Close view"));
            this.Close(true);
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Close view"));
            this.Close(true);
        }

        /// <summary>
        /// When a picture id is present, the status is saved at once with no damage check. Without
        /// one, the advanced config entry ChkDamagePattern decides. With "1", the codes listed in
        /// the first CDamageCode row require a picture, so such a status only raises an alert and
        /// nothing is saved; any other value saves directly. If the list holds no such entry, no
        /// status is written and the form stays open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e) {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Save new status"));
            // The location is read once at the start. Coordinates are stored only when it is
            // non-null and the config setting piSaveGeoCoords is 1.
            PIGeoCoordinateData geoCoords = PIDevice.GetLocation();
            if (pPackageUnit.psPictureGuid != null && pPackageUnit.psPictureGuid != "") {
                CStatus sts = new CStatus();
                // Marking the unit Manuell means the delete option in InitForm, which needs status
                // type Add, no longer appears for this unit.
                pPackageUnit.pePuStatusType = CPackageUnit.EPUStatusType.Manuell;
                using (CSQL.LockDb()) {
                    CSQL.pDBLocked.Update(pPackageUnit);
                    sts.psComment = txtComment.pText;
                    sts.pxtCreatedOn = DateTime.Now;
                    sts.peStatusType = CStatus.EStatusType.None;
                    sts.ps4StatusCode = cmbState.pSelectedValue;
                    // The new status is linked to the order through its server order id and to the
                    // unit through the unit's own id.
                    sts.pi4OIdTranspoDispoServer = pOrder.pi4OIdTranspoDispoServer;
                    sts.pi4PUOId = pPackageUnit.pi4OId;
                    if (geoCoords != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                    {
                        sts.psCoordinateLatitude = geoCoords.psLatitude;
                        sts.psCoordinateLongitude = geoCoords.psLongitude;
                    }
                    CSQL.pDBLocked.Insert(sts);
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert new status"));
                }
                this.Close(true);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Close view"));
            } else {
                //1 = ChkDamagePattern activated 
                foreach (CConfigEntry entr in CConfig.pAdvancedConfigList()) {
                    if (entr.psKey == "ChkDamagePattern") {
                        if (entr.psValue == "1") {
                            CDamageCode dmgstat = null;
                            using (CSQL.LockDb()) {
                                dmgstat = CSQL.pDBLocked.Table<CDamageCode>().FirstOrDefault();
                            }
                            // FirstOrDefault returns null on an empty table, and then no status
                            // requires a damage photo.
                            if (dmgstat != null && dmgstat.pilDmgStatus.Contains(cmbState.pSelectedValue.ToString())) {
                                // The alert has no callback and the form stays open, so the user
                                // can take a photo and then save again.
                                this.StandardAlertBox(GetRes("PicturePreview_DamagePicture"), GetRes("PicturePreview_DamagePictureText"), PIAlertBox.EAlertBoxButtons.OK, PIAlertBox.EDialogIcons.Info, null);
                            } else {
                                CStatus sts = new CStatus();
                                sts.psComment = txtComment.pText;
                                sts.ps4StatusCode = cmbState.pSelectedValue;
                                sts.pi4OIdTranspoDispoServer = pOrder.pi4OIdTranspoDispoServer;
                                sts.pi4PUOId = pPackageUnit.pi4OId;
                                sts.pxtCreatedOn = DateTime.Now;
                                pPackageUnit.pePuStatusType = CPackageUnit.EPUStatusType.Manuell;
                                using (CSQL.LockDb()) {
                                    CSQL.pDBLocked.Update(pPackageUnit);
                                    if (geoCoords != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                                    {
                                        sts.psCoordinateLatitude = geoCoords.psLatitude;
                                        sts.psCoordinateLongitude = geoCoords.psLongitude;
                                    }
                                    CSQL.pDBLocked.Insert(sts);
                                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert new status"));
                                }
                                this.Close(true);
                                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Close view"));

                            }
                        } else {
                            // ChkDamagePattern is present but not "1", so the status is saved
                            // without consulting damage codes.
                            CStatus sts = new CStatus();
                            sts.psComment = txtComment.pText;
                            sts.peStatusType = CStatus.EStatusType.None;
                            sts.ps4StatusCode = cmbState.pSelectedValue;
                            sts.pi4OIdTranspoDispoServer = pOrder.pi4OIdTranspoDispoServer;
                            sts.pi4PUOId = pPackageUnit.pi4OId;
                            sts.pxtCreatedOn = DateTime.Now;
                            pPackageUnit.pePuStatusType = CPackageUnit.EPUStatusType.Manuell;
                            using (CSQL.LockDb()) {
                                CSQL.pDBLocked.Update(pPackageUnit);
                                if (geoCoords != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                                {
                                    sts.psCoordinateLatitude = geoCoords.psLatitude;
                                    sts.psCoordinateLongitude = geoCoords.psLongitude;
                                }
                                CSQL.pDBLocked.Insert(sts);
                                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert new status"));
                            }
                            this.Close(true);
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Close view"));
                        }


                    }
                }


            }
        }

        /// <summary>
        /// Creates a new PIResourceStrings for every lookup and returns the string stored under the
        /// given key.
        /// </summary>
        public static string GetRes(string res) {
            return new PIResourceStrings().GetStringResource(res);
        }


        /// <summary>
        /// Maps a code to a resource key by appending it to section, with "-1" treated as "0".
        /// Section "Status" with id "-1" gives "Status0", and with id "7" gives "Status7".
        /// </summary>
        public string GetResourceFromDict(string id, string section) {
            string result = "";
            if (id == "-1") {
                result = GetRes(section + "0");
            } else {
                result = GetRes(section + id);
            }
            return result;
        }
    }
}
