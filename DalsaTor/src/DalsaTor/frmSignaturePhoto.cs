/*
 * Shows the photographed signature sheet of an order and lets the user take, keep or delete it.
 * The picture path lives in pOrder.psSignaturePaperImage. InitForm shows the picture when a path
 * is present and otherwise opens frmPhotoEngine at once. EngineFinish stores a newly taken path on
 * the order in the database. The form never closes itself: every exit calls the ClosePreview
 * callback with an EClosePreviewType, so the caller must assign ClosePreview and pOrder before the
 * form initializes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DatabaseLib;
using GUILayer;
using Java.IO;
using Fennenix.Mobil.BaseLib;

namespace DalsaTor
{
    /**************************************************************************/
    /*  frmSignaturePhoto                                                   */
    /**************************************************************************/
    /// <summary>
    /// Responsable for showing an picture for signature
    /// </summary>

    public class frmSignaturePhoto : PIForm
    {
        /// <summary>
        /// Must be set, because InitForm, the delete handler and the back button read
        /// pOrder.pbReadOnly without a null check.
        /// </summary>
        public COrder pOrder { get; set; }
        /// <summary>
        /// Replaced by the order's signature path when it has one, so a caller's value is used only
        /// when the order has none.
        /// </summary>
        public String psImageString;

        public PIButton btnPreviewDelete;
        public bool isNormalClosing = false;
        /// <summary>
        /// Invoked without a null check from the delete, back and camera paths.
        /// </summary>
        public Action<EClosePreviewType> ClosePreview;

        frmPhotoEngine camEngine;

        #region Controls
        PIImage imgPreviewPicture;
        #endregion

        /// <summary>
        /// TagName of the form. 
        /// </summary>
        public override int FormTag
        {
            get { return 114; }
        }

        /**************************************************************************/
        /*  InitForm()                                                            */
        /**************************************************************************/
        /// <summary>
        /// Initializes the form instance.
        /// </summary>
        public override void InitForm()
        {
            #region Init Controls
            PIButton btnPreviewBack = GetControl<PIButton>("btnPreviewBack");
            btnPreviewBack.Click += btnPreviewBack_Click;

            btnPreviewDelete = GetControl<PIButton>("btnPreviewDelete");
            btnPreviewDelete.Click += (sender, e) =>
            {
                // The handler checks read-only itself, although InitForm also disables the button
                // for read-only orders.
                if (!pOrder.pbReadOnly)
                {
                    StandardAlertBox(GetRes("DeleteImage"), GetRes("DeleteImageText"),
                        PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.DefaultIcon,
                            args =>
                            {

                                if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
                                {
                                    // The file is deleted first. Only on success is the path
                                    // cleared to an empty string, the order saved and Delete
                                    // reported. On failure a warning is logged and the form stays.
                                    if (PIDevice.DeleteImageFromGallery(psImageString))
                                    {
                                        using (CSQL.LockDb())
                                        {
                                            pOrder.psSignaturePaperImage = "";
                                            CSQL.pDBLocked.Update(pOrder);
                                        }
                                        ClosePreview(EClosePreviewType.Delete);
                                    }
                                    else
                                    {
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Warning, "Delete image not possible"));
                                    }
                                }
                                PIAlertBox.Close();
                            }, -1
                        );

                }
                else
                {
                    // Read-only orders get ReadOnly reported at once, without a confirmation.
                    ClosePreview(EClosePreviewType.ReadOnly);
                }
            };

            imgPreviewPicture = GetControl<PIImage>("imgPreviewPicture");

            if (pOrder != null && !String.IsNullOrEmpty(pOrder.psSignaturePaperImage))
            {
                psImageString = pOrder.psSignaturePaperImage;
            }
            //set photo if available
            if (!String.IsNullOrEmpty(psImageString))
            {
                imgPreviewPicture.SetBitmapPicture(psImageString);
            }
            else
            {
                // With no path from the order or the caller, the camera opens immediately instead
                // of an empty preview.
                ShowPhotoDialog();
            }


            if (pOrder.pbReadOnly)
                btnPreviewDelete.pbEnabled = false;
            #endregion
        }

        /**************************************************************************/
        /*  AllApplicationWorkerThreads                                           */
        /**************************************************************************/
        /// <summary>
        /// Return a list of all background threads.
        /// </summary>
        public override List<ThreadInterface.IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }

        /**************************************************************************/
        /*  AllApplicationThreads                                                 */
        /**************************************************************************/
        /// <summary>
        /// Return a list of all threads.
        /// </summary>
        public override List<System.Threading.Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }
        /**************************************************************************/
        /*  GetRes()                                                              */
        /**************************************************************************/
        /// <summary>
        /// Returns the requested ressource string.
        /// </summary>
        public string GetRes(string res)
        {
            return new PIResourceStrings().GetStringResource(res);
        }

        private void ShowPhotoDialog()
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Enter photo view"));

            camEngine = (frmPhotoEngine)CreateForm(typeof(frmPhotoEngine));
            // The callback is attached before Show so the camera form can hand the path back.
            camEngine.PhotoEngineFinish = EngineFinish;
            camEngine.Show(false);
        }
        /// <summary>
        /// CallBack from Photo Dialog
        /// </summary>
        private void EngineFinish(String sImageString)
        {                            
            // Bild vorhanden
            if (!String.IsNullOrEmpty(sImageString))
            {
                // For a non-empty path, the camera form closes and the path is saved on the order
                // if one is set. The picture is then shown and reported as Save either way.
                if (camEngine != null)
                {
                    camEngine.Close(true);
                }
                if (pOrder != null)
                {
                    pOrder.psSignaturePaperImage = sImageString;
                    //Save to Order
                    using (CSQL.LockDb())
                    {
                        CSQL.pDBLocked.Update(pOrder);
                    }

                }
                imgPreviewPicture.SetBitmapPicture(sImageString);
                psImageString = sImageString;
                ClosePreview(EClosePreviewType.Save);
            }
            else
            {
                // A null or empty path is copied into psImageString as well, and the caller
                // receives None.
                psImageString = sImageString;
                if (camEngine != null)
                {
                    camEngine.Close(true);
                }
                ClosePreview(EClosePreviewType.None);
            }
        }

        /**************************************************************************/
        /*  btnPreviewBack_Click()                                                */
        /**************************************************************************/
        /// <summary>
        /// Show the previous "Order" dialog.
        /// </summary>
        private void btnPreviewBack_Click(object sender, EventArgs e)
        {
            imgPreviewPicture = null;
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Picture preview closed"));

            // Leaving reports ReadOnly for read-only orders and otherwise Save, even when nothing
            // changed.
            if (pOrder.pbReadOnly)
            {
                ClosePreview(EClosePreviewType.ReadOnly);
                return;
            }
            
            ClosePreview(EClosePreviewType.Save);
        }

        /// <summary>
        /// Save follows a new picture or the back button, and Delete a successful deletion.
        /// ReadOnly follows any exit from a read-only order, and None a camera return with an empty
        /// path.
        /// </summary>
        public enum EClosePreviewType { Save, Delete, ReadOnly, None };
    }
}
