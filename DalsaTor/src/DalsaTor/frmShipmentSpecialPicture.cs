/*
 * Previews the shipment special picture of one order and lets the user delete it or take a new one
 * through frmPhotoEngine. InitForm shows the order's stored picture or a preset psImageString, and
 * opens the camera form when neither holds an image. Every way out reports an EClosePreviewType to
 * the caller. ClosePreviewDmg receives it when both pStatusCode and ClosePreviewDmg are set;
 * otherwise ClosePreview does. Deleting removes the image from the gallery and clears the order's
 * picture field in the database, and a new photo is saved onto the order before the caller is
 * told.
 */
using System.Threading;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Text.Method;
using System;
using Fennenix.Mobil.BaseLib;
using GUILayer;
using Android.Content;
using Android.App;
using DatabaseLib;
using System.Collections.Generic;
using ThreadInterface;

namespace DalsaTor
{
    public class frmShipmentSpecialPicture : PIForm
    {
        public COrder pOrder { get; set; }
        public CStatusCode pStatusCode { get; set; }
        public string psImageString = "";
        /// <summary>
        /// Outcome passed to the close callbacks. Save follows a photo or leaving an editable
        /// preview, Delete a removed image, ReadOnly a read-only order, and None a camera that
        /// returned no image.
        /// </summary>
        public enum EClosePreviewType { Save, Delete, ReadOnly, None };
        public PIButton btnPreviewDelete = null;
        public bool isNormalClosing = false;
        private PIImage imgPreviewPicture;
        /// <summary>
        /// Called without a null check whenever the ClosePreviewDmg path does not apply, so the
        /// caller must set it unless both pStatusCode and ClosePreviewDmg are set.
        /// </summary>
        public Action<EClosePreviewType, COrder> ClosePreview;
        public Action <EClosePreviewType, COrder, CStatusCode> ClosePreviewDmg;


        public override int FormTag
        {
            get { return 117; }
        }

        public override void InitForm()
        {
            this.GetControl<PIButton>("btnPreviewBack").Click +=
               new EventHandler(btnPreviewBack_Click);

            btnPreviewDelete = this.GetControl<PIButton>("btnPreviewDelete");

            // For an editable order, the picture is cleared in the database only after
            // DeleteImageFromGallery succeeds. On failure, a warning is logged and no callback
            // runs. The alert closes in every case. A read-only order skips the dialog and reports
            // ReadOnly.
            btnPreviewDelete.Click += (sender, e) =>
            {
                if (!pOrder.pbReadOnly)
                {
                    StandardAlertBox(GetRes("DeleteImage"), GetRes("DeleteImageText"), PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Question,
                        delegate (AlertBoxEventArgs args)
                        {
                            if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
                            {
                                if (PIDevice.DeleteImageFromGallery(psImageString))
                                {
                                    using (CSQL.LockDb())
                                    {
                                        pOrder.psShipmentSpecialPicture = "";
                                        CSQL.pDBLocked.Update(pOrder);
                                    }

                                    if (pStatusCode != null && ClosePreviewDmg != null)
                                    {
                                        ClosePreviewDmg(EClosePreviewType.Delete, pOrder, pStatusCode);
                                    }
                                    else
                                    {
                                        ClosePreview(EClosePreviewType.Delete, pOrder);
                                    }
                                }
                                else
                                {
                                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Warning, "Delete image not possible"));
                                }
                            }

                            PIAlertBox.Close();
                        }, -1);
                }
                else
                {
                    if (pStatusCode != null && ClosePreviewDmg != null)
                    {
                        ClosePreviewDmg(EClosePreviewType.ReadOnly, pOrder, pStatusCode);
                    }
                    else
                    {
                        ClosePreview(EClosePreviewType.ReadOnly, pOrder);
                    }
                }
            };

            this.imgPreviewPicture = this.GetControl<PIImage>("imgPreviewPicture");

            // A non-empty picture on the order replaces any psImageString the caller preset.
            if (pOrder != null && !string.IsNullOrEmpty(pOrder.psShipmentSpecialPicture))
            {
                psImageString = pOrder.psShipmentSpecialPicture;
            }

            if (!string.IsNullOrEmpty(psImageString))
            {
                this.imgPreviewPicture.SetBitmapPicture(psImageString);
            }
            else
            {
                ShowPhotoDialog();
            }

            // pOrder is dereferenced here without a check, so it must be set before InitForm runs.
            if (pOrder.pbReadOnly)
            {
                btnPreviewDelete.pbEnabled = false;
            }
        }

        public override List<IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }

        public override List<Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }

        public string GetRes(string res)
        {
            PIResourceStrings ressource = new PIResourceStrings();
            return ressource.GetStringResource(res);
        }

        /// <summary>
        /// The camera form reports through EngineFinish with the captured image string or an empty
        /// one.
        /// </summary>
        private void ShowPhotoDialog()
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Enter photo view"));
            camEngine = (frmPhotoEngine)this.CreateForm(typeof(frmPhotoEngine));
            camEngine.PhotoEngineFinish = new Action<string>(this.EngineFinish);
            camEngine.Show();
        }

        private frmPhotoEngine camEngine;

        /// <summary>
        /// A non-empty string closes the camera, stores the string in the order's
        /// psShipmentStatusPicture under the database lock, shows it and reports Save. An empty or
        /// null string is only recorded in psImageString; the camera is closed and None is
        /// reported.
        /// </summary>
        private void EngineFinish(string sImageString)
        {
            if (!string.IsNullOrEmpty(sImageString))
            {
                if (camEngine != null)
                {
                    camEngine.Close(true);
                }

                if (pOrder != null)
                {
                    pOrder.psShipmentStatusPicture = sImageString;
                    using (CSQL.LockDb())
                    {
                        CSQL.pDBLocked.Update(pOrder);
                    }
                }

                this.imgPreviewPicture.SetBitmapPicture(sImageString);
                psImageString = sImageString;

                if (pStatusCode != null && ClosePreviewDmg != null)
                {
                    ClosePreviewDmg(EClosePreviewType.Save, pOrder, pStatusCode);
                }
                else
                {
                    ClosePreview(EClosePreviewType.Save, pOrder);
                }
            }
            else
            {
                psImageString = sImageString;
                if (camEngine != null)
                {
                    camEngine.Close(true);
                }

                if (pStatusCode != null && ClosePreviewDmg != null)
                {
                    ClosePreviewDmg(EClosePreviewType.None, pOrder, pStatusCode);
                }
                else
                {
                    ClosePreview(EClosePreviewType.None, pOrder);
                }
            }
        }

        /// <summary>
        /// The image control reference is dropped before the callback. Read-only orders report
        /// ReadOnly and all others report Save, even when no new picture was taken.
        /// </summary>
        private void btnPreviewBack_Click(object sender, EventArgs e)
        {
            imgPreviewPicture = null;
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Picture preview closed"));

            if (pOrder.pbReadOnly)
            {
                if (pStatusCode != null && ClosePreviewDmg != null)
                {
                    ClosePreviewDmg(EClosePreviewType.ReadOnly, pOrder, pStatusCode);
                }
                else
                {
                    ClosePreview(EClosePreviewType.ReadOnly, pOrder);
                }
            }
            else
            {
                if (pStatusCode != null && ClosePreviewDmg != null)
                {
                    ClosePreviewDmg(EClosePreviewType.Save, pOrder, pStatusCode);
                }
                else
                {
                    ClosePreview(EClosePreviewType.Save, pOrder);
                }
            }
        }
    }
}
