using System;
using Android.Content;
using Android.Widget;
using Android.Views;
using Android.Views.InputMethods;
using Android.Text.Style;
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
		/// This enum differs from PIAlertBox.EAlertBoxButtons at Special, which is 12 = Yes|No
		/// here. The two enums cannot be converted into each other by value.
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
			Special = 12
		}

		public enum EDialogIcons
		{
			None,
			Info,
			Warning,
			Question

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
		/// action and statusAction are accepted but are not passed to the event args.
		/// </summary>
		public virtual void AddButton(LinearLayout btnLayoutView,Action<AlertBoxBaseEventArgs> ButtonPressed,EAlertBoxButtons btnType, int buttonId, string sReason = null, string statusCode = null,Action action = null,Action<string> statusAction = null)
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
					ButtonPressed(new AlertBoxBaseEventArgs(btnType,sReason,statusCode));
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
