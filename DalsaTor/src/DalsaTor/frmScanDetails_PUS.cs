/*
 * Shows one position of an order for a scan check, lets the user edit its load unit and amounts
 * and add a comment, and stores a status record when saved. The caller must set pOrder and
 * pPosition before InitForm runs, and the position needs at least one package unit, whose barcode
 * is shown. Save writes a status row and, only if an edited value differs, a new position row,
 * then refreshes the order and closes the form; Cancel just closes it.
 */
using System;
using System.Linq;
using GUILayer;
using DatabaseLib;
using Fennenix.Mobil.BaseLib;

namespace DalsaTor
{
    public class frmScanDetails_PUS : FormWithHeader
    {
        private PIWebViewTextBox lblInfo;
        private PITextBox txtComment;
        private PITextBox txtLoadUnit;
        private PITextBox txtAmount;
        private PILabel lblArticleNo;
        private PITextBox txtAmountLE;
        private PILabel lblPosition;
        private PIButton btnSave;
        private PIButton btnCancel;
        private PILabel lblScanCount;

        public COrder pOrder { get; set; }

        /// <summary>
        /// Always the first package unit of the position; a position with no units throws when this
        /// is read.
        /// </summary>
        protected CPackageUnit pPackageUnit
        {
            get
            {
                return pPosition.pxlPackageUnits[0];
            }
        }

        public CPosition pPosition { get; set; }

        public override int aFormTag
        {
            get
            {
                return 154;
            }
        }

        public override void InitForm()
        {
            // The base call puts in the header; since this is a frmScanDetails_PUS, its Scan
            // button is highlighted and not wired.
            base.InitForm();

            lblInfo = GetControl<PIWebViewTextBox>("lblInfo");
            txtComment = GetControl<PITextBox>("txtComment");
            lblPosition = GetControl<PILabel>("lblPosition");
            txtLoadUnit = GetControl<PITextBox>("txtLoadUnit");                  
            txtAmount = GetControl<PITextBox>("txtAmount");
            lblArticleNo = GetControl<PILabel>("lblArticleNo");
            txtAmountLE = GetControl<PITextBox>("txtAmountLE");
            btnSave = GetControl<PIButton>("btnSave");       
            btnCancel = GetControl<PIButton>("btnCancel");
            lblScanCount = GetControl<PILabel>("lblScanCount");
                       
            lblInfo.pHtmlText = pOrder.GetInfoString();
            txtComment.pText = "";
            lblPosition.pText = pPosition.pi4PosNo.ToString();
            txtLoadUnit.pText = pPosition.psLoadUnit;            
            txtAmount.pText = pPosition.pi4Amount.ToString();
            lblArticleNo.pText = pPackageUnit.psBarcode;
            txtAmountLE.pText = pPosition.pi4AmountUnits.ToString();

            // Counts positions of the order that already have a status, for example 3 of 5 gives
            // "Erfasst: 3/5".
            int count = pOrder.pxlPositions.Count(pos => pos.pbStatusExists);
            int total = pOrder.pxlPositions.Count();
            lblScanCount.pText = "Erfasst: " + count + "/" + total;

            btnSave.Click += new EventHandler(btnSave_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // Both amount fields are set to numeric input after their text has been filled.
            txtAmount.SetNumericMode();
            txtAmountLE.SetNumericMode();
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Cancel view"));
            this.Close(true);
        }

        public void SaveAndBack()
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Close view"));
            this.Close(true);
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Save new status"));

            PIGeoCoordinateData coordinates = PIDevice.GetLocation();

            // Every save writes a status with code "1" and no status type, linked to the order's
            // server id and this position's id.
            CStatus s = new CStatus();
            s.psComment = txtComment.pText;
            s.peStatusType = CStatus.EStatusType.None;
            s.pi4OIdTranspoDispoServer = pOrder.pi4OIdTranspoDispoServer;
            s.ps4StatusCode = "1";
            s.pi4PositionOId = pPosition.pi4OId;
            s.pxtCreatedOn = DateTime.Now;
            // Coordinates are stored only when the device returned a location and piSaveGeoCoords
            // is exactly 1.
            if (coordinates != null && CConfig.pCurrent.piSaveGeoCoords == 1)
            {
                s.psCoordinateLatitude = coordinates.psLatitude;
                s.psCoordinateLongitude = coordinates.psLongitude;
                s.piProviderType = coordinates.piProviderType;
                s.pfAccuracy = coordinates.pfAccuracy;
            }

            // The status is inserted under the database lock before any change to the position.
            using(CSQL.LockDb())
            {
                CSQL.pDBLocked.Insert(s);
                
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "DB Insert new status"));
            }

            // The amounts are compared with the same ToInt(1) conversion used to store them, so a
            // new position row is written only when the load unit or an amount really differs.
            if (pPosition.psLoadUnit != txtLoadUnit.pText 
                || pPosition.pi4Amount != txtAmount.pText.ToInt(1) 
                || pPosition.pi4AmountUnits != txtAmountLE.pText.ToInt(1))
            {
                // The new row gets only the load unit and the two amounts from the edit fields.
                CPosition newPos = new CPosition();
                newPos.psLoadUnit= txtLoadUnit.pText;
                newPos.pi4Amount = txtAmount.pText.ToInt(1);
                newPos.pi4AmountUnits = txtAmountLE.pText.ToInt(1);

                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.Insert(newPos);
                    
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "DB Insert new position"));
                }
            }

            // The order is refreshed after both inserts, so it can pick up the new rows before the
            // form closes.
            pOrder.Refresh();

            Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Close view"));
            this.Close(true);
        }
    }
}
