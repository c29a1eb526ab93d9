/*
 * Runs the step after an order is worked: an editing screen for changeable package items, then a
 * signature page where the user picks a signer and a signing type before the orders are saved and
 * sent. ShowPackageItemsScreen opens the package form, and once it has loaded,
 * btnSavePackage_Click validates and stores the edited rows. It then opens the signature page,
 * where the special variant, InitTabMessagePageThreeSpecial, wires a save button that shows a
 * signature view, opens a photo capture or calls SaveAndCloseSpecial. SaveAndCloseSpecial always
 * ends in ExitFormSpecial, which sends the orders. The methods share form fields such as
 * lstPackageItems, sigPhoto, isSignaturePictureAvailable, btnSaveSignature and
 * mLastSignatureClickTime.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using System;
using System.Collections.Generic;
using System.Linq;
using Fennenix.Mobil.BaseLib;
using DatabaseLib;
using GUILayer;
using ThreadInterface;


namespace DalsaTor
{
    public partial class frmOrderDetail : FormWithHeader
    {
		#region FreightTools

		/// <summary>
		/// Builds the rows for the package form. If any order has a non-empty pxlPackageItems, the
		/// rows come fresh from every order's items whose pTyp is in
		/// CStorageMean.changeableStorageMeans. Otherwise the rows are lstPackageItems, the list
		/// kept by the last save. For example, with one order holding a changeable type A and a
		/// non-changeable type B, only A is offered.
		/// </summary>
		public void ShowPackageItemsScreen()
		{
			// The form is only created here. Whether it is ever shown depends on how many rows are
			// assigned to it below.
			var f_FreightTools = (frmFreightToolsSpecial)this.CreateForm(typeof(frmFreightToolsSpecial));
			var packageItemValues = new List<PackageItemValues>();
			// If orders have items but none of a changeable type, the list stays empty and the
			// screen is skipped further down.
			if (this.pxlOrder.Any(o => o.pxlPackageItems != null && o.pxlPackageItems.Count != 0))
			{
				foreach (var order in this.pxlOrder)
				{
					if (order.pxlPackageItems != null)
					{
						foreach (var packageItem in order.pxlPackageItems)
						{
							if (CStorageMean.changeableStorageMeans.Contains(packageItem.pTyp))
							{
								packageItemValues.Add(new PackageItemValues(packageItem.pTyp, packageItem.pAnzahl, packageItem.pZurueck, packageItem.pNichtTausch,
									packageItem.pi4ServerOId, packageItem.psRegType, packageItem.pTauschStatus, packageItem.psComment));
							}
						}
					}

				}
				f_FreightTools.lsPackageItemValues = packageItemValues;
			}
			else
				f_FreightTools.lsPackageItemValues = lstPackageItems;

			// The whole order list is handed over, even though only changeable rows are edited.
			f_FreightTools.pOrder = this.pxlOrder;
			// The save button only exists once the form has loaded, so its click handler is
			// attached in PackageFormFinishLoading rather than here.
			f_FreightTools.FormShown += PackageFormFinishLoading;
			f_FreightTools.FormShownForProgress += fPackage_FormShownForProgress;
			// The back action saves the form's values before leaving, just as the save button
			// does.
			f_FreightTools.BackAction = f_FreightTools.SaveAndBack;
			// With no rows there is nothing to edit, so control goes straight to the signatory
			// page. It picks the special page for the OBVOVIO customer setting, the same choice
			// made at the end of btnSavePackage_Click.
			if (f_FreightTools.lsPackageItemValues.Count > 0)
			{			
				f_FreightTools.SetSpecialMode();
				f_FreightTools.Show(true);
				Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Show package items view"));
			}
			else
			{
				Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Changeable package items are not available."));

				Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Show Signatory view"));
				if (Application.peCustomerSetting == Application.ECustomerSetting.OBVOVIO)
					InitTabMessagePageThreeSpecial();
				else
					this.InitTabMessagePageThree();
			}
		}

		/// <summary>
		/// Closes the shared PIWaitingBox when the package form raises FormShownForProgress.
		/// </summary>
		private void fPackage_FormShownForProgress(object sender, EventArgs e)
		{
			PIWaitingBox.Close();
		}

		/// <summary>
		/// Finds the save button by its control name "btnSavePackage" on the form that raised the
		/// event and attaches btnSavePackage_Click to it.
		/// </summary>
		private void PackageFormFinishLoading(object sender, EventArgs e)
		{
			Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Package items view is finish loading"));
			((PIForm)sender).GetControl<PIButton>("btnSavePackage").Click += btnSavePackage_Click;
		}

		/// <summary>
		/// Pulls the edited rows back from the form and checks them. It then closes the form,
		/// replaces the stored package rows of the orders and opens the signatory page.
		/// </summary>
		void btnSavePackage_Click(object sender, EventArgs e)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Save package view"));
            // The form is reached through the clicked button's parent, so the handler does not
            // need a field holding the form.
            var f_FreightTools = (frmFreightToolsSpecial)((PIButton)sender).pParent.pForm;           
            // SetpackageItemValues copies the screen's inputs into lsPackageItemValues. Keeping
            // the result in lstPackageItems lets ShowPackageItemsScreen offer these rows again
            // when the orders have no items.
            f_FreightTools.SetpackageItemValues();
			lstPackageItems = f_FreightTools.lsPackageItemValues;

			// Despite its name, firstempty stays true only when every row passes the check. It
			// turns false at the first row whose pAnzahl differs from pZurueck while psComment is
			// empty and pTauschStatus is still "-1". For example, pAnzahl 5, pZurueck 3, no
			// comment and status "-1" fails the check.
			var firstempty = true;
			foreach (var packageItem in lstPackageItems)
			{
				if (packageItem.pAnzahl != packageItem.pZurueck && string.IsNullOrEmpty(packageItem.psComment) && packageItem.pTauschStatus == "-1")
				{
					firstempty = false;
					break;
				}
			}
			// A failing row shows a warning and returns before anything is closed or written, so
			// the form stays open with the user's edits.
			if (!firstempty)
			{
				f_FreightTools.ShowWarning(this.GetRes("OrderDetail_Error"), this.GetRes("OrderDetail_StatusMustSelect"));
				return;
			}

			// Closing and saving only happen once validation has passed; isNormalClosing is set
			// before Close is called.
			mLastClickTime = SystemClock.ElapsedRealtime();
			f_FreightTools.isNormalClosing = true;
			f_FreightTools.Close(true);

			// The types the screen offers, read once for the delete loops below.
			var changeableStorageMeans = CStorageMean.changeableStorageMeans;
			// With no single order, rows are deleted from every writable order in pxlOrder. The
			// new rows are then all inserted under the first order's pi4OId.
			if (pSingleOrder == null)
			{
				if (pxlOrder != null)
				{
					foreach (COrder order in pxlOrder)
					{
						if (!order.pbReadOnly)
						{
							// Existing rows of the types the screen offers are deleted unless
							// their psRegType is "man", so manually registered lines and the
							// types left off the screen survive, and the edited list, less its
							// manual rows, is then inserted as new rows; saving twice therefore
							// replaces the non-manual rows again rather than duplicating them.
							using (CSQL.LockDb())
							{
								// The delete loop walks the in-memory pxlPackageItems of the
								// order. Rows whose psRegType is "man", and types that are not
								// changeable, are kept.
								foreach (var packageItem in order.pxlPackageItems)
								{
									if (packageItem.psRegType != "man" && changeableStorageMeans.Contains(packageItem.pTyp))
									{
										CSQL.pDBLocked.Delete(packageItem);
									}
								}
							}
						}
					}

					// order2 is the first order. When pxlOrder is empty, nothing is inserted.
					var order2 = pxlOrder.FirstOrDefault();
					if (order2 != null)
					{
						// Manual rows were never deleted above, so inserting them again would
						// duplicate them.
						foreach (var package in lstPackageItems.Where(p => p.psRegType != "man"))
						{
							// Every field is copied into a fresh CPackageItem, so the insert
							// creates a new row rather than touching the screen's value object.
							CPackageItem newPackage = new CPackageItem();
							newPackage.psRegType = package.psRegType;
							newPackage.pi4OrderId = order2.pi4OId;
							// Set FK
							newPackage.pNichtTausch = package.pNichtTausch;
							newPackage.pAnzahl = package.pAnzahl;
							newPackage.pTauschStatus = package.pTauschStatus;
							newPackage.pTyp = package.pTyp;
							newPackage.pZurueck = package.pZurueck;
							newPackage.pi4ServerOId = package.pi4ServerOId;
							newPackage.psComment = package.psComment;
							// The database lock is taken for each insert separately, not for the
							// whole loop.
							using (CSQL.LockDb())
							{
								CSQL.pDBLocked.Insert(newPackage);
								Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "DB insert package item"));
							}
						}
					}
				}
			}
			else
			{
				// A read-only single order gets no deletes and no inserts, but the method still
				// goes on to the signatory page.
				if (!pSingleOrder.pbReadOnly)
				{
					using (CSQL.LockDb())
					{
						foreach (var packageItem in pSingleOrder.pxlPackageItems)
						{
							if (packageItem.psRegType != "man" && changeableStorageMeans.Contains(packageItem.pTyp))
							{
								CSQL.pDBLocked.Delete(packageItem);
							}
						}
					}

					foreach (var package in lstPackageItems.Where(p => p.psRegType != "man"))
					{
						CPackageItem newPackage = new CPackageItem();
						newPackage.psRegType = package.psRegType;
						newPackage.pi4OrderId = pSingleOrder.pi4OId;
						// Set FK
						newPackage.pNichtTausch = package.pNichtTausch;
						newPackage.pAnzahl = package.pAnzahl;
						newPackage.pTauschStatus = package.pTauschStatus;
						newPackage.pTyp = package.pTyp;
						newPackage.pZurueck = package.pZurueck;
						newPackage.pi4ServerOId = package.pi4ServerOId;
						newPackage.psComment = package.psComment;
						using (CSQL.LockDb())
						{
							CSQL.pDBLocked.Insert(newPackage);
							Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "DB Insert package item"));
						}
					}
				}
			}


			// The same customer-setting choice as in ShowPackageItemsScreen decides which
			// signatory page opens.
			if (Application.peCustomerSetting == Application.ECustomerSetting.OBVOVIO)
				InitTabMessagePageThreeSpecial();
			else
				this.InitTabMessagePageThree();
		}
		#endregion FreightTools


		#region  Signatureview

        /// <summary>
        /// Opens the signature photo form for one order without waiting. The result comes back
        /// through ClosePreviewView.
        /// </summary>
        private void CapturePhoto(COrder order)
        {
            sigPhoto = (frmSignaturePhoto)this.CreateForm(typeof(frmSignaturePhoto));
            sigPhoto.pOrder = order;
            sigPhoto.ClosePreview = ClosePreviewView;
            sigPhoto.Show(false);
        }

        /// <summary>
        /// Callback from the photo form. Every branch closes sigPhoto and sets
        /// isSignaturePictureAvailable, which the save handler checks for the paper-with-photo
        /// type. Save and None give the two buttons weight 4 and show the preview button. Delete
        /// sets weights of 5 and hides the preview. ReadOnly only sets the flag.
        /// </summary>
        public void ClosePreviewView(frmSignaturePhoto.EClosePreviewType type) 
        {
            // Fetches btnSave2 again, so the field refers to the current control before its weight
            // is changed.
            btnSaveSignature = GetControl<PIButton>("btnSave2");
            if (type == frmSignaturePhoto.EClosePreviewType.Save)
            {
                btnCancelSignature.SetWeight(4);
                btnSaveSignature.SetWeight(4);
                btnCancelSignature.Height =55;
                btnSignaturePhotoPreview.pbVisible = true;
                sigPhoto.Close(true);
                isSignaturePictureAvailable = true;
            }
            else if (type == frmSignaturePhoto.EClosePreviewType.Delete)
            {
                btnCancelSignature.SetWeight(5);
                btnSaveSignature.SetWeight(5);
                btnSignaturePhotoPreview.pbVisible = false;
                isSignaturePictureAvailable = false;
                sigPhoto.Close(true);
            }
            else if (type == frmSignaturePhoto.EClosePreviewType.ReadOnly)
            {
                isSignaturePictureAvailable = true;
                sigPhoto.Close(true);
            }
            else if (type == frmSignaturePhoto.EClosePreviewType.None)
            {
                btnCancelSignature.SetWeight(4);
                btnSaveSignature.SetWeight(4);
                btnSignaturePhotoPreview.pbVisible = true;
                isSignaturePictureAvailable = false;
                sigPhoto.Close(true);
            }
        }

        /// <summary>
        /// Runs on text input in the signer box. When the hint entry "-1" is selected, or the typed
        /// text differs from pSelectedValueText, non-empty typed text becomes pSelectedValueText
        /// and the input is reset to the box label. Empty input changes nothing.
        /// </summary>
        public void TextInputAction()
        {
            if (cmbSignature.pSelectedValue == @"-1" || cmbSignature.pSelectedValueText != cmbSignature.GetTextInput())
            {
                if (!string.IsNullOrEmpty(cmbSignature.GetTextInput()))
                {
                    cmbSignature.pSelectedValueText = cmbSignature.GetTextInput();
                    cmbSignature.SetTextInput(cmbSignature.GetBoxLabel());
                }
            }
        }

        /// <summary>
        /// Sets up page 1 of tabMessage for the first order. Whether btnSaveSignature is null acts
        /// as a one-time guard: the signer list and the save click handler are only set up on the
        /// first call, and later calls just refresh the signer text.
        /// </summary>
        public void InitTabMessagePageThreeSpecial()
        {
            // With several orders the page shows the first one, as InitTabMessagePageThree does.
            COrder firstOrder = pxlOrder.FirstOrDefault();
            // The positions list and barcode layout are hidden, and its click handler is removed,
            // while the signature page is in use.
            lstPositions.ItemClicked -= this.lstPositions_ItemClicked;
			layoutBarcodes.pbVisible = false;;
			lstPositions.pbVisible = false;

            if (btnSaveSignature == null)
            {
                btnSaveSignature = GetControl<PIButton>("btnSave2");
                var items = new List<PIAutoCompleteItem<string>>();
                cmbSignature.SetOnTextInputAction(TextInputAction);
                // An empty box label falls back to the signer text stored on the first order.
                cmbSignature.SetTextInput(cmbSignature.GetBoxLabel() == "" ? pxlOrder.FirstOrDefault().psSignatureAsText : cmbSignature.GetBoxLabel());
                // The hint entry has the value "-1", and each signer gets its list position as a
                // string. With two signers the values are "-1", "0" and "1", so "-1" means that no
                // listed signer was chosen.
                items.Add(new PIAutoCompleteItem<string>(GetRes("OrderDetail_SignaturHint"), @"-1"));
                var i = 0;
                foreach (CSigner signer in firstOrder.pxlSignersForAddress)
                {
                    items.Add(new PIAutoCompleteItem<string>(signer.SignerName, i.ToString()));
                    i++;
                }

                if (items.Count > 0)
                {
                    cmbSignature.Fill(items);
                }

                // Save handler for the signature page. The signing type chosen in cmbQuittung
                // decides whether it opens the signature view, opens a photo capture, or saves and
                // closes.
                btnSaveSignature.Click += (a, b) =>
                {
                    // Clicks within 1000 ms of the last accepted click are ignored. For example,
                    // an accepted click at 5000 ms blocks a click at 5600 ms, and a click at 6100
                    // ms goes through.
                    if (SystemClock.ElapsedRealtime() - mLastSignatureClickTime < 1000)
                    {
                        return;
                    }
                    mLastSignatureClickTime = SystemClock.ElapsedRealtime();


                    bool lbKeyboardVisible = Application.pbKeyboardIsOpen;
                    var inputText = cmbSignature.GetBoxLabel();
                    // While the hint is still selected, the typed text must be non-empty and must
                    // differ from pSelectedValueText. Otherwise a missing-signer warning is shown,
                    // m_bSignatureRecorded is cleared and nothing is saved.
                    if (cmbSignature.pSelectedValue == @"-1")
                    {
                        if (string.IsNullOrEmpty(inputText) || inputText == cmbSignature.pSelectedValueText)
                        {
                            m_bSignatureRecorded = false;
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Quittinggeber is missing"));
                            ShowWarning(GetRes("MissingDocTitle"), GetRes("MissingDocText"));
                            return;
                        }

                    }
                    m_bSignatureRecorded = true;
                    // In PickupSheet mode only two cases exist: on device shows the signature view
                    // with pbSignatureBon cleared, and any other type marks all orders as signed
                    // on paper and saves.
                    if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
                    {
                        this.tabMessage.pi4ActivePage = 0;
                        if (cmbQuittung.pSelectedValue == (int)COrder.EPickShptSigningType.OnDevice)
                        {
                            foreach (var order in pxlOrder)
                            {
                                order.pbSignatureBon = false;
                            }
                            ShowSignatureViewSpecial(cmbSignature.GetBoxLabel());
                        }
                        else
                        {
                            foreach (var order in pxlOrder)
                            {
                                order.pbSignatureBon = true;
                            }
                            SaveAndCloseSpecial(cmbSignature.GetBoxLabel());
                        }
                    }
                    // bei Sendung
                    else
                    {
                        // For shipments the literal values 1, 2 and 3 are compared, and any other
                        // value is saved as signed on paper.
                        if (cmbQuittung.pSelectedValue == 1)    //unterschrift auf dem Gerät
                        {
                            foreach (var order in pxlOrder)
                            {
                                order.pbSignatureBon = false;
                            }
                            ShowSignatureViewSpecial(cmbSignature.GetBoxLabel());
                        }
                        else if (cmbQuittung.pSelectedValue == 2)   //unterschrift auf beleg 
                        {
                            foreach (var order in pxlOrder)
                            {
                                order.pbSignatureBon = true;
                            }
                            // For signing on paper, CreateWaterMarkAndSave runs with the signer
                            // text before the orders are saved.
                            this.CreateWaterMarkAndSave(cmbSignature.GetBoxLabel());
                            SaveAndCloseSpecial(cmbSignature.GetBoxLabel());
                        }
                        else if (cmbQuittung.pSelectedValue == 3)   // unterschrift auf beleg mit foto
                        {
                            foreach (var order in pxlOrder)
                            {
                                order.pbSignatureBon = true;
                            }
                            // The photo flag comes from ClosePreviewView. Without a photo, this
                            // click only opens the capture form, and saving waits for a later
                            // click.
                            if (isSignaturePictureAvailable)
                            {
                                SaveAndCloseSpecial(cmbSignature.GetBoxLabel());
                            }
                            else
                            {
                                CapturePhotoSpecial(this.pxlOrder.FirstOrDefault());
                            }
                        }
                        else
                        {
                            foreach (var order in pxlOrder)
                            {
                                order.pbSignatureBon = true;
                            }
                            SaveAndCloseSpecial(cmbSignature.GetBoxLabel());
                        }
                    }

                    // Every path that passes the signer check ends by writing all orders with
                    // UpdateAll, including paths that already saved and closed above.
                    using (CSQL.LockDb())
                    {
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "DB Update all orders"));
						if (pxlOrder != null)
						{
							CSQL.pDBLocked.UpdateAll(pxlOrder, true);
						}
                    }
                };


            }
            else
            {
                // Later calls only refresh the signer text; the handlers from the first call stay
                // in place.
                cmbSignature.SetTextInput(cmbSignature.GetBoxLabel() == "" ? pxlOrder.FirstOrDefault().psSignatureAsText : cmbSignature.GetBoxLabel());
            }
            // For a pickup whose settings need neither signatory nor signature, the orders are
            // saved with the current label and the page is never shown.
            if (firstOrder.peOrderType == COrder.EOrderType.Pickup && !setting.pbPickupPVSignatory && !setting.pbPickupPVSignature)
            {
                SaveAndCloseSpecial(cmbSignature.GetBoxLabel());
                return;
            }

            txtInfo.pHtmlText = firstOrder.GetShortStringForSignatur();
            this.tabMessage.pi4ActivePage = 1;
            // pSelectedValueText starts as the current label or the stored signer text. The checks
            // in TextInputAction and the save handler compare the typed text against it.
            cmbSignature.pSelectedValueText = cmbSignature.GetBoxLabel() == "" ? pxlOrder.FirstOrDefault().psSignatureAsText : cmbSignature.GetBoxLabel();

            // The placeholder has key -1, and the photo option is only offered when
            // pbOpenPhotoOnRecipSignature is set. Each entry becomes a spinner item with its text
            // and its integer key.
            var signatureOptions = new Dictionary<int, string>();
            signatureOptions.Add(-1, @"- " + GetRes("PleaseSelect") + @" -");
            signatureOptions.Add((int)COrder.EPickShptSigningType.OnDevice, GetRes("SignatureOnDevice"));
            signatureOptions.Add((int)COrder.EPickShptSigningType.OnPaper, GetRes("SignatureOnPaper"));
            if (generalSetting.pbOpenPhotoOnRecipSignature)
            {
                signatureOptions.Add((int)COrder.EPickShptSigningType.OnPaperWithPhoto, GetRes("SignatureOnPaperWithPhoto"));
            }
			

			cmbQuittung.Fill(signatureOptions.Select(Code => new PISpinnerAdvancedItem<int>(Code.Value, Code.Key)).ToList());
            // default value / allways "OnDevice"
            cmbQuittung.pSelectedValue = (int)COrder.EPickShptSigningType.OnDevice;

            // The save button is disabled while the placeholder -1 is selected and enabled for any
            // other type. This handler is attached on every call of this method.
            cmbQuittung.ValueChanged += (a, b) =>
            {
                if (cmbQuittung.pSelectedValue == -1)
                {
                    btnSaveSignature.pbEnabled = false;
                }
                else
                {
                    btnSaveSignature.pbEnabled = true;
                }
            };

            // For a read-only or already saved first order, the stored choice is restored.
            // pbSignatureBon true gives OnPaper when psSignaturePaperImage is empty and
            // OnPaperWithPhoto otherwise, and false gives 0. Only the photo case shows the preview
            // button, with weights 4 and 4 instead of 5 and 5.
            if (firstOrder.pbReadOnly)
            {
                cmbQuittung.pSelectedValue = (firstOrder.pbSignatureBon == true) ? (string.IsNullOrEmpty(firstOrder.psSignaturePaperImage) ? (int)COrder.EPickShptSigningType.OnPaper : (int)COrder.EPickShptSigningType.OnPaperWithPhoto) : 0;
                if (cmbQuittung.pSelectedValue == (int)COrder.EPickShptSigningType.OnPaperWithPhoto)
                {
                    btnSignaturePhotoPreview.pbVisible = true;
                    btnCancelSignature.SetWeight(4);
                    btnSaveSignature.SetWeight(4);
                }
                else
                {
                    btnSignaturePhotoPreview.pbVisible = false;
                    btnCancelSignature.SetWeight(5);
                    btnSaveSignature.SetWeight(5);
                }
            }
            else if (firstOrder.pbSaved)
            {
				cmbQuittung.pSelectedValue = (firstOrder.pbSignatureBon == true) ? (string.IsNullOrEmpty(firstOrder.psSignaturePaperImage) ? (int)COrder.EPickShptSigningType.OnPaper : (int)COrder.EPickShptSigningType.OnPaperWithPhoto) : 0;
				if (cmbQuittung.pSelectedValue == (int)COrder.EPickShptSigningType.OnPaperWithPhoto)
                {
                    btnSignaturePhotoPreview.pbVisible = true;
                    btnCancelSignature.SetWeight(4);
                    btnSaveSignature.SetWeight(4);
                }
                else
                {
                    btnSignaturePhotoPreview.pbVisible = false;
                    btnCancelSignature.SetWeight(5);
                    btnSaveSignature.SetWeight(5);
                }
            }

        }

        /// <summary>
        /// Same as CapturePhoto, used by the special save handler. The photo form reports back
        /// through ClosePreviewView.
        /// </summary>
        private void CapturePhotoSpecial(COrder cOrder)
        {
            sigPhoto = (frmSignaturePhoto)this.CreateForm(typeof(frmSignaturePhoto));
            sigPhoto.pOrder = cOrder;
            sigPhoto.ClosePreview = ClosePreviewView;
            sigPhoto.Show(false);
        }

        /// <summary>
        /// For OBVOVIO outside the short view, it turns on auto-finish in the settings and leaves
        /// the work to SaveAndClose. Otherwise it stamps the orders itself and always ends in
        /// ExitFormSpecial.
        /// </summary>
        private void SaveAndCloseSpecial(string ssigner)
		{
			if (Application.peCustomerSetting == Application.ECustomerSetting.OBVOVIO && !this.pbShortView)
			{
				setting.pbShpAutofinish = true;
				SaveAndClose(ssigner);
			}
			else
			{            
				Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Save and Close"));
				if (pSingleOrder == null)
				{
					if (pxlOrder != null)
					{
						foreach (COrder order in pxlOrder)
						{
							// Each writable order is updated once, by itself; read-only orders are
							// left unchanged.
							if (!order.pbReadOnly)
							{
								// Without a single order, the location is read again for each
								// writable order.
								PIGeoCoordinateData geoData = PIDevice.GetLocation();
								Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Create staus for each order"));
								// The loop runs over a one-element list, so the body handles only
								// the current order.
								foreach (COrder obj in new List<COrder> { order })
								{
									// Coordinates are stored only when a location was returned and
									// piSaveGeoCoords equals 1.
									if (geoData != null && CConfig.pCurrent.piSaveGeoCoords == 1)
									{
										obj.psCoordinateLatitude = geoData.psLatitude;
										obj.psCoordinateLongitude = geoData.psLongitude;
										obj.piProviderType = geoData.piProviderType;
										obj.pfAccuracy = geoData.pfAccuracy;
									}
									// The current record state must be copied to peLastStatus
									// before it is overwritten with Work, or the earlier state
									// would be lost.
									obj.peLastStatus = obj.peRecordState;
									obj.psSignatureAsText = ssigner;
									obj.pbChecked = true;
									obj.pxtEndScan = DateTime.Now;
									obj.pbSaved = true;
									obj.peRecordState = COrder.ERecordState.Work;
									using (CSQL.LockDb())
									{
										CSQL.pDBLocked.Update(obj);
										Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "DB Update order"));
									}
								}
							}
						}
                        ExitFormSpecial();
                    }
                    else
                    {
                        ExitFormSpecial();
                    }
                }
                else
                {
                    // Whether to write is judged by pSingleOrder alone; when it is writable, every
                    // order in pxlOrder is stamped and updated.
                    if (!pSingleOrder.pbReadOnly)
                    {
                        PIGeoCoordinateData geoData = PIDevice.GetLocation();
                        foreach (COrder obj in pxlOrder)
                        {
                            if (geoData != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                            {
                                obj.psCoordinateLatitude = geoData.psLatitude;
                                obj.psCoordinateLongitude = geoData.psLongitude;
                                obj.piProviderType = geoData.piProviderType;
                                obj.pfAccuracy = geoData.pfAccuracy;
                            }
                            obj.peLastStatus = obj.peRecordState;
                            obj.psSignatureAsText = ssigner;
                            obj.peRecordState = COrder.ERecordState.Work;
                            obj.pxtEndScan = DateTime.Now;
                            obj.pbChecked = true;
                            obj.pbSaved = true;
                            using (CSQL.LockDb())
                            {
                                CSQL.pDBLocked.Update(obj);
                                Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "DB Update order"));
                            }
                        }
                        ExitFormSpecial();
                    }
                    else
                    {
                        ExitFormSpecial();
                    }
                }
            }
        }

        /// <summary>
        /// Sends the orders, after an optional status rewrite for signing on paper. The rewrite
        /// needs the OnPaper type and non-empty codes under "SigOnPaperDeliverySCode" and
        /// "SigOnPaperDeliverySCodeInsert". Then the last status of a writable order with code old
        /// becomes new. For example, with old "A" and new "B", a last status of "A" becomes "B" and
        /// a last status of "C" is left alone.
        /// </summary>
        public void ExitFormSpecial()
        {
            CMTGeneralSettings lGenSettings = CDriver.GetCurrentDriver().pGeneralSettings;
            bool lbInsertCustomerStatus = false;
            string lsCustomerStatusCodeOld = "";
            string lsCustomerStatusCodeNew = "";

            if (cmbQuittung.pSelectedValue == (int)COrder.EPickShptSigningType.OnPaper
                && lGenSettings.pdxlMultiSetting.ContainsKey("SigOnPaperDeliverySCode")
                && generalSetting.pdxlMultiSetting.ContainsKey("SigOnPaperDeliverySCodeInsert")
                && !string.IsNullOrEmpty(lGenSettings.pdxlMultiSetting.TryGetValue("SigOnPaperDeliverySCode"))
                && !string.IsNullOrEmpty(lGenSettings.pdxlMultiSetting.TryGetValue("SigOnPaperDeliverySCodeInsert")))
            {
                lsCustomerStatusCodeOld = lGenSettings.pdxlMultiSetting.TryGetValue("SigOnPaperDeliverySCode");
                lsCustomerStatusCodeNew = lGenSettings.pdxlMultiSetting.TryGetValue("SigOnPaperDeliverySCodeInsert");
                lbInsertCustomerStatus = true;
            }

            if (lbInsertCustomerStatus)
            {
                // With more than one order and no single order, every writable order is checked
                // and the whole list is sent. Otherwise only pSingleOrder's last status is
                // checked.
                if (pxlOrder.Count > 1 && pSingleOrder == null)
                {
                    foreach (var lOrder in pxlOrder)
                    {
                        if (!lOrder.pbReadOnly)
                        {
                            var lStatus = lOrder.pxlStatus.LastOrDefault();
                            if (lStatus != null && lStatus.ps4StatusCode == lsCustomerStatusCodeOld)
                            {
                                lStatus.ps4StatusCode = lsCustomerStatusCodeNew;
                                using (CSQL.LockDb())
                                {
                                    CSQL.pDBLocked.Update(lStatus);
                                }
                            }
                        }
                    }

					SendShipmentAutomatic(pxlOrder);
				}
                else
                {
                    // When pSingleOrder is read-only, this path neither rewrites a status nor
                    // calls SendShipmentAutomatic.
                    if (!pSingleOrder.pbReadOnly)
                    {
                        var lStatus = pSingleOrder.pxlStatus.LastOrDefault();
                        

                        if (lStatus != null)
                        {
                            if (lStatus.ps4StatusCode == lsCustomerStatusCodeOld)
                            {
                                lStatus.ps4StatusCode = lsCustomerStatusCodeNew;
                                using (CSQL.LockDb())
                                {
                                    CSQL.pDBLocked.Update(lStatus);
                                }
                            }

							SendShipmentAutomatic(pxlOrder);
						}
                        else
                        {
							SendShipmentAutomatic(pxlOrder);
						}
                    }
                }
            }
            else
            {
				// Without the status settings, or for any other signing type, the orders are sent
				// unchanged.
				SendShipmentAutomatic(pxlOrder);
			}
        }

		#endregion Signatureview
	}
}
