/*
 * Names three internal status kinds with fixed values 0 to 2.
 */
namespace GUILayer
    {
    public enum EInternStatusType
        {
        Shipmentstatus = 0,
        TourStopStatus = 1,
        TransportOrderStatus = 2,
        }
    }
