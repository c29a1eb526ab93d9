/*
 * Holds process-wide application state. The Android Application subclass records the app context,
 * content resolver, version name and version code, registers with PIForm the assembly holding
 * linked activities together with the starting form, and starts the app. The concrete PIApp is
 * found lazily by reflection over loaded assemblies and receives start, form-open and end
 * notifications.
 */
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace GUILayer
{
    public abstract class PIApp
    {
        /// <summary>
        /// Created on the first access to pCurrent that finds a matching type, then kept for the
        /// process.
        /// </summary>
        private static PIApp m_Current = null;

        internal static ContentResolver pContentResolver
        {
            get;
            private set;
        }

        public abstract void ApplicationStarted();

        public static string pVersionNumber
        {
            get;
            private set;
        }

        /// <summary>
        /// Taken from the package version code in AndroidApplication.OnCreate.
        /// </summary>
        public static int pDatabaseVersion
        {
            get;
            private set;
        }

        public static PIApp pCurrent
        {
            get
            {
                // Scans the loaded assemblies in order and instantiates the first PIApp subclass
                // marked ApplicationType with its public parameterless constructor. If none is
                // found, m_Current stays null and the scan repeats on the next access.
                if (m_Current == null)
                {
                    foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                    {
                        Type appType = a.GetTypes().FirstOrDefault(t => t.IsSubclassOf(typeof(PIApp)) &&
                                                                        t.GetCustomAttributes(typeof(ApplicationType), false).Length > 0);
                        if (appType != null)
                        {
                            object[] attrs = appType.GetCustomAttributes(typeof(ApplicationType), false);
                            if (m_Current == null)
                            {
                                m_Current = Activator.CreateInstance(appType) as PIApp;
                            }
                            break;
                        }
                    }
                }

                return m_Current;
            }
        }

        private static Type m_StartingPIForm = null;
        /// <summary>
        /// The first PIForm subclass marked GUIEntryPointAttribute is cached after it is found; a
        /// null result is not cached, so the scan repeats.
        /// </summary>
        private static Type GetStartingPIForm()
        {
            if (m_StartingPIForm == null)
            {
                foreach (Assembly assembly1 in AppDomain.CurrentDomain.GetAssemblies())
                {
                    m_StartingPIForm = assembly1.GetTypes().FirstOrDefault(type => type.IsSubclassOf(typeof(PIForm)) &&
                                                                                   type.GetCustomAttributes(typeof(GUIEntryPointAttribute), false).Length > 0);
                    if (m_StartingPIForm != null)
                    {
                        break;
                    }
                }
            }

            return m_StartingPIForm;
        }

        public virtual void FormOpened(PIForm Form)
        {
        }

        public virtual void ApplicationEnded()
        {
        }

        [Application]
        public class AndroidApplication : Application
        {
            public static Context pAppContext { get; set; }
            public static AndroidApplication pInstance { get; set; }

            /// <summary>
            /// The statics are filled before ApplicationStarted runs, so the start hook can already
            /// read the context, resolver and versions.
            /// </summary>
            public override void OnCreate()
            {
                pAppContext = BaseContext;
                pInstance = this;
                pContentResolver = ContentResolver;
                base.OnCreate();
                var pInfo = PackageManager.GetPackageInfo(PackageName, 0);
                pVersionNumber = pInfo.VersionName;
                pDatabaseVersion = pInfo.VersionCode;
                PIApp.pCurrent.ApplicationStarted();
            }

            public void RegisterBroadCast(BroadcastReceiver receiver, IntentFilter filter)
            {
                RegisterReceiver(receiver, filter);
            }

            /// <summary>
            /// Static variant that registers on the stored application instance, so OnCreate must
            /// have run first.
            /// </summary>
            public static void RegisterBroadCastReceiver(BroadcastReceiver receiver, IntentFilter filter)
            {
                pInstance.RegisterReceiver(receiver, filter);
            }

            /// <summary>
            /// Android calls OnTerminate only in emulated processes, so ApplicationEnded does not
            /// run when a real device kills the process.
            /// </summary>
            public override void OnTerminate()
            {
                PIApp.pCurrent.ApplicationEnded();

                base.OnTerminate();
            }

            public static Context GetAppBaseContext()
            {
                return pAppContext;
            }

            /// <summary>
            /// Registers the assembly that holds a PIActivity with [LinkedPIForm], together with
            /// the starting form, before any activity is created.
            /// </summary>
            protected AndroidApplication(IntPtr javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {


                // Runs in the JNI constructor, before OnCreate. Picks the first loaded assembly
                // with a PIActivity subclass carrying LinkedPIForm, counting inherited attributes,
                // or null when there is none.
                PIForm.RegisterMainAssembly(AppDomain.CurrentDomain.GetAssemblies().Where(aAssembly =>
                        aAssembly.GetTypes().Any(type => type.IsSubclassOf(typeof(PIActivity)) &&
                     type.GetCustomAttributes(typeof(LinkedPIForm), true).Length > 0)).FirstOrDefault(),
                                                                                PIApp.GetStartingPIForm());
            }
        }
    }
}
