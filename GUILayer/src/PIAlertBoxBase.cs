using System;
using Android.Content;
using Android.Widget;
using Android.Views;
using Android.Views.InputMethods;
using System.Collections.Generic;

namespace GUILayer
{
	/// <summary>
	/// Instance-based counterpart of PIAlertBox. Each subclass owns its own alertDialog, so several
	/// dialogs can exist at once.
	/// </summary>
	public abstract class PIAlertBoxBase
	{





		/// <summary>
		/// The same values as PIAlertBox.EAlertBoxButtons.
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
			OK = Ok, kOK = Ok, BTN_OK = Ok,
			YES = Yes, BTN_YES = Yes,
			NO = No,
			CANCEL = Cancel,
			ACCEPT = Accept,
			YesNo = Yes | No, YES_NO = YesNo,
			OKCancel = Ok | Cancel, OkCancel = OKCancel, OK_Cancel = OKCancel, kOKCancel = OKCancel, BTN_OK_CANCEL = OKCancel, OkAbort = OKCancel,
			// Yes|No|Cancel also holds Decline and ResSentOrder, and Yes|Cancel and Accept|Cancel are
			// the values of Decline and OrderCancel, so these two carry 16 as well: Show adds just
			// the buttons these three name (NamedButtons).
			YesNoCancel = Yes | No | Cancel,
			BTN_YES_CANCEL = 16 | Yes | Cancel,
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
			Information = Info, INFORMATION = Info, DI_INFO = Info,
			kWarning = Warning, DI_WARNING = Warning, Alert = Warning,
			QUESTION = Question,
			DefaultIcon = None, Architecture = None
		}

		[Flags]
		public enum EAdvancedControls
		{
			None,
			TextInputField = 1,
			DropDownBox,
			OptionBox

		}


		public CustomAlertDialog alertDialog;




		#region Public Methods
		public abstract void Show(PIForm form, string sTitle, string sText, EAlertBoxButtons eButtons, EDialogIcons dialogIcon, Action<AlertBoxBaseEventArgs> ButtonPressed = null, int visibleButton = -1,EAdvancedControls controls = EAdvancedControls.None,List<object> advancedParams = null);

		public abstract void ShowWithContext(Context form, string sTitle, string sText, EAlertBoxButtons eButtons, EDialogIcons dialogIcon, Action<AlertBoxBaseEventArgs> ButtonPressed = null, int visibleButton = -1,EAdvancedControls controls = EAdvancedControls.None,List<object> advancedParams = null);

		/// <summary>
		/// Unlike PIAlertBox.Close, this does not catch exceptions thrown by Dismiss.
		/// </summary>
		public virtual void Close()
		{
			if (alertDialog != null)
			{
				alertDialog.Dismiss ();
			}
		}

		/// <summary>
		/// The buttons that YesNoCancel, BTN_YES_CANCEL and ACCEPT_CANCEL name, in order, and the
		/// one button of a value that holds the bits of others (Accept, Decline, OrderCancel,
		/// AcceptOrderCancel, ResSentOrder); null for the other values, whose flags give their
		/// buttons.
		/// </summary>
		protected static EAlertBoxButtons[] NamedButtons(EAlertBoxButtons eButtons)
		{
			switch (eButtons)
			{
				case EAlertBoxButtons.YesNoCancel: return new[] { EAlertBoxButtons.Yes, EAlertBoxButtons.No, EAlertBoxButtons.Cancel };
				case EAlertBoxButtons.BTN_YES_CANCEL: return new[] { EAlertBoxButtons.Yes, EAlertBoxButtons.Cancel };
				case EAlertBoxButtons.ACCEPT_CANCEL: return new[] { EAlertBoxButtons.Accept, EAlertBoxButtons.Cancel };
				case EAlertBoxButtons.Accept: case EAlertBoxButtons.Decline: case EAlertBoxButtons.OrderCancel:
				case EAlertBoxButtons.AcceptOrderCancel: case EAlertBoxButtons.ResSentOrder: return new[] { eButtons };
				default: return null;
			}
		}

		protected static int GetResourceForDialogIcon(EDialogIcons dialogIcon)
		{
			if (dialogIcon == EDialogIcons.Info || dialogIcon == EDialogIcons.Warning)
				return PIResources.GetDrawableResource("ausrufezeichen");
			else if (dialogIcon == EDialogIcons.Question)
				return PIResources.GetDrawableResource("fragezeichen");
			else
				return -1;	
		}

		/// <summary>
		/// buttonId becomes the view Tag so that callers can find the button with FindViewWithTag.
		/// sReason is read when the button is pressed, so the event args carry the text entered
		/// by then. action and statusAction are accepted but are not passed to the event args.
		/// </summary>
		public virtual void AddButton(LinearLayout btnLayoutView,Action<AlertBoxBaseEventArgs> ButtonPressed,EAlertBoxButtons btnType, int buttonId, Func<string> sReason = null, string statusCode = null,Action action = null,Action<string> statusAction = null)
		{
			// Create the button
			ImageButton btn = new ImageButton(btnLayoutView.Context);
			btn.Tag = buttonId;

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


			btn.Click += (obj,args) =>
			{
				if (ButtonPressed != null)
					ButtonPressed(new AlertBoxBaseEventArgs(btnType, sReason != null ? sReason() : null, statusCode));
				else
					Close();
			};

			// Add button to the button layout
			LinearLayout.LayoutParams btnParams = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.FillParent);

			btnParams.Weight = 1F;
			btnParams.Gravity = GravityFlags.Bottom;

			btn.LayoutParameters = btnParams;

			btnLayoutView.AddView(btn,btnParams);
		}


		#endregion

	
	} 
}
