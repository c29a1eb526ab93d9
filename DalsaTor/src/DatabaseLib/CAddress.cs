/*
 * Stores one postal address as a sqlite-net row that belongs to an order, with its role given by
 * EType. The order is loaded by primary key under CSQL.LockDb() on the first read of pOrder and
 * cached after that.
 */
using System;
using SQLite;
using Fennenix.Mobil.BaseLib;

namespace DatabaseLib
{
    [Serializable]
    public class CAddress
    {
        /// <summary>
        /// Stored as its integer value, so renumbering members would change the meaning of rows
        /// already saved.
        /// </summary>
        public enum EType
        {
            Recipient = 1,
            Sender = 0,
            Consignor = 2
        }

        private COrder m_Order;

        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }

        public string psCID { get; set; }

        public string psName1 { get; set; }

        public string psName2 { get; set; }

        public string psStreet1 { get; set; }

        public string psStreet2 { get; set; }

        public string psPlace { get; set; }

        public string psCity { get; set; }

        public string psZip { get; set; }

        public string psTel { get; set; }

        public string psFax { get; set; }

        public string psContact { get; set; }

        public string psCountry { get; set; }

        public string psEmail { get; set; }

        public float dLogitude { get; set; }

        public float dLatitude { get; set; }

        /// <summary>
        /// Together with peAddressType this forms the composite index named Order, with pi4OrderId
        /// first, which suits looking up one role within one order.
        /// </summary>
        [Indexed("Order", 0)]
        public int pi4OrderId { get; set; }

        [Indexed("Order", 1)]
        public EType peAddressType { get; set; }

        /// <summary>
        /// sqlite-net needs this parameterless constructor to create instances when it reads rows.
        /// </summary>
        public CAddress()
        {
        }

        public CAddress(string sCID, string sName1, string sStreet1, string sCity, string sZip, string sCountry)
        {
            this.psCID = sCID;
            this.psName1 = sName1;
            this.psStreet1 = sStreet1;
            this.psCity = sCity;
            this.psZip = sZip;
            this.psCountry = sCountry;
        }

        public object pOrder
        {
            get
            {
                if (this.m_Order == null)
                {
                    using (CSQL.LockDb())
                    {
                        // sqlite-net's Get throws instead of returning null when no order has that
                        // key, so the cache only ever holds a real order.
                        this.m_Order = CSQL.pDBLocked.Get<COrder>(this.pi4OrderId);
                    }
                }
                return this.m_Order;
            }
        }
    }
}
