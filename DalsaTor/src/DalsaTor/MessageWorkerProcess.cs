using SQLite;
using System.Xml;
using System;
using System.Collections.Generic;
using System.Linq;
using DatabaseLib;
using GUILayer;
using DalsaTor.NonGUI;
using Fennenix.Mobil.BaseLib;
using ComLib.Db;
using DalsaTor;

namespace DalsaTor
{
    /// <summary>
    /// Each database call is wrapped in its own CSQL.LockDb() block, and none of the PIDevice send
    /// calls sit inside such a block, so the lock is never held while a send is running.
    /// </summary>
    public class MessageWorkerProcess : CBackgroundMessageWorkerThread
    {
        public const int IMPORT_XML = 133;
        public const int EXPORT_XML = 791;

        /// <summary>
        /// Tells pOnDataImported subscribers which kind of local data changed; this worker only
        /// ever raises it with Orders.
        /// </summary>
        public class NewDataEventArgs : EventArgs
        {
            public enum EDataType
            {
                Messages,
                Orders,
                Status
            }
            public EDataType peDataType { get; set; }
            public NewDataEventArgs(EDataType eDataType)
            {
                peDataType = eDataType;
            }
        }

        public MessageWorkerProcess()
        {
            // Both intervals are 10 * 1000 = 10000, so passes are spaced the same whether or not
            // there was activity; the unit is whatever the base class uses.
            pi4Sleep = 10 * 1000;
            pi4SleepByActivity = 10 * 1000;
        }

        protected override bool SingleWorkLoop()
        {
            // Holds a non-Ok device result so the failure handling can choose a status; it is
            // declared once for the whole pass and is only written when a send does not return Ok.
            PIDevice.EResultCodes eReturnCodeTmp = PIDevice.EResultCodes.None;
            List<CToDo> aActiveToDos = null;
            // A failed query is treated as having nothing to send; the next pass tries again.
            try
            {
                aActiveToDos = CToDo.GetActiveToDos(EXPORT_XML);
            }
            catch (Exception)
            {
            }
            if (aActiveToDos != null)
            {
                bool bNewTransportOrder = false;                //Wenn neue Orders erstellt wurden

                foreach (var ToDo in aActiveToDos)
                {
                    // The status 2 write happens before any send. Every later path in the try or
                    // the catch writes another status, so a row is left at 2 only if one of those
                    // later writes does not happen.
                    ToDo.pi4Status = 2;
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.debug, "Set Todo status to 2 (ready to send)"));
                    using (CSQL.LockDb())
                    {
                        CSQL.pDBLocked.Update(ToDo);
                    }

                    try
                    {
                        bool lbNowSuccessed = false;
                        // ErrorXML is tested in its own if, outside the else-if chain that
                        // follows. It matches none of the types in that chain, so only
                        // SendErrorTodo runs for it.
                        if (ToDo.eMessageType == CToDo.EMessageType.ErrorXML)
                        {
                            // PatchSendDate parses the payload as XML, so a payload that is not
                            // XML throws and ends up in the catch below.
                            var eResult = PIDevice.GetReturnCode(PIDevice.SendErrorTodo(PatchSendDate(ToDo.psAdditionalInfo)));

                            if (eResult == PIDevice.EResultCodes.Ok)
                            {
                                lbNowSuccessed = true;
                            }
                            else
                            {
                                eReturnCodeTmp = eResult;
                            }
                        }
                        if (ToDo.eMessageType == CToDo.EMessageType.ScanBeforeLoading)
                        {
                            var eResult =
                                PIDevice.GetReturnCode(PIDevice.SendScanMessageToMTC(PatchSendDate(ToDo.psAdditionalInfo),
                                    ToDo.psMTCIds, ToDo.psCoordinateLatitude, ToDo.psCoordinateLongitude,
                                    ToDo.psStatusCode, ToDo.pfAccuracy, ToDo.piProviderType));

                            if (eResult == PIDevice.EResultCodes.Ok)
                            {
                                lbNowSuccessed = true;
                            }
                            else
                            {
                                eReturnCodeTmp = eResult;
                            }
                        }
                        else if (ToDo.eMessageType == CToDo.EMessageType.AutomotiveScan)
                        {
                            // The payload goes out as stored, without PatchSendDate, so any
                            // FinishOrderDate elements keep the values they were saved with.
                            var eResult =
                                PIDevice.GetReturnCode(PIDevice.SendAutomotiveScanMessageToMTC(ToDo.psAdditionalInfo
                                    , ToDo.psMTCIds, ToDo.psCoordinateLatitude, ToDo.psCoordinateLongitude,
                                    ToDo.psStatusCode, ToDo.pfAccuracy, ToDo.piProviderType));

                            if (eResult == PIDevice.EResultCodes.Ok)
                            {
                                lbNowSuccessed = true;
                            }
                            else
                            {
                                eReturnCodeTmp = eResult;
                            }
                        }
                        else if (ToDo.eMessageType == CToDo.EMessageType.Message)
                        {
                            // Only the stored payload is sent, unpatched; none of the position or
                            // status fields are used.
                            var eResult = PIDevice.GetReturnCode(PIDevice.SendMessageToMTC(ToDo.psAdditionalInfo));

                            if (eResult == PIDevice.EResultCodes.Ok)
                            {
                                lbNowSuccessed = true;
                            }
                            else
                            {
                                eReturnCodeTmp = eResult;
                            }
                        }
                        else if (ToDo.eMessageType == CToDo.EMessageType.Status)
                        {
                            // The extra value string is converted with ToInt(0) and sent together
                            // with the date-patched payload and the position fields.
                            var eResult = PIDevice.GetReturnCode(PIDevice.SendStatusToMTC(PatchSendDate(ToDo.psAdditionalInfo),
                                ToDo.psMTCIds,
                                ToDo.psCoordinateLatitude,
                                ToDo.psCoordinateLongitude,
                                ToDo.psStatusCode,
                                ToDo.psExtraValue.ToInt(0),
                                ToDo.pfAccuracy,
                                ToDo.piProviderType));

                            if (eResult == PIDevice.EResultCodes.Ok)
                            {
                                lbNowSuccessed = true;
                            }
                            else
                            {
                                eReturnCodeTmp = eResult;
                            }
                        }
                        else if (ToDo.eMessageType == CToDo.EMessageType.Alrira)
                        {
                            // The payload is passed last and is not run through PatchSendDate.
                            var eResult = PIDevice.GetReturnCode(PIDevice.SendAlriraStatusToMTC(ToDo.psMTCIds,
                                ToDo.psCoordinateLatitude,
                                ToDo.psCoordinateLongitude,
                                ToDo.psStatusCode,
                                ToDo.pfAccuracy,
                                ToDo.piProviderType, ToDo.psAdditionalInfo));

                            if (eResult == PIDevice.EResultCodes.Ok)
                            {
                                lbNowSuccessed = true;
                            }
                            else
                            {
                                eReturnCodeTmp = eResult;
                            }
                        }
                        else if (ToDo.eMessageType == CToDo.EMessageType.LoadingScanIndirect)
                        {
                            // Sends the payload, the status code and the MTC ids; the unloading
                            // variant below sends the same fields without the status code.
                            var eResult = PIDevice.GetReturnCode(PIDevice.SendLoadingScanMessageToMTC(ToDo.psAdditionalInfo, ToDo.psStatusCode, ToDo.psMTCIds));

                            if (eResult == PIDevice.EResultCodes.Ok)
                            {
                                lbNowSuccessed = true;
                            }
                            else
                            {
                                eReturnCodeTmp = eResult;
                            }
                        }
                        else if (ToDo.eMessageType == CToDo.EMessageType.UnloadingScanIndirect)
                        {
                            var eResult = PIDevice.GetReturnCode(PIDevice.SendUnloadingScanMessageToMTC(ToDo.psAdditionalInfo, ToDo.psMTCIds));

                            if (eResult == PIDevice.EResultCodes.Ok)
                            {
                                lbNowSuccessed = true;
                            }
                            else
                            {
                                eReturnCodeTmp = eResult;
                            }
                        }

                        if (lbNowSuccessed)
                        {
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.debug, "Set Todo status to 6(send successfully)"));
                            ToDo.pi4Status = 6;
                            using (CSQL.LockDb())
                            {
                                CSQL.pDBLocked.Update(ToDo);
                            }
                            List<CReference> aRefs = null;
                            using (CSQL.LockDb())
                            {
                                aRefs = CSQL.pDBLocked.Table<CReference>().Where(Ref => Ref.pi4ToDoId == ToDo.pi4OId).ToList();
                            }

                            if (aRefs != null)
                            {
                                foreach (var aRef in aRefs)
                                {
                                    if (aRef.pOrder != null)
                                    {
                                        // An order that is not ready to send keeps its record
                                        // state but still sets the reload flag.
                                        if (aRef.pOrder.pbReadyToSent)
                                        {
                                            // A direct load has a twin order; only the second of
                                            // the two to finish moves both to
                                            // DirectLoadDoneComplete, while the first only gets
                                            // DirectLoadDone.
                                            if (aRef.pOrder.pTransportOrderType == CTransportOrder.ETransportOrderType.DirectLoad)
                                            {
                                                COrder twinOrder = aRef.pOrder.pTwinOrder;
                                                if (twinOrder.peRecordState == COrder.ERecordState.DirectLoadDone)
                                                {
                                                    aRef.pOrder.peRecordState = COrder.ERecordState.DirectLoadDoneComplete;
                                                    twinOrder.peRecordState = COrder.ERecordState.DirectLoadDoneComplete;
                                                    using (CSQL.LockDb())
                                                    {
                                                        // Only the twin is written inside this block; the
                                                        // current order is written in the shared update
                                                        // below, along with the Done and DirectLoadDone
                                                        // cases.
                                                        CSQL.pDBLocked.Update(twinOrder);
                                                    }
                                                }
                                                else
                                                    aRef.pOrder.peRecordState = COrder.ERecordState.DirectLoadDone;
                                            }
                                            else
                                                aRef.pOrder.peRecordState = COrder.ERecordState.Done;
                                            using (CSQL.LockDb())
                                            {
                                                CSQL.pDBLocked.Update(aRef.pOrder);
                                            }
                                        }
                                        // Set for every linked order, even one not ready to send,
                                        // so listeners reload orders whenever any order is linked.
                                        bNewTransportOrder = true;
                                    }
                                    if (aRef.pMessage != null)
                                    {
                                        // A linked message is set to Done with no ready-to-send
                                        // check, and it also sets the reload flag.
                                        aRef.pMessage.peRecordState = COrder.ERecordState.Done;
                                        using (CSQL.LockDb())
                                        {
                                            CSQL.pDBLocked.Update(aRef.pMessage);
                                        }
                                        bNewTransportOrder = true;
                                    }
                                }
                            }

                            //Löschen der Aufträge nach dem Senden
                            var settings = CDriver.GetCurrentDriver().pGeneralSettings;
                            // Deletion runs only when the driver setting is exactly "1"; it
                            // applies to every linked order, including ones not marked ready to
                            // send.
                            if (settings.pdxlMultiSetting.ContainsKey("AutoDelFinishShipment") && settings.pdxlMultiSetting.TryGetValue("AutoDelFinishShipment") == "1")
                            {
                                if (aRefs != null)
                                {
                                    foreach (CReference aRef in aRefs)
                                    {
                                        if (aRef.pOrder != null)
                                        {
                                            Logging.AddMessage(new LogMessage(Logging.LogLevel.debug, "Delete order with oid " + aRef.pOrder.pi4OIdServer));
                                            // Links are removed before the order row itself is
                                            // deleted.
                                            aRef.pOrder.DeleteOrderLinks();
                                            using (CSQL.LockDb())
                                            {
                                                CSQL.pDBLocked.Delete(aRef.pOrder);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (ToDo.eMessageType != CToDo.EMessageType.ErrorXML)
                            {
                                Logging.AddMessage(new LogMessage(Logging.LogLevel.error,
                                    "Todo send is failed"));
                                Logging.AddMessage(new LogMessage(Logging.LogLevel.error,
                                    "ResultCode =" + lbNowSuccessed));
                                if(ToDo.ptCreationDate != null && (DateTime.Now - ToDo.ptCreationDate).TotalHours > 24)
                                {
                                    Logging.AddMessage(new LogMessage(Logging.LogLevel.error,
                                        "Send Todo to server"));
                                    Logging.AddMessage(new LogMessage(Logging.LogLevel.debug, "Set Todo status to 1 again and change message type"));
                                    ToDo.pi4Status = 1;
                                    ToDo.eMessageType = CToDo.EMessageType.ErrorXML;
                                    using (CSQL.LockDb())
                                    {
                                        CSQL.pDBLocked.Update(ToDo);
                                    }
                                }
                                else
                                {
                                    if (eReturnCodeTmp == PIDevice.EResultCodes.DateExpired ||
                                        eReturnCodeTmp == PIDevice.EResultCodes.Value_exceeds_possible_range)
                                    {
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.error,
                                            "Error Code =" +
                                            eReturnCodeTmp.ToString()));
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.error, "Error OIDs =" + ToDo.psMTCIds));
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.error, "Set Todo status to 99"));
                                        ToDo.pi4Status = 99;
                                        using (CSQL.LockDb())
                                        {
                                            CSQL.pDBLocked.Update(ToDo);
                                        }
                                    }
                                    else if(eReturnCodeTmp == PIDevice.EResultCodes.AnotherDriverHasAlreadyDoneThisOrder)
                                    {
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.error,
                                            "Error Code =" +
                                            eReturnCodeTmp.ToString()));
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.error, "Error OIDs =" + ToDo.psMTCIds));
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.error, "Set Todo status to 77"));
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.error, "AnotherDriverHasAlreadyDoneThisOrder"));
                                        ToDo.pi4Status = 77;
                                        using (CSQL.LockDb())
                                        {
                                            CSQL.pDBLocked.Update(ToDo);
                                        }
                                    }
                                    else
                                    {
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.debug, "Set Todo status to 1 again"));
                                        ToDo.pi4Status = 1;
                                        using (CSQL.LockDb())
                                        {
                                            CSQL.pDBLocked.Update(ToDo);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Status 55 is set once the try count passes 5, which allows six
                                // failed attempts counted from zero.
                                if (ToDo.pi4TryCount > 5)
                                {
                                    Logging.AddMessage(new LogMessage(Logging.LogLevel.debug, "Try Count reached"));
                                    Logging.AddMessage(new LogMessage(Logging.LogLevel.debug, "Set Todo status to 55 again"));
                                    ToDo.pi4Status = 55;
                                    using (CSQL.LockDb())
                                    {
                                        CSQL.pDBLocked.Update(ToDo);
                                    }
                                }
                                else
                                {
                                    ToDo.pi4TryCount++;
                                    Logging.AddMessage(new LogMessage(Logging.LogLevel.debug, string.Format("Set Todo status to 1 again(Try={0})", ToDo.pi4TryCount)));
                                    ToDo.pi4Status = 1;
                                    using (CSQL.LockDb())
                                    {
                                        CSQL.pDBLocked.Update(ToDo);
                                    }
                                }
                            }
                        }
                        // The event is raised only when some linked order or message was touched
                        // after a success; the null check skips it when nobody has subscribed.
                        if (bNewTransportOrder && pOnDataImported != null)
                        {
                            pOnDataImported(this, new NewDataEventArgs(NewDataEventArgs.EDataType.Orders));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.fatal, "Exception Message worker: " + ex.StackTrace));
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.error,
                            "Todo send is failed"));
                        if (eReturnCodeTmp == PIDevice.EResultCodes.DateExpired ||
                            eReturnCodeTmp == PIDevice.EResultCodes.Value_exceeds_possible_range)
                        {
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.error, "Error OIDs =" + ToDo.psMTCIds));
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.error, "Set Todo status to 99"));
                            ToDo.pi4Status = 99;
                        }
                        else if (eReturnCodeTmp == PIDevice.EResultCodes.AnotherDriverHasAlreadyDoneThisOrder)
                        {
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.error, "Error OIDs =" + ToDo.psMTCIds));
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.error, "Set Todo status to 77"));
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.error, "AnotherDriverHasAlreadyDoneThisOrder"));
                            ToDo.pi4Status = 77;
                        }
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.debug, "Set Todo status to 1 again"));
                        ToDo.pi4Status = 1;
                        using (CSQL.LockDb())
                        {
                            CSQL.pDBLocked.Update(ToDo);
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Parses the payload as XML, so null or non-XML input throws. Every FinishOrderDate
        /// element at any depth gets the current local time formatted by CAppDB.FormatAsTNDate. The
        /// XPath has no prefix, so it matches only elements in no namespace. A document without
        /// such elements comes back re-serialized but with the same content.
        /// </summary>
        private string PatchSendDate(string p)
        {
            var doc = new XmlDocument();
            doc.LoadXml(p);
            foreach (XmlNode aNode in doc.SelectNodes("//FinishOrderDate"))
            {
                aNode.InnerText = CAppDB.FormatAsTNDate(DateTime.Now);
            }
            return doc.InnerXml;
        }

        /// <summary>
        /// Raised from inside SingleWorkLoop, so handlers run on whatever thread runs that loop.
        /// The worker itself is passed as the sender.
        /// </summary>
        public event Action<object, NewDataEventArgs> pOnDataImported;
    }
}
