/*
 * Holds one status code as a tree node: its code, display text, an optional list of child codes
 * and some flags. The constructor stores each argument as given, and hasStatusCodes is what
 * callers check to decide whether a node opens a further level.
 */
using System;
using System.Collections.Generic;

namespace GUILayer
{
    public class CPIStatusCode
    {
        public string psStatusCode { get; set; }
        public string psText { get; set; }
        public List<CPIStatusCode> pxlStatusCodes { get; set; }
        public bool pbShowAsRoot { get; set; }
        public int pi4Position { get; set; }
        public Boolean isVisible { get; set; }
        public string psRemark { get; set; }

        public CPIStatusCode(string statuscode, string text, bool showAsRoot, int position, List<CPIStatusCode> statusCodes = null,bool visible=false)
        {
            this.pi4Position = position;
            this.pbShowAsRoot = showAsRoot;
            this.psStatusCode = statuscode;
            this.psText = text;
            this.isVisible = visible;
            this.pxlStatusCodes = statusCodes;
        }
        public bool ShowAsRoot()
        {
            return pbShowAsRoot;
        }
        /// <summary>
        /// Returns false for both a null child list and an empty one, so a constructor call that
        /// omits statusCodes yields a leaf.
        /// </summary>
        public bool hasStatusCodes()
        {
            if (this.pxlStatusCodes != null && this.pxlStatusCodes.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }



    }
}
