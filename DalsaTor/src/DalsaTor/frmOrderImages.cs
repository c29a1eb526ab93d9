/*
 * Lists the images stored for one order, lets the user take new ones, and writes the ids of the
 * listed images back onto the order. Pictures come from frmPhotoEngine. EngineFinish receives the
 * path, asks for a description, and inserts a COrderImage row. UpdateList rebuilds the list from
 * the database after each change. The order and a pending new image are also kept in Application
 * fields, so InitForm can recover them when it runs without an order and finish storing the
 * pending image.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using GUILayer;
using Android.Graphics;
using DatabaseLib;
using Fennenix.Mobil.BaseLib;

namespace DalsaTor
{
    public class frmOrderImages : PIForm
    {
        private PIButton btnAccept;
        private PIButton btnCancel;
        private PIButton btnNewImage;
        private PIListView lstImages;
        /// <summary>
        /// Holds the latest query result for pOrder. The list view is rebuilt from it rather than
        /// edited in place.
        /// </summary>
        private List<COrderImage> m_xlOrderImages = null;
        private COrder m_pOrder = null;
        public Action ExitOrderImages;
        private frmPhotoEngine camEngine;

        public COrder pOrder
        {
            get
            {
                return m_pOrder;
            }
            set
            {
                // Every assigned order is copied to Application.pOrderForImage, which InitForm
                // falls back on when pOrder is null.
                m_pOrder = value;
                Application.pOrderForImage = value;
            }
        }

        public override int FormTag => 107;

        public override void InitForm()
        {
            btnAccept = GetControl<PIButton>("btnAccept");
            btnCancel = GetControl<PIButton>("btnCancel");
            lstImages = GetControl<PIListView>("lstImages");
            btnNewImage = GetControl<PIButton>("btnNewImage");

            btnAccept.Click += btnAccept_Click;
            btnCancel.Click += btnCancel_Click;
            btnNewImage.Click += btnNewImage_Click;
            lstImages.SetAdapterType(typeof(OrderImagesAdapter));
            m_xlOrderImages = new List<COrderImage>();

            // Hinzufügen des Bildes
            if (pOrder == null)
            {
                // Taking the order from Application goes through the setter, which writes the same
                // value back.
                if(Application.pOrderForImage != null)
                {
                    pOrder = Application.pOrderForImage;
                }
                try
                {
                    // The image left pending by EngineFinish is described and inserted here. The
                    // flag clears only after OK, so after Cancel the same image is offered again
                    // the next time this path runs.
                    if (Application.pbOrderImageCreate)
                    {
                        COrderImage img = Application.pOrderImage;
                        List<Object> list = new List<object>() { true };
                        AlertBoxWithTextInputAndKeyboard(string.Empty, GetRes("ImageDescriptionText"), PIAlertBoxBase.EAlertBoxButtons.OKCancel, PIAlertBoxBase.EDialogIcons.DefaultIcon, (a) =>
                        {
                            if (a.peButton == PIAlertBoxBase.EAlertBoxButtons.OK)
                            {
                                img.psFileName = PIAlertBoxWithTextInput.m_cInstance.pStatus;
                                using (CSQL.LockDb())
                                {
                                    CSQL.pDBLocked.Insert(img);
                                    Application.pbOrderImageCreate = false;
                                    // UpdateList needs pOrder, so this path depends on the order
                                    // recovered from Application above.
                                    UpdateList();
                                }
                            }
                            PIAlertBoxWithTextInput.m_cInstance.Close();
                        }, 1, list);
                    }
                } catch(Exception except)
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Order add new OrderImage Exception:" + except.StackTrace));
                }

            }

            if (pOrder != null)
            {
                using (CSQL.LockDb())
                {
                    m_xlOrderImages = CSQL.pDBLocked.Table<COrderImage>().Where(i => i.pi4OrderId == pOrder.pi4OId).ToList();
                }
            }

            // Lesen alle bilder zu OrderId
            if (pOrder != null)
            using (CSQL.LockDb())
            {
                // This query dereferences pOrder, so it runs only when the caller or
                // Application supplied an order.
                m_xlOrderImages = CSQL.pDBLocked.Table<COrderImage>().Where(i => i.pi4OrderId == pOrder.pi4OId).ToList();
            }

            // With no stored images, including when no order is known, the camera opens straight
            // away instead of an empty list.
            if (m_xlOrderImages.Count > 0)
            {
                UpdateList();
            }
            else
            {
                ShowPhotoDialog();
            }
           
        }

        public override List<System.Threading.Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }

        public override List<ThreadInterface.IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }

        private void btnNewImage_Click(object sender, EventArgs e)
        {
            ShowPhotoDialog();
        }

        /// <summary>
        /// Clears the view, queries all images carrying pOrder's id, adds one row per image, and
        /// then tells the adapter to redraw. pOrder must be set.
        /// </summary>
        public void UpdateList()
        {
            lstImages.Clear();
            m_xlOrderImages = new List<COrderImage>();
            using (CSQL.LockDb())
            {
                m_xlOrderImages = CSQL.pDBLocked.Table<COrderImage>().Where(i => i.pi4OrderId == pOrder.pi4OId).ToList();
            }

            if (m_xlOrderImages != null)
            {
                foreach (COrderImage oi in m_xlOrderImages)
                {
                    lstImages.Add(new COrderImagesListView(oi, pOrder));
                }
            }
            lstImages.pAdapter.NotifyDataSetChanged();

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
                // A non-empty path is stored only when an order is set. With pOrder null, the
                // camera form stays open and nothing is saved.
                if (pOrder != null)
                {
                    if (camEngine != null)
                    {
                        camEngine.Close(true);
                    }
                    COrderImage img = new COrderImage();
                    img.pi4OrderId = pOrder.pi4OId;
                    img.psImagePath = sImageString;
                    // The new image is parked in Application with the create flag set before the
                    // dialog opens, so InitForm can finish it if it runs while the description is
                    // still pending.
                    Application.pOrderImage = img;
                    Application.pbOrderImageCreate = true;

                    List<Object> list = new List<object>() { true };
                    AlertBoxWithTextInputAndKeyboard(string.Empty, GetRes("ImageDescriptionText"), PIAlertBoxBase.EAlertBoxButtons.OKCancel, PIAlertBoxBase.EDialogIcons.DefaultIcon, (a) =>
                    {
                        if (a.peButton == PIAlertBoxBase.EAlertBoxButtons.OK)
                        {
                            img.psFileName = PIAlertBoxWithTextInput.m_cInstance.pStatus;
                            using (CSQL.LockDb())
                            {
                                CSQL.pDBLocked.Insert(img);
                                UpdateList();
                            }
                        }
                        // Unlike the InitForm path, the flag clears for either button, so a
                        // cancelled image is dropped without being inserted.
                        Application.pbOrderImageCreate = false;
                        PIAlertBoxWithTextInput.m_cInstance.Close();
                    }, 0, list);

                }
            } 
            else
            {
                // An empty path leads only to closing the camera form.
                if(camEngine != null)
                {
                    camEngine.Close(true);
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Leaves psOrderImages untouched. Images already inserted or deleted stay as they are
            // in the database.
            Close(true);
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            // Joins the ids of all listed images with commas. For example, ids 4, 7 and 9 build
            // "4,7,9," and trimming the last character gives "4,7,9". With no listed images the
            // string stays empty, the order is not updated, and any older psOrderImages value
            // remains. The form closes in every case.
            if (lstImages.pDataItems != null)
            {

                var collection = lstImages.pDataItems.OfType<COrderImagesListView>().ToList();

                string Images = "";
                foreach (var c in collection)
                {
                    Images = Images + c.pOrderImage.pi4OId + ",";
                }
                if (!String.IsNullOrEmpty(Images))
                {
                    Images = Images.Substring(0, Images.Length - 1);
                    pOrder.psOrderImages = Images;
                    using (CSQL.LockDb())
                    {
                        CSQL.pDBLocked.Update(pOrder);
                    }
                }
            }


            Close(true);
        }



        /**************************************************************************/
        /*  Helpermethods                                                         */
        /**************************************************************************/

        /// <summary>
        /// Returns the requested ressource string.
        /// </summary>
        public string GetRes(string res)
        {
            return new PIResourceStrings().GetStringResource(res);
        }

    }

}
