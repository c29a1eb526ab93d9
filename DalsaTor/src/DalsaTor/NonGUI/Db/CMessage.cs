/*
 * A stored message row holds the sender, recipient, text, read and resend flags, creation time and
 * an optional location. It links to an order through pi4OrderOId, and pOrder loads that order
 * lazily under the database lock.
 */
using System;
using System.Linq;
using SQLite;
using Fennenix.Mobil.BaseLib;

namespace DalsaTor.NonGUI.Db
{
    [Serializable]
    public class CMessage
    {
        private COrder m_Order;

        [AutoIncrement, PrimaryKey]
        public int pi4OId { get; set; }

        public EMessageType peMessageType { get; set; }

        public EMessageBadgeState peMessageBadgeState { get; set; }

        public COrder.ERecordState peRecordState { get; set; }

        public string psTNRecipient { get; set; }

        public string psTNSender { get; set; }

        [Encrypt]
        public string psMsgText { get; set; }

        public string psMsgTextExtra { get; set; }

        public bool pbRead { get; set; }

        public bool pbReSent { get; set; }

        public DateTime pxtCreationDate { get; set; }

        /// <summary>
        /// Key of the COrder that pOrder looks up; a value with no matching row makes pOrder return
        /// null.
        /// </summary>
        public int pi4OrderOId { get; set; }

        //Location informations
        public double psCoordinateLongitude { get; set; }
        public double psCoordinateLatitude { get; set; }
        public string psCoordinateSite { get; set; }

        /// <summary>
        /// Phone number of the message sender
        /// </summary>
        public string psSenderPhoneNumber { get; set; }

        /// <summary>
        /// The accuracy of the location in metres
        /// </summary>
        public float pfAccuracy { get; set; }
        /// <summary>
        /// Provider type of the location
        /// </summary>
        public int piProviderType { get; set; }

        /// <summary>
        /// sqlite-net needs a parameterless constructor to build the rows returned by
        /// Table&lt;CMessage&gt;().
        /// </summary>
        public CMessage() { }

        /// <summary>
        /// Referenced Order
        /// </summary>
        public COrder pOrder
        {
            get 
            {
                if (this.m_Order == null)
                {
                    using (CSQL.LockDb())
                    {
                        // The first matching order is cached. When none is found the field stays
                        // null, so the query runs again on the next access.
                        this.m_Order = (from pos in CSQL.pDBLocked.Table<COrder>()
                                            where pos.pi4OId == pi4OrderOId
                                            select pos).FirstOrDefault();
                    }
                }
                return m_Order;
            }
        }

        /// <summary>
        /// Ignore keeps this flag out of the table, so its value is lost when the message is
        /// reloaded.
        /// </summary>
        [Ignore]
        public bool pbChecked { get; set; }
    }
}
