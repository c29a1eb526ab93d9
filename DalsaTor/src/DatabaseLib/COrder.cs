/*
 * Holds one order as an SQLite row and gives the rest of the app its related rows, display strings
 * and state changes. Stored columns are plain properties. Related data (positions, package units,
 * statuses, addresses, instructions, images, signers, the transport order) comes from getters that
 * query CSQL.pDBLocked inside a using (CSQL.LockDb()) block. Most of these getters query again on
 * every read; the transport order and the three addresses are cached in fields after the first
 * successful lookup. Clones read their addresses, instructions and twin through pi4MasterOrderId.
 * State methods set peRecordState, write the row and create outgoing messages through CAppDB or
 * PIDevice, while DeleteOrderLinks and SetDefaultOrder remove or reset the rows and files that
 * scanning produced.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using SQLite;
using Fennenix.Mobil.BaseLib;

using GUILayer;

using DalsaTor;
using DalsaTor.NonGUI;

namespace DatabaseLib
{
    /// <summary>
    /// Order entity for all kind of orders
    /// </summary>
    [Serializable]
    public class COrder
    {
        #region Properties from Server

        /// <summary>
        /// Primary ID of data model
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }

        /// <summary>
        /// Order ID of order at the Server
        /// </summary>
        public int pi4OIdServer { get; set; }

        /// <summary>
        /// Transport Order ID, which belongs to the order
        /// </summary>
        public int pi4OTransportOrderId { get; set; }

        /// <summary>
        /// Order badge state
        /// </summary>
        public EOrderBadgeState peOrderBadgeState { get; set; }

        /// <summary>
        /// TranspoDispo ID of the transport order at the Server
        /// </summary>
        public int pi4OIdTranspoDispoServer { get; set; }

        /// <summary>
        /// Sequence number on transport order
        /// </summary>
        public int pi4SequenceOnTransportOrder { get; set; }
        
        /// <summary>
        /// Reference of the order
        /// </summary>
        public string psReference { get; set; }

        /// <summary>
        /// Date, when the loading of the order is done
        /// </summary>
        public DateTime pxtLoadDate { get; set; }

        /// <summary>
        /// Creation date on the server
        /// </summary>
        public DateTime pxtCreationDate { get; set; }

        /// <summary>
        /// Start time of the scanning process
        /// </summary>
        public DateTime pxtStartScan { get; set; }

        /// <summary>
        /// End time of the scaning process
        /// </summary>
        public DateTime pxtEndScan { get; set; }

        /// <summary>
        /// Comment of the order
        /// </summary>
        public string psComment { get; set; }

        /// <summary>
        /// Gross weight of all positions of the order
        /// </summary>
        public float pr4GrossWeight { get; set; }

        /// <summary>
        /// Chargeable weight of the order
        /// </summary>
        public float pr4FreightWeight { get; set; }

        /// <summary>
        /// Value of all goods of the order in Euro
        /// </summary>
        public float pr4ValueOfGoods { get; set; }

        /// <summary>
        /// Insurance value of the order
        /// </summary>
        public float pr4InsuranceValue { get; set; }

        /// <summary>
        /// Units of goods
        /// </summary>
        public int pi4Units { get; set; }

        /// <summary>
        /// Record state
        /// </summary>       
        public ERecordState peRecordState { get; set; }

        /// <summary>
        /// Type of the order. Ex: Pickup or Shipment
        /// </summary>
        public EOrderType peOrderType { get; set; }
        #endregion

        #region Dynamic properties

        /// <summary>
        /// Amount of COD
        /// </summary>
        public float pr4COD { get; set; }

        
        /// <summary>
        /// Is there a COD
        /// </summary>
        public bool isCODAvailable
        {
            // True only for a COD amount strictly above zero: 0.01 gives true, while 0 and any
            // negative amount give false. GetShortInfoString, GetInfoString and
            // GetInfoUnloadingString make the same check on pr4COD before adding a COD line.
            get
            {
                if (pr4COD > 0.00f)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        
        /// <summary>
        /// Is there a freetext
        /// </summary>
        public bool isFreeTextAvailable
        {
            // Null and empty free text give false. A text made only of spaces still counts as
            // present, because IsNullOrEmpty does not trim.
            get
            {
                if (String.IsNullOrEmpty(psFreetext))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        
        /// <summary>
        /// Is there an instruction
        /// </summary>
        public bool hasInstructions
        {
            // Each read runs the full instruction query of pxlInstructions, so a clone reports
            // whether its master order has instructions. Reading this in a loop costs one database
            // query per read.
            get
            {
                if (pxlInstructions.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Signature of the recipient
        /// </summary>
        public string psSignature { get; set; }

        /// <summary>
        /// Signature date of the recipient
        /// </summary>
        public DateTime pdtSignatureDate { get; set; }

        /// <summary>
        /// Signature as text of the recipient
        /// </summary>
        public string psSignatureAsText { get; set; }

        /// <summary>
        /// Signature as image of the recipient
        /// </summary>
        public string psSignatureMediaImagePath { get; set; }

        /// <summary>
        /// Postage code of the order
        /// </summary>
        public string psPostageCode { get; set; }

        /// <summary>
        /// Amount of units, which will be loaded
        /// </summary>
        public int pi4LoadUnitCount { get; set; }

        /// <summary>
        /// Special description of the driver for the shipment status
        /// with which the Shipment confirmed at the end of scanning
        /// </summary>
        public string psDescription { get; set; }

        /// <summary>
        /// Normal description of the driver for the shipment status
        /// with which the Shipment confirmed at the end of scanning
        /// </summary>
        public string psStatusDescription { get; set; }

        /// <summary>
        /// Description1 from MTC
        /// </summary>
        public string psDescription1 { get; set; }

        /// <summary>
        /// Description2 from MTC
        /// </summary>
        public string psDescription2 { get; set; }

        /// <summary>
        /// Customer order number from MTC
        /// </summary>
        public string psCustomerOrderNumber { get; set; }

        /// <summary>
        /// Customer number from MTC
        /// </summary>
        public string psCustomerNumber { get; set; }

        /// <summary>
        /// Additional Shipping info from MTC
        /// </summary>
        public string psAdditionalShpInfo { get; set; }

        /// <summary>
        /// Loading place from MTC
        /// </summary>
        public string psLoadPlace { get; set; }

        /// <summary>
        /// Unloading place from MTC
        /// </summary>
        public string psUnloadPlace { get; set; }

        /// <summary>
        /// Payment method from MTC
        /// </summary>
        public string psPaymentMethod { get; set; }

        /// <summary>
        /// Additional file from MTC
        /// </summary>
        public string psAdditionalFile { get; set; }

        /// <summary>
        /// Reason, why the order was canceled
        /// </summary>
        public string psCancelReason { get; set; }

        /// <summary>
        /// Is the order saved
        /// </summary>
        public bool pbSaved { get; set; }

        /// <summary>
        /// Is the order read only
        /// </summary>
        public bool pbReadOnly { get; set; }

        /// <summary>
        /// Is the order ready to sent.
        /// The OrderScanController couldn't set a status instantly
        /// </summary>
        public bool pbReadyToSent { get; set; }

        /// <summary>
        /// Is the special status added
        /// </summary>
        public bool pbSpecialStatusAdded { get; set; }

        /// <summary>
        /// Coordinate longitude of the order scan.
        /// </summary>
        public double psCoordinateLongitude { get; set; }

        /// <summary>
        /// Coordinate latitude of the order scan.
        /// </summary>
        public double psCoordinateLatitude { get; set; }

        /// <summary>
        /// Coordinate site of the order scan.
        /// </summary>
        public string psCoordinateSite { get; set; }

        /// <summary>
        /// Is the order hazardousmaterials
        /// </summary>
        public bool pbHazardousMaterials { get; set; }

        /// <summary>
        /// Premiumorder order
        /// </summary>
        public string psPremiumOrder { get; set; }

        /// <summary>
        /// Replaced on every read of pDictPremiumOrder, so the getter never hands back an earlier
        /// dictionary or reflects later edits to a returned one.
        /// </summary>
        private Dictionary <int, string> m_PremiumOrder;

        /// <summary>
        /// Dictionary from PremiumOrder-String
        /// </summary>
        public Dictionary<int,string> pDictPremiumOrder
        {
            // Parses psPremiumOrder as entries separated by '#', each split on '|' into a key part
            // and an optional text. Empty pieces are dropped, so "4|Express##9" gives two entries
            // keyed by ToInt of "4" and "9", the second with text "". A null psPremiumOrder throws
            // NullReferenceException at Split, and two entries with the same key make
            // Dictionary.Add throw ArgumentException.
            get
            {                
                var dictPremiumOrder = new Dictionary<int, string>();
                List<string> orderList = new List<string>(psPremiumOrder.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries).ToList());

                foreach (string val in orderList)
                {
                    // "|x" splits to the single part "x" because the empty first piece is removed,
                    // so "x" becomes the key with text "". "a|b|c" keeps "a" as key but also gets
                    // text "", since only exactly two parts keep the second one.
                    List<string> dictValues = val.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    dictPremiumOrder.Add(dictValues[0].ToInt(), dictValues.Count == 2 ? dictValues[1] : "");
                }
               
                m_PremiumOrder = dictPremiumOrder;
                
                return m_PremiumOrder;
            }
        }


        /// <summary>
        /// Time slot of the order.
        /// </summary>
        public string psTimeSlot { get; set; }

        /// <summary>
        /// Comment from the MTC for a package of the order.
        /// </summary>
        public string psPackageComment { get; set; }

        /// <summary>
        /// Is the order last status
        /// </summary>
        public ERecordState peLastStatus { get; set; }

        /// <summary>
        /// Damage image guid
        /// </summary>
        public string psDamageImageGuid { get; set; }

        /// <summary>
        /// Is the signature bon
        /// </summary>
        public bool pbSignatureBon { get; set; }

        /// <summary>
        /// Location acccuracy for scan coords
        /// </summary>
        public float pfAccuracy { get; set; }

        /// <summary>
        /// Location provider type for scan coords 1=GPS 2=ASSISTED 3=CELLID 4=WIFIMAC 5=MACHINELEARNING
        /// </summary>
        public int piProviderType { get; set; }

        /// <summary>
        /// Overwritten by every read of pxlOrderImages; it only mirrors the last list that getter
        /// built.
        /// </summary>
        private List<COrderImage> m_xlOrderImages;
        /// <summary>
        /// All additional images for the order
        /// </summary>
        public List<COrderImage> pxlOrderImages 
        { 
            // psOrderImages holds comma-separated COrderImage ids; "4,,7" yields ids 4 and 7
            // because empty pieces are dropped. Only images that match one of those ids and also
            // carry this order's pi4OId are returned. A null psOrderImages, or any piece int.Parse
            // rejects such as "4a", lands in the catch, and the getter returns null instead of a
            // list. DeleteOrderLinks checks for that null.
            get
            {
                try
                {
                    m_xlOrderImages = new List<COrderImage>();
                    var orderImageIds = psOrderImages.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList().ToList();
                    var imageIds = new List<int>();
                    foreach (var id in orderImageIds)
                    {
                        imageIds.Add(int.Parse(id));
                    }
                    if (orderImageIds != null)
                    {
                        using (CSQL.LockDb())
                        {
                            // The parsed id list goes into the query through Contains. An empty
                            // psOrderImages gives an empty id list, so no image can match and an
                            // empty list is returned.
                            m_xlOrderImages = CSQL.pDBLocked.Table<COrderImage>().Where(s => imageIds.Contains(s.pi4OId) && s.pi4OrderId == this.pi4OId).ToList();
                        }                                                            
                    }

                    return m_xlOrderImages;
                }
                catch (Exception)
                {
                    return null;
                }
                
            }
        }


        /// <summary>
        /// Freetext from customer
        /// </summary>
        public string psFreetext { get; set; }

        /// <summary>
        /// This is new order for driver.
        /// </summary>
        public bool pbFirstView { get; set; }

        /// <summary>
        /// Additional order text.
        /// </summary>
        public string psOrderImages { get; set; }

        /// <summary>
        /// Order images of the driver as paper, which isn't inputed as picture original.
        /// </summary>
        public string psSignaturePaperImage { get; set; }

        /// <summary>
        /// Images which the driver scans at the terminal.
        /// </summary>
        public string psShipmentStatusPicture { get; set; }

        /// <summary>
        /// The path of the physical wav file
        /// </summary>
        public string psText2SpeechWavPath { get; set; }

        /// <summary>
        /// Is the order demo data
        /// </summary>
        public bool pbIsDemoData { get; set; }

        /// <summary>
        /// Image, which is special for the recipient
        /// </summary>
        public string psShipmentSpecialPicture { get; set; }

        /// <summary>
        /// You need information, which your driver is used for
        /// </summary>
        public EOrderViewType peOrderViewType { get; set; }

        /// <summary>
        /// Indicates, if this order is a real order in the database or
        /// a cloned one, for example for double units
        /// </summary>
        public bool pbIsClone { get; set; }

        /// <summary>
        /// If this order is a clone, this points to the original order
        /// </summary>
        public int pi4MasterOrderId { get; set; }

        /// <summary>
        /// For MTC2.0 courier delivery situation
        /// </summary>
        public bool pbChecked { get; set; }

        /// <summary>
        /// Record state unloading
        /// </summary>
        public ERecordStateUnloading peRecordStateUnloading { get; set; }
        
        /// <summary>
        /// Overwritten by every read of pxlInstructions; nothing else reads it.
        /// </summary>
        private List<CInstruction> m_Instructions;
        /// TMCTestDocu: CComponentesTest.CDatenbank.Test_104_COrder_pxlInstructions
        public List<CInstruction> pxlInstructions
        {
            // Queries the CInstruction rows on every read. A clone has no instructions of its own
            // and returns the rows linked to its master order through pi4MasterOrderId; a
            // non-clone uses its own pi4OId.
            get
            {
                using (CSQL.LockDb())
                {
                    if (pbIsClone)
                        m_Instructions =
                            CSQL.pDBLocked.Table<CInstruction>()
                                .Where(hi => hi.pi4OrderOId == pi4MasterOrderId)
                                .ToList();
                    else
                        m_Instructions =
                            CSQL.pDBLocked.Table<CInstruction>().Where(hi => hi.pi4OrderOId == pi4OId).ToList();
                }
                return m_Instructions;
            }
        }

        /// <summary>
        /// Links an order and its clone in both directions. A clone finds its master row by pi4OId
        /// == pi4MasterOrderId, and a master finds the first row flagged pbIsClone whose
        /// pi4MasterOrderId is its own pi4OId. Null when no such row exists. FinishOrder reads this
        /// for direct-load demo orders and dereferences the result.
        /// </summary>
        public COrder pTwinOrder
        {
            get
            {
                COrder twinOrder = null;
                using (CSQL.LockDb())
                {
                    if (pbIsClone)
                    {
                        twinOrder = CSQL.pDBLocked.Table<COrder>().Where(o => o.pi4OId == pi4MasterOrderId).FirstOrDefault();
                    }
                    else
                    {
                        twinOrder =
                            CSQL.pDBLocked.Table<COrder>()
                                .Where(o => o.pi4MasterOrderId == pi4OId && o.pbIsClone == true)
                                .FirstOrDefault();
                    }
                }
                return twinOrder;
            }
        }

        /// <summary>
        /// Overwritten by every read of pxlPackageUnits; SetDefaultOrder and DeleteOrderLinks go
        /// through the getter, not this field.
        /// </summary>
        private List<CPackageUnit> m_xlPackageUnit;
        /// <summary>
        /// Builds a new flat list on each read: one position query through pxlPositions, then the
        /// units of each position appended in position order. For 2 positions with 3 and 4 units
        /// the list has 7 entries, the first position's units first.
        /// </summary>
        public List<CPackageUnit> pxlPackageUnits
        {
            get
            {
                m_xlPackageUnit = new List<CPackageUnit>();
                foreach (CPosition position in pxlPositions.ToList())
                {
                    m_xlPackageUnit.AddRange(position.pxlPackageUnits.ToList());
                }

                return m_xlPackageUnit;
            }
        }

        /// <summary>
        /// Assigned only by pxlStatus and cleared by Refresh. SetDefaultOrder deletes the statuses
        /// held here without reading pxlStatus again, so it deletes nothing from this field unless
        /// pxlStatus was read after the last Refresh.
        /// </summary>
        private List<CStatus> m_xlStatus;
        /// <summary>
        /// Statuses whose pi4OrderOId equals this order's pi4OId, re-queried on each read. Unlike
        /// the address getters it does not redirect clones to pi4MasterOrderId, so a clone sees
        /// only statuses written with its own pi4OId.
        /// </summary>
        public List<CStatus> pxlStatus
        {
            get
            {
                using (CSQL.LockDb())
                {
                    m_xlStatus = CSQL.pDBLocked.Table<CStatus>()
                                .Where(status => (status.pi4OrderOId == this.pi4OId)).ToList();

                    if (m_xlStatus == null)
                    {
                        m_xlStatus = new List<CStatus>();
                    }
                }

                return m_xlStatus;
            }
        }

        /// <summary>
        /// Overwritten by every read of pxlLoadingStatus.
        /// </summary>
        private List<CLoadingStatus> m_xlLoadingStatus;
        /// <summary>
        /// Loading statuses linked to this order's own pi4OId, re-queried on each read.
        /// Package-unit loading statuses that DeleteOrderLinks removes are read through each
        /// CPackageUnit instead.
        /// </summary>
        public List<CLoadingStatus> pxlLoadingStatus
        {
            get
            {

                using (CSQL.LockDb())
                {
                    m_xlLoadingStatus = CSQL.pDBLocked.Table<CLoadingStatus>()
                                .Where(status => (status.pi4OrderOId == this.pi4OId)).ToList();

                    if (m_xlLoadingStatus == null)
                    {
                        m_xlLoadingStatus = new List<CLoadingStatus>();
                    }
                }          

                return m_xlLoadingStatus;
            }
        }

        /// <summary>
        /// Overwritten by every read of pxlUnloadingStatus.
        /// </summary>
        private List<CUnloadingStatus> m_xlUnloadingStatus;
        /// <summary>
        /// Unloading statuses linked to this order's own pi4OId, re-queried on each read, with no
        /// clone redirection.
        /// </summary>
        public List<CUnloadingStatus> pxlUnloadingStatus
        {
            get
            {

                using (CSQL.LockDb())
                {
                    m_xlUnloadingStatus = CSQL.pDBLocked.Table<CUnloadingStatus>()
                                .Where(status => (status.pi4OrderOId == this.pi4OId)).ToList();

                    if (m_xlUnloadingStatus == null)
                    {
                        m_xlUnloadingStatus = new List<CUnloadingStatus>();
                    }
                }

                return m_xlUnloadingStatus;
            }
        }


        /// <summary>
        /// Overwritten by every read of pxlPackageItems.
        /// </summary>
        private List<CPackageItem> m_xlPackageItem;

        /// <summary>
        /// CPackageItem rows whose pi4OrderId is this order's pi4OId, re-queried on each read.
        /// SendPackageMessage turns each one into a TransportOrderPosition element, and
        /// SetDefaultOrder deletes them all.
        /// </summary>
        public List<CPackageItem> pxlPackageItems
        {
            get
            {
                using (CSQL.LockDb())
                {
                    m_xlPackageItem = CSQL.pDBLocked.Table<CPackageItem>()
                                            .Where(pitem => (pitem.pi4OrderId == this.pi4OId)).ToList();
                }
                return m_xlPackageItem;

            }
        }

        /// <summary>
        /// Refilled with a fresh list by every read of pxlPositions. SetDefaultOrder iterates this
        /// field directly; the pxlPackageUnits read just before that loop passes through
        /// pxlPositions, so the field is current there.
        /// </summary>
        private List<CPosition> m_xlPositionList;
        /// <summary>
        /// Positions whose pi4OrderOId is this order's pi4OId, queried on each read and copied into
        /// a new list. The query runs under the lock, while the copy is made after the lock is
        /// released.
        /// </summary>
        public List<CPosition> pxlPositions
        {
            get
            {
                m_xlPositionList = new List<CPosition>();

                List<CPosition> xlPosList = null;

                using (CSQL.LockDb())
                {
                    xlPosList = CSQL.pDBLocked.Table<CPosition>()
                                           .Where(p => (p.pi4OrderOId == this.pi4OId)).ToList();
                }

                if (xlPosList != null)
                {
                    foreach (CPosition pos in xlPosList)
                    {
                        m_xlPositionList.Add(pos);
                    }
                }

                return m_xlPositionList;
            }
        }

        /// <summary>
        /// Counts the package units to show for one package code. In full view mode the code is not
        /// consulted, and every unit of every position counts. Otherwise, for each position with a
        /// matching psPackageCode, the count adds the larger of pi4PosNo and its actual unit count,
        /// so a declared number is used until more units than declared exist.
        /// </summary>
        public int pi4PackageUnitCountsForPackageCode(string sPackageCode)
        {
            int count = 0;

            bool fullViewMode = false;

            // Full view mode needs the driver's GS_PackageView setting to be present and equal to
            // "1"; a missing key or any other value, "0" included, gives the per-code count.
            if (CDriver.GetCurrentDriver().pGeneralSettings.pdxlMultiSetting.ContainsKey("GS_PackageView") && 
                CDriver.GetCurrentDriver().pGeneralSettings.pdxlMultiSetting.TryGetValue("GS_PackageView") == "1")
            {
                fullViewMode = true;
            }

            if (fullViewMode)
            {
                foreach (CPosition p in pxlPositions)
                {
                    count += p.pxlPackageUnits.Count;
                }
            }
            else
            {
                foreach (CPosition pos in pxlPositions)
                {
                    // Example for code "EP": a position with pi4PosNo 5 and 3 units adds 5, one
                    // with pi4PosNo 2 and 4 units adds 4, and one with code "KT" adds nothing, for
                    // a total of 9. When pi4PosNo equals the unit count, either branch adds the
                    // same number.
                    if(pos.pi4PosNo > pos.pxlPackageUnits.Count)
                    {
                        if (pos.psPackageCode == sPackageCode)
                        {
                            count += pos.pi4PosNo;
                        }                        
                    }
                    else
                    {
                        if (pos.psPackageCode == sPackageCode)
                        {
                            count += pos.pxlPackageUnits.Count;
                        }
                    }
                    
                }
            }
            

            return count;
        }
        /// TMCTestDocu: CComponentesTest.CDatenbank.Test_1002_COrder_pi4PackageUnitCounts
        public int pi4PackageUnitCounts
        {
            // Same rule as pi4PackageUnitCountsForPackageCode, without the package code filter.
            // Positions (pi4PosNo 5, 3 units) and (pi4PosNo 2, 4 units) give 5 + 4 = 9 normally
            // and 3 + 4 = 7 in GS_PackageView full view mode. No positions gives 0.
            get
            {
                int count = 0;
                bool fullViewMode = false;

                if (CDriver.GetCurrentDriver().pGeneralSettings.pdxlMultiSetting.ContainsKey("GS_PackageView") &&
                    CDriver.GetCurrentDriver().pGeneralSettings.pdxlMultiSetting.TryGetValue("GS_PackageView") == "1")
                {
                    fullViewMode = true;
                }

                if (fullViewMode)
                {
                    foreach (CPosition p in pxlPositions)
                    {
                        count += p.pxlPackageUnits.Count;
                    }
                }
                else
                {
                    foreach(CPosition pos in pxlPositions)
                    {
                        if (pos.pi4PosNo > pos.pxlPackageUnits.Count)
                        {
                            count += pos.pi4PosNo;
                        }
                        else
                        {
                            count += pos.pxlPackageUnits.Count;
                        }
                    }
                }
                
                return count;
            }
        }
        
        /// <summary>
        /// The own transport order of the driver, which the order belongs to
        /// </summary>
        [Ignore]
        public CTransportOrder pTransportOrder 
        { 
            // Looks up the transport order whose pi4OId equals pi4OTransportOrderId and keeps it
            // in m_transportOrder. A found row is reused on later reads, so changing
            // pi4OTransportOrderId afterwards does not change the result. A miss leaves the field
            // null, and the next read queries again.
            get
            {
                if (m_transportOrder == null)
                {
                    using (CSQL.LockDb())
                    {
                        m_transportOrder = CSQL.pDBLocked.Table<CTransportOrder>().Where(t => t.pi4OId == this.pi4OTransportOrderId).FirstOrDefault();
                    }
                }
                
                return m_transportOrder;
            }
        }
        
        /// <summary>
        /// Cache behind pTransportOrder. Only that getter assigns it, and nothing in this class
        /// clears it, Refresh included.
        /// </summary>
        private CTransportOrder m_transportOrder;

        /// <summary>
        /// The own transport order of the driver, which the order belongs to
        /// </summary>
        [Ignore]
        public CTransportOrder.ETransportOrderType pTransportOrderType
        {
            // Queries the transport order fresh on every read instead of using the pTransportOrder
            // cache, and falls back to ETransportOrderType.None when pi4OTransportOrderId matches
            // no row. The info strings, FinishOrder and FinishOrderWithoutStatus branch on this
            // value.
            get
            {
                CTransportOrder trans = null;
                using (CSQL.LockDb())
                {
                    trans = CSQL.pDBLocked.Table<CTransportOrder>().Where(t => t.pi4OId == this.pi4OTransportOrderId).FirstOrDefault();
                }

                if (trans != null)
                {
                    return trans.peTransportOrderType;
                }
                else
                {
                    return CTransportOrder.ETransportOrderType.None;
                }
            }
        }


        /// <summary>
        /// The address of the recipient of the order
        /// </summary>
        CAddress m_RecipientAddress;
        /// <summary>
        /// [Ignore] keeps this settable property out of the SQLite table mapping, so the address
        /// lives only in CAddress rows linked by pi4OrderId and peAddressType.
        /// </summary>
        [Ignore]
        /// TMCTestDocu: CComponentesTest.CDatenbank.Test_105_COrder_pRecipientAddress
        public CAddress pRecipientAddress
        {
            // Loaded once and cached in m_RecipientAddress. A clone reads the recipient row of its
            // master order, a non-clone its own. A miss leaves the cache null, so the next read
            // queries again.
            get
            {
                if (m_RecipientAddress == null)
                {
                    using (CSQL.LockDb())
                    {
                        if (pbIsClone)
                        {
                            m_RecipientAddress = CSQL.pDBLocked.Table<CAddress>().Where(address => address.pi4OrderId == this.pi4MasterOrderId && address.peAddressType == CAddress.EType.Recipient).FirstOrDefault();
                        }
                        else
                        {
                        m_RecipientAddress =
                            CSQL.pDBLocked.Table<CAddress>()
                                .Where(address => address.pi4OrderId == pi4OId && address.peAddressType == CAddress.EType.Recipient)
                                .FirstOrDefault();
                        }
                    }                    
                }

                return m_RecipientAddress;
            }

            // Goes through SetAddress, which writes the order and the address rows as needed and
            // updates the cache.
            set
            {
                SetAddress(value, CAddress.EType.Recipient);
            }
        }

        /// <summary>
        /// Links an address to this order as the given type, writing the rows as needed. Nothing is
        /// written when the current address of that type already has the same pi4OId as NewAddress.
        /// Otherwise the order row is inserted first if it has no id yet, the cache field is set,
        /// the address is stamped with the type and this order's pi4OId, and then it is inserted or
        /// updated.
        /// </summary>
        private void SetAddress(CAddress NewAddress, CAddress.EType eAddressType)
        {           
            CAddress oldAddress = null;
            // The current address is read through the public getters, which may query and fill the
            // cache. For Sender this can return the consignor when ShowConsignorAddress is "1".
            // Any type outside the three cases leaves oldAddress null.
            switch (eAddressType)
            {
                case CAddress.EType.Recipient:
                    oldAddress = this.pRecipientAddress;
                    break;
                case CAddress.EType.Sender:
                    oldAddress = this.pSenderAddress;
                    break;
                case CAddress.EType.Consignor:
                    oldAddress = this.pConsignorAddress;
                    break;
            }

            using (CSQL.LockDb())
            {
                // Because an equal pi4OId skips the block, assigning the same address object again
                // after editing its fields does not save those edits. A null NewAddress throws
                // NullReferenceException at the first member access, either here or at the
                // peAddressType assignment below.
                if (oldAddress == null || oldAddress.pi4OId != NewAddress.pi4OId)
                {
                    // The order must have a database id before the address can point at it.
                    // Inserting an unsaved order (pi4OId 0) lets SQLite-net fill in the
                    // AutoIncrement key, which pi4OrderId receives a few lines later.
                    if (this.pi4OId == 0)
                    {
                        CSQL.pDBLocked.Insert(this);
                    }
                    if (eAddressType == CAddress.EType.Recipient)
                    {
                        // Each address type is cached in its own field. A new consignor clears the
                        // sender cache, which may hold the consignor.
                        m_RecipientAddress = NewAddress;
                    }
                    else if (eAddressType == CAddress.EType.Consignor)
                    {
                        m_ConsignorAddress = NewAddress;
                        m_SenderAddress = null;
                    }
                    else
                    {
                        m_SenderAddress = NewAddress;
                    }

                    // The type and order link are set on the caller's object before it is written.
                    // The object cached above is that same instance, so the cache and the row
                    // agree.
                    NewAddress.peAddressType = eAddressType;
                    NewAddress.pi4OrderId = this.pi4OId;


                    // An address with pi4OId 0 has never been stored and is inserted, which gives
                    // it an id. Any other id is treated as an existing row and updated in place.
                    if (NewAddress.pi4OId == 0)
                    {
                        CSQL.pDBLocked.Insert(NewAddress);
                    }
                    else
                    {
                        CSQL.pDBLocked.Update(NewAddress);
                    } 
                }
            }
        }

        /// <summary>
        /// Cache behind pConsignorAddress. It is also read by pSenderAddress, and the consignor
        /// path of SetAddress replaces it.
        /// </summary>
        CAddress m_ConsignorAddress;

        /// <summary>
        /// [Ignore] keeps this settable property out of the SQLite table mapping; the consignor is
        /// a CAddress row of type Consignor.
        /// </summary>
        [Ignore]
        /// <summary>
        /// The address of the consignor
        /// </summary>
        public CAddress pConsignorAddress
        {
            // Loaded once and cached like the recipient: a clone reads its master order's
            // consignor row, a non-clone its own. The result is null when no Consignor row exists.
            get
            {
                if (m_ConsignorAddress == null)
                {
                    using (CSQL.LockDb())
                    {
                        if (pbIsClone)
                        {
                            m_ConsignorAddress = CSQL.pDBLocked.Table<CAddress>().Where(address => address.pi4OrderId == this.pi4MasterOrderId && address.peAddressType == CAddress.EType.Consignor).FirstOrDefault();
                        }
                        else
                        {
                        m_ConsignorAddress = CSQL.pDBLocked.Table<CAddress>().Where(address => address.pi4OrderId == this.pi4OId && address.peAddressType == CAddress.EType.Consignor).FirstOrDefault();
                        }
                    }                    
                }

                return m_ConsignorAddress;
            }

            set
            {
                // Setting a consignor also clears m_SenderAddress inside SetAddress, because the
                // next sender read may need to return the new consignor.
                SetAddress(value, CAddress.EType.Consignor);
            }
        }


        /// <summary>
        /// Cache behind pSenderAddress. Depending on the ShowConsignorAddress setting it may hold
        /// the consignor instead of a Sender row.
        /// </summary>
        CAddress m_SenderAddress;
        /// <summary>
        /// [Ignore] keeps this settable property out of the SQLite table mapping; its value is a
        /// CAddress row or, when configured, the consignor.
        /// </summary>
        [Ignore]
        /// TMCTestDocu: CComponentesTest.CDatenbank.Test_106_COrder_pSenderAddress
        public CAddress pSenderAddress
        {

            // Loaded once and cached. With the driver setting ShowConsignorAddress equal to "1"
            // and a consignor present, the consignor is returned as the sender. Otherwise the
            // Sender row is read, from the master order for a clone. The setting is only consulted
            // while the cache is empty, so changing it later does not affect a loaded order.
            get
            {
                if (m_SenderAddress == null)
                {
                    using (CSQL.LockDb())
                    {
                        CMTGeneralSettings settings = CDriver.GetCurrentDriver().pGeneralSettings;

                        if (settings.pdxlMultiSetting.ContainsKey("ShowConsignorAddress") && settings.pdxlMultiSetting.TryGetValue("ShowConsignorAddress") == "1")
                        {
                            // Reading pConsignorAddress here may run its own query while this lock
                            // is held, and it also fills m_ConsignorAddress.
                            if (pConsignorAddress != null)
                            {
                                m_SenderAddress = pConsignorAddress;
                            }
                            else
                            {
                                if (pbIsClone)
                                {
                                    m_SenderAddress = CSQL.pDBLocked.Table<CAddress>().Where(address => address.pi4OrderId == this.pi4MasterOrderId && address.peAddressType == CAddress.EType.Sender).FirstOrDefault();
                                }
                                else
                                {
                                m_SenderAddress =
                                        CSQL.pDBLocked.Table<CAddress>()
                                            .Where(
                                                address => address.pi4OrderId == pi4OId && address.peAddressType == CAddress.EType.Sender).FirstOrDefault();
                            }
                        }
                        }
                        else
                        {
                            if (pbIsClone)
                            {
                                m_SenderAddress = CSQL.pDBLocked.Table<CAddress>().Where(address => address.pi4OrderId == this.pi4MasterOrderId && address.peAddressType == CAddress.EType.Sender).FirstOrDefault();
                            }
                            else
                            {
                            m_SenderAddress =
                                CSQL.pDBLocked.Table<CAddress>()
                                    .Where(address => address.pi4OrderId == pi4OId && address.peAddressType == CAddress.EType.Sender)
                                    .FirstOrDefault();
                        }
                    }
                }
            }

                return m_SenderAddress;
            }

            set
            {
                SetAddress(value, CAddress.EType.Sender);
            }
        }

        /// <summary>
        /// [Ignore] keeps this computed property out of the SQLite table mapping.
        /// </summary>
        [Ignore]
        /// TMCTestDocu: CComponentesTest.CDatenbank.Test_100_COrder_pbContainsAdditionalPackages
        public bool pbContainsAdditionalPackages 
        {
            // Each read runs the additional-package query in full just to compare the count with
            // zero.
            get
            { 
                return this.pxlAdditionalPackages.Count > 0; 
            }
        }

        /// <summary>
        /// Overwritten by every read of pxlAdditionalPackages.
        /// </summary>
        private List<CAdditionalPackage> m_xlAdditionalPackages;
        public List<CAdditionalPackage> pxlAdditionalPackages
        {
            // CAdditionalPackage rows whose pi4OrderOId is this order's pi4OId, queried on each
            // read and copied into a new list after the lock is released.
            get
            {
                m_xlAdditionalPackages = new List<CAdditionalPackage>();
                List<CAdditionalPackage> lXlAdditionalPackages = null;

                using (CSQL.LockDb())
                {
                    lXlAdditionalPackages = CSQL.pDBLocked.Table<CAdditionalPackage>()
                                           .Where(p => (p.pi4OrderOId == this.pi4OId)).ToList();
                }

                if (lXlAdditionalPackages != null)
                {
                    foreach (CAdditionalPackage pos in lXlAdditionalPackages)
                    {
                        m_xlAdditionalPackages.Add(pos);
                    }
                }

                return m_xlAdditionalPackages;

            }

        }

        
        /// <summary>
        /// Overwritten by every read of pxlSignersForAddress.
        /// </summary>
        private List<CSigner> m_xlSigners;
        /// <summary>
        /// Signers ListI for recipient
        /// </summary>
        public List<CSigner> pxlSignersForAddress
        { 
            // For a shipment, returns the stored signers whose psAdrName equals the recipient's
            // psName1, keeping only the first signer for each SignerName. Any other order type
            // gets an empty list. DeleteOrderLinks deletes exactly these signers.
            get
            {
                m_xlSigners = new List<CSigner>();
                // The recipient is read before the type check, so a missing recipient throws
                // NullReferenceException here even for pickups. DeleteOrderLinks catches and logs
                // that case.
                var receipName = pRecipientAddress.psName1;

                List<CSigner> tempSigners = new List<CSigner>();

                if (peOrderType == EOrderType.Shipment)
                {
                    using (CSQL.LockDb())
                    {
                        // Every CSigner row is loaded and filtered in memory rather than in the
                        // query.
                        var signers = CSQL.pDBLocked.Table<CSigner>().ToList();

                        var addressSigners = signers.Where(s => (s.psAdrName == receipName)).ToList();

                        foreach (var signer in signers)
                        {
                            // Two rows for "Müller" with the same SignerName produce one entry,
                            // the first in table order. A row with a different SignerName is added
                            // as a second entry.
                            if (signer.psAdrName.Equals(receipName) && !m_xlSigners.Any(s => s.SignerName == signer.SignerName))
                                m_xlSigners.Add(signer);
                        }
                    }
                }
                
                
                return m_xlSigners;
            }
        }

        #endregion

        /// <summary>
        /// SQLite-net builds rows through Table&lt;COrder&gt;() with a parameterless constructor,
        /// so this constructor is needed even though it does nothing.
        /// </summary>
        public COrder()
        {
        }

        /// <summary>
        /// Creates a new PIResourceStrings on every call and looks up the localized text for the
        /// key. Each info string below calls this many times.
        /// </summary>
        public string GetRes(string res)
        {
            PIResourceStrings pRes = new PIResourceStrings();
            return pRes.GetStringResource(res);
        }

        /// <summary>
        /// Returns a short information string for the order for driver, with all information for the ordering office
        /// </summary>
        /// TMCTestDocu: CComponenetesTest.CDatenbank.Test_500_COrder_GetShortInfoString
        /// <returns>String with information</returns>
        public string GetShortInfoString(bool withRecipient = true)
        {
            // Builds the HTML summary of the order. In PickupSheet mode it is the visited address,
            // the weight and, when known, the loading date. In every other mode it is the address,
            // then weight and package count, COD if any, the descriptions, and optionally a
            // recipient or sender block. smsInfo is assembled alongside but only info is returned.
            string info = "";
            string smsInfo = "";

            if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
            {
                string datum = "";
                // Only dates later than ten years before now are shown, which leaves out an unset
                // DateTime (its default is year 1). The date then appears as MM/dd/yyyy, for
                // example 03/07/2024.
                if (pxtLoadDate > DateTime.Now.AddYears(-10))
                {
                    datum = "\n\n" + GetRes("OrderDetail_LoadingDate") + ": " + pxtLoadDate.ToString("MM/dd/yyyy");
                    string datumHTML = "" + "<br /><br />" + GetRes("OrderDetail_LoadingDate") + ": " + pxtLoadDate.ToString("MM/dd/yyyy");
                }

                info += GetHTMLAddressString();
                // "0.##" prints at most two decimals and no trailing zeros: 12.5 becomes "12.5"
                // and 3.0 becomes "3".
                info += ", " + GetRes("OrderDetail_Weight") + " " + pr4GrossWeight.ToString("0.##") + " " + GetRes("OrderDetail_WeightMeasure") + datum;

                smsInfo += GetAddressString();
                smsInfo += ", " + GetRes("OrderDetail_Weight") + " " + pr4GrossWeight.ToString("0.##") + " " + GetRes("OrderDetail_WeightMeasure") + datum;

            }
            else
            {
                info += GetHTMLAddressString();
                info += "<br />" + GetRes("OrderDetail_Weight") + " " + pr4GrossWeight.ToString("0.##") + " " + GetRes("OrderDetail_WeightMeasure") + ", " + GetPositionCountString();

                smsInfo += GetAddressString();
                smsInfo += "\n" + GetRes("OrderDetail_Weight") + " " + pr4GrossWeight.ToString("0.##") + " " + GetRes("OrderDetail_WeightMeasure") + ", " + GetPositionCountString();

                // The COD line appears only for an amount above zero and always uses two decimals,
                // so 5 is shown as "5.00" followed by the currency resource.
                if (pr4COD > 0.00f)
                {
                    smsInfo += "\n" + GetRes("OrderDetail_COD") + ": " + pr4COD.ToString("0.00") + " " + GetRes("OrderDetail_CurrencyFormat");
                    info += "<br />" + GetRes("OrderDetail_COD") + ": " + pr4COD.ToString("0.00") + " " + GetRes("OrderDetail_CurrencyFormat");
                }

                //Description
                string desc = "";
                // psDescription2 is only used together with psDescription1. If psDescription1 is
                // null, the description stays empty even when psDescription2 has text.
                if (psDescription1 != null)
                {
                    if (psDescription2 != null)
                    {
                        desc = psDescription1 + ", " + psDescription2;
                    }
                    else
                    {
                        desc = psDescription1;
                    }
                }

                // The line break is added even when the description is empty, so the block that
                // follows starts on a new line either way.
                info += "<br />" + desc;

                // Pickups show the recipient and shipments show the sender, so the block names the
                // side that the visited address, chosen by GetVisitedAddress, does not cover.
                // Other types such as FTL get no block.
                if (withRecipient)
                {
                    if (peOrderType == EOrderType.Pickup)
                    {
                        // pTransportOrderType queries the transport order again. A direct load
                        // gets the recipient without a heading line, and any other pickup gets a
                        // bold recipient heading.
                        if (pTransportOrderType == CTransportOrder.ETransportOrderType.DirectLoad)
                        {
                            info += "<br /><br />" + GetHTMLRecipientAddressString();
                        }
                        else
                        {
                            info += "<br /><b>" + GetRes("OrderDetail_Recipient") + "</b><br />" + GetHTMLRecipientAddressString();
                        }
                    }
                    else if (peOrderType == EOrderType.Shipment)
                    {
                        info += "<br /><b>" + GetRes("TNSender") + "</b><br />" + GetHTMLSenderAddressString();
                    }
                }
            }

            return info;
        }
        
        /// <summary>
        /// HTML summary for a direct-load order: bold shipment number, visited address, weight with
        /// package count, then the recipient address under an empty bold heading. Unlike
        /// GetShortInfoString it does not check the order type or app mode.
        /// </summary>
        public string GetShortStringForDirectLoad()
        {
            string info = "";
            info = "<b>" + GetRes("OrderDetail_ShipmentNr") + " " + psReference + "</b><br />";
            info += GetHTMLAddressString();

            info += "<br />" + GetRes("OrderDetail_Weight") + " " + pr4GrossWeight.ToString("0.##") + " " + GetRes("OrderDetail_WeightMeasure") + ", " + GetPositionCountString();

            info += "<br /><b></b><br />" + GetHTMLRecipientAddressString();

            return info;
        }

        /// <summary>
        /// Short HTML summary for the signature screen: bold shipment number, only the name of the
        /// visited address, and weight with package count.
        /// </summary>
        public string GetShortStringForSignatur()
        {
            string info = "";
            info = "<b>" + GetRes("OrderDetail_ShipmentNr") + " " + psReference + "</b><br />";
            info += GetShortHTMLAddressString();

            info += "<br />" + GetRes("OrderDetail_Weight") + " " + pr4GrossWeight.ToString("0.##") + " " + GetRes("OrderDetail_WeightMeasure") + ", " + GetPositionCountString();

            return info;
        }

        /// <summary>
        /// Like GetHTMLAddressString, but only the bold psName1 of the visited address, or the
        /// no-address resource when there is none.
        /// </summary>
        private string GetShortHTMLAddressString()
        {
            string info;

            CAddress sender = GetVisitedAddress();

            if (sender == null)
            {
                info = GetRes("OrderDetail_NoAddress");
            }
            else
            {
                info = "<b>" + sender.psName1 + "</b>";
            }

            return info;
        }

        /// <summary>
        /// Returns a info string for the unloading situation
        /// </summary>
        /// TMCTestDocu: CComponenetesTest.CDatenbank.Test_511_COrder_GetInfoUnloadingString
        /// <returns>String with information</returns>
        public string GetInfoUnloadingString()
        {
            // Same layout as GetInfoString without the closing recipient or sender block, for the
            // unloading view. message is assembled alongside but only info is returned.
            string info = "";

            // In PACT demo customer mode the reference is shown on its own, without the shipment
            // number label.
            if (CConfig.pCurrent.peDemoCustomerMode == CConfig.EDemoCustomer.PACT)
            {
                info = "<b>" + psReference + "</b><br />";
            }
            else
            {
                info = "<b>" + GetRes("OrderDetail_ShipmentNr") + " " + psReference + "</b><br />";
            }

            string message = GetRes("OrderDetail_ShipmentNr") + " " + psReference + "\n";
            if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
            {
                string datum = "";
                if (pxtLoadDate > DateTime.Now.AddYears(-10))
                {
                    datum = "\n\n" + GetRes("OrderDetail_LoadingDate") + ": " + pxtLoadDate.ToString("MM/dd/yyyy");
                    string datumHTML = "" + "<br /><br />" + GetRes("OrderDetail_LoadingDate") + ": " + pxtLoadDate.ToString("MM/dd/yyyy");
                }

                info += GetHTMLAddressString();
                info += ", " + GetRes("OrderDetail_Weight") + " " + pr4GrossWeight.ToString("0.##") + " " + GetRes("OrderDetail_WeightMeasure") + datum;

                message += GetAddressString();
                message += ", " + GetRes("OrderDetail_Weight") + " " + pr4GrossWeight.ToString("0.##") + " " + GetRes("OrderDetail_WeightMeasure") + datum;
            }
            else
            {
                info += GetHTMLAddressString();
                info += "<br />" + GetRes("OrderDetail_Weight") + " " + pr4GrossWeight.ToString("0.##") + " " + GetRes("OrderDetail_WeightMeasure") + ", " + GetPositionCountString();

                message += GetAddressString();
                message += "\n" + GetRes("OrderDetail_Weight") + " " + pr4GrossWeight.ToString("0.##") + " " + GetRes("OrderDetail_WeightMeasure") + ", " + GetPositionCountString();

                if (pr4COD > 0.00f)
                {
                    message += "\n" + GetRes("OrderDetail_COD") + ": " + pr4COD.ToString("0.00") + " " + GetRes("OrderDetail_CurrencyFormat");
                    info += "<br />" + GetRes("OrderDetail_COD") + ": " + pr4COD.ToString("0.00") + " " + GetRes("OrderDetail_CurrencyFormat");
                }

                //Description
                string desc = "";
                if (psDescription1 != null)
                {
                    if (psDescription2 != null)
                    {
                        desc = psDescription1 + ", " + psDescription2;
                    }
                    else
                    {
                        desc = psDescription1;
                    }
                }

                info += "<br />" + desc;
            }

            return info;
        }

        /// <summary>
        /// Returns a info string for the order for driver
        /// </summary>
        /// TMCTestDocu: CComponenetesTest.CDatenbank.Test_509_COrder_GetInfoString
        /// <returns>String with information</returns>
        public string GetInfoString()
        {
            // Full HTML info for the driver: the reference header, then the same body as
            // GetShortInfoString with withRecipient true, apart from the empty bold heading before
            // a direct-load recipient. In PickupSheet mode the recipient or sender block is left
            // out.
            string info = "";

            if (CConfig.pCurrent.peDemoCustomerMode == CConfig.EDemoCustomer.PACT)
            {
                info = "<b>" + psReference + "</b><br />";
            }
            else
            {
                info = "<b>" + GetRes("OrderDetail_ShipmentNr") + " " + psReference + "</b><br />";
            }

            string message = GetRes("OrderDetail_ShipmentNr") + " " + psReference + "\n";
            if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
            {
                string datum = "";
                if (pxtLoadDate > DateTime.Now.AddYears(-10))
                {
                    datum = "\n\n" + GetRes("OrderDetail_LoadingDate") + ": " + pxtLoadDate.ToString("MM/dd/yyyy");
                    string datumHTML = "" + "<br /><br />" + GetRes("OrderDetail_LoadingDate") + ": " + pxtLoadDate.ToString("MM/dd/yyyy");
                }

                info += GetHTMLAddressString();
                info += ", " + GetRes("OrderDetail_Weight") + " " + pr4GrossWeight.ToString("0.##") + " " + GetRes("OrderDetail_WeightMeasure") + datum;

                message += GetAddressString();
                message += ", " + GetRes("OrderDetail_Weight") + " " + pr4GrossWeight.ToString("0.##") + " " + GetRes("OrderDetail_WeightMeasure") + datum;
            }
            else
            {
                info += GetHTMLAddressString();
                info += "<br />" + GetRes("OrderDetail_Weight") + " " + pr4GrossWeight.ToString("0.##") + " " + GetRes("OrderDetail_WeightMeasure") + ", " + GetPositionCountString();

                message += GetAddressString();
                message += "\n" + GetRes("OrderDetail_Weight") + " " + pr4GrossWeight.ToString("0.##") + " " + GetRes("OrderDetail_WeightMeasure") + ", " + GetPositionCountString();

                if (pr4COD > 0.00f)
                {
                    message += "\n" + GetRes("OrderDetail_COD") + ": " + pr4COD.ToString("0.00") + " " + GetRes("OrderDetail_CurrencyFormat");
                    info += "<br />" + GetRes("OrderDetail_COD") + ": " + pr4COD.ToString("0.00") + " " + GetRes("OrderDetail_CurrencyFormat");
                }

                //Description
                string desc = "";
                if (psDescription1 != null)
                {
                    if (psDescription2 != null)
                    {
                        desc = psDescription1 + ", " + psDescription2;
                    }
                    else
                    {
                        desc = psDescription1;
                    }
                }

                info += "<br />" + desc;

                // Pickups end with the recipient and shipments with the sender. For direct loads
                // an empty bold element keeps the same line breaks as the labelled variant.
                if (peOrderType == EOrderType.Pickup)
                {
                    if (pTransportOrderType == CTransportOrder.ETransportOrderType.DirectLoad)
                    {
                        info += "<br /><b></b><br />" + GetHTMLRecipientAddressString();
                    }
                    else
                    {
                        info += "<br /><b>" + GetRes("OrderDetail_Recipient") + "</b><br />" + GetHTMLRecipientAddressString();
                    }
                }
                else if (peOrderType == EOrderType.Shipment)
                {
                    info += "<br /><b>" + GetRes("TNSender") + "</b><br />" + GetHTMLSenderAddressString();
                }
            }

            return info;
        }

        /// <summary>
        /// Returns a recipient address in HTML-Formate
        /// </summary>
        /// TMCTestDocu: CComponenetesTest.CDatenbank.Test_512_COrder_GetHTMLRecipientAddressString
        /// <returns>Recipient Adresse in HTML-Formate</returns>
        public string GetHTMLRecipientAddressString()
        {
            // The local variable is named sender but holds the recipient. Without a recipient row
            // the result is only the no-address resource text.
            var info = "";

            CAddress sender = this.pRecipientAddress;

            if (sender == null)
            {
                info = GetRes("OrderDetail_NoAddress");
            }
            else
            {
                info = "<b>" + sender.psName1 + "</b><br />" + sender.psStreet1;

                // Zip and city are added only when the city has non-whitespace text. A blank city
                // also hides a filled zip, for example "Main St 1" stays on its own.
                if (string.IsNullOrWhiteSpace(sender.psCity) == false)
                {
                    info = info + "<br />" + sender.psZip + " " + sender.psCity;
                }
                    
            }

            return info;
        }

        /// <summary>
        /// Returns a Sender address in HTML-Formate
        /// </summary>
        /// TMCTestDocu: CComponenetesTest.CDatenbank.Test_513_COrder_GetHTMLSenderAddressString
        /// <returns>Sender Adresse in HTML-Formate</returns>
        public string GetHTMLSenderAddressString()
        {
            // Uses pSenderAddress, so with ShowConsignorAddress set to "1" this can print the
            // consignor. The zip and city line follows the same blank-city rule as the recipient
            // string.
            var info = "";

            CAddress sender = this.pSenderAddress;

            if (sender == null)
            {
                info = GetRes("OrderDetail_NoAddress");
            }
            else
            {
                info = "<b>" + sender.psName1 + "</b><br />" + sender.psStreet1;

                if (string.IsNullOrWhiteSpace(sender.psCity) == false)
                {
                    info = info + "<br />" + sender.psZip + " " + sender.psCity;
                }
            }

            return info;
        }

        /// <summary>
        /// Returns a HTML-String for the address
        /// </summary>
        /// TMCTestDocu: CComponenetesTest.CDatenbank.Test_510_COrder_GetHTMLAddressString
        /// <returns>String for HTML</returns>
        public string GetHTMLAddressString()
        {
            // Formats the visited address (recipient for shipments, sender otherwise) as HTML:
            // bold name, a line break, street, then zip and city on the same line after a comma.
            string info;

            CAddress sender = GetVisitedAddress();

            if (sender == null)
            {
                info = GetRes("OrderDetail_NoAddress");
            }
            else
            {
                info = "<b>" + sender.psName1 + "</b><br />" + sender.psStreet1;

                if (string.IsNullOrWhiteSpace(sender.psCity) == false)
                {
                    // The country is appended only when the address has a non-empty psContact.
                    // "Main St 1, 12345 Town" gains ", DE" only if a contact is filled.
                    if (String.IsNullOrEmpty(sender.psContact))
                    {
                        info = info + ", " + sender.psZip + " " + sender.psCity;

                    }
                    else
                    {
                        info = info + ", " + sender.psZip + " " + sender.psCity + ", " + sender.psCountry;
                    }

                    
                }
            }

            return info;
        }

        /// <summary>
        /// Returns an information string for the order for driver without any HTML
        /// </summary>
        /// TMCTestDocu: CComponenetesTest.CDatenbank.Test_501_COrder_GetAdressString
        /// <returns>String with information</returns>
        public string GetAddressString()
        {
            // Plain-text form of the visited address, with comma-separated parts and no country.
            // Example: "Acme, Main St 1, 12345 Town", or without the zip and city part when the
            // city is blank.
            string info;

            CAddress loadAddress = GetVisitedAddress();

            if (loadAddress == null)
            {
                info = GetRes("OrderDetail_NoAddress");
            }
            else
            {
                info = loadAddress.psName1 + ", " + loadAddress.psStreet1;

                if (string.IsNullOrWhiteSpace(loadAddress.psCity) == false)
                {
                    info = info + ", " + loadAddress.psZip + " " + loadAddress.psCity;
                }
            }

            return info;
        }

        /// TMCTestDocu: Test_502_COrder_GetVisitedAddress
        public CAddress GetVisitedAddress()
        {
            // Shipments, and Unloading since it shares the Shipment value, visit the recipient.
            // Pickup, FTL and any other value visit the sender, which may be the consignor. The
            // result is null when that address row is missing.
            if (this.peOrderType != EOrderType.Shipment)
            {
                return this.pSenderAddress;
            }
            else
            {
                return this.pRecipientAddress;
            }
        }

        /// TMCTestDocu: CComponenetesTest.CDatenbank.Test_503_COrder_GetPositionCountString
        /// <summary>
        /// Returns an information string for the number of packages
        /// </summary>
        /// <returns>Number of package string</returns>
        public string GetPositionCountString()
        {
            // Sums pi4PosNo over all positions rather than counting positions or units, then picks
            // a localized phrase for 1, 0 or more. Positions with pi4PosNo 2 and 3 give "5 "
            // followed by the plural resource.
            string info = "";
            int positionCount = 0;
            foreach (CPosition p in this.pxlPositions)
            {
                positionCount += p.pi4PosNo;
            }

            // A negative sum matches none of the three cases and returns an empty string.
            if (positionCount == 1)
            {
                info = GetRes("OrderDetail_Package");
            }
            else if (positionCount == 0)
            {
                info = GetRes("OrderDetail_NoPackages");
            }
            else if (positionCount > 1)
            {
                info = positionCount.ToString() + " " + GetRes("OrderDetail_MorePackages");
            }
            return info;
        }
        /// TMCTestDocu: CComponenetesTest.CDatenbank.Test_504_COrder_GetEOrderTypeFromString
        /// <summary>
        /// Converts the record state of order as string with ENUM state.
        /// </summary>
        /// <param name="m_sType">Record state as string</param>
        /// <returns>Record state ENUM</returns>
        public static ERecordState ConvertStringToEOrderType(string m_sType)
        {
            // Matches exact, case-sensitive names only. "done", null and any name not listed, such
            // as "Wait", all map to ERecordState.New.
            switch (m_sType)
            {
                case "New":
                    return ERecordState.New;
                case "Accept":
                    return ERecordState.Accept;
                case "Work":
                    return ERecordState.Work;
                case "Cancel":
                    return ERecordState.Cancel;
                case "Done":
                    return ERecordState.Done;
                case "Sent":
                    return ERecordState.Sent;
                case "Sleep":
                    return ERecordState.Sleep;
                default:
                    return ERecordState.New;
            }
        }

        /// <summary>
        /// Refreshes all dynamic properties of order entity
        /// </summary>
        /// TMCTestDocu: CComponenetesTest.CDatenbank.Test_505_COrder_Refresh
        public void Refresh()
        {
            // Only clears three cache fields. The list getters rebuild their fields on each read
            // anyway, so the visible effect is on SetDefaultOrder, which uses m_xlStatus without
            // re-reading it. The transport order and address caches are left untouched.
            m_xlPackageUnit = null;
            m_xlPositionList = null;
            m_xlStatus = null;
        }

        /// <summary>
        /// Cancels the order for driver
        /// </summary>
        /// <param name="reason">Reason, why the order was canceled</param>
        /// TMCTestDocu: CComponenetesTest.CDatenbank.Test_506_COrder_Cancel
        public void Cancel(string reason)
        {
            // The state is written before any message is created, so the stored row already says
            // Cancel when the not-accept status is built. The helper writes the order row again.
            peRecordState = ERecordState.Cancel;

            using (CSQL.LockDb())
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "DB Update order"));
                CSQL.pDBLocked.Update(this);
            }

            // Only pickups notify the server; cancelling any other type just stores the state.
            if (this.peOrderType == EOrderType.Pickup)
            {
				SendNotAcceptPickupMessageToMTC(this);
            }
        }
        

        /// <summary>
        /// Accept the order for driver with a time stamp
        /// </summary>
        /// TMCTestDocu: CComponenetesTest.CDatenbank.Test_507_COrder_Accept
        public void Accept()
        {
            // Same order of steps as Cancel: the Accept state is saved first, then a pickup
            // triggers the accept message.
            this.peRecordState = ERecordState.Accept;
            
            using (CSQL.LockDb())
            {
                CSQL.pDBLocked.Update(this);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "DB Update order"));
            }

            if (this.peOrderType == EOrderType.Pickup)
            {
                SendAcceptPickupMessageToMTC(this);
            }
        }

        private void SendAcceptPickupMessageToMTC(COrder order)
        {
            // With the SendAcceptPickupMsg setting present, a CStatus is built and stored for the
            // order at its visited address, and a message is created for it. Without the setting
            // the order itself is passed to CAppDB.CreateMessage with type 1.
            CMTGeneralSettings settings = CDriver.GetCurrentDriver().pGeneralSettings;

            if (settings.pdxlMultiSetting.ContainsKey("SendAcceptPickupMsg"))
            {
                string sAcceptCode = settings.pdxlMultiSetting.TryGetValue("SendAcceptPickupMsg");
                Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Create a accept pickup status for order"));
                PIGeoCoordinateData coords = PIDevice.GetLocation();
                CStatus status = new CStatus();
                status.pi4OrderOId = order.pi4OId;
                // The status is linked to the visited address, so an order without that address
                // throws NullReferenceException here, after the Accept state has already been
                // stored.
                status.pi4AddressOId = order.GetVisitedAddress().pi4OId;
                status.pi4OIdTranspoDispoServer = order.pi4OIdTranspoDispoServer;
                status.pi4OIdMTC = order.pi4OIdServer;
                // An empty setting value uses the default accept code of CStatusCode; any other
                // value is used as the status code as it is.
                status.ps4StatusCode = (string.IsNullOrEmpty(sAcceptCode) ? CStatusCode.AcceptPickupStatus().ps4StatusCode : sAcceptCode);
                status.psComment = "";
                status.pxtCreatedOn = DateTime.Now;

                // Coordinates are copied only when a location is available and piSaveGeoCoords is
                // 1. Otherwise the status keeps its default coordinates.
                if (coords != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                {
                    status.psCoordinateLatitude = coords.psLatitude;
                    status.psCoordinateLongitude = coords.psLongitude;
                    status.piProviderType = coords.piProviderType;
                    status.pfAccuracy = coords.pfAccuracy;
                }

                using (CSQL.LockDb())
                {
                    // The status is inserted before the order row is written again, both under one
                    // lock.
                    CSQL.pDBLocked.Insert(status);
                    CSQL.pDBLocked.Update(order);
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "DB insert new accept pickup status"));
                }


                // With SendAcceptPickupMsgScanXML equal to "1" the whole order goes out as a scan
                // message, and the stored status is not passed on. Any other value sends only the
                // status as a StatusCodeOrder message.
                if (settings.pdxlMultiSetting.ContainsKey("SendAcceptPickupMsgScanXML") &&
                    settings.pdxlMultiSetting.TryGetValue("SendAcceptPickupMsgScanXML") == "1")
                {
                    CAppDB.CreateScanMessage(order);
                }
                else
                {
                    CAppDB.CreateMessage(status, DalsaTor.NonGUI.CAppDB.EMasterDataType.StatusCodeOrder, false);
                }
            }
            else
            {
                CAppDB.CreateMessage(new List<COrder> { this }, 1, "");
            }
            
        }

        private void DeleteNotAcceptOrders(COrder actuellOrder)
        {
            // Deletes every shipment of this order's transport order, not just this one, each
            // after its linked rows and files are removed through DeleteOrderLinks. The transport
            // order itself is deleted only when no shipments remain. An order without a transport
            // order throws NullReferenceException here.
            CTransportOrder currentTransportorder = actuellOrder.pTransportOrder;

            var transportOrderSetting = currentTransportorder.pSetting;

            using (CSQL.LockDb())
            {
                // The shipment list is read once before the loop, so each listed order is cleaned
                // up and deleted even while rows are being removed.
                var orders = currentTransportorder.pxlShipments;
                foreach (var order in orders)
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Delete order with oid " + actuellOrder.pi4OIdServer));
                    order.DeleteOrderLinks();
                    CSQL.pDBLocked.Delete(order);
                }
            }

            // pxlShipments is read again after the deletions. The transport order and its links
            // are removed only if that second read finds no shipments.
            if (currentTransportorder.pxlShipments.Count == 0)
            {
                using (CSQL.LockDb())
                {
                    currentTransportorder.DeleteLinks();
                    CSQL.pDBLocked.Delete(currentTransportorder);
                }
            }
        }

        //sending not accept pickup message to server
        private void SendNotAcceptPickupMessageToMTC(COrder order)
        {
            // Mirrors SendAcceptPickupMessageToMTC with the not-accept code and setting. With the
            // setting present, it can also delete all shipments of the transport order. Without
            // the setting the order is passed to CAppDB.CreateMessage with type 2.
            CMTGeneralSettings settings = CDriver.GetCurrentDriver().pGeneralSettings;

            if (settings.pdxlMultiSetting.ContainsKey("SendNotAcceptPickupMsg"))
            {
                string sNotAcceptCode = settings.pdxlMultiSetting.TryGetValue("SendNotAcceptPickupMsg");
                Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Create a accept pickup status for order"));
                PIGeoCoordinateData coords = PIDevice.GetLocation();
                CStatus status = new CStatus();
                status.pi4AddressOId = order.GetVisitedAddress().pi4OId;
                status.pi4OrderOId = order.pi4OId;
                status.pi4OIdTranspoDispoServer = order.pi4OIdTranspoDispoServer;
                status.pi4OIdMTC = order.pi4OIdServer;
                // An empty SendNotAcceptPickupMsg value uses the default not-accept code of
                // CStatusCode.
                status.ps4StatusCode = (string.IsNullOrEmpty(sNotAcceptCode) ? CStatusCode.NotAcceptPickupStatus().ps4StatusCode : sNotAcceptCode);
                status.psComment = "";
                status.pxtCreatedOn = DateTime.Now;

                if (coords != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                {
                    status.psCoordinateLatitude = coords.psLatitude;
                    status.psCoordinateLongitude = coords.psLongitude;
                    status.piProviderType = coords.piProviderType;
                    status.pfAccuracy = coords.pfAccuracy;
                }

                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.Insert(status);
                    CSQL.pDBLocked.Update(order);
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "DB insert new accept pickup status"));
                }
                // The accept path's SendAcceptPickupMsgScanXML key also controls this path. When
                // it is "1", orders are never deleted, even with DeleteNotAcceptPickupMsg set.
                if (settings.pdxlMultiSetting.ContainsKey("SendAcceptPickupMsgScanXML") &&
                    settings.pdxlMultiSetting.TryGetValue("SendAcceptPickupMsgScanXML") == "1")
                {
                    CAppDB.CreateScanMessage(order);
                }
                else
                { 
                    // With DeleteNotAcceptPickupMsg equal to "1", the status message is created
                    // first, while the order rows still exist. Then every shipment of the
                    // transport order is removed.
                    if (settings.pdxlMultiSetting.ContainsKey("DeleteNotAcceptPickupMsg") &&
                        settings.pdxlMultiSetting.TryGetValue("DeleteNotAcceptPickupMsg") == "1")
                        {
                        CAppDB.CreateMessage(status, DalsaTor.NonGUI.CAppDB.EMasterDataType.StatusCodeOrder, false);
                        DeleteNotAcceptOrders(order);
                    }
                    else
                    {
                    CAppDB.CreateMessage(status, DalsaTor.NonGUI.CAppDB.EMasterDataType.StatusCodeOrder, false);
                    }
                }
            }
            else
            {
                CAppDB.CreateMessage(new List<COrder> { this }, 2, "");
            }
        }

        /// <summary>
        /// Finishing and reloading scanning process.
        /// </summary>
        /// <param name="pxlOrder">The orders to verify</param>
        /// TMCTestDocu: CComponenetesTest.CDatenbank.Test_1111_COrder_FinishOrderScan
        public void FinishLoadingScan(List<COrder> pxlOrder)
        {
            foreach (COrder orde in pxlOrder)
            {
                orde.pbReadOnly = false;
                // The missing-unit count below reads each unit's loading statuses, but nothing in
                // this method uses the result.
                if (CDriver.GetCurrentDriver().pGeneralSettings.pbAllowManuallTour)
                {
                    int missingCount = 0;
                    foreach (CPackageUnit unit in orde.pxlPackageUnits)
                    {
                        if (unit.pbLoadingStatusExists &&
                            unit.pxlLoadingStatus.Last<CLoadingStatus>().ps4StatusCode == CStatusCode.pi4PackageUnitStatusMissing)
                        {
                            missingCount++;
                        }
                    }
                }

                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.Update(orde);
                }
            }

            using (CSQL.LockDb())
            {
                // Collects each transport order once by pi4OId. Three orders on transport orders
                // 10, 10 and 11 give two entries and two updates. Each order's pTransportOrder
                // cache supplies the instance.
                Dictionary<int, CTransportOrder> dict = new Dictionary<int, CTransportOrder>();
                foreach (COrder onlyTransportOrder in pxlOrder)
                {
                    if (!dict.ContainsKey(onlyTransportOrder.pTransportOrder.pi4OId))
                    {
                        dict.Add(onlyTransportOrder.pTransportOrder.pi4OId, onlyTransportOrder.pTransportOrder);
                    }
                }

                foreach (KeyValuePair<int, CTransportOrder> pair in dict)
                {
                    CTransportOrder transportOrder = pair.Value;
                    // The null check comes after pTransportOrder.pi4OId has already been read
                    // while building the dictionary, so an order without a transport order throws
                    // before this point.
                    if (transportOrder != null)
                    {
                        transportOrder.peTransportOrderStatus = CTransportOrder.ETransportOrderStatus.LoadingFinish;
                        CSQL.pDBLocked.Update(transportOrder);
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "DB Update transport order"));
                    }
                }
            }

            SendLoadingScanMessage(pxlOrder);

             
        }



        /// <summary>
        /// Sends a reloading/loading scan message for one or more packages to the SQL-DB
        /// </summary>
        /// TMCTestDocu: CComponenetesTest.CDatenbank.Test_508_COrder_SendLoadingScanMessage
        private void SendLoadingScanMessage(List<COrder> pxlOrder)
        {
            // Wraps CAppDB.CreateScanResultTodo for the whole list, so one call covers every order
            // given.
            DalsaTor.NonGUI.CAppDB.CreateScanResultTodo(pxlOrder);
        }

        /// <summary>
        /// Finished the order with all selected or self filled statuses
        /// </summary>
        /// TMCTestDocu: CComponenetesTest.CDatenbank.Test_514_COrder_FinishOrder
        public void FinishOrder(List<COrder> pxlOrder, bool special = false)
        {

            // Locks every order and marks it ready to send, messages the server for real data, and
            // moves demo orders through the done states locally. First each order is saved as
            // DirectLoadSend or Sent. Demo orders are then overwritten with a Done-type state,
            // while non-demo orders keep the Sent-type state and get a scan message.
            CMTGeneralSettings settings = CDriver.GetCurrentDriver().pGeneralSettings;

            using (CSQL.LockDb())
            {
                foreach (COrder order in pxlOrder)
                {
                    order.pbReadOnly = true;
                    order.pbReadyToSent = true;

                    // The transport type is read from the instance this method is called on, not
                    // from each order in the loop, and that one type decides the state of every
                    // order in the list.
                    if(pTransportOrderType == CTransportOrder.ETransportOrderType.DirectLoad)
                    {
                        order.peRecordState = ERecordState.DirectLoadSend;
                    }
                    else
                    {
                        order.peRecordState = ERecordState.Sent;
                    }                

                    CSQL.pDBLocked.Update(order);
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "DB Update order"));
                }
            }

            // The package message goes out only when no order in the list is demo data and the
            // NoSignature setting is absent. For an empty list All is true, so an empty
            // TransportOrders message is sent unless NoSignature exists.
            if (pxlOrder.All(o => !o.pbIsDemoData) && !settings.pdxlMultiSetting.ContainsKey("NoSignature"))
            {
                this.SendPackageMessage(pxlOrder, special);
            }

            foreach (COrder order in pxlOrder)
            {
                // Real orders keep the state set above and are handed to CAppDB.CreateScanMessage.
                // Demo orders get no message and are advanced locally instead.
                if (!order.pbIsDemoData)
                {

                    Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Create scan message for order:" + order.psReference));
                    CAppDB.CreateScanMessage(order);

                }
                else
                {
                    //Order für Doppeltauftragsdisp. fertig. Beim zweitenmal Auftrag dann auf fertig setzen
                    if (order.pTransportOrderType == CTransportOrder.ETransportOrderType.DirectLoad)
                    {
                        // A direct-load pair finishes in two steps. The first demo finish sets
                        // DirectLoadDone. When the second order finishes and finds its twin
                        // already DirectLoadDone, both become DirectLoadDoneComplete. A missing
                        // twin throws NullReferenceException at the state check.
                        COrder twinOrder = order.pTwinOrder;
                        if (twinOrder.peRecordState == ERecordState.DirectLoadDone)
                        {
                            order.peRecordState = ERecordState.DirectLoadDoneComplete;
                            // The twin is loaded once, so the instance set to complete here is
                            // the one updated below.
                            twinOrder.peRecordState = ERecordState.DirectLoadDoneComplete;
                            using (CSQL.LockDb())
                            {
                                CSQL.pDBLocked.Update(twinOrder);
                            }
                        }
                        else
                        {
                            // The twin is not done yet, so this order waits in DirectLoadDone
                            // until the twin finishes.
                            order.peRecordState = ERecordState.DirectLoadDone;
                        }
                    }
                    else
                        order.peRecordState = ERecordState.Done;
                    
                    // Saves the demo order's new state, replacing the Sent or DirectLoadSend
                    // written in the first loop.
                    using (CSQL.LockDb())
                    {
                        CSQL.pDBLocked.Update(order);
                    }

                    Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Demo Data no scan message created:" + order.psReference));
                }


            }
        }

        /// <summary>
        /// Sending package scan message to the server
        /// </summary>
        /// <param name="pxlOrder">All orders to verify</param>
        /// TMCTestDocu: CComponenetesTest.CDatenbank.Test_515_COrder_SendPackageMessage
        private void SendPackageMessage(List<COrder> pxlOrder, bool special)
        {
            // Builds one XML document with a TransportOrder element for each order, keyed by its
            // server id, and a TransportOrderPositions list inside it. The document is sent as a
            // single string through PIDevice.SendBMSStatusMessageToMTC. Two orders give two
            // TransportOrder elements even when one has no positions.
            Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Create Package message"));
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml("<TransportOrders></TransportOrders>");
            XmlNode xmlMessage = xmlDoc.SelectSingleNode("TransportOrders");
            foreach (COrder order in pxlOrder)
            {
                XmlNode xmlTrans = xmlDoc.CreateElement("TransportOrder");
                xmlMessage.AppendChild(xmlTrans);
                XmlAttribute xmlTransOid = xmlDoc.CreateAttribute("OId");
                xmlTransOid.InnerText = order.pi4OIdServer.ToString();
                xmlTrans.Attributes.Append(xmlTransOid);

                XmlNode xmlPositions = xmlDoc.CreateElement("TransportOrderPositions");
                xmlTrans.AppendChild(xmlPositions);


                // In special mode an order without package items reports its positions instead. A
                // position appears only if its package code is in
                // CStorageMean.changeableStorageMeans. An order that does have package items uses
                // the normal branch even in special mode.
                if (special == true && order.pxlPackageItems.Count == 0)
                {
                    foreach (var pos in order.pxlPositions)
                    {
                        if (CStorageMean.changeableStorageMeans.Contains(pos.psPackageCode))
                        {
                            XmlNode xmlPackageItem = xmlDoc.CreateElement("TransportOrderPosition");
                            XmlAttribute xmlPackageItemOid = xmlDoc.CreateAttribute("OId");
                            // The position element takes the server id of the position's order,
                            // not a position id, so several positions of one order share the same
                            // OId value.
                            xmlPackageItemOid.InnerText = pos.pOrder.pi4OIdServer.ToString();
                            xmlPackageItem.Attributes.Append(xmlPackageItemOid);
                            XmlNode xmlPackageItemTyp = xmlDoc.CreateElement("ContainerCode");
                            xmlPackageItemTyp.InnerText = pos.psPackageCode;
                            XmlNode xmlPackageCount = xmlDoc.CreateElement("ContainerCount");
                            xmlPackageCount.InnerText = pos.pi4PosNo.ToString();
                            XmlNode xmlPackageItemAnzahlZurueck = xmlDoc.CreateElement("ContainerReturnCount");
                            // Count and return count both take pi4PosNo, so a position with
                            // pi4PosNo 3 reports 3 delivered and 3 returned, with 0 unchanged and
                            // RegType "aut".
                            xmlPackageItemAnzahlZurueck.InnerText = pos.pi4PosNo.ToString();
                            XmlNode xmlPackageItemAnzahlUnveraendert = xmlDoc.CreateElement("ContainerNoChangeCount");
                            xmlPackageItemAnzahlUnveraendert.InnerText = "0";
                            XmlNode xmlPackageItemRegType = xmlDoc.CreateElement("RegType");
                            xmlPackageItemRegType.InnerText = "aut";
                            XmlNode xmlPackageItemComment = xmlDoc.CreateElement("ContainerComment");
                            xmlPackageItemComment.InnerText = (order.psPackageComment == null ? "" : order.psPackageComment);
                            XmlNode xmlPackageItemAennderungsgrund = xmlDoc.CreateElement("ContainerChangeReason");
                            xmlPackageItemAennderungsgrund.InnerText = "";
                            xmlPackageItem.AppendChild(xmlPackageItemTyp);
                            xmlPackageItem.AppendChild(xmlPackageCount);
                            xmlPackageItem.AppendChild(xmlPackageItemAnzahlZurueck);
                            xmlPackageItem.AppendChild(xmlPackageItemAnzahlUnveraendert);
                            xmlPackageItem.AppendChild(xmlPackageItemComment);
                            xmlPackageItem.AppendChild(xmlPackageItemRegType);
                            xmlPackageItem.AppendChild(xmlPackageItemAennderungsgrund);
                            xmlPositions.AppendChild(xmlPackageItem);
                        }
                    }

                    // Skips the package-item loop for this order, since the positions above
                    // already described it.
                    continue;
                }

                // One TransportOrderPosition per package item, carrying its server id, type,
                // count, return count, no-change count, comment, registration type and change
                // reason. A null comment is sent as an empty element.
                foreach (CPackageItem packageItem in order.pxlPackageItems)
                {
                    XmlNode xmlPackageItem = xmlDoc.CreateElement("TransportOrderPosition");
                    XmlAttribute xmlPackageItemOid = xmlDoc.CreateAttribute("OId");
                    xmlPackageItemOid.InnerText = packageItem.pi4ServerOId.ToString();
                    xmlPackageItem.Attributes.Append(xmlPackageItemOid);
                    XmlNode xmlPackageItemTyp = xmlDoc.CreateElement("ContainerCode");
                    xmlPackageItemTyp.InnerText = packageItem.pTyp;
                    XmlNode xmlPackageItemAnzahl = xmlDoc.CreateElement("ContainerCount");
                    xmlPackageItemAnzahl.InnerText = packageItem.pAnzahl.ToString();
                    XmlNode xmlPackageItemAnzahlZurueck = xmlDoc.CreateElement("ContainerReturnCount");
                    xmlPackageItemAnzahlZurueck.InnerText = packageItem.pZurueck.ToString();
                    XmlNode xmlPackageItemAnzahlUnveraendert = xmlDoc.CreateElement("ContainerNoChangeCount");
                    xmlPackageItemAnzahlUnveraendert.InnerText = packageItem.pNichtTausch.ToString();
                    XmlNode xmlPackageItemComment = xmlDoc.CreateElement("ContainerComment");
                    xmlPackageItemComment.InnerText = (packageItem.psComment == null ? "" : packageItem.psComment);
                    XmlNode xmlPackageItemRegType = xmlDoc.CreateElement("RegType");
                    xmlPackageItemRegType.InnerText = packageItem.psRegType;
                    XmlNode xmlPackageItemAennderungsgrund = xmlDoc.CreateElement("ContainerChangeReason");
                    xmlPackageItemAennderungsgrund.InnerText = packageItem.pTauschStatus.ToString();
                    xmlPackageItem.AppendChild(xmlPackageItemTyp);
                    xmlPackageItem.AppendChild(xmlPackageItemAnzahl);
                    xmlPackageItem.AppendChild(xmlPackageItemAnzahlZurueck);
                    xmlPackageItem.AppendChild(xmlPackageItemAnzahlUnveraendert);
                    xmlPackageItem.AppendChild(xmlPackageItemComment);
                    xmlPositions.AppendChild(xmlPackageItem);
                    // Appending RegType and ContainerChangeReason after the element is attached
                    // still places them inside it, so both branches emit the children in the same
                    // order: code, counts, comment, RegType, reason.
                    xmlPackageItem.AppendChild(xmlPackageItemRegType);
                    xmlPackageItem.AppendChild(xmlPackageItemAennderungsgrund);
                    
                }
            }

            // Xml-Nachricht zum MTC Server senden.
            PIDevice.SendBMSStatusMessageToMTC(xmlDoc.InnerXml);
        }

        /// <summary>
        /// Sets the actual stage of order as working status
        /// </summary>
        /// TMCTestDocu: CComponenetesTest.CDatenbank.Test_516_COrder_WorkOrder
        public void WorkOrder()
        {
            // Stores the Work state at once. It sends no message, unlike Accept and Cancel for
            // pickups.
            peRecordState = ERecordState.Work;
            using (CSQL.LockDb())
            {
                CSQL.pDBLocked.Update(this);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "DB Update order"));
            }
        }

        /// <summary>
        /// Enumerates all garbag addresses, who aren't relevant anymore.
        /// </summary>
        /// TMCTestDocu: CComponenetesTest.CDatenbank.Test_517_COrder_AllAddresses
        /// <returns>All addresses. They point to nothing.</returns>
        public List<CAddress> AllAddresses()
        {
            // Selects addresses by pi4MasterOrderId, not by this order's own pi4OId.
            // DeleteOrderLinks deletes whatever this returns.
            List<CAddress> addresses = new List<CAddress>();
            using (CSQL.LockDb())
            {
                addresses = CSQL.pDBLocked.Table<CAddress>().Where(address => address.pi4OrderId == this.pi4MasterOrderId).ToList();
            }

            return addresses;
        }

        /// <summary>
        /// Deletes all garbage links from all other entities.
        /// </summary>
        /// TMCTestDocu: CComponenetesTest.CDatenbank.Test_518_COrder_DeleteOrderLinks
        public void DeleteOrderLinks()
        {
            try
            {
                using (CSQL.LockDb())
                {
                    // Signers are matched by recipient name, so a missing recipient throws inside
                    // pxlSignersForAddress and the signer step is only logged.
                    foreach (CSigner signer in this.pxlSignersForAddress)
                    {
                        CSQL.pDBLocked.Delete(signer);
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.ERROR, "Delete Signers is not finished: " + ex.StackTrace));
            }

            try
            {
                // The addresses are read before the lock for deleting is taken, and a failure here
                // skips only the address step.
                List<CAddress> garbageAddresses = AllAddresses();

                using (CSQL.LockDb())
                {
                    foreach (CAddress address in garbageAddresses)
                    {
                        CSQL.pDBLocked.Delete(address);
                    }
                }

            }
            catch (Exception ex)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.ERROR, "Delete Signers is not finished: " + ex.StackTrace));
            }
            
            // A null list, caused by an unparsable psOrderImages, skips the image step entirely.
            List<COrderImage> xlOrderImages = pxlOrderImages;
            List<CToDoImage> onlyActiveToDos = CToDoImage.GetActiveImageToDos();

            if (xlOrderImages != null)
            {
                foreach (COrderImage image in xlOrderImages)
                {
                    string fileName = image.psImagePath;

                    bool delete = true;

                    if (onlyActiveToDos != null && onlyActiveToDos.Count > 0 && onlyActiveToDos.Any(t => t.psImagePath == fileName))
                    {
                        delete = false;
                    }

                    if (delete)
                    {
                        try
                        {
                            //delete image
                            var fileOut = new System.IO.FileInfo(fileName);
                            if (fileOut.Exists)
                            {
                                fileOut.Delete();
                                Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Delete successfully image " + fileName));
                            }
                        }
                        catch (Exception ex)
                        {
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.ERROR, "Delete Image is not finished: " + ex.StackTrace));
                        }

                        using (CSQL.LockDb())
                        {
                            CSQL.pDBLocked.Delete(image);
                        }
                    }
                    else
                    {
                        onlyActiveToDos.Where(t => t.psImagePath == fileName).FirstOrDefault().pbIsDeletable = true;
                    }
                }
            }

            //Delete Image ToDos to warn the user later.
            foreach (var todoimage in onlyActiveToDos)
            {
                if (todoimage.pi4ObjectId == pi4OIdServer)
                {
                    try
                    {
                        //delete image
                        var fileOut = new System.IO.FileInfo(todoimage.psImagePath);
                        if (fileOut.Exists)
                        {
                            fileOut.Delete();
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Delete successfully image " + todoimage.psImagePath));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.ERROR, "Delete Image is not finished: " + ex.StackTrace));
                    }

                    using (CSQL.LockDb())
                    {
                        CSQL.pDBLocked.Delete(todoimage);
                    }
                }
            }
            

            // Loading statuses must go before positions and units are deleted, because they are
            // found through pxlPackageUnits, which walks the positions.
            if(pxlPackageUnits != null)
            {
                foreach (var pUnit in pxlPackageUnits)
                {
                    List<CLoadingStatus> deleteAllStatusFromUnit = new List<CLoadingStatus>();
                    // Only units that report a loading status are read. Their statuses are
                    // collected first and deleted in one locked pass.
                    if (pUnit.pbLoadingStatusExists)
                    {
                        foreach (var status in pUnit.pxlLoadingStatus)
                        {
                            deleteAllStatusFromUnit.Add(status);
                        }
                    }

                    if (deleteAllStatusFromUnit.Count > 0)
                    {
                        using (CSQL.LockDb())
                        {
                            foreach (var status in deleteAllStatusFromUnit)
                            {
                                CSQL.pDBLocked.Delete(status);
                            }
                        }

                    }

                    if (!String.IsNullOrEmpty(pUnit.psPictureString))
                    {
                        bool deleteImageFromUnit = true;

                        if (onlyActiveToDos.Count > 0 && onlyActiveToDos.Any(t => t.psImagePath == pUnit.psPictureString))
                        {
                            deleteImageFromUnit = false;
                        }

                        if (deleteImageFromUnit)
                        {
                            try
                            {
                                //delete image
                                var fileOut = new System.IO.FileInfo(pUnit.psPictureString);
                                if (fileOut.Exists)
                                {
                                    fileOut.Delete();
                                    Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Delete successfully package unit image " + pUnit.psPictureString));
                                }
                            }
                            catch (Exception ex)
                            {
                                Logging.AddMessage(new LogMessage(Logging.LogLevel.ERROR, "Delete package unit Image is not finished: " + ex.StackTrace));
                            }
                        }
                    } 
                }
            }
            

            // The signature and paper images are removed as files only; their path fields on the
            // order are not cleared.
            if(!String.IsNullOrEmpty(psSignatureMediaImagePath))
            {
                try
                {
                    //delete image
                    var fileOut = new System.IO.FileInfo(psSignatureMediaImagePath);
                    if (fileOut.Exists)
                    {
                        fileOut.Delete();
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Delete successfully signature image " + psSignatureMediaImagePath));
                    }
                }
                catch (Exception ex)
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.ERROR, "Delete signature Image is not finished: " + ex.StackTrace));
                }
            }

            if (!String.IsNullOrEmpty(psSignaturePaperImage))
            {
                try
                {
                    //delete image
                    var fileOut = new System.IO.FileInfo(psSignaturePaperImage);
                    if (fileOut.Exists)
                    {
                        fileOut.Delete();
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Delete successfully paper image " + psSignaturePaperImage));
                    }
                }
                catch (Exception ex)
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.ERROR, "Delete paper Image is not finished: " + ex.StackTrace));
                }
            }

            // Runs last because every earlier stage reaches units through the positions. Each
            // position's units are deleted before the position itself.
            try
            {
                using (CSQL.LockDb())
                {
                    if (pxlPositions != null)
                    {
                        foreach (CPosition position in pxlPositions)
                        {
                            if (position.pxlPackageUnits != null)
                            {
                                foreach (CPackageUnit packUnit in position.pxlPackageUnits)
                                {
                                    CSQL.pDBLocked.Delete(packUnit);
                                }
                                Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Delete package units finished"));
                                // A position is deleted only inside the branch where its unit list
                                // is not null, so the unit rows go first.
                                CSQL.pDBLocked.Delete(position);
                            }
                        }
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Delete positions finished"));
                    }
                }

            }
            catch (Exception ex)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.ERROR, "Delete positions or package units is not finished: " + ex.StackTrace));
            }
            
        }

        /// <summary>
        /// Sets the order record state to new, if it's not scanned yet.
        /// </summary>
        /// TMCTestDocu: CComponenetesTest.CDatenbank.Test_519_COrder_NewOrder
        public void NewOrder()
        {
            // Stores New at once without touching statuses or scan data. SetDefaultOrder does the
            // full reset.
            peRecordState = ERecordState.New;
            using (CSQL.LockDb())
            {
                CSQL.pDBLocked.Update(this);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "DB Update order"));
            }
        }

        /// <summary>
        /// Sets the order record state to sleep, so it's like a seperate mode
        /// </summary>
        /// TMCTestDocu: CComponenetesTest.CDatenbank.Test_520_COrder_SleepOrder
        public void SleepOrder()
        {
            // Stores Sleep. SetLastStatus keeps the state to return to in a separate column.
            peRecordState = ERecordState.Sleep;
            using (CSQL.LockDb())
            {
                CSQL.pDBLocked.Update(this);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "DB Update order"));
            }
        }

        /// <summary>
        /// Sets the order record state to a special last status of the driver, for example accept or work.
        /// </summary>
        /// TMCTestDocu: CComponenetesTest.CDatenbank.Test_521_COrder_SetLastStatus
        /// <param name="state">The state record state before the sleep mode</param>
        public void SetLastStatus(ERecordState state)
        {
            // Writes peLastStatus only; peRecordState is left unchanged.
            peLastStatus = state;
            using (CSQL.LockDb())
            {
                CSQL.pDBLocked.Update(this);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "DB Update order"));
            }
        }

        /// <summary>
        /// Refreshs a order to default state.
        /// </summary>
        /// TMCTestDocu: CComponenetesTest.CDatenbank.Test_522_COrder_SetDefaultOrder
        public void SetDefaultOrder()
        {
            // Returns the order to its unscanned state under one lock. It deletes statuses and
            // package items, clears picture and signature fields on units, positions and the
            // order, and deletes every status at the visited address. The order is then saved as
            // Accept or New depending on app mode and customer setting.
            using (CSQL.LockDb())
            {
                // Uses the cached m_xlStatus, so these statuses are deleted only if pxlStatus was
                // read after the last Refresh. Statuses linked only to this order are not found
                // otherwise.
                if (m_xlStatus != null)
                {
                    foreach (CStatus status in m_xlStatus)
                    {
                        CSQL.pDBLocked.Delete(status);
                    }
                }

                // Reading pxlPackageUnits runs pxlPositions, which refreshes m_xlPositionList
                // before the position loop below.
                if (pxlPackageUnits != null)
                {
                    foreach (var packUnit in pxlPackageUnits)
                    {
                        packUnit.psPictureGuid = null;
                        packUnit.psPictureString = "";

                        foreach (CStatus status in packUnit.pxlStatus)
                        {
                            CSQL.pDBLocked.Delete(status);
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "DB delete status for order"));
                        }
                
                        CSQL.pDBLocked.Update(packUnit);
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "DB Update package units for order"));
                    }
                }

                // Package items are deleted outright, not reset, so SendPackageMessage has none
                // for this order afterwards.
                if (pxlPackageItems != null)
                {
                    foreach (var packItem in pxlPackageItems)
                    {
                        CSQL.pDBLocked.Delete(packItem);
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "DB delete packItems for order"));
                    }
                }

                // Iterates the position list cached by the pxlPackageUnits reads above, clearing
                // each signature and deleting the position's statuses.
                if (m_xlPositionList != null)
                {
                    foreach (var p in m_xlPositionList)
                    {
                        p.psSignature = "";
                        p.psSignatureAsText = "";
                        
                        foreach (CStatus status in p.pxlStatus)
                        {
                            CSQL.pDBLocked.Delete(status);
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "DB delete status for order"));
                        }

                        CSQL.pDBLocked.Update(p);

                        Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "DB Update position for order"));
                    }
                }

                // Statuses are matched by address id alone, so statuses of other orders at the
                // same visited address are deleted too. An order without a visited address throws
                // NullReferenceException here.
                int currentAddressOid = GetVisitedAddress().pi4OId;

                var addressStatuses = CSQL.pDBLocked.Table<CStatus>()
                .Where(st => st.pi4AddressOId == currentAddressOid)
                .OrderByDescending(x => x.pxtCreatedOn).ToList();

                foreach (CStatus status in addressStatuses)
                {
                    CSQL.pDBLocked.Delete(status);
                }

                psStatusDescription = "";
                psSignature = "";
                psSignatureAsText = "";
                this.pbReadOnly = false;

                // PickupSheet mode resets to Accept and keeps the order marked saved; every other
                // mode resets to New and unsaved.
                if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
                {
                    this.pbSaved = true;
                    peRecordState = ERecordState.Accept;
                }
                else
                {
                    this.pbSaved = false;
                    peRecordState = ERecordState.New;
                }

                // The OBVOVIO customer setting always resets to Accept, overriding the app mode
                // branch.
                if (DalsaTor.Application.peCustomerSetting == global::DalsaTor.Application.ECustomerSetting.OBVOVIO)
                {
                    peRecordState = ERecordState.Accept;
                }

                // Clearing pbReadyToSent and pbChecked lets the order be scanned and finished
                // again.
                pbChecked = false;
                pbReadyToSent = false;

                // All resets above reach the database only through this one update of the order
                // row.
                CSQL.pDBLocked.Update(this);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "DB Update order"));
            }
        }

        /// <summary>
        /// Clone any serializable instance
        /// </summary>
        /// TMCTestDocu: CComponenetesTest.CDatenbank.Test_523_COrder_Clone
        /// <typeparam name="T">Instance of an object</typeparam>
        /// <param name="source">Serializable source</param>
        /// <returns>Generic type of the serializable source</returns>
        public static T Clone<T>(T source)
        {
            // Deep-copies a value by writing it with DataContractSerializer to a memory stream and
            // reading it back. The type check runs first, so a non-serializable type throws even
            // for a null source. For a [Serializable] class such as COrder the serializer copies
            // fields, private ones included, so the copy keeps pi4OId and any filled caches.
            if (!typeof(T).IsSerializable)
            {
                throw new ArgumentException("The type must be serializable.", "source");
            }

            // Don't serialize a null object, simply return the default for that object
            if (ReferenceEquals(source, null))
            {
                return default(T);
            }

            var serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(T));

            Stream stream = new MemoryStream();

            using (stream)
            {
                serializer.WriteObject(stream, source);
                // The stream must be rewound after writing, or ReadObject would start at the end
                // and find no data.
                stream.Seek(0, SeekOrigin.Begin);
                return (T)serializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// If order is a directload order and special status is added
        /// this method is called
        /// </summary>
       
        internal void FinishOrderWithoutStatus()
        {
            // Only a direct-load order changes here: it becomes DirectLoadDone and is saved. For
            // any other transport type, None included, nothing is written.
            if (pTransportOrderType == CTransportOrder.ETransportOrderType.DirectLoad)
            {
                peRecordState = ERecordState.DirectLoadDone;
                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.Update(this);
                }                
            }
        }

        #region Theme-ENUM

        /// <summary>
        /// Badge state of the order
        /// </summary>
        public enum EOrderBadgeState
        {
            /// <summary>
            /// New
            /// </summary>
            New = 1,

            /// <summary>
            /// Read
            /// </summary>
            Read = 2,

            /// <summary>
            /// Scan
            /// </summary>
            Scan = 3,

            // The names other versions of the app use for these states.
            ReadyToLoad = Scan, Unread = Read, Cancelled = Read

        }

        #endregion

        #region Type-ENUM

        /// <summary>
        /// How the receipt of a pickup sheet is signed; the values are the keys of the receipt box.
        /// </summary>
        public enum EPickShptSigningType
        {
            /// <summary>
            /// The explicit values 1 to 3 are what is stored and compared, so reordering the names
            /// does not change their meaning.
            /// </summary>
            OnDevice = 1,
            OnPaper = 2,
            OnPaperWithPhoto = 3
        }

        /// <summary>
        /// Type of an order
        /// </summary>
        public enum EOrderType
        {
            /// <summary>
            /// Pickup is 1 and Shipment 2 even though they are declared in the other order.
            /// Comparisons with Unloading are the same as with Shipment, so an Unloading order
            /// visits the recipient in GetVisitedAddress.
            /// </summary>
            Shipment = 2,
            Pickup = 1,
            /// <summary>
            /// FTL takes the non-shipment paths: its visited address is the sender, the info
            /// strings add no recipient or sender block, and pxlSignersForAddress is empty.
            /// </summary>
            FTL = 3,
            // The unloading list shows the delivered shipments.
            Unloading = Shipment,
        }

        #endregion

        #region OrderViewType-ENUM


        /// <summary>
        /// View type of the order
        /// </summary>
        public enum EOrderViewType
        {
            /// <summary>
            /// Normal
            /// </summary>
            NORMAL = 1,

            /// <summary>
            /// Overload
            /// </summary>
            OVERLOAD = 2,

            /// <summary>
            /// Missing
            /// </summary>
            MISSING = 3

        }
        #endregion


        #region RecordState-ENUM

        /// <summary>
        /// Record state of the order
        /// </summary>
        public enum ERecordState
        {
            /// <summary>
            /// New
            /// </summary>
            New = 0,

            /// <summary>
            /// Cancel
            /// </summary>
            Cancel = 1,

            /// <summary>
            /// Accept
            /// </summary>
            Accept = 2,

            /// <summary>
            /// Done
            /// </summary>
            Done = 3,

            /// <summary>
            /// Sent
            /// </summary>
            Sent = 4,

            /// <summary>
            /// Wait
            /// </summary>
            Wait = 5,

            /// <summary>
            /// Work
            /// </summary>
            Work = 6,

            /// <summary>
            /// Sleep
            /// </summary>
            Sleep = 7,

            /// <summary>
            /// LoadingFinish
            /// </summary>
            LoadingFinish = 8,

            /// <summary>
            /// LoadingMissing
            /// </summary>
            LoadingMissing = 9,

            /// <summary>
            /// For direct storage use case when this courier has already sent PU information
            /// </summary>
            DirectLoadSend = 10,
            
            /// <summary>
            /// For direct storage use case when this courier has already sent PU and DEL information
            /// Even after this point the courier is still able to sends bemaengelung, secondary status or loading scan
            /// </summary>
            DirectLoadDone = 11,            
            
            /// <summary>
            /// For direct storage use case when the other courier has already sent the DEL information for his part
            /// </summary>
            DirectLoadDoneComplete = 12,

            // The names other versions of the app use for these states.
            InWork = Work, WorkDone = Done, ArchivedDone = Done, Deleted = Done
        }
        /// <summary>
        /// Record state of the order's unloading situation
        /// </summary>
        public enum ERecordStateUnloading
        {
            /// <summary>
            /// Unloading finished
            /// </summary>
            UnloadingFinish = 1,

            /// <summary>
            /// Done
            /// </summary>
            Done = 2
        }

        #endregion
    }
}
