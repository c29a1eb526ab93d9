/*
 * Polls the database for active Divis to-do records of the EXPORT_XML kind and sends each record's
 * additional info to the server for its transport order. Each status change is written to the
 * database under CSQL.LockDb. While a record is handled, Application.pbDivisWorkerProcessIsActive
 * is raised for the activity display, and the finally block lowers it again. Outcomes are kept on
 * each record as status and error text, and a shared try counter tracks exceptions.
 */
using System;
using System.Linq;
using System.Threading;
using Fennenix.Mobil.BaseLib;
using DatabaseLib;
using SQLite;
using ThreadInterface;
using GUILayer;

namespace DalsaTor.NonGUI
{
    /// <summary>
    /// Background worker that sends pending Divis data to the server.
    /// </summary>
    public class DivisWorkerProcess : CBackgroundDivisWorkerProcessThread
    {

        public const int IMPORT_XML = 133;
        public const int EXPORT_XML = 791;

        public DivisWorkerProcess() : base()
        {
            pi4Sleep = 10000;
            pi4SleepByActivity = 10000;
            TryCount = 0;
        }


        /// <summary>
        /// Runs one pass over the active records and returns false on every path, whatever pbStop
        /// becomes.
        /// </summary>
        protected override bool SingleWorkLoop()
        {
            bool pbStop = false;

            // The name is set on the first pass only, because later passes on the same thread find
            // it already assigned.
            if (Thread.CurrentThread.Name == null)
                Thread.CurrentThread.Name = "DivisBackgroundWorker";

            System.Collections.Generic.List<CDivisTodo> oTodo = null;
            // If the query throws, oTodo stays null and the pass ends without touching any record.
            try {
                oTodo = CDivisTodo.GetActiveDivisToDos(EXPORT_XML);
            }
            catch { };
            
            if (oTodo != null)
            { 
                 // Generated List from DB can be an empty list, too. 
                foreach (CDivisTodo divisToDo in oTodo)
                {
                    // for Master-Detail setting to show actual activity
                    Application.pbDivisWorkerProcessIsActive = true;
                    // Status 2 is stored outside the try, before the server call is made.
                    divisToDo.pi4Status = 2;
                    using (CSQL.LockDb())
                    {
                        CSQL.pDBLocked.Update(divisToDo);
                    } // end using

                    try
                    {
                        // Only an Ok result code leads to status 6. Any other code sets the record
                        // back to status 1.
                        PIDevice.EResultCodes piResult = PIDevice.GetReturnCode(PIDevice.SendDivisDataToMTC(divisToDo.psAdditionalInfo, divisToDo.pTransportOrder.pi4ServerOId));
                        
                        if (piResult == PIDevice.EResultCodes.Ok)
                        {
                            divisToDo.pi4Status = 6;
                            using (CSQL.LockDb())
                            {
                                CSQL.pDBLocked.Update(divisToDo);
                            } // end using
                        }
                        else
                        {
                            divisToDo.pi4Status = 1;
                            using (CSQL.LockDb())
                            {
                                CSQL.pDBLocked.Update(divisToDo);
                            } // end using
                        }

                        // The counter resets only after a send that did not throw and only while
                        // no exception has occurred in this pass, because the catch sets pbStop.
                        if (!pbStop)
                        {
                            divisTryCount = 0;
                        }

                    }

                    catch (Exception ex)
                    {
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception DivisBackgroundWorker:" + ex.StackTrace));

                        divisToDo.psErrorText = ex.Message;
                        divisToDo.pi4Status = 1;
                        using (CSQL.LockDb())
                        {
                            CSQL.pDBLocked.Update(divisToDo);
                        } // end using

                        // The counter rises by one per exception up to 6 and then stays there.
                        // Both branches set pbStop, so later successes in the same pass no longer
                        // reset it.
                        if (divisTryCount > 5)
                        {
                            pbStop = true;
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception DivisBackgroundWorker: " + ex.StackTrace));

                        }
                        else
                        {
                            divisTryCount++;
                            pbStop = true;
                        }
                        // The finally block still lowers the activity flag before the next record
                        // is taken.
                        continue;
                    } // end try
                    finally
                    {
                        // for Master-Detail setting to show actual activity
                        Application.pbDivisWorkerProcessIsActive = false;
                    } // end finally
                }
            }

            return false;
        }
    }
}
