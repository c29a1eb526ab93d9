using System;
using System.IO;
using ComLib.Db;
using Fennenix.Mobil.BaseLib;
using Xunit;

namespace MobileTrack.Tests
{
    [Collection("database")]
    public class CSQLTests : IDisposable
    {
        public CSQLTests()
        {
            CSQL.CreateConnection("test_" + Guid.NewGuid().ToString("N") + ".db");
        }

        public void Dispose()
        {
            CSQL.EmptyDB();
        }

        [Fact]
        public void NestedLocksShareOneConnectionClosedAtTheLastDispose()
        {
            var outer = CSQL.LockDb();
            var connection = CSQL.pDBLocked;
            Assert.NotNull(connection);
            using (CSQL.LockDb())
                Assert.Same(connection, CSQL.pDBLocked);
            Assert.Same(connection, CSQL.pDBLocked);
            outer.Dispose();
            Assert.Null(CSQL.pDBLocked);
        }

        [Fact]
        public void ActiveToDosAreTheOpenOrSendingRowsOfTheType()
        {
            using (var db = CSQL.pDBNotUsed)
            {
                db.CreateTable<CToDo>();
                db.Insert(new CToDo { pi4Type = 791, pi4Status = 1, psMTCIds = "open" });
                db.Insert(new CToDo { pi4Type = 791, pi4Status = 2, psMTCIds = "sending" });
                db.Insert(new CToDo { pi4Type = 791, pi4Status = 3, psMTCIds = "done" });
                db.Insert(new CToDo { pi4Type = 792, pi4Status = 1, psMTCIds = "other type" });
            }
            var active = CToDo.GetActiveToDos(791);
            Assert.Equal(new[] { "open", "sending" }, active.ConvertAll(t => t.psMTCIds).ToArray());
        }
    }
}
