/*
 * Fills each row of the order image list with the image's file name and thumbnail and wires the
 * row's delete and preview buttons. Rows carry a COrderImagesListView as data. The list's form
 * must be a frmOrderImages, because both actions cast pListview.pForm to it and call UpdateList,
 * which rebuilds the rows from the database. Previewing opens frmPicturePreviewOrder and refreshes
 * the list when that form closes.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Lang;
using DatabaseLib;
using GUILayer;
using Fennenix.Mobil.BaseLib;

namespace DalsaTor
{

    /**************************************************************************/
    /*  OrderImageAdapter                                                      */
    /**************************************************************************/
    /// <summary>
    /// List Adapter for the lists linked with order image objects.
    /// </summary>

    public class OrderImagesAdapter : PIDataAdapter
    {
        // Listview instance
        private PIListView pListview;

        /// <summary>
        /// These fields are overwritten on every FillRow call, so they hold only the controls of
        /// the row filled last. The click handlers rely on captured locals instead.
        /// </summary>
        private PIButton btnDelete;
        private PIButton btnPreview;
        private PILabel lblFilename;

        /// <summary>
        /// Constructor.
        /// </summary>
        public OrderImagesAdapter(PIListView listView) : base(listView, "orderimage_item")
        {
            pListview = listView;
        }

        /// <summary>
        /// Implementation of the FillRow() Method for the concrete case COrderImage listView item.
        /// Check for various cases to fill the row with the needed values.
        /// </summary>
        /// <param name="i4Position">The position of the item in the list</param>
        /// <param name="item">The actual PIListViewItem</param>
        public override void FillRow(int i4Position, PIListViewItem item)
        {

            btnDelete = item.GetControl<PIButton>("btnDelete");
            btnPreview = item.GetControl<PIButton>("btnPreview");
            lblFilename = item.GetControl<PILabel>("lblFilename");
            var listOrderImage = (COrderImagesListView)item.pData;
            var orderImg = listOrderImage.pOrderImage;

            //Filling row with data
            lblFilename.pText = orderImg.psFileName;

            // The thumbnail and the handlers are set only on a row's first fill, so filling a row
            // again does not add its click handlers twice. The file name is refreshed on every
            // fill.
            if (item.pbNew) // New objects are just added once
            {
                btnPreview.SetImageThumbnailResource(orderImg.psImagePath);
                
                // Acts on orderImg as captured at first fill. After Yes it deletes the row from
                // the database, rebuilds the list, and closes the form once no items remain. The
                // alert closes for either answer.
                btnDelete.Click += delegate (object sender, EventArgs e)
                {
                    ((PIForm)pListview.pForm).StandardAlertBox(GetRes("DeleteImage"), GetRes("DeleteImageText"),
                      PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.DefaultIcon,
                            args =>
                            {

                                if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
                                {
                                    using (CSQL.LockDb())
                                    {
                                        CSQL.pDBLocked.Delete(orderImg);
                                    }
                                    (((frmOrderImages)pListview.pForm)).UpdateList();
                                    if (pListview.pDataItems.Count() == 0)
                                    {
                                        item.pForm.Close(true);
                                    }
                                }
                                PIAlertBox.Close();
                            }, -1
                        );
                };

                btnPreview.Click += (sender, e) => {
                    // The order is read from item.pData when the button is pressed, while the
                    // image comes from the capture at first fill.
                    PreviewPicture(((COrderImagesListView)item.pData).pOrder, orderImg);
                };
            }
        }

        /// <summary>
        /// Builds a new PIResourceStrings on each call to look up the named string.
        /// </summary>
        public static string GetRes(string res)
        {
            return new PIResourceStrings().GetStringResource(res);
        }


        private void PreviewPicture(COrder order, COrderImage orderImage)
        {
            frmPicturePreviewOrder frmPicture = (frmPicturePreviewOrder)pListview.pForm.CreateForm(typeof(frmPicturePreviewOrder));
            frmPicture.psImageString = orderImage.psImagePath;
            frmPicture.pOrder = order;
            frmPicture.pOrderImg = orderImage;
            // Rebuilding on close makes an image deleted inside the preview disappear from this
            // list.
            frmPicture.FormClosed += (sender, e) => {
                ((frmOrderImages)pListview.pForm).UpdateList();
            };
            frmPicture.Show(false);
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Preview Image is clicked"));
        }
    }
}
