using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;

namespace GUILayer
{
	public class PIAlertBox
	{
		/// <summary>
		/// Only Ok, Cancel, Yes and No are distinct bits. For example, Accept = 5 = Ok|Yes, so
		/// HasFlag(Accept) is true for Ok|Yes, and HasFlag(Ok) is true for Accept. Special = 11 =
		/// Ok|Cancel|No.
		/// </summary>
		[Flags]
		public enum EAlertBoxButtons
		{
			Ok = 1,
			Cancel = 2,
			Yes = 4,
			Accept = 5,
			Decline = 6,
			OrderCancel = 7,
			No = 8,
			AcceptOrderCancel = 9,
			ResSentOrder = 10,
			Special = 11,

			// The other spellings the callers use, each the same value as the button or buttons
			// it names, except where told.
			OK = Ok, ok = Ok, eOK = Ok, kOK = Ok, ebOk = Ok, eabOK = Ok, PIAlert_Ok = Ok, PIAlertBoxButtonOK = Ok, OKButton = Ok, DAB_OK = Ok, Delete = Ok,
			YES = Yes, yes = Yes, eYes = Yes, kYes = Yes, PIAlert_Yes = Yes, DAB_YES = Yes, Right = Yes,
			PIAlert_No = No,
			eCancel = Cancel, PIAlert_Cancel = Cancel,
			ACCEPT = Accept,
			YesNo = Yes | No, YESNO = YesNo, yesNo = YesNo, kYesNo = YesNo, eYesNo = YesNo, YES_NO = YesNo, DAB_YES_NO = YesNo, NoYes = YesNo,
			OKCancel = Ok | Cancel, OkCancel = OKCancel, PIAlertBoxButtonOKCancel = OKCancel, OKActionCancel = OKCancel, CancelOK = OKCancel,
			// Its callers close the box when the pressed button is eabOKCancel: it is the box's one OK button.
			eabOKCancel = Ok,
			// Yes|No|Cancel also holds Decline and ResSentOrder, and Yes|Cancel and Accept|Cancel are
			// the values of Decline and OrderCancel, so these two carry 16 as well: Show adds just
			// the buttons these three name (NamedButtons).
			YesNoCancel = Yes | No | Cancel,
			YesCancel = 16 | Yes | Cancel, eYesCancel = YesCancel,
			ACCEPT_CANCEL = 16 | Accept | Cancel
		}

		public enum EDialogIcons
		{
			None,
			Info,
			Warning,
			Question,

			// The other spellings the callers use; the ones without a picture of their own show
			// none.
			Information = Info, INFORMATION = Info, eInformation = Info, edsigInformation = Info, DI_INFO = Info, PIAlert_Info = Info,
			eWarning = Warning, kWarning = Warning, PIAlert_Warning = Warning, Exclamation = Warning, Alert = Warning, peAlert = Warning,
			Error = Warning, error = Warning, edsigError = Warning, Stop = Warning,
			QUESTION = Question, questionmark = Question, eOptionQuestion = Question, PIAlert_Question = Question,
			DefaultIcon = None, Busy = None, screwdriver_wrench = None
		}

		/// <summary>
		/// One shared dialog reference: every Show overwrites it, and Close dismisses only the most
		/// recent dialog.
		/// </summary>
		private static CustomAlertDialog alertDialog;

		/// <summary>
		/// The buttons that YesNoCancel, YesCancel and ACCEPT_CANCEL name, in order, and the one
		/// button of a value that holds the bits of others (Accept, Decline, OrderCancel,
		/// AcceptOrderCancel, ResSentOrder); null for the other values, whose flags give their
		/// buttons.
		/// </summary>
		private static EAlertBoxButtons[] NamedButtons(EAlertBoxButtons eButtons)
		{
			switch (eButtons)
			{
				case EAlertBoxButtons.YesNoCancel: return new[] { EAlertBoxButtons.Yes, EAlertBoxButtons.No, EAlertBoxButtons.Cancel };
				case EAlertBoxButtons.YesCancel: return new[] { EAlertBoxButtons.Yes, EAlertBoxButtons.Cancel };
				case EAlertBoxButtons.ACCEPT_CANCEL: return new[] { EAlertBoxButtons.Accept, EAlertBoxButtons.Cancel };
				case EAlertBoxButtons.Accept: case EAlertBoxButtons.Decline: case EAlertBoxButtons.OrderCancel:
				case EAlertBoxButtons.AcceptOrderCancel: case EAlertBoxButtons.ResSentOrder: return new[] { eButtons };
				default: return null;
			}
		}

		/// <summary>
		/// Button types without a branch below, such as OrderCancel, get a button with no
		/// background or image.
		/// </summary>
		private static void AddButton(LinearLayout btnLayoutView,Action<AlertBoxEventArgs> ButtonPressed,EAlertBoxButtons btnType)
		{
			// Create the button
			ImageButton btn = new ImageButton(btnLayoutView.Context);

			// Setup button image
			if (btnType == EAlertBoxButtons.Cancel || btnType == EAlertBoxButtons.No)
			{
				btn.SetBackgroundResource(PIResources.GetDrawableResource("back_button_red"));
				btn.SetImageResource (PIResources.GetDrawableResource ("bms_btnexit"));

			}
			else if (btnType == EAlertBoxButtons.Ok || btnType == EAlertBoxButtons.Yes || btnType == EAlertBoxButtons.Accept)
			{
				btn.SetBackgroundResource(PIResources.GetDrawableResource("back_button_green"));
				btn.SetImageResource (PIResources.GetDrawableResource ("bms_btnaccept"));

			}

			else if (btnType == EAlertBoxButtons.Decline)
			{
				btn.SetBackgroundResource(PIResources.GetDrawableResource("back_button_white"));
				btn.SetImageResource (PIResources.GetDrawableResource ("mt_order_decline"));
			}


			// Without a callback, any button simply closes the dialog. With a callback, closing
			// the dialog is up to the caller.
			btn.Click += (obj,args) =>
			{
				if (ButtonPressed != null)
					ButtonPressed(new AlertBoxEventArgs(btnType));
				else
					Close();
			};

			// Add button to the button layout
			LinearLayout.LayoutParams btnParams = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.FillParent);

			// Equal weights split the row evenly between however many buttons are added.
			btnParams.Weight = 1F;
			btnParams.Gravity = GravityFlags.Bottom;

			btn.LayoutParameters = btnParams;
 
			btnLayoutView.AddView(btn,btnParams);    
		}

		#region Public Methods

		public static void Show(Context cont, string sTitle, string sText, EAlertBoxButtons eButtons, EDialogIcons dialogIcon,Action<AlertBoxEventArgs> ButtonPressed = null, int visibleButton = -1)
		{
			var context = cont;

			View layoutView = ((LayoutInflater)context.GetSystemService("layout_inflater")).Inflate(PIResources.GetLayoutResource("customdialog"),null);
			layoutView.SetPadding(0,0,0,0);

			// Build the dialog
			alertDialog = new CustomAlertDialog(context);
			alertDialog.SetCancelable(false);

			ImageView iconImageView = layoutView.FindViewById<ImageView>(PIResources.GetIdResource("iconImage"));
			if(dialogIcon != EDialogIcons.None)
			{
				iconImageView.Visibility = ViewStates.Visible;
				iconImageView.SetBackgroundResource(GetResourceForDialogIcon(dialogIcon));
			} else
			{
				iconImageView.Visibility = ViewStates.Invisible;
			}

			LinearLayout btnLayoutView = layoutView.FindViewById<LinearLayout>(PIResources.GetIdResource("btnLayoutView"));
			layoutView.FindViewById<TextView> (PIResources.GetIdResource("txtTitle")).Text = sTitle.ToUpperInvariant();
			layoutView.FindViewById<TextView> (PIResources.GetIdResource("txtText")).Text = sText.ToUpperInvariant();

			// Special overrides every other flag and always gives Accept, Decline and Cancel in
			// that order. Because Special = Ok|Cancel|No, any value that contains those three bits
			// takes this branch, unless NamedButtons names its buttons.
			var namedButtons = NamedButtons (eButtons);
			if (namedButtons != null) {
				foreach (var btnType in namedButtons)
					AddButton (btnLayoutView, ButtonPressed, btnType);
			} else if (eButtons.HasFlag (EAlertBoxButtons.Special)) {
				AddButton (btnLayoutView, ButtonPressed, EAlertBoxButtons.Accept);
				AddButton (btnLayoutView, ButtonPressed, EAlertBoxButtons.Decline);
				AddButton (btnLayoutView, ButtonPressed, EAlertBoxButtons.Cancel);

			} else {
				if (eButtons.HasFlag (EAlertBoxButtons.Ok)) {
					AddButton (btnLayoutView, ButtonPressed, EAlertBoxButtons.Ok);
				}
				if (eButtons.HasFlag (EAlertBoxButtons.Yes)) {
					AddButton (btnLayoutView, ButtonPressed, EAlertBoxButtons.Yes);
				}
				if (eButtons.HasFlag (EAlertBoxButtons.No)) {
					AddButton (btnLayoutView, ButtonPressed, EAlertBoxButtons.No);
				}
				if (eButtons.HasFlag (EAlertBoxButtons.Cancel)) {
					AddButton (btnLayoutView, ButtonPressed, EAlertBoxButtons.Cancel);
				}
				if (eButtons.HasFlag (EAlertBoxButtons.Accept)) {
					AddButton (btnLayoutView, ButtonPressed, EAlertBoxButtons.Accept);
				}

				if (eButtons.HasFlag (EAlertBoxButtons.OrderCancel)) {
					AddButton (btnLayoutView, ButtonPressed, EAlertBoxButtons.OrderCancel);
				}

				if (eButtons.HasFlag (EAlertBoxButtons.Decline)) {
					AddButton (btnLayoutView, ButtonPressed, EAlertBoxButtons.Decline);
				}

				if (eButtons.HasFlag (EAlertBoxButtons.AcceptOrderCancel)) {
					AddButton (btnLayoutView, ButtonPressed, EAlertBoxButtons.AcceptOrderCancel);
				}

				if (eButtons.HasFlag (EAlertBoxButtons.ResSentOrder)) {
					AddButton (btnLayoutView, ButtonPressed, EAlertBoxButtons.ResSentOrder);
				}
			}

			alertDialog.SetView(layoutView);
			alertDialog.Show();
		}

		/// <summary>
		/// Unlike the Context overload, this skips the call entirely while a dialog is still
		/// showing, so a second alert is dropped instead of stacking. The layout is inflated before
		/// this check even when it is not used.
		/// </summary>
		public static void Show(PIForm form, string sTitle, string sText, EAlertBoxButtons eButtons, EDialogIcons dialogIcon,Action<AlertBoxEventArgs> ButtonPressed = null, int visibleButton = -1)
		{
			var context = form.m_form;

			View layoutView = ((LayoutInflater)context.GetSystemService("layout_inflater")).Inflate(PIResources.GetLayoutResource("customdialog"),null);
			layoutView.SetPadding(0,0,0,0);
			if(alertDialog == null || !alertDialog.isShowing ())
			{
				// Build the dialog
				alertDialog = new CustomAlertDialog(context);
				alertDialog.SetCancelable(false);

				ImageView iconImageView = layoutView.FindViewById<ImageView>(PIResources.GetIdResource("iconImage"));
				if(dialogIcon != EDialogIcons.None)
				{
					iconImageView.Visibility = ViewStates.Visible;
					iconImageView.SetBackgroundResource(GetResourceForDialogIcon(dialogIcon));
				} else
				{
					iconImageView.Visibility = ViewStates.Invisible;
				}

				LinearLayout btnLayoutView = layoutView.FindViewById<LinearLayout>(PIResources.GetIdResource("btnLayoutView"));
				layoutView.FindViewById<TextView> (PIResources.GetIdResource("txtTitle")).Text = sTitle.ToUpperInvariant();
				layoutView.FindViewById<TextView> (PIResources.GetIdResource("txtText")).Text = sText.ToUpperInvariant();

				var namedButtons = NamedButtons (eButtons);
				if (namedButtons != null) {
					foreach (var btnType in namedButtons)
						AddButton (btnLayoutView, ButtonPressed, btnType);
				} else if (eButtons.HasFlag (EAlertBoxButtons.Special)) {
					AddButton (btnLayoutView, ButtonPressed, EAlertBoxButtons.Accept);
					AddButton (btnLayoutView, ButtonPressed, EAlertBoxButtons.Decline);
					AddButton (btnLayoutView, ButtonPressed, EAlertBoxButtons.Cancel);

				} else {
					if (eButtons.HasFlag (EAlertBoxButtons.Ok)) {
						AddButton (btnLayoutView, ButtonPressed, EAlertBoxButtons.Ok);
					}
					if (eButtons.HasFlag (EAlertBoxButtons.Yes)) {
						AddButton (btnLayoutView, ButtonPressed, EAlertBoxButtons.Yes);
					}
					if (eButtons.HasFlag (EAlertBoxButtons.No)) {
						AddButton (btnLayoutView, ButtonPressed, EAlertBoxButtons.No);
					}
					if (eButtons.HasFlag (EAlertBoxButtons.Cancel)) {
						AddButton (btnLayoutView, ButtonPressed, EAlertBoxButtons.Cancel);
					}
					if (eButtons.HasFlag (EAlertBoxButtons.Accept)) {
						AddButton (btnLayoutView, ButtonPressed, EAlertBoxButtons.Accept);
					}

					if (eButtons.HasFlag (EAlertBoxButtons.OrderCancel)) {
						AddButton (btnLayoutView, ButtonPressed, EAlertBoxButtons.OrderCancel);
					}

					if (eButtons.HasFlag (EAlertBoxButtons.Decline)) {
						AddButton (btnLayoutView, ButtonPressed, EAlertBoxButtons.Decline);
					}

					if (eButtons.HasFlag (EAlertBoxButtons.AcceptOrderCancel)) {
						AddButton (btnLayoutView, ButtonPressed, EAlertBoxButtons.AcceptOrderCancel);
					}

					if (eButtons.HasFlag (EAlertBoxButtons.ResSentOrder)) {
						AddButton (btnLayoutView, ButtonPressed, EAlertBoxButtons.ResSentOrder);
					}
				}

				alertDialog.SetView(layoutView);
				alertDialog.Show();
			}
		}

		/// <summary>
		/// -1 is returned for None; the callers only use this method when the icon is not None.
		/// </summary>
		private static int GetResourceForDialogIcon(EDialogIcons dialogIcon)
		{
			if (dialogIcon == EDialogIcons.Info || dialogIcon == EDialogIcons.Warning)
				return PIResources.GetDrawableResource("ausrufezeichen");
			else if (dialogIcon == EDialogIcons.Question)
				return PIResources.GetDrawableResource("fragezeichen");
			else
				return -1;	
		}

		public static void Close()
		{
			if (alertDialog != null)
			{
				try {
					// Dismiss can throw when the dialog is already gone or its window is invalid;
					// closing is best-effort.
					alertDialog.Dismiss ();
				} catch (Exception) {
					//Do nothing with exception, just ignore if not able to due to dialog already closed 
				
				}
			}
		}
			
		#endregion
	}

	public class AlertBoxEventArgs : EventArgs
	{
		public PIAlertBox.EAlertBoxButtons peButton { get; set; }
		public string psText { get; set;}
		public int iStatusCode { get; set;}

		internal AlertBoxEventArgs(PIAlertBox.EAlertBoxButtons eButton,string sText = null, int statusCode = -1)
		{
			peButton = eButton;
			psText = sText;
			iStatusCode = statusCode;
		}
	} 
}
