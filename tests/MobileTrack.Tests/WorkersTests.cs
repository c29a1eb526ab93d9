using System;
using System.IO;
using System.Linq;
using ComLib.Db;
using Xunit;

namespace MobileTrack.Tests
{
    /// <summary>
    /// The background workers the app starts itself, on the launcher's phone: rows are
    /// queued in the phone's database as the app's screens queue them, the app's own workers send them.
    /// </summary>
    [Collection("launcher")]
    [TestCaseOrderer("MobileTrack.Tests.ByNameOrderer", "MobileTrack.Tests")]
    public class WorkersTests
    {
        readonly AppHarness m_app;

        public WorkersTests(AppHarness app)
        {
            m_app = app;
            m_app.LogInIfNeeded();
        }

        /// <summary>A status message as CAppDB.CreateMessage queues it.</summary>
        static CToDo QueueStatus(string orderId, DateTime created)
        {
            var todo = new CToDo
            {
                pi4Type = 791, ptCreationDate = created, psStatusCode = "100", psMTCIds = orderId, eMessageType = CToDo.EMessageType.Status, pi4Status = 1,
                psAdditionalInfo = "<Messages><Message><FinishOrderDate>x</FinishOrderDate><MsgType>0</MsgType><MsgText>workers " + orderId + "</MsgText></Message></Messages>",
            };
            using (var db = AppHarness.PhoneDb())
                db.Insert(todo);
            return todo;
        }

        static CToDo Row(CToDo todo)
        {
            using (var db = AppHarness.PhoneDb())
                return db.Get<CToDo>(todo.pi4OId);
        }

        /// <summary>Lets the phone run until the condition holds (at most the given time).</summary>
        string Received(string op)
        {
            string file = Path.Combine(m_app.Server.Data, "received", op + ".log");
            return File.Exists(file) ? File.ReadAllText(file) : "";
        }

        [Fact]
        public void A_AQueuedStatusIsSentByTheMessageWorkerAndMarkedDone()
        {
            var todo = QueueStatus("5001", DateTime.Now);
            m_app.Until(() => Row(todo).pi4Status == 6, 60, "the status was not sent");
            Assert.Contains("\t4711\t5001\t100", File.ReadAllText(Path.Combine(m_app.Server.Data, "statuses.tsv")));
        }

        [Fact]
        public void B_AFailedSendStaysQueuedAndAfter24HoursGoesOutAsFailedToDoData()
        {
            // The phone reports an id the server does not know: every send is refused (DriverNotInDatabase).
            string id = Environment.GetEnvironmentVariable("ANDROID_ID");
            Environment.SetEnvironmentVariable("ANDROID_ID", "workers-unknown");
            CToDo fresh, old;
            try
            {
                fresh = QueueStatus("5002", DateTime.Now);
                old = QueueStatus("5003", DateTime.Now.AddHours(-25));
                // One pass sends both (the fresh one first): the fresh one is queued again, the old one becomes ErrorXML.
                m_app.Until(() => Row(old).eMessageType == CToDo.EMessageType.ErrorXML, 60, "no failed send");
                Assert.Contains("5002", Received("InsertStatusFromDevice"));
                Assert.Equal(1, Row(fresh).pi4Status);
                Assert.Equal(CToDo.EMessageType.Status, Row(fresh).eMessageType);
                Assert.Equal(1, Row(old).pi4Status);
            }
            finally
            {
                Environment.SetEnvironmentVariable("ANDROID_ID", id);
            }
            m_app.Until(() => Row(fresh).pi4Status == 6 && Row(old).pi4Status == 6, 60, "the queued rows were not sent later");
            Assert.Contains("workers 5003", Received("SendFailedToDoData"));
        }

        [Fact]
        public void C_AStoredPositionIsUploadedByTheGeoTrackingWorker()
        {
            var point = new CGPSToDo { pdLatitude = 48.137, pdLongitude = 11.575, pi4GeoAccuracy = 5, pi4GeoType = 0, pi4type = 1, pi4Status = 1, dtCreationDate = DateTime.Now };
            using (var db = AppHarness.PhoneDb())
                db.Insert(point);
            m_app.Until(() => { using (var db = AppHarness.PhoneDb()) return db.Get<CGPSToDo>(point.pi4OId).pi4Status == 6; }, 60, "the position was not sent");
            Assert.Contains("48.137", File.ReadAllText(Path.Combine(m_app.Server.Data, "gps.tsv")));
        }

        [Fact]
        public void D_AQueuedGateRecordIsSentByTheDivisWorker()
        {
            DatabaseLib.CDivisTodo divis;
            m_app.WaitForImport("10003");
            using (var db = AppHarness.PhoneDb())
            {
                divis = new DatabaseLib.CDivisTodo { pi4TransportOrderId = db.Table<DatabaseLib.CTransportOrder>().First().pi4OId, pi4Type = 791, pi4Status = 1, psAdditionalInfo = "<Divis>workers</Divis>" };
                db.Insert(divis);
            }
            m_app.Until(() => { using (var db = AppHarness.PhoneDb()) return db.Get<DatabaseLib.CDivisTodo>(divis.pi4OId).pi4Status == 6; }, 60, "the gate record was not sent");
            Assert.Contains("<Divis>workers</Divis>", Received("SendDivisXMLMTC"));
        }

        [Fact]
        public void E_TheNetworkWorkerShowsTheServerOnlineAndTheLogsAreUploaded()
        {
            Assert.Contains("Network: Online", m_app.WaitFor("Network: Online", 30));
            var logs = Directory.GetFiles(Path.Combine(m_app.Server.Data, "received", "logs")).Select(File.ReadAllText).ToList();
            Assert.Contains(logs, l => l.Contains("MOBILE TRACK"));
            Assert.Contains(logs, l => l.Contains("Worker Threads logger"));
        }
    }
}
