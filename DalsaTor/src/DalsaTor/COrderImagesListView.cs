/*
 * Pairs one stored order image with its order as the data of a list row, so the image row adapter
 * can show the file name and pass both on to the preview form.
 */
using DatabaseLib;
using GUILayer;

namespace DalsaTor
{
    /**************************************************************************/
    /*  COrderImagesListView                                                  */
    /**************************************************************************/
    /// <summary>
    /// A CustomListViewItem for COrderImages.
    /// </summary>
    class COrderImagesListView : PIListViewItemData
    {

        public COrderImage pOrderImage { get; set; }

        public COrder pOrder { get; set; }

        public COrderImagesListView(COrderImage oImage, COrder order)
        {
            pOrderImage = oImage;
            pOrder = order;
        }

    }
}
