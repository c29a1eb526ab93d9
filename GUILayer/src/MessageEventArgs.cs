/*
 * Event arguments for message box results. MessageEventArgs carries the pressed button, an
 * optional text and a status code that defaults to "-1". MessageSpecialEventArgs carries the
 * button and an optional list of OIDs. Both constructors are internal, so only this assembly
 * creates them.
 */
using System;

namespace GUILayer
{
    public class MessageEventArgs : EventArgs
    {
        public EMessageBoxButtons peButton { set; get; }
        public string psText { set; get; }
        public string psStatusCode { set; get; }

        internal MessageEventArgs(EMessageBoxButtons eButton, string sText = null, string statusCode = "-1")
        {
            peButton = eButton;
            psText = sText;
            psStatusCode = statusCode;
        }
    }

    public class MessageSpecialEventArgs : EventArgs
    {
        public EMessageBoxButtons peButton { set; get; }
        public string psText { set; get; }
        public System.Collections.Generic.List<string> psOIDs { set; get; }

        internal MessageSpecialEventArgs(EMessageBoxButtons eButton, System.Collections.Generic.List<string> oids = null)
        {
            peButton = eButton;
            psOIDs = oids;
        }
    }
}
