/*
 * Shows one stored order image full screen and lets the user delete it. The caller sets pOrder,
 * pOrderImg and psImageString before showing the form. InitForm loads the bitmap from the path and
 * disables deletion for read-only orders. Deleting removes the picture file first and the
 * COrderImage row only when that succeeds, then closes the form. Refreshing any list is left to
 * whoever listens for FormClosed.
 */
using System;
using System.Collections.Generic;
using DatabaseLib;
using GUILayer;
using Java.IO;
using Fennenix.Mobil.BaseLib;

namespace DalsaTor
{
    /**************************************************************************/
    /*  frmPicturePreviewOrder                                                   */
    /**************************************************************************/
    /// <summary>
    /// Responsable for showing an picture for an order
    /// </summary>

    public class frmPicturePreviewOrder : PIForm
    {
        /// <summary>
        /// Must be set, because InitForm reads pOrder.pbReadOnly without a null check.
        /// </summary>
        public COrder pOrder { get; set; }

        /// <summary>
        /// The row that the delete button removes from the database.
        /// </summary>
        public COrderImage pOrderImg { get; set; }
        /// <summary>
        /// Path of the picture file, used both to show the bitmap and to delete the file.
        /// </summary>
        public String psImageString;

        public PIButton btnPreviewDelete;
        public bool isNormalClosing = false;

        #region Controls
        PIImage imgPreviewPicture;
        #endregion

        /// <summary>
        /// TagName of the form. 
        /// </summary>
        public override int FormTag
        {
            get { return 127; }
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
            // Asks for confirmation first. The alert closes for either answer.
            btnPreviewDelete.Click += (sender, e) =>
            {
                StandardAlertBox(GetRes("DeleteImage"), GetRes("DeleteImageText"),
                    PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.DefaultIcon,
                        args =>
                        {

                            if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
                            {
                                // The database row is deleted only if the file deletion reports
                                // success. On failure the form stays open and a warning is logged.
                                if (PIDevice.DeleteImageFromGallery(psImageString))
                                {
                                    using (CSQL.LockDb())
                                    {
                                        CSQL.pDBLocked.Delete(pOrderImg);
                                    }                               
                                    Close(true);
                                }
                                else
                                {
                                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Warning, "Delete image not possible"));
                                }
                            }
                            PIAlertBox.Close();
                        }, -1
                    );
            };

            imgPreviewPicture = GetControl<PIImage>("imgPreviewPicture");
            
            //set photo if available
            if (!String.IsNullOrEmpty(psImageString))
            {
                // Reached only with a non-empty path. An empty one leaves the image control blank,
                // and the form still opens.
                imgPreviewPicture.SetBitmapPicture(psImageString);
            }

            // The delete handler itself has no read-only check, so disabling the button is what
            // keeps a read-only order's image from being deleted here.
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
            // In OrderImagesAdapter, the FormClosed event raised here rebuilds the image list.
            Close(true);
        }
    }
}
