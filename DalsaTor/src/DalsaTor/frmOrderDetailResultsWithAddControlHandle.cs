/*
 * Part of the order detail form that keeps its signature and status pickers current. A tab change
 * refreshes the signature input. A status click rebuilds the status-code spinner from pSortedPack.
 * A status code from statusCodesWithRulesMark can preselect the new-status box.
 */
using Android.Util;
using GUILayer;
using Android.App;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Locations;
using Android.Provider;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using System;
using BaseLib;
using DatabaseLib;
using View = Android.Views.View;
using System.Runtime.Remoting.Lifetime;
using System.Linq;
using static DatabaseLib.CMTGeneralSettings;
using Java.Lang;
using Android.Content.Res;
using Java.Util;
using Java.Interop;

namespace DalsaTor
{
    public partial class frmOrderDetail : FormWithHeader
    {
        private void m_tabMessage_ActivePageChanged(object sender, EventArgs e)
        {
            // An empty box label falls back to the first order's stored signature text; otherwise
            // the current label is written back into the input.
            cmbSignature.SetTextInput(cmbSignature.GetBoxLabel() == "" ? pxlOrder.FirstOrDefault().psSignatureAsText : cmbSignature.GetBoxLabel());
        }

        void StatusClickListener(CPIStatusCode key)
        {
            Dictionary<string, CPIStatusCode> Codes = null;
            // The text-input grouping is used only when the setting key exists and its value is
            // exactly "1"; any other value or a missing key uses the default grouping.
            if (generalSetting.pdxlMultiSetting.ContainsKey("ShowStatusCodeTextInput") && generalSetting.pdxlMultiSetting.TryGetValue("ShowStatusCodeTextInput") == "1")
            {
                Codes = StatusCodeGroup.GetStatusCodeGroupDictForText(pSortedPack);
            }
            else 
            {
                Codes = StatusCodeGroup.GetStatusCodeGroupDict(pSortedPack);
            }
            // Entries keyed "-1" are left out of the spinner items, but they stay in the
            // dictionary handed to MultiSpinner below.
            Fill(Codes.Where(c => c.Key != "-1").Select(Code => new PISpinnerMultiItem<string>(Code.Value.psText,
                                                                      Code.Key, Code.Value.pbShowAsRoot)).ToList(),
                                                                      key.psStatusCode);
            MultiSpinner.statusCodesDict = Codes;
            psStatusRemark = key.psRemark;
        }


        public void UpdateStatusCmbFromExt()
        {
            if (statusCodesWithRulesMark != null)
            {
                // Only the first code in the list is used, and nothing changes when the list is
                // null or empty.
                CStatusCode statusCodeFromExt = statusCodesWithRulesMark.FirstOrDefault();
                if (statusCodeFromExt != null)
                {
                    cmbStateNew.pSelectedValue = statusCodeFromExt.ps4StatusCode;
                    fillStatusBox = false;
                }
            }
        }
    }
}
