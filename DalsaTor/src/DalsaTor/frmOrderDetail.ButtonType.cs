/*
 * Declares the order-detail form's private button-type enum, with the values Ok, Cancel and None.
 */
using GUILayer;
using Android.Graphics;
using DatabaseLib;
using Fennenix.Mobil.BaseLib;
using DalsaTor.NonGUI;
using ThreadInterface;
using GEOTrackingModule;


namespace DalsaTor
{
    public partial class frmOrderDetail : FormWithHeader
    {
        enum peButtonType
        {
            Ok, Cancel, None
        }
    }
}
