/*
 * Looks up drawable, id, layout and anim resource ids by name in a fixed package through the
 * static m_Resources, which must be assigned before any call.
 */
using Android.App;
using Android.Content.Res;

namespace GUILayer
{
    public class PIResourceExternal
    {
        private const string ASSEMBLY = "com.fennenix.MobileTrack";
        internal static Resources m_Resources;

        public static int GetIdForResource(string sId) 
        {
            return GetResource(sId, "drawable");
        }

        public static int GetId(string sId)
        {
            return GetResource(sId, "id");
        }

        public static int GetLayoutResource(string sId)
        {
            return GetResource(sId, "layout");
        }

        /// <summary>
        /// GetIdentifier returns 0 for an unknown name, so 0 is turned into a CGUIException instead
        /// of being returned.
        /// </summary>
        private static int GetResource(string sId, string sPrefix)
        {
            var nID = m_Resources.GetIdentifier(sId, sPrefix, ASSEMBLY);
            if (nID == 0)
            {
                throw new CGUIException("Resource " + sPrefix +"\\"+sId+" not found");
            }
            return nID;
        }

        public static int GetAnimationResource(string sId)
        {
            return GetResource(sId, "anim");
        }
    }
}
