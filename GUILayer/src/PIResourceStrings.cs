/*
 * Reads string resources and the current locale from the static m_Resources, which must be
 * assigned before use. GetStringResForLanguage fetches one string in another language. It switches
 * the Configuration's locale, reads the text through a Resources object built for that locale, and
 * then puts the previous locale back.
 */
using Android.App;
using Android.Content.Res;
using System.Text;
using Java.Util;

namespace GUILayer
{
    public class PIResourceStrings
    {
        private const string ASSEMBLY = "com.fennenix.MobileTrack";
        internal static Resources m_Resources;

        /// <summary>
        /// An instance method, unlike the other lookups here; an unknown name throws CGUIException.
        /// </summary>
        public string GetStringResource(string sId)
        {
            return m_Resources.GetString(GetResource(sId, "string"));
        }

        public static string GetActiveLanguage() {
            return m_Resources.Configuration.Locale.Language;
        }

        public static Java.Util.Locale GetLocale() {
            return m_Resources.Configuration.Locale;
        }

        public static string GetStringResForLanguage(string resource, string lang) {
            var cfg = m_Resources.Configuration;
            var activeLanguage = cfg.Locale;
            // A language code such as "fr" selects that language's string table for the Resources
            // built below.
            cfg.Locale = new Java.Util.Locale(lang);

            string t;
            try {
                var res = new Android.Content.Res.Resources(m_Resources.Assets, DisplayMetrics, cfg);
                t = res.GetText(GetResource(resource, "string"));
            } finally {
                // Runs after GetText, also when it throws, e.g. for a missing string, so the
                // locale is always restored.
                cfg.Locale = activeLanguage;
                var a = new Android.Content.Res.Resources(m_Resources.Assets, DisplayMetrics, cfg);
            }
            return t;
        }

        private static int GetResource(string sId, string sPrefix)
        {
            var nID = m_Resources.GetIdentifier(sId, sPrefix, ASSEMBLY);
            if (nID == 0)
            {
                throw new CGUIException("Resource " + sPrefix + "\\" + sId + " not found");
            }
            return nID;
        }

        public static int GetAnimationResource(string sId)
        {
            return GetResource(sId, "anim");
        }

        /// <summary>
        /// Passed with the changed configuration, so the temporary Resources object keeps the same
        /// screen metrics.
        /// </summary>
        internal static Android.Util.DisplayMetrics DisplayMetrics
        {
            get
            {
                return m_Resources.DisplayMetrics;
            }
        }
    }
}
