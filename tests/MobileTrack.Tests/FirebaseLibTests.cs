using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using FirebaseLib;
using Firebase.Messaging;
using Xunit;

namespace MobileTrack.Tests
{
    public class FirebaseLibTests
    {
        [Fact]
        public void ConstructionIsRefusedForAnotherAppId()
        {
            Assert.Throws<Exception>(() => new ELFirebase(new Intent(), "1:123:android:abc"));
            new ELFirebase(new Intent(), "YOUR_FIREBASE_APP_ID");
        }

        [Fact]
        public void RegistrationHandsTheTokenToTheCallback()
        {
            var done = new System.Threading.ManualResetEventSlim();
            string token = null;
            new ELFirebase(new Intent(), "YOUR_FIREBASE_APP_ID").GetInstanceRegistrationToken("hash",
                (hash, t, oldLogin, relNo) => { token = t; done.Set(); }, true, "4711", "sender");
            Assert.True(done.Wait(5000));
            Assert.False(string.IsNullOrEmpty(token));
        }

        [Fact]
        public void PushesAreRoutedByTagAndOthersNotified()
        {
            int orders = 0;
            ELFirebase.GetOrderAction = () => orders++;
            int before = NotificationManager.Shown.Count;

            FirebaseMessagingService.Deliver(typeof(ELFirebaseMessageService),
                new Dictionary<string, string> { { "tag", "1" }, { "body", "new order" } });
            Assert.Equal(1, orders);

            FirebaseMessagingService.Deliver(typeof(ELFirebaseMessageService),
                new Dictionary<string, string> { { "tag", "16" }, { "body", "x|minutes=5" } });
            FirebaseMessagingService.Deliver(typeof(ELFirebaseMessageService),
                new Dictionary<string, string> { { "body", "hello driver" } });

            // Tag 1 is routed and then also shown; device state info (16) is not shown.
            var shown = NotificationManager.Shown.GetRange(before, NotificationManager.Shown.Count - before);
            Assert.Equal(new[] { "new order", "hello driver" }, shown.ConvertAll(n => n.Value.Text).ToArray());
        }
    }
}
