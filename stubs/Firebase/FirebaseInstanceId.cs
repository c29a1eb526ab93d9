// Stand-in for Firebase Cloud Messaging's instance id (Xamarin.Firebase.Iid): it hands out a
// registration token for this installation; no Google service is reached.
using System;
using Android.App;

namespace Firebase.Iid
{
    public class FirebaseInstanceId : Java.Lang.Object
    {
        static readonly FirebaseInstanceId s_instance = new FirebaseInstanceId();
        readonly object m_lock = new object();
        string m_token;

        public static FirebaseInstanceId Instance { get { return s_instance; } }

        /// <summary>The current token, or null until one has been asked for.</summary>
        public string Token { get { lock (m_lock) return m_token; } }

        public string GetToken(string authorizedEntity, string scope)
        {
            lock (m_lock)
            {
                if (m_token == null)
                    m_token = scope + ":" + authorizedEntity + ":" + Guid.NewGuid().ToString("N");
                return m_token;
            }
        }

        public void DeleteInstanceId()
        {
            lock (m_lock) m_token = null;
        }
    }

    public class FirebaseInstanceIdService : Service
    {
        public virtual void OnTokenRefresh() { }
    }
}
