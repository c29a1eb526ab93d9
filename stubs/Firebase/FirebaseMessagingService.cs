// Stand-in for Firebase Cloud Messaging (Xamarin.Firebase.Messaging): a push is handed to the
// app's messaging service by Deliver (the launcher's `push`).
using System;
using System.Collections.Generic;
using Android.App;

namespace Firebase.Messaging
{
    public class RemoteMessage : Java.Lang.Object
    {
        public RemoteMessage(IDictionary<string, string> data) { Data = data; }
        public IDictionary<string, string> Data { get; private set; }
    }

    public class FirebaseMessagingService : Service
    {
        public virtual void OnMessageReceived(RemoteMessage message) { }

        /// <summary>Creates the app's messaging service of the given class and hands it the push.</summary>
        public static void Deliver(Type serviceType, IDictionary<string, string> data)
        {
            var service = (FirebaseMessagingService)Activator.CreateInstance(serviceType);
            service.OnCreate();
            service.OnMessageReceived(new RemoteMessage(data));
        }
    }
}
