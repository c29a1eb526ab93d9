/*
 * Central name-to-id lookup for app resources of several types through the static m_Resources,
 * which must be assigned before any call. Every lookup throws CGUIException when the name is
 * unknown. SetLanguage switches the locale that later string lookups use.
 */
using Android.Content.Res;
using Android.Util;
using System;

namespace GUILayer {
    public class PIResources {
        private const string ASSEMBLY = "com.fennenix.MobileTrack";
        internal static Resources m_Resources;
        internal static int GetIdResource(string sId) {
            return GetResource(sId, "id");
        }
        internal static string GetStringResource(string sId) {
            return m_Resources.GetString(GetResource(sId, "string"));
        }
        /// <summary>
        /// Same result as GetStringResource, but reached through an instance.
        /// </summary>
        public string GetString2Resource(string sId) {
            return m_Resources.GetString(GetResource(sId, "string"));
        }
        public static int GetLayoutResource(string sId) {
            return GetResource(sId, "layout");
        }
        internal static int GetStyleableResource(string sId) {
            return GetResource(sId, "Styleable");
        }
        internal static int GetStyleResource(string sId) {
            return GetResource(sId, "style");
        }
        internal static int GetAnimResource(string sId) {
            return GetResource(sId, "anim");
        }
        internal static int GetMenuResource(string sId) {
            return GetResource(sId, "menu");
        }
        internal static int GetAnimationResource(string sId) {
            return GetResource(sId, "anim");
		}

		internal static int GetDrawableResource(string sId)
		{
			return GetResource(sId, "drawable");
		}

        public static int GetExtDrawableResource(string sId) {
            return GetResource(sId, "drawable");
        }

        /// <summary>
        /// GetIdentifier returns 0 for an unknown name, so 0 always becomes a CGUIException and
        /// callers never receive 0.
        /// </summary>
        private static int GetResource(string sId, string sPrefix) {
            var nID = m_Resources.GetIdentifier(sId, sPrefix, ASSEMBLY);
            if (nID == 0) {
                throw new CGUIException("Resource " + sPrefix + "\\" + sId + " not found");
            }
            return nID;
        }

        internal static DisplayMetrics DisplayMetrics {
            get {
                return m_Resources.DisplayMetrics;
            }
        }

        /// <summary>
        /// Lowercases the code, e.g. "DE" becomes "de", then applies it to m_Resources so later
        /// GetString calls return that language. A null code throws NullReferenceException.
        /// </summary>
        public static void SetLanguage(string language_code) {
            var cfg = m_Resources.Configuration;
            cfg.Locale = new Java.Util.Locale(language_code.ToLower());
            m_Resources.UpdateConfiguration(cfg, DisplayMetrics);
        }

    }
}
