using System;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using BaseLib;
using SQLite;
using Fennenix.Mobil.BaseLib;
using GUILayer;
using DatabaseLib;
using DalsaTor.NonGUI;

namespace DalsaTor
{
    /// <summary>
    /// Class for sending predefined or selfwritten messages to server.
    /// </summary>
    public class frmNewMessage : FormWithHeader
    {
        #region Private

        PITextBox txtMessage;
        PISpinnerAdvanced<int> cmbPredefinedTexts;

        PIButton btnSave;
        PIButton btnCancel;

        PILabel lblText;
        PILabel lblMinutes;
        PITextBox txtMessageTime;

        #endregion

        public override int aFormTag => 146;

        public override void InitForm()
        {
            // Call base form initialization.
            base.InitForm();

            // Set form top label and text labels localized strings.
            GetControl<PILabel>("lblId").pLocalizeText = "NewMsgTitle";
            lblText = GetControl<PILabel>("lblText");
            lblText.pLocalizeText = "NewMsgPredefinedText";
            GetControl<PILabel>("lblComment").pLocalizeText = "NewMsgMessage";

            // Load controls and with default text. 
            cmbPredefinedTexts = GetControl<PISpinnerAdvanced<int>>("cmbTexts");
            cmbPredefinedTexts.SetPrompt("- " + GetRes("PleaseSelect") + " -");
            txtMessage = GetControl<PITextBox>("txtMessage");
            txtMessage.SelectAll();
            lblText.SetFocus();
            txtMessage.SetSelectFocus(true);
            lblMinutes = GetControl<PILabel>("lblMinutes");
            txtMessageTime = GetControl<PITextBox>("txtMessageTime");

            // Set creation date.
            PILabel lblInfo = GetControl<PILabel>("lblInfo");
            lblInfo.pLocalizeText = "NewMsgCreation"; 
            
            // Load buttons.
            btnSave = GetControl<PIButton>("btnSave");
            btnCancel = GetControl<PIButton>("btnCancel");
            btnSave.Click += btnSave_Click;
            btnCancel.Click += btnCancel_Click;            

            // Appends the current local time to the localized creation label, using a format
            // string taken from the resources.
            lblInfo.pText += " " + DateTime.Now.ToString(GetRes("NewMsgDateFormat"));

            // Fill combobox with predefined texts, when any text is changed, do the event.
            cmbPredefinedTexts.Fill(CPredefinedMessage.pdicMessages.Where(c => c.Key != -1)
                .Select(Code => new PISpinnerAdvancedItem<int>(Code.Value.psText, Code.Key))
                .OrderBy(Item => Item.poInternalValue).ToList());
            cmbPredefinedTexts.ValueChanged += cmbPredefinedTexts_ValueChanged;     
        }

        /// <summary>
        /// Happen when text has been changed, then put choosen text to script box.
        /// </summary>   
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbPredefinedTexts_ValueChanged(object sender, EventArgs e)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Predefined text is changed"));
            // Key -1 is excluded from the spinner items, so it is reached only if the spinner
            // reports it as the selected value; choosing it clears the message box.
            if (CPredefinedMessage.pdicMessages.ContainsKey(cmbPredefinedTexts.pSelectedValue))
            {
                if (cmbPredefinedTexts.pSelectedValue == -1)
                {
                    // Classic type.
                    txtMessage.pText = "";
                }
                else
                {
                    txtMessage.pText = CPredefinedMessage.pdicMessages[cmbPredefinedTexts.pSelectedValue].psText.ToString();
                }
            }
            
            // If chosen text shows interval then show interval value.
            if (CPredefinedMessage.pdicMessages.ContainsKey(cmbPredefinedTexts.pSelectedValue)
                && CPredefinedMessage.pdicMessages[cmbPredefinedTexts.pSelectedValue].pbExtaMessageValue)
            {
                lblMinutes.pbVisible = true;
                txtMessageTime.pbVisible = true;
            }
            else
            {
                lblMinutes.pbVisible = false;
                txtMessageTime.pbVisible = false;
            }

            // Moving focus to the label and back reselects the message box after its text is
            // replaced.
            txtMessage.ClearFocus();
            lblText.SetFocus();
            txtMessage.SetSelectFocus(true);
        }

        /// <summary>
        /// If cancel button clicked then close view.
        /// </summary>        
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Close new message view"));
            Close();
        }

        /// <summary>
        /// If save button clicked then save wrote message to data base and send to server.
        /// </summary>        
        private void btnSave_Click(object sender, EventArgs e)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Save new message"));
            PIGeoCoordinateData data = PIDevice.GetLocation();    
            CMessage tempMessage = new CMessage();  
            tempMessage.psMsgText = txtMessage.pText;
            tempMessage.peMessageType = EMessageType.Outgoing;
            tempMessage.peRecordState = COrder.ERecordState.Wait;
            // The minutes value is read only while its box is visible, which depends on the last
            // predefined text chosen having pbExtaMessageValue set.
            if (txtMessageTime.pbVisible)
            {
                tempMessage.psMsgTextExtra = txtMessageTime.pText;
                if (!string.IsNullOrEmpty(tempMessage.psMsgTextExtra))
                {
                    // An example with text "Delay", minutes "15" and label "min" gives "Delay 15
                    // min."; an empty minutes value leaves the text unchanged.
                    tempMessage.psMsgText += " " + tempMessage.psMsgTextExtra + " " + lblMinutes.pText + ".";
                }                
            }
            else 
            {
                tempMessage.psMsgTextExtra = "";
            }          
            // Coordinates are stored only when a location is available and piSaveGeoCoords equals
            // 1; otherwise those fields keep their defaults.
            if (data != null && CConfig.pCurrent.piSaveGeoCoords == 1)
            {
                tempMessage.psCoordinateLatitude = data.psLatitude;
                tempMessage.psCoordinateLongitude = data.psLongitude;
                tempMessage.piProviderType = data.piProviderType;
                tempMessage.pfAccuracy = data.pfAccuracy;
            }
            tempMessage.pxtCreationDate = DateTime.Now;

            // Send data to server and save new message to data base.
            using (CSQL.LockDb())
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "DB Insert new message"));
                CSQL.pDBLocked.Insert(tempMessage);
            }
            CAppDB.CreateMessage(tempMessage);
            Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Close message view"));
            Close();
        }        

        /// <summary>
        /// When save button is pressed in titlebar, then action that view is closed.
        /// </summary>
        public void SaveAndBack()
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Close message view"));
            Close();
        }

        /// <summary>
        /// Get resource string from strings.
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        public string GetRes(string res)
        {
            return new PIResourceStrings().GetStringResource(res);
        }
    }
}
