/*
 * Shows the shipment status picture stored on a group of orders, or opens a camera form when there
 * is no picture, and reports how the preview ended through ClosePreview. InitForm takes the
 * picture from the orders only when every order has one, and otherwise uses psImageString as the
 * caller set it. It then either displays that image or starts frmPhotoEngine. EngineFinish
 * receives the captured image string, writes it to every order in the database and reports Save,
 * or reports None when nothing came back. Delete asks for confirmation, removes the image from the
 * gallery, clears the picture on all orders and reports Delete. pxlOrder must hold at least one
 * order and ClosePreview must be set before InitForm runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.XPath;
using GUILayer;
using ThreadInterface;
using DatabaseLib;
using Fennenix.Mobil.BaseLib;
using System.Threading;
using Android;
using Android.Graphics;
using Java.IO;
using static GUILayer.PIAlertBox;
using System.Security.Cryptography;
using Java.Lang;
using ThreadPriority = System.Threading.ThreadPriority;
using Exception = System.Exception;
using Encoding = System.Text.Encoding;
using String = System.String;
using Android.Graphics.Drawables;

namespace DalsaTor
{
    public class frmShipmentStatusPicture : PIForm
    {
        /// <summary>
        /// Outcome passed to ClosePreview. Save means a capture finished or back was tapped on
        /// editable orders. Delete follows a successful gallery removal, ReadOnly is used for
        /// read-only orders, and None means the capture returned no image.
        /// </summary>
        public enum EClosePreviewType
        {
            Save, Delete, ReadOnly, None
        }

        public List<COrder> pxlOrder { get; set; }
        /// <summary>
        /// Image reference handed to SetBitmapPicture and DeleteImageFromGallery. A caller may
        /// preset it, and InitForm replaces it when every order already stores a picture.
        /// </summary>
        public string psImageString;
        PIImage imgPreviewPicture;
        public PIButton btnPreviewDelete;
        /// <summary>
        /// Callback supplied by the owner. It is invoked directly on every closing path, so it must
        /// be assigned first.
        /// </summary>
        public Action<EClosePreviewType> ClosePreview;
        public bool isNormalClosing = false;
        frmPhotoEngine camEngine;

        #region overrides
        public override int FormTag { get { return 116; } }
        #endregion

        public override void InitForm()
        {
            this.GetControl<PIButton>("btnPreviewBack").Click += btnPreviewBack_Click;
            btnPreviewDelete = this.GetControl<PIButton>("btnPreviewDelete");
            btnPreviewDelete.Click += (sender, e) =>
            {
                // The confirmation appears when at least one order is editable. For example, with
                // two orders of which one is read-only, All is false and the dialog is shown; only
                // when all orders are read-only does the tap close with ReadOnly.
                if (!pxlOrder.All(o => o.pbReadOnly))
                {
                    StandardAlertBox(GetRes("DeleteImage"), GetRes("DeleteImageText"),
                        EAlertBoxButtons.Cancel | EAlertBoxButtons.Delete, EDialogIcons.Busy, args =>
                        {
                            if (args.peButton == EAlertBoxButtons.Delete)
                            {
                                // Orders are cleared only after the gallery delete succeeds. On
                                // failure a warning is logged, the orders keep their picture and
                                // the form stays open.
                                var success = PIDevice.DeleteImageFromGallery(psImageString);

                                if (success)
                                {
                                    // One lock covers all updates, so the orders are cleared
                                    // together.
                                    using (CSQL.LockDb())
                                    {
                                        foreach (var order in pxlOrder)
                                        {
                                            order.psShipmentStatusPicture = "";
                                            CSQL.pDBLocked.Update(order);
                                        }
                                    }
                                    ClosePreview(EClosePreviewType.Delete);
                                }
                                else
                                {
                                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Warning, "Delete image not possible"));
                                }
                            }
                            // The alert is closed after Cancel, a successful delete and a failed
                            // delete alike.
                            PIAlertBox.Close();
                        }, -1);
                    // Returning here keeps the tap from also closing with ReadOnly while the
                    // dialog is still open.
                    return;
                }
                ClosePreview(EClosePreviewType.ReadOnly);
            };
            imgPreviewPicture = this.GetControl<PIImage>("imgPreviewPicture");

            // The stored picture is loaded only when every order already has a status picture;
            // otherwise psImageString keeps whatever the caller set.
            if (pxlOrder != null && pxlOrder.All(o => !string.IsNullOrEmpty(o.psShipmentStatusPicture)))
            {
                // Only the first order's picture is used. EngineFinish writes the same string to
                // every order, so they normally match.
                var order = pxlOrder.FirstOrDefault();
                psImageString = order.psShipmentStatusPicture;
            }

            if (!string.IsNullOrEmpty(psImageString))
            {
                imgPreviewPicture.SetBitmapPicture(psImageString);
            }
            else
            {
                // With no stored and no preset picture, the camera form opens at once and its
                // result arrives in EngineFinish.
                ShowPhotoDialog();
            }

            // Only the first order's flag is checked here, while the delete handler checks all
            // orders.
            if(pxlOrder.FirstOrDefault().pbReadOnly)
            {
                btnPreviewDelete.pbEnabled = false;
            }
        }

        public override List<IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }


        public override List<System.Threading.Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }

        public string GetRes(string res)
        {
            PIResourceStrings strings = new PIResourceStrings();
            return strings.GetStringResource(res);
        }

        private void ShowPhotoDialog()
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Enter photo view"));
            // The reference is kept so that EngineFinish can close the camera form.
            camEngine = (frmPhotoEngine)CreateForm(typeof(frmPhotoEngine));
            camEngine.PhotoEngineFinish = EngineFinish;
            camEngine.Show(false);
        }

        private void EngineFinish(string sImageString)
        {
            // A non-empty string means a picture was captured.
            if (!string.IsNullOrEmpty(sImageString))
            {
                if (camEngine != null)
                {
                    camEngine.Close(true);
                }
                if (pxlOrder != null)
                    foreach (var order in pxlOrder)
                    {
                        order.psShipmentStatusPicture = sImageString;
                        // Here the lock is taken separately for each order.
                        using (CSQL.LockDb())
                        {
                            CSQL.pDBLocked.Update(order);
                        }
                    }
                imgPreviewPicture.SetBitmapPicture(sImageString);
                psImageString = sImageString;
                ClosePreview(EClosePreviewType.Save);
                return;
            }
            // An empty or null result is stored as well, which clears psImageString.
            psImageString = sImageString;
            if (camEngine != null)
            {
                camEngine.Close(true);
            }
            ClosePreview(EClosePreviewType.None);
        }

        private void btnPreviewBack_Click(object sender, EventArgs e)
        {
            imgPreviewPicture = null;
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Picture preview closed"));
            // For an editable first order, back reports Save even when nothing changed.
            if (pxlOrder.FirstOrDefault().pbReadOnly)
            {
                ClosePreview(EClosePreviewType.ReadOnly);
                return;
            }
            ClosePreview(EClosePreviewType.Save);
        }
    }
}
