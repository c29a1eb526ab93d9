/*
 * A sqlite-net table row of settings tied to a driver id: boolean switches, an hours value, a
 * detail-view choice, two transport-type keys and a status string, all plain get/set properties
 * with no logic of their own.
 */
using System;

using SQLite;


namespace DatabaseLib
{
    [Serializable]
    public class CMTSettings
    {

        /// <summary>
        /// Both is 3, the same as Order | Status (1 | 2); no member is 0, so a new instance holds
        /// an unnamed value until one is set.
        /// </summary>
        public enum EDetailView
        {
            Order = 1,
            Status = 2,
            Both = 3
        }

        /// <summary>
        /// Left at 0 on a new object; SQLite assigns the next key when the row is inserted.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }

        public int piDriverId { get; set; }
        public Boolean pbGPSTracking { get; set; }
        public Boolean pbShpAutofinish { get; set; }
        public Boolean pbPVSignature { get; set; }
        public Boolean pbPVSignatory { get; set; }
        public Boolean pbPickupPVSignature { get; set; }
        public Boolean pbPickupPVSignatory { get; set; }
        public Boolean pbPVShipmentState { get; set; }
        public Boolean pbPVFinishWithoutState { get; set; }
        public Boolean pbPVShowStorageMeans { get; set; }
        public bool pbPickupPVAutoAccept { get; set; }
        /// <summary>
        /// Hours before a transport order is deleted; the value is only stored here.
        /// </summary>
        public int pi4DeleteTransportOrderHours { get; set; }
        public Boolean pbShowShpStatusComment { get; set; }
        public Boolean pbShpStatusPropagation { get; set; }
        public Boolean pbShpReqManStatusMandatory { get; set; }
        public EDetailView pePVDetailTransportOrderState { get; set; }
        public Boolean pbSendSpecialStatus { get; set; }
        public string psPVReadyForUnloadStatus { get; set; }
        /// <summary>
        /// Matched against CTransportOrder.peTransportOrderType by integer value to pick the
        /// settings for an order.
        /// </summary>
        public CTransportOrder.ETransportOrderType peMTCTransportType { get; set; }
        /// <summary>
        /// sqlite-net stores this nested enum of another class as its integer value, like the other
        /// enum columns.
        /// </summary>
        public CAlriraTransportOrder.EAlriraTransportOrderType peAlriraMTCTransportType { get; set; }
        public Boolean pbDamagePicure { get; set; }

    }
}
