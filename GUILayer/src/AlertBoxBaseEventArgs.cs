/*
 * Carries the pressed alert-box button with optional text, status code and two callbacks; the
 * internal constructor limits creation to this assembly, and parameters left out stay null.
 */
using System;

namespace GUILayer
{
	public class AlertBoxBaseEventArgs : EventArgs
	{
		public PIAlertBoxBase.EAlertBoxButtons peButton { get; set; }
		public string psText { get; set;}
		public string iStatusCode { get; set;}


		public Action pAction  {get;set;}
		public Action<string> pStatusAction  {get;set;}

		internal AlertBoxBaseEventArgs(PIAlertBoxBase.EAlertBoxButtons eButton, string sText = null, string statusCode = null,Action action = null,Action<string> statusAction = null)
		{
			pStatusAction = statusAction;
			pAction = action;
			peButton = eButton;
			psText = sText;
			iStatusCode = statusCode;
		}
	} 
}
