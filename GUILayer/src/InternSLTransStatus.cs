using System.Collections.Generic;

namespace GUILayer
{
    /// <summary>
    /// Carries one status report; which fields are meaningful depends on eType.
    /// </summary>
    public class InternSLTransStatus
    {
        /// <summary>
        /// <para>eType == StopCompletedStatus_Ok
        /// <para>status of the work</para>
        /// <para>eType == StopCompletedStatus_CustomerMessageFailed
        /// <para>save status of the customer message sending</para>
        /// <para>eType == ButtonTakePicture</para>
        /// <para>save status of the pressed button picture of the customer</para>
        /// </summary>
        public EInternStatusType eType { get; set; }

        /// <summary>
        /// CustomerMessage
        /// </summary>
        public bool pbCustomerMessageStatus { get; set; }
        /// <summary>
        /// CustomerMessage
        /// </summary>
        public string psMTCIds { get; set; }
        /// <summary>
        /// CustomerMessage
        /// </summary>
        public string psmessage { get; set; }
        /// <summary>
        /// <para>Workingstatus
        /// <para>Status_Ok
        /// <para>Status_CustomerMessageFailed</para>
        /// </summary>
        public string pslatitude { get; set; }
        /// <summary>
        /// <para>Workingstatus
        /// <para>Status_Ok
        /// <para>Status_CustomerMessageFailed</para>
        /// </summary>
        public string pslongitude { get; set; }
        /// <summary>
        /// <para>Workingstatus
        /// <para>Status_Ok
        /// <para>Status_CustomerMessageFailed</para>
        /// </summary>
        public string pssStatusCode { get; set; }
        /// <summary>
        /// <para>Workingstatus
        /// <para>Status_Ok
        /// <para>Status_CustomerMessageFailed</para>
        /// </summary>
        public int pi4shipmentId { get; set; }
        /// <summary>
        /// <para>Workingstatus
        /// <para>Status_Ok
        /// <para>Status_CustomerMessageFailed</para>
        /// </summary>
        public int pi4i4GeoType { get; set; }
        /// <summary>
        /// <para>Workingstatus
        /// <para>Status_Ok
        /// <para>Status_CustomerMessageFailed</para>
        /// </summary>
        public int pi4i4GeoAccuracy { get; set; }
        /// <summary>
        /// <para>Workingstatus
        /// <para>Status_Ok
        /// <para>Status_CustomerMessageFailed</para>
        /// </summary>
        public int pi4extraValue { get; set; }
        /// <summary>
        /// <para>Workingstatus
        /// <para>Status_Ok
        /// <para>Status_CustomerMessageFailed</para>
        /// </summary>
        public string psFinishOrderDate { get; set; }
        /// <summary>
        /// <para>Workingstatus
        /// <para>Status_Ok
        /// <para>Status_CustomerMessageFailed</para>
        /// </summary>
        public string psCreationDate { get; set; }
        /// <summary>
        /// <para>Workingstatus
        /// <para>Status_Ok
        /// <para>Status_CustomerMessageFailed</para>
        /// </summary>
        public string psSignatureVector { get; set; }
        /// <summary>
        /// <para>Workingstatus
        /// <para>Status_Ok
        /// <para>Status_CustomerMessageFailed</para>
        /// </summary>
        public string pslPuStatus { get; set; }
        /// <summary>
        /// <para>Workingstatus
        /// <para>Status_Ok
        /// <para>Status_CustomerMessageFailed</para>
        /// </summary>
        public string psSigner { get; set; }
        /// <summary>
        /// <para>Workingstatus
        /// <para>Status_Ok
        /// <para>Status_CustomerMessageFailed</para>
        /// </summary>
        public string psReason { get; set; }
        /// <summary>
        /// Not covered by the eType notes above; set independently of the report type.
        /// </summary>
        public int pi4TourStopOId { get; set; }
        /// <summary>
        /// Created empty by the constructor, so callers can add entries without a null check.
        /// </summary>
        public Dictionary<int, int> dictPostionChange { get; set; }
		
        public InternSLTransStatus()
        {
            dictPostionChange = new Dictionary<int, int>();
        }
    }
}
