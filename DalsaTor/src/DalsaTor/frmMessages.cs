/*
 * Shows the stored messages in a list, filtered by the active tab, and lets the user delete
 * checked messages or resend checked outgoing ones. InitForm makes sure the CMessage table exists,
 * marks every New message as Read, and subscribes to the push worker's import event, which
 * BeforeClose removes again. UpdateList rebuilds m_xlMessages from the database on each tab
 * change, import, resend, delete or close of the new-message form, then sorts it and refills the
 * list. MessageAdapter draws each row around the same CMessage objects, so a checkbox click
 * changes pbChecked on the very objects that SelectionChanged and the options menu read. Every
 * database access runs inside CSQL.LockDb.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using BaseLib;
using Fennenix.Mobil.BaseLib;
using DatabaseLib;
using DalsaTor.NonGUI;
using GUILayer;
using SQLite;

namespace DalsaTor
{
    /// <summary>
    /// Class for drawing and management all messages view.
    /// </summary>
    public class frmMessages : FormWithHeader
    {
        #region Private

        /// <summary>
        /// Its active page index picks the filter in UpdateList: 0 shows all messages, 1 outgoing
        /// only, 2 incoming only.
        /// </summary>
        PITabControl m_tabControl;
        /// <summary>
        /// Holds the messages currently shown, replaced by UpdateList. It stays null until the
        /// first UpdateList call, and any page index other than 0–2 keeps the previous list.
        /// </summary>
        List<CMessage> m_xlMessages;
        private PIListView lstMessages;
        /// <summary>
        /// The options menu button, shown only while at least one message is checked.
        /// </summary>
        private PIButton btnStatusMultiple;
        /// <summary>
        /// The visibility last applied to the menu button. It starts false, so SelectionChanged
        /// only touches the layout when the checked count crosses zero.
        /// </summary>
        private bool m_bCurrentShowMultipleStatus;

        // View that contains all buttons (similar to tool bar) need to refresh if there is need to show button again.
        private PILinearLayout viewButtons;

        #endregion

        public override int aFormTag => 148;

        /// <summary>
        /// viewButtons must be loaded before UpdateList runs, because UpdateList calls
        /// SelectionChanged, which may refresh that layout. The table check must come before any
        /// query.
        /// </summary>
        public override void InitForm()
        {
            // Call base form initialization.
            base.InitForm();

            // Load controls and set list adapter.
            m_tabControl = GetControl<PITabControl>("tabControl");
            lstMessages = GetControl<PIListView>("lstMessages");
            lstMessages.SetAdapterType(typeof(MessageAdapter));
            viewButtons = GetControl<PILinearLayout>("viewButtons");

            // Check is tables in data base exist. If not then create it. 
            using (CSQL.LockDb())
            {
                // An empty column list from GetTableInfo means the table is absent, so it is
                // created here rather than failing on the first Table<CMessage> query.
                if (CSQL.pDBLocked.GetTableInfo(nameof(CMessage)).ToList().Count == 0)
                {
                    CSQL.pDBLocked.CreateTable<CMessage>();
                }
            }

            // The handler is removed in frmMessages_BeforeClose. Without that, the worker would
            // keep refreshing this form after it closes.
            Application.pPushMessageWorkerThread.pOnDataImported += pPushMessageWorkerThread_pOnDataImported;     

            // Update imported message and by default fill in list new messages.
            UpdateImportedMessages();
            UpdateList();            

            // Add all events for buttons and tabcontrol
            PIButton btnNewMessage = GetControl<PIButton>("btnNewMessage");
            btnNewMessage.pLocalizeText = "Message_BtnNewMessage";
            btnNewMessage.Click += btnNewMessage_Click;
            btnStatusMultiple = GetControl<PIButton>("btnMenu");
            btnStatusMultiple.pLocalizeText = "Message_BtnMark";
            // Builds the menu from keys: "0" (delete) is always offered, and "1" (resend) only
            // when a checked message is outgoing. For example, two checked incoming messages give
            // a menu with delete alone.
            btnStatusMultiple.Click += (sender, e) =>
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Open message options menu"));
                Dictionary<string, string> options = new Dictionary<string, string>();
                options["0"] = GetRes("Message_Delete");
                if (m_xlMessages.Any(message => message.pbChecked && message.peMessageType == EMessageType.Outgoing))
                {
                    options["1"] = GetRes("Message_SendAgain");
                }
                PickOption(GetRes("Message_MarkMessages"), options, u =>
                {
                    if (u == "0") { RemoveSelectedOrders(); }
                    // The Where query is lazy. SendMessages both iterates and counts it before its
                    // own UpdateList replaces m_xlMessages, so both passes see the same checked
                    // outgoing messages.
                    if (u == "1") { SendMessages(m_xlMessages.Where(message => message.pbChecked && message.peMessageType == EMessageType.Outgoing));}
                });
            };
            m_tabControl.ActivePageChanged += m_tabControl_ActivePageChanged;
            BeforeClose += frmMessages_BeforeClose;
        }
              

        /// <summary>
        /// Marshals the refresh onto the UI thread, since the list controls are touched there. It
        /// only reloads the list, so newly imported messages keep their New badge state while this
        /// form is open.
        /// </summary>
        private void pPushMessageWorkerThread_pOnDataImported(object arg1, PushMessageWorkerProcess.NewDataEventArgs arg2)
        {
            RunOnUiThread(() =>
            {
                UpdateList();
            });
        }
                
        /// <summary>
        /// Mark all new messages as read and update the message badge.
        /// </summary>
        private void UpdateImportedMessages()
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Update new messages"));
            using (CSQL.LockDb())
            {
                // Only messages with a New badge state are loaded and flipped to Read. An empty
                // result simply updates nothing.
                List<CMessage> messages = CSQL.pDBLocked.Table<CMessage>().Where(o => o.peMessageBadgeState == EMessageBadgeState.New).ToList();

                foreach (CMessage message in messages)
                {
                    message.peMessageBadgeState = EMessageBadgeState.Read;
                }

                CSQL.pDBLocked.UpdateAll(messages, true);
            }

            // The badge is refreshed only when the parent form is a frmMainMenuWithOverlay. Any
            // other parent skips the update.
            if (pParentForm is frmMainMenuWithOverlay)
            {
                (pParentForm as frmMainMenuWithOverlay).UpdateMessageBadge();
            }
        }

        private void frmMessages_BeforeClose(object sender, EventArgs e)
        {
            Application.pPushMessageWorkerThread.pOnDataImported -= pPushMessageWorkerThread_pOnDataImported;
        }
        
        private void pTXNetThread_pOnDataImported(object sender, System.EventArgs e)
        {
            RunOnUiThread(() =>
            {
                UpdateList();
            });
        }

        /// <summary>
        /// When closed tab in the tab control, new list need to create. So fill in appropriate messages.
        /// </summary>
        private void m_tabControl_ActivePageChanged(object sender, System.EventArgs e)
        {
            UpdateList();
        }               
        
        /// <summary>
        /// Event happen when new message button has been pressed, need to create new form.
        /// </summary>
        private void btnNewMessage_Click(object sender, EventArgs e)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Open new message view"));
            // frmNewMessage inserts the message itself, so refreshing on FormClosed is what makes
            // a newly saved message appear here.
            var msgForm = (frmNewMessage)CreateForm(typeof(frmNewMessage));
            msgForm.FormClosed += (a, b) =>
            {
                UpdateList();
            };

            // Top back button in title bar closes the new message view.
            msgForm.BackAction = msgForm.SaveAndBack;
            msgForm.Show();
        }

        /// <summary>
        /// Resend messages and inform to user about result.
        /// </summary>
        /// <param name="messages"></param>
        private void SendMessages(IEnumerable<CMessage> messages)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Send message"));
            // For each message, the original is passed to CAppDB.CreateMessage first, and then a
            // fresh copy built by CreateNewMessage is inserted locally, each under its own lock.
            foreach (CMessage msg in messages)
            {
                CAppDB.CreateMessage(msg);
                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.Insert(CreateNewMessage(msg));
                }
            }

            // The count picks the alert: exactly 1 gives the singular text, 2 or more the plural
            // text, and 0 shows no alert at all.
            var resendMessageLength = messages.Count();
            if (resendMessageLength != 0)
            {
                if (resendMessageLength == 1)
                {
                    StandardAlertBox(GetRes("Message_ReSentMessage"), GetRes("Message_ReSentMessageMsg"));
                }
                else
                {
                    StandardAlertBox(GetRes("Message_ReSentMessage"), GetRes("Message_ReSentMoreMessageMsg"));
                }
            }
            // Reloads from the database so the inserted copies show up in the list.
            UpdateList();
        }
        
        /// <summary>
        /// Create new message from resended message identifier.
        /// </summary>
        /// <param name="reSendMessage">Id of resented message.</param>       
        private CMessage CreateNewMessage(CMessage reSendMessage)
        {
            // Copies only the text, type and record state, and stamps the current time as the
            // creation date. Fields such as psMsgTextExtra and psSenderPhoneNumber keep CMessage's
            // defaults, and pbReSent marks the copy.
            Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "DB Create new message"));
            PIGeoCoordinateData data = PIDevice.GetLocation();
            CMessage tempMessage = new CMessage();
            tempMessage.psMsgText = reSendMessage.psMsgText;
            tempMessage.peMessageType = reSendMessage.peMessageType;
            tempMessage.peRecordState = reSendMessage.peRecordState;
            tempMessage.pxtCreationDate = DateTime.Now;
            // Coordinates are stored only when a location is available and the configuration sets
            // piSaveGeoCoords to 1. Otherwise they stay unset.
            if (data != null && CConfig.pCurrent.piSaveGeoCoords == 1)
            {
                tempMessage.psCoordinateLatitude = data.psLatitude;
                tempMessage.psCoordinateLongitude = data.psLongitude;
                tempMessage.piProviderType = data.piProviderType;
                tempMessage.pfAccuracy = data.pfAccuracy;
            }         
            tempMessage.pbReSent = true;

            return tempMessage;
        }

        /// <summary>
        /// Save button press in title bar, then close this view.
        /// </summary>
        public void SaveAndBack()
        {
            // Closes without saving anything, since this form holds no edited data.
            Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Close message view"));
            Close();
        }

        /// <summary>
        /// Remove marked by user messages.
        /// </summary>
        private void RemoveSelectedOrders()
        {
            // Nothing is deleted unless the user confirms with Ok. The alert box is closed on
            // either answer.
            StandardAlertBox(GetRes("Message_MarkMessages"), GetRes("Message_DeleteMarkMessages"),
                            PIAlertBox.EAlertBoxButtons.OkCancel, PIAlertBox.EDialogIcons.Question, args =>
                            {
                                if (args.peButton == PIAlertBox.EAlertBoxButtons.Ok)
                                {
                                    Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Remove selected messages"));
                                    // Delete only changes the database, not m_xlMessages, so
                                    // enumerating the filtered list while deleting does not alter
                                    // it. The list is rebuilt once afterwards.
                                    foreach (CMessage o in m_xlMessages.Where(o => o.pbChecked))
                                    {
                                        using (CSQL.LockDb())
                                        {
                                            Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Message with id " + o.pi4OId + " delete"));
                                            CSQL.pDBLocked.Delete(o);
                                        }
                                    }
                                    UpdateList();
                                }
                                PIAlertBox.Close();
                            });
        }

        /// <summary>
        /// Depending on the select tab, choose from data base appropriate messages and show in list.
        /// </summary>
        private void UpdateList()
        {
            int selectedPage = m_tabControl.pi4ActivePage;
            switch (selectedPage)
            {
                case 0:
                    using (CSQL.LockDb())
                    {
                        m_xlMessages = CSQL.pDBLocked.Table<CMessage>().ToList();
                    }
                    break;
                case 2:
                    using (CSQL.LockDb())
                    {
                        m_xlMessages = CSQL.pDBLocked.Table<CMessage>().Where(o => o.peMessageType == EMessageType.Incomming).ToList();
                    }
                    break;
                case 1:
                    using (CSQL.LockDb())
                    {
                        m_xlMessages = CSQL.pDBLocked.Table<CMessage>().Where(o => o.peMessageType == EMessageType.Outgoing).ToList();
                    }
                    break;
            }

            // Sorts before refilling the list, so row order follows the sorted m_xlMessages.
            // SelectionChanged then updates the menu button for the new set.
            SortActiveOrder();
            lstMessages.Clear();

            foreach (var message in m_xlMessages)
            {
                lstMessages.Add(new CMessageListView(message));
            }

            SelectionChanged();
        }

        /// <summary>
        /// Sort active messages by data and time.
        /// </summary>
        public void SortActiveOrder()
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Sort active messages"));
            // The combined effect is days ascending and, within a day, times descending. For
            // example, with A at day 1 09:00, B at day 1 15:00 and C at day 2 08:00, the first
            // ordering gives C, A, B, and Reverse turns it into B, A, C.
            List<CMessage> sortedOrders = m_xlMessages.OrderByDescending(c => c.pxtCreationDate.Date).ThenBy(c => c.pxtCreationDate.TimeOfDay).Reverse().ToList();
            m_xlMessages = sortedOrders;
        }

        /// <summary>
        /// If user selected accessible messages, then show options.
        /// </summary>
        internal void SelectionChanged()
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Message selection changed"));
            // The button is shown when one or more loaded messages are checked. An empty list
            // counts as none checked.
            bool newShowStatus = m_xlMessages.Count(order => order.pbChecked) > 0;
            if (newShowStatus != m_bCurrentShowMultipleStatus)
            {
                m_bCurrentShowMultipleStatus = newShowStatus;
                // Re-fetches the button and sets its text before changing visibility.
                // RefreshLayout then lets the surrounding button row reflow around the shown or
                // hidden button.
                btnStatusMultiple = GetControl<PIButton>("btnMenu");
                btnStatusMultiple.pLocalizeText = "Message_BtnMark";
                btnStatusMultiple.pbVisibleNormal = m_bCurrentShowMultipleStatus;
                viewButtons.RefreshLayout();
            }
        }

        /// <summary>
        /// Get resource string from strings.
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        public string GetRes(string res)
        {
            // Creates a new PIResourceStrings instance for every lookup.
            return new PIResourceStrings().GetStringResource(res);
        }

        #region Adapter and CMessage

        /// <summary>
        /// Message adapter class, for drawing in every item after creation user interface, because every message item contain differend information.
        /// </summary>
        public class MessageAdapter : PIDataAdapter
        {
            /// <summary>
            /// Each row is inflated from the "message_item" layout.
            /// </summary>
            public MessageAdapter(PIListView listView) : base(listView, "message_item") { }

            /// <summary>
            /// Every control is set on each call, so a row item used for a different message shows
            /// the new data. Event handlers are attached only when item.pbNew is true, so they are
            /// never stacked on the same item.
            /// </summary>
            public override void FillRow(int i4Position, PIListViewItem item)
            {
                var res = new PIResourceStrings();
                CMessage message = ((CMessageListView)item.pData).pMessage;

                // Set all labels texts.
                PILabel lblTitle = item.GetControl<PILabel>("lblTitle");
                PILabel lblDate = item.GetControl<PILabel>("lblDate");
                PILabel lblMessage = item.GetControl<PILabel>("lblMessage");
                PIImage imgMsgType = item.GetControl<PIImage>("symbol");
                PIButton btnPhoneCall = item.GetControl<PIButton>("btnPhoneCall");
                // Could call to reply to internal message.
                if (!string.IsNullOrEmpty(message.psSenderPhoneNumber))
                {
                    btnPhoneCall.pbVisible = true;                    
                }
                else 
                {
                    btnPhoneCall.pbVisible = false;
                }

                if (item.pbNew)
                {
                    btnPhoneCall.Click += (sender, e) =>
                    {
                        // Reads the number from item.pData at click time, so the call goes to
                        // whichever message the row shows at that moment.
                        var number = ((CMessageListView)item.pData).pMessage.psSenderPhoneNumber;
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Call phone number"));
                        PIDevice.MakePhoneCall(number);
                    };    
                }

                // The title is the localized prefix followed by the message id.
                lblTitle.pText = res.GetStringResource("Message_Message") + message.pi4OId.ToString();
                lblDate.pText = message.pxtCreationDate.ToString(res.GetStringResource("Message_DateFormat"));
                lblMessage.pText = message.psMsgText;
                if (message.peMessageType == EMessageType.Outgoing)
                {
                    imgMsgType.SetImageResource("outmsgicon");
                }
                else
                {
                    imgMsgType.SetImageResource("incmsgicon");
                }

                // Depending on message status select appropriate icon.
                PIImage btnRecordState = item.GetControl<PIImage>("btnRecStatus");
                // Visibility is reset first because a Wait state hides the icon. A row that
                // previously showed a Wait message would otherwise stay hidden.
                btnRecordState.pbVisible = true;
                switch (message.peRecordState)
                {
                    case COrder.ERecordState.Accept:
                        btnRecordState.SetImageResource("btnorderaccepted");
                        break;
                    case COrder.ERecordState.Cancel:                        
                        btnRecordState.SetImageResource("btnorderrejected");
                        break;
                    case COrder.ERecordState.Done:
                        btnRecordState.SetImageResource("btnorderclosed");
                        break;
                    case COrder.ERecordState.New:
                        btnRecordState.SetImageResource("btnordernew");
                        break;
                    case COrder.ERecordState.Sent:
                        btnRecordState.SetImageResource("btnordertransmitted");
                        break;
                    case COrder.ERecordState.Wait:
                        btnRecordState.pbVisible = false;
                        break;
                }

                // Restore selection state and set up multiselect options.
                var chkSelected = item.GetControl<PICheckBox>("chkSelected");
                // Restores the checkbox and background from the model, so the display matches
                // pbChecked rather than what the row showed before.
                chkSelected.pChecked = message.pbChecked;
                SetCheckColor(item);
                if (item.pbNew)
                {
                    // A click writes the checkbox state into the message, recolours the row, and
                    // asks the form to re-evaluate whether the menu button should show.
                    chkSelected.Click += (a, b) =>
                    {
                        ((CMessageListView)item.pData).pMessage.pbChecked = chkSelected.pChecked;
                        SetCheckColor(item);
                        ((item.pForm as frmMessages)).SelectionChanged();
                    };
                    // Flashes the row orange on touch, then after the delay SetCheckColor restores
                    // the colour that matches the checked state.
                    item.MouseDown += delegate
                    {
                        item.SetBackgroundColor(System.Drawing.Color.Orange);
                        PITimer.ExecuteDelayed(500,() => SetCheckColor(item), item.pForm);
                    };
                }
            }

            /// <summary>
            /// Orange marks a checked message and white an unchecked one. The background is used as
            /// a second selection indicator.
            /// </summary>
            private void SetCheckColor(PIListViewItem lvi)
            {
                if (((CMessageListView)lvi.pData).pMessage.pbChecked)
                {
                    lvi.SetBackgroundColor(System.Drawing.Color.Orange);
                }
                else
                {
                    lvi.SetBackgroundColor(System.Drawing.Color.White);
                }
            }
        }

        /// <summary>
        /// Class for message blinding to list.
        /// </summary>
        internal class CMessageListView : PIListViewItemData
        {
            /// <summary>
            /// The message itself is the row data; the adapter and its handlers cast item.pData
            /// back to reach it.
            /// </summary>
            public CMessage pMessage { get; set; }

            public CMessageListView(CMessage Message)
            {
                pMessage = Message;
            }
        }
        #endregion
    }
}
