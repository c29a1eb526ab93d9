using System;
using System.IO;
using System.Linq;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using ComLib;
using ComLib.Db;
using Fennenix.Mobil.BaseLib;
using GEOTrackingModule;
using GUILayer;
using Xunit;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace MobileTrack.Tests
{
    static class AndroidLogOn
    {
        // The Android log stand-in writes to standard error only if ANDROID_LOG is set when it
        // first runs: set it before any test, so that what XLog writes can be read back.
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init() { System.Environment.SetEnvironmentVariable("ANDROID_LOG", "1"); }
    }

    [Collection("database")]
    public class LoggingAndGeoTests : IDisposable
    {
        public LoggingAndGeoTests()
        {
            CSQL.CreateConnection("test_" + Guid.NewGuid().ToString("N") + ".db");
        }

        public void Dispose()
        {
            XLog.InitLog(0);
            XLog.InitDebugLog(0);
            CSQL.EmptyDB();
        }

        static string Logged(Action log)
        {
            var saved = Console.Error;
            var captured = new StringWriter();
            Console.SetError(captured);
            try { log(); }
            finally { Console.SetError(saved); }
            return captured.ToString();
        }

        [Fact]
        public void LogWritesOnlyTheLevelsInTheMaskOfInitLog()
        {
            new XLog();
            XLog.InitLog((int)(XLog.ELogLevel.Exception | XLog.ELogLevel.Error | XLog.ELogLevel.Warning));
            string output = Logged(() =>
            {
                XLog.Log(XLog.ELogLevel.Error, "geo-error {0}", 1);
                XLog.Log(XLog.ELogLevel.Info1, "geo-info {0}", 2);
            });
            Assert.Contains("geo-error 1", output);
            Assert.DoesNotContain("geo-info", output);
        }

        [Fact]
        public void DebugLogWritesOnlyTheConfiguredLevelOrEveryLevelWithAll()
        {
            new XLog();
            XLog.InitDebugLog((int)XLog.EDebugLogLevel.Warning);
            string only = Logged(() =>
            {
                XLog.DebugLog(XLog.EDebugLogLevel.Warning, "geo-dbg-warning");
                XLog.DebugLog(XLog.EDebugLogLevel.Error, "geo-dbg-error");
            });
            Assert.Contains("geo-dbg-warning", only);
            Assert.DoesNotContain("geo-dbg-error", only);

            XLog.InitDebugLog((int)XLog.EDebugLogLevel.All);
            Assert.Contains("geo-dbg-all", Logged(() => XLog.DebugLog(XLog.EDebugLogLevel.Error, "geo-dbg-all")));
        }

        [Fact]
        public void XLogDBStoresTheLogAsAToDoWhenTheThresholdIsReached()
        {
            using (var db = CSQL.pDBNotUsed)
                db.CreateTable<CToDo>();
            new XLogDB(100, 300);
            for (int i = 0; i < 99; i++)
                XLog.Log(XLog.ELogLevel.Warning, "geo-db {0}", i);
            Assert.Empty(ToDos());

            XLog.Log(XLog.ELogLevel.Warning, "geo-db {0}", 99);
            var todo = Assert.Single(ToDos());
            Assert.Equal(300, todo.pi4Type);
            Assert.Contains("geo-db 0\"", todo.psAdditionalInfo);
            Assert.Contains("geo-db 99\"", todo.psAdditionalInfo);

            XLog.Log(XLog.ELogLevel.Warning, "geo-db {0}", 100);
            Assert.Single(ToDos());
        }

        static CToDo[] ToDos()
        {
            using (var db = CSQL.pDBNotUsed)
                return db.Table<CToDo>().ToArray();
        }

        class Tracker : CGeoTracking
        {
            public Tracker() : base(() => { }, () => { }, () => { }, () => { }, 1000) { }
            public void Once() { SingleWorkLoop(); }
        }

        [Fact]
        public void GeoTrackingStoresEachNewGpsFixOnceAsADriverPosition()
        {
            using (var db = CSQL.pDBNotUsed)
                db.CreateTable<CGPSToDo>();
            // The GPS icon is already green, so a good fix shows no notification (that needs the app's Activity).
            PIDevice.lastStatus = PIDevice.EGPSPower.High;
            new PIDevice().UpdateLoactionManager(LocationManager.GpsProvider,
                (LocationManager)new Android.App.Application().GetSystemService(Android.Content.Context.LocationService));
            CGeoTracking.pLastGPSTodo = null;
            var tracker = new Tracker();

            Fix("48.1", "11.5");
            tracker.Once();
            tracker.Once();
            Fix("48.2", "11.6");
            tracker.Once();
            // A move along one axis is a new position too.
            Fix("48.2", "11.7");
            tracker.Once();
            Fix("48.3", "11.7");
            tracker.Once();

            var rows = CGPSToDo.GetActiveGPSToDos();
            Assert.Equal(new[] { 48.1, 48.2, 48.2, 48.3 }, rows.Select(r => r.pdLatitude).ToArray());
            Assert.Equal(new[] { 11.5, 11.6, 11.7, 11.7 }, rows.Select(r => r.pdLongitude).ToArray());
            Assert.All(rows, r => Assert.Equal((int)CGeoTracking.eGeoType.GPS, r.pi4type));
            Assert.All(rows, r => Assert.Equal((int)CGeoTracking.EGeoTrackingType.Driver, r.pi4GeoType));
        }

        static void Fix(string latitude, string longitude)
        {
            Assert.True(DeviceFeeds.Feed("gps", latitude, longitude));
            MainThread.RunPending();
        }
    }
}
