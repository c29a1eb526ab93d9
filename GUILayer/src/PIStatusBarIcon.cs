/*
 * Shows an ongoing status bar notification for a form that the user cannot clear, and lets callers
 * change its icon and text or cancel it. Each instance takes a distinct id from a static counter
 * when it is built. Later updates and the cancel use that id to reach the same notification.
 * Tapping it sends an empty broadcast.
 */
using Android.App;
using Android.Content;
using Java.Lang;
using System;

namespace GUILayer
{
    public class PIStatusBarIcon
    {
        private Notification m_Notificator;
        private NotificationManager m_Service;
        /// <summary>
        /// Ids run 1, 2, 3 and so on, in the order instances are created.
        /// </summary>
        private int m_i4Id = m_staticIdCounter++;
        private PIForm m_parent;

        public PIStatusBarIcon(PIForm parent, string sIcon)
        {
            m_parent = parent;
            var iconId = PIResources.GetDrawableResource(sIcon);

            m_Service = (NotificationManager)parent.m_form.GetSystemService(Context.NotificationService);
            m_Notificator = new Notification(iconId, (string)null, JavaSystem.CurrentTimeMillis());                    
            PendingIntent contentIntent = PendingIntent.GetBroadcast(parent.m_form, 0, new Intent(), 0);
            m_Notificator.Flags = NotificationFlags.NoClear | NotificationFlags.OngoingEvent;            
            m_Notificator.SetLatestEventInfo(parent.m_form, null, (string)null, contentIntent);
            m_Service.Notify(m_i4Id, m_Notificator);
        }

        public void SetIconAndText(string sIcon, string sTitle, string sText)
        {
            // The update runs on the form's UI thread, and Notify with the same id replaces the
            // shown notification.
            m_parent.RunOnUiThread(() => {     
                PendingIntent contentIntent = PendingIntent.GetBroadcast(m_parent.m_form, 0, new Intent(), 0);           
                int iconId = PIResources.GetDrawableResource(sIcon);
                m_Notificator.Icon = iconId;
                m_Notificator.SetLatestEventInfo(m_parent.m_form, sTitle, sText, contentIntent);
                m_Service.Notify(m_i4Id, m_Notificator);
            });            
        }

        /// <summary>
        /// Removes the notification by id; a later SetIconAndText posts it again under the same id.
        /// </summary>
        public void RemoveIcon()
        {
            m_Service.Cancel(m_i4Id);
        }

        private static int m_staticIdCounter = 1;
    }
}
