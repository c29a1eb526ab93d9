/*
 * Resolves raw resource names to ids in a fixed package through the static m_Resources, which must
 * be assigned first. A name that GetIdentifier cannot find (0) throws CGUIException.
 */
using Android.App;
using Android.Content.Res;

namespace GUILayer
{
    public class PIResourceRaw
    {
        private const string ASSEMBLY = "com.fennenix.MobileTrack";
        internal static Resources m_Resources;

        public static int GetIdForResource(string sId) {
            return GetResource(sId, "raw");
        }

        private static int GetResource(string sId, string sPrefix)
        {
            var nID = m_Resources.GetIdentifier(sId, sPrefix, ASSEMBLY);
            if (nID == 0)
            {
                throw new CGUIException("Resource " + sPrefix +"\\"+sId+" not found");
            }
            return nID;
        }
    }
}
