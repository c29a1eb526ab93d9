/*
 * Polls a message service and stores incoming messages in the local database on the worker thread
 * supplied by CBackgroundPushMessageWorkerThread. SingleWorkLoop checks that the CMessage table
 * exists, fetches the message XML, and passes it to ImportMessagesXML. That method turns each
 * Message node into a CMessage, inserts them all under the database lock, and returns their MsgId
 * values. Those values are sent back through UpdateMessageTodoStatus, and then pOnDataImported is
 * raised so a form can refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Fennenix.Mobil.BaseLib;
using DatabaseLib;
using System.Xml;

namespace DalsaTor
{
    public class PushMessageWorkerProcess : CBackgroundPushMessageWorkerThread
    {
        public const int IMPORT_XML = 133;
        public const int EXPORT_XML = 791;

        public PushMessageWorkerProcess()
        {
            pi4Sleep = 10000;
            pi4SleepByActivity = 10000;
        }

        public class NewDataEventArgs : EventArgs
        {
            public enum EDataType { Messages, Orders, Status };
            public EDataType peDataType { get; set; }

            public NewDataEventArgs(EDataType eDataType)
            {
                this.peDataType = eDataType;
            }
        }

        public event Action<object, NewDataEventArgs> pOnDataImported;

        /// <summary>
        /// Performs one polling pass for the base worker loop. Returning true ends the worker
        /// thread, and returning false lets the loop call this again. Any exception is logged with
        /// its stack trace and yields false, so a failed fetch or parse is simply retried on the
        /// next pass.
        /// </summary>
        protected override bool SingleWorkLoop()
        {
            try
            {
                bool bImportedxml = false;

                int number_of_sql_tables = 0;
                // The table check runs under the database lock, which is released again before the
                // service call and the XML parsing.
                using (CSQL.LockDb())
                {
                    var checkTable = CSQL.pDBLocked.GetTableInfo("CMessage");
                    number_of_sql_tables = checkTable.ToList().Count;
                }

                // Import is skipped entirely while GetTableInfo returns no rows for CMessage.
                if (number_of_sql_tables > 0)
                {
                    // The flag stays set from the fetch until the insert and the status update
                    // finish. The finally block clears it even when one of those steps throws.
                    Application.pbIsDatabaseActualInserting = true;
                    try
                    {

                    string sMessages = "";
                    sMessages = GUILayer.PIDevice.GetMessagesFromService(true);

                    List<string> str = ImportMessagesXML(sMessages);

                    if (str != null)
                    {
                        GUILayer.PIDevice.UpdateMessageTodoStatus(str);
                        bImportedxml = true;
                    }

                    }
                    finally
                    {
                        Application.pbIsDatabaseActualInserting = false;
                    }
                }

                // An empty message list still counts as imported, so the event fires. With no
                // subscriber, the method falls through to false and polling continues.
                if (bImportedxml)
                {
                    // Event Auslösen damit die Form eine Aktualisierung durchführt
                    if (pOnDataImported != null)
                    {
                        pOnDataImported(this, new NewDataEventArgs(PushMessageWorkerProcess.NewDataEventArgs.EDataType.Messages));
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.Error, "Exception Push Message worker: " + ex.StackTrace));
            }
            return false;
        }

        private List<string> ImportMessagesXML(string resultXML)
        {
            Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.Trace, String.Format("Import messages xml")));

            // MsgId values are collected in the same order as the messages built below. A Message
            // node without a MsgId attribute throws, and then nothing from that batch is inserted,
            // because insertion happens only after the loop.
            List<string> str = new List<string>();

            XmlDocument xmlDocMessageList = new XmlDocument();

            xmlDocMessageList.LoadXml(resultXML);

            List<CMessage> messages = new List<CMessage>();

            foreach (XmlNode xmlNodeMessage in xmlDocMessageList.SelectNodes("/Messages/Message"))
            {
                var message = new CMessage();
                message.peMessageType = EMessageType.Incomming;
                message.peRecordState = COrder.ERecordState.Accept;
                message.peMessageBadgeState = EMessageBadgeState.New;
                message.psMsgText = xmlNodeMessage.GetTextSafe("MsgText");
                // The creation time is the local import time, not a value read from the XML.
                message.pxtCreationDate = DateTime.Now;
                message.psTNRecipient = xmlNodeMessage.GetTextSafe("TNRecipient");
                message.psTNSender = xmlNodeMessage.GetTextSafe("TNSender");
                
                messages.Add(message);
                str.Add(xmlNodeMessage.Attributes["MsgId"].Value);
            }

            using (CSQL.LockDb())
            {
                CSQL.pDBLocked.InsertAll(messages, true);
                Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.Trace, String.Format("DB Insert messages")));
            }
            
            return str;
        }


        public static string GetRes(string res)
        {
            GUILayer.PIResourceStrings rs = new GUILayer.PIResourceStrings();
            String str = rs.GetStringResource(res);
            return str;
        }

    }
}
