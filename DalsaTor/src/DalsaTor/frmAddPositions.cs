/*
 * Form that lists an order's positions as rows with type, count and reference, and saves them.
 * lsPositionItemValues is the backing list and lstPosition shows it. FillList rebuilds the rows
 * from that list but keeps rows already on screen by matching GUIDs. InitForm first loads an
 * existing pPosition, if one is set, into both lists and switches to edit mode, then builds the
 * rows. Saving walks the rows, updates pPosition or collects new CPosition records for pOrder,
 * inserts those in one call and calls pAddAction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GUILayer;

namespace DalsaTor
{
    public class frmAddPositions : GUILayer.PIForm
    {
        private GUILayer.PIButton btnCancelAddPosition;
        private GUILayer.PIButton btnSaveAddPosition;
        private GUILayer.PIButton btnAddNewPosition;
        private GUILayer.PILayoutListPos lstPosition;
        #region Properties

        /// <summary>
        /// Backing data for the rows; it may be null until a position is added, and FillList shows
        /// no rows while it is null.
        /// </summary>
        public List<PositionItemValues> lsPositionItemValues;

        /// <summary>
        /// Aktueller Auftrag
        /// </summary>
        public DatabaseLib.COrder pOrder { get; set; }

        /// <summary>
        /// Callbackaktion zur Initialisierung der Positionen in der Auftragsseite
        /// </summary>
        public Action pAddAction { get; set; }

        /// <summary>
        /// Set to true by AddExistsPositions when pPosition has a package code; on save it decides
        /// whether rows update pPosition instead of inserting.
        /// </summary>
        public bool pbChangeExists { get; set; }

        /// <summary>
        /// Vorhandene Position
        /// </summary>
        public DatabaseLib.CPosition pPosition { get; set; }       

        #endregion
        #region public methodendefinition überschreiben

        /// <summary>
        /// Formulartag
        /// </summary>
        public override int FormTag { get { return 156; } }

        public string GetRes(string res)
        {
            return (new GUILayer.PIResourceStrings()).GetStringResource(res);
        }


        /// <summary>
        /// Initialisierung des Formulars
        /// </summary>
        public override void InitForm()
        {
            btnAddNewPosition = GetControl<PIButton>("btnAddNewPosition");
            btnAddNewPosition.Click += new EventHandler(btnAddNewPosition_Click);

            btnCancelAddPosition = GetControl<GUILayer.PIButton>("btnCancelAddPosition");
            btnCancelAddPosition.Click += new EventHandler(btnCancelAddPosition_Click);


            btnSaveAddPosition = GetControl<PIButton>("btnSaveAddPosition");
            btnSaveAddPosition.Click += new EventHandler(btnSaveAddPosition_Click);

            lstPosition = GetControl<PILayoutListPos>("positionlist");
            // The list must be initialised with its row layout before AddExistsPositions adds to
            // it.
            lstPosition.InitLayout("addposition_listitem");

            bool readOnly = false;

            // A read-only order makes every row read-only.
            if(pOrder != null && pOrder.pbReadOnly)
            {
                readOnly = pOrder.pbReadOnly;
            }

            // Order matters: AddExistsPositions puts the existing row on screen first, and
            // FillList then keeps that row by its GUID.
            AddExistsPositions();
            FillList(readOnly);
         
        }

        private void AddExistsPositions()
        {
            if (pPosition != null)
            {
                // A position without a package code is ignored, and the form stays in new mode.
                if (!string.IsNullOrEmpty(pPosition.psPackageCode))
                {
                    DataItemPos dataItem = null;

                    dataItem = new DataItemPos();
                    // A fresh GUID ties the row on screen to its entry in lsPositionItemValues.
                    dataItem.pGuid = Guid.NewGuid().ToString();
                    dataItem.pTyp = pPosition.psPackageCode;
                    dataItem.pAnzahl = pPosition.pi4PosNo;         
                    dataItem.psReference = pPosition.psContentDesc;
                    dataItem.pi4PosId = pPosition.pi4Server4OId;

                    pbChangeExists = true;

                    Dictionary<string, DatabaseLib.CStorageMean> pdictStorageMeans = DatabaseLib.CStorageMean.pdictStorageMeans;

                    // Map from storage-mean key to psCode, handed to the row.
                    Dictionary<string, string> abc = new Dictionary<string, string>();
                    foreach (KeyValuePair<string, DatabaseLib.CStorageMean> data in pdictStorageMeans)
                    {
                        abc.Add(data.Key, data.Value.psCode);
                    }

                    if (lsPositionItemValues == null)
                    {
                        lsPositionItemValues = new List<PositionItemValues>();
                    }

                    lsPositionItemValues.Add(new PositionItemValues(dataItem.psReference, dataItem.pAnzahl, dataItem.pGuid, "-1"));
                    // This row is added directly; the FillList that follows finds it by GUID and
                    // re-adds it with the same values.
                    lstPosition.Add(new GUILayer.DataItemPos(abc, dataItem.pTyp, dataItem.pAnzahl, dataItem.psReference, dataItem.pGuid, false, 0));
                }
                
            }
           
        }

        /// <summary>
        /// Rebuilds all rows from lsPositionItemValues sorted by pTyp, applying rOnly to each row.
        /// </summary>
        private void FillList(bool rOnly)
        {
            Dictionary<string, DatabaseLib.CStorageMean> pdictStorageMeans = DatabaseLib.CStorageMean.pdictStorageMeans;

            Dictionary<string, string> dictStorageMeans = new Dictionary<string, string>();
            // The keys come from a dictionary, so Add cannot hit a duplicate.
            foreach (KeyValuePair<string, DatabaseLib.CStorageMean> data in pdictStorageMeans)
            {
                dictStorageMeans.Add(data.Key, data.Value.psCode);
            }

            Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Fill package list"));

            List<GUILayer.DataItemPos> guiList = new List<GUILayer.DataItemPos>();

            // The snapshot is taken before Clear so that rows already on screen can be found
            // again.
            foreach (GUILayer.DataItemPos item in lstPosition.dataItems)
            {
                guiList.Add(item);
            }

            lstPosition.Clear();

            if (lsPositionItemValues != null)
            {
                GUILayer.DataItemPos guiItem = null;
                foreach (PositionItemValues item in lsPositionItemValues.OrderBy(p => p.pTyp))
                {
                    // A row whose GUID is already on screen keeps that row's type, count and
                    // reference, and only new entries take their values from the list. For
                    // example, an on-screen row holding count 5 is re-added with 5 even if its
                    // list entry still holds 0.
                    GUILayer.DataItemPos vorhanden = guiList.Where(d => d.pGuid.Equals(item.pGuid)).FirstOrDefault();

                    if (vorhanden != null)
                    {
                        System.Diagnostics.Debug.WriteLine(item.pTyp);
                        guiItem = vorhanden;
                    }
                    else
                    {
                        System.Diagnostics.Debug.WriteLine(item.pTyp);
                        guiItem = new GUILayer.DataItemPos();
                        guiItem.pGuid = item.pGuid;
                        guiItem.pTyp = item.pTyp;
                        guiItem.pAnzahl = item.pAnzahl;
                        guiItem.psReference = item.pReference;
                    }

                    // Every row is recreated, and the last argument is 0 for all rows.
                    lstPosition.Add(new GUILayer.DataItemPos(dictStorageMeans, guiItem.pTyp, guiItem.pAnzahl, guiItem.psReference, guiItem.pGuid, rOnly, 0));
                }
            }
        }

        private void btnSaveAddPosition_Click(object sender, System.EventArgs e)
        {
            List<DatabaseLib.CPosition> lsPositions = new List<DatabaseLib.CPosition>();
            #region change
            // Each row on screen is handled by exactly one of three branches.
            foreach (DataItemPos item in lstPosition.dataItems)
            {
                // A row with a nonzero pi4PosId updates only the count of pPosition.
                if (item.pi4PosId != 0)
                {
                    pPosition.pi4PosNo = int.Parse(item.pAnzahl.ToString());
                    pPosition.pbIsManuellAdded = true;

                    using (Fennenix.Mobil.BaseLib.CSQL.LockDb())
                    {
                        Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Update(pPosition);
                    }
                }
                else if (pbChangeExists)
                {
                    // In edit mode, the row's reference and count are written into pPosition, and
                    // its package code is kept.
                    pPosition.psContentDesc = item.psReference;
                    pPosition.pi4PosNo = int.Parse(item.pAnzahl.ToString());
                    pPosition.pbIsManuellAdded = true;

                    using (Fennenix.Mobil.BaseLib.CSQL.LockDb())
                    {
                        Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Update(pPosition);
                    }
                }
                else
                {
                    // New rows are collected only when there is an order; otherwise they are
                    // skipped.
                    if (pOrder != null)
                    {
                        DatabaseLib.CPosition oPosition = new DatabaseLib.CPosition();
                        oPosition.psPackageCode = item.pTyp;
                        oPosition.psContentDesc = item.psReference;
                        oPosition.pi4PosNo = item.pAnzahl;
                        oPosition.pbIsManuellAdded = true;
                        oPosition.pi4OrderOId = pOrder.pi4OId;

                        lsPositions.Add(oPosition);
                    }
                }
            }
            #endregion

            // New positions are inserted together under one database lock; when there are none,
            // the database is not touched.
            if (lsPositions.Count > 0)
            {
                using (Fennenix.Mobil.BaseLib.CSQL.LockDb())
                {
                    Fennenix.Mobil.BaseLib.CSQL.pDBLocked.InsertAll(lsPositions, true);
                }
            }
         
            // Called after every save, whether or not anything was written.
            pAddAction();
        }

        private void btnAddNewPosition_Click(object sender, System.EventArgs e)
        {
            // The list may still be null when no existing position was loaded.
            if (lsPositionItemValues == null)
            {
                lsPositionItemValues = new List<PositionItemValues>();
            }
            
            // A blank entry with count 0 and a fresh GUID, which FillList turns into a new row.
            lsPositionItemValues.Add(new PositionItemValues("", 0,  Guid.NewGuid().ToString(), "-1"));

            // The list is rebuilt read-only for a read-only order.
            FillList(pOrder != null && pOrder.pbReadOnly);
        }

        private void btnCancelAddPosition_Click(object sender, System.EventArgs e)
        {
            // Closes without saving.
            Close(true);
        }

        public override System.Collections.Generic.List<ThreadInterface.IWorkerThread> AllApplicationWorkerThreads()
        {
            // Both thread overrides return the application-wide thread lists.
            return Application.allWorkerThreads;
        }

        public override System.Collections.Generic.List<Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }

        #endregion
    }
}
