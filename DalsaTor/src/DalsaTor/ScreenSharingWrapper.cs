/*
 * Wraps a screen-sharing session from the Fenneto screensharing SDK behind one shared instance.
 * startTeamViewerSession builds a session configuration and, on the UI thread, asks
 * TVSessionFactory for a session with a creation callback. On success that callback attaches a
 * session callback, starts the session with the stored configuration and marks it running; the
 * session callback marks it stopped when the session ends. Each change of running state is passed
 * to the optional RunningStateListener.
 */
using Android.App;
using Android.Content;
using Com.Fenneto.Sdk.Screensharing.Api;

namespace DalsaTor
{
    public class ScreenSharingWrapper
    {
        /**** MobileTrack Sharing ****/
        private static string SDK_TOKEN = "YOUR_SDK_TOKEN";
        private static string CONFIGURATION_ID = "YOUR_CONFIGURATION_ID";

        /// <summary>
        /// Holds the configuration from startTeamViewerSession so it can be passed to Start once
        /// the session object exists.
        /// </summary>
        private class PSessionCreationCallback : Java.Lang.Object, ITVSessionCreationCallback
        {
            private ScreenSharingWrapper m_wrapper;
            private TVSessionConfiguration m_configuration;

            public PSessionCreationCallback(ScreenSharingWrapper wrapper, TVSessionConfiguration configuration)
            {
                m_configuration = configuration;
                m_wrapper = wrapper;
            }

            /// <summary>
            /// A failed creation leaves the running state unchanged and no listener is called.
            /// </summary>
            public void OnTVSessionCreationFailed(TVCreationError p0)
            {
            }

            /// <summary>
            /// The session callback is attached before Start so that an end of the session is
            /// reported through it.
            /// </summary>
            public void OnTVSessionCreationSuccess(ITVSession p0)
            {
                p0.SetTVSessionCallback(new PTVSessionCallback(m_wrapper));
                p0.Start(m_configuration);
                m_wrapper.setSessionRunning(true);
            }
        }

        private class PTVSessionCallback : Java.Lang.Object, ITVSessionCallback
        {
            private ScreenSharingWrapper m_wrapper;

            public PTVSessionCallback(ScreenSharingWrapper wrapper)
            {
                m_wrapper = wrapper;
            }

            public void OnTVSessionEnd()
            {
                m_wrapper.setSessionRunning(false);
            }

            /// <summary>
            /// Session errors do not change the running state; only OnTVSessionEnd sets it to
            /// false.
            /// </summary>
            public void OnTVSessionError(TVSessionError p0)
            {
            }
        }

        private static TVSessionConfiguration createConfiguration(string serviceCaseName, string serviceCaseDescription)
        {
            // CONFIGURATION_ID is wrapped in a TVConfigurationID, and the case name and
            // description become part of the session configuration.
            return new TVSessionConfiguration.Builder(new TVConfigurationID(CONFIGURATION_ID))
                    .SetServiceCaseName(serviceCaseName)
                    .SetServiceCaseDescription(serviceCaseDescription)
                    .Build();
        }

        public void setRunningStateListener(RunningStateListener listener)
        {
            // Only one listener is kept, and a later call replaces it; passing null stops
            // notifications.
            mRunningStateListener = listener;
        }

        private RunningStateListener mRunningStateListener;
        private bool mIsSessionRunning;

        public interface RunningStateListener
        {
            void onRunningStateChange(bool isRunning);
        }

        public static ScreenSharingWrapper getInstance()
        {
            return sInstance;
        }

        private ScreenSharingWrapper()
        {
            
        }

        /// <summary>
        /// Created by the static field initializer through the private constructor, so getInstance
        /// returns this one object each time.
        /// </summary>
        private static ScreenSharingWrapper sInstance = new ScreenSharingWrapper();

        private void setSessionRunning(bool isRunning)
        {
            mIsSessionRunning = isRunning;

            // The field is copied into a local so that the null check and the call use the same
            // listener even if it is replaced meanwhile.
            RunningStateListener listener = mRunningStateListener;
            if (listener != null)
            {
                listener.onRunningStateChange(isRunning);
            }
        }


        public void startTeamViewerSession(Activity activity)
        {
			var resource = activity.Resources;
            string serviceCaseName = "MobileTrack";
            string serviceCaseDescription = "MobileTrack Teamviewer";

            // The session is created on the UI thread, so the try runs there as well.
            activity.RunOnUiThread(() =>
            {
                try
                {
                    TVSessionConfiguration configuration = createConfiguration(serviceCaseName, serviceCaseDescription);
                    // The creation callback receives this wrapper so that its session callbacks
                    // can report running state back to it.
                    TVSessionFactory.CreateTVSession(activity, SDK_TOKEN, new PSessionCreationCallback(this, configuration));
                }
                catch (Java.Lang.IllegalArgumentException)
                {
                    // Check SDK_TOKEN
                }
                catch (Java.Lang.IllegalStateException)
                {
                    // Check SDK_TOKEN
                }
            });
        }

    }
}
