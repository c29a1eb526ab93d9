/*
 * Builds and shows a non-cancelable dialog with an icon, an upper-cased title and message, a
 * password-masked text field and a row of buttons chosen from flags. Show inflates the layout and
 * wires the field so that one tagged button is enabled only while the field holds text. It also
 * hands each button a delegate that reads the field when that button is pressed. The field
 * reference is kept in an instance field, so getSelectedVal and GetTextInput read the field of the
 * dialog shown last. The constructor publishes each new instance through a static field, and the
 * last one built replaces the earlier one.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using Android.Content;
using Android.App;
using Android.OS;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Graphics;
using Android.Util;
using Android.Text;
using Android.Text.Method;
using ThreadInterface;

namespace GUILayer
{
    public class PIAlertBoxWithPasswordTextInput : PIAlertBoxBase
    {
        /// <summary>
        /// Overwritten by every constructor call, so it refers to the last instance built, not
        /// necessarily the one on screen.
        /// </summary>
        public static PIAlertBoxWithPasswordTextInput m_cInstance = null;
        /// <summary>
        /// Written by the TextChanged handler only while the field is non-empty, so clearing the
        /// field leaves the last non-empty text here.
        /// </summary>
        public string pStatus { get; set; }
        public string pPassword;
        /// <summary>
        /// Set from the last bool in advancedParams; a call that passes no bool keeps the value
        /// from an earlier Show.
        /// </summary>
        private bool bShowKeyboard;

        /// <summary>
        /// Null until Show runs; each Show replaces it with the field from a newly inflated layout.
        /// </summary>
        private EditText txtReason;
        public PIAlertBoxWithPasswordTextInput()
        {

            m_cInstance = this;
        }

        public override void Close()
        {
            base.Close();
        }

        /// <summary>
        /// Returns an empty string, never null, when Show has not run yet or the field is empty.
        /// </summary>
        public string getSelectedVal()
        {
            if (txtReason != null && !string.IsNullOrEmpty(txtReason.Text))
            {
                return txtReason.Text;
            }
            else
            {
                return "";
            }
        }
        public override void ShowWithContext(Android.Content.Context form, string sTitle, string sText, EAlertBoxButtons eButtons, EDialogIcons dialogIcon, Action<AlertBoxBaseEventArgs> ButtonPressed = null, int visibleButton = -1, EAdvancedControls controls = EAdvancedControls.None, List<object> advancedParams = null)
        {

        }
        /// <summary>
        /// Steps run in this order: read the keyboard flag, inflate the layout, set the icon and
        /// texts, find and wire the text field, add buttons by index, then attach the layout and
        /// show. A null sTitle or sText throws at ToUpperInvariant before anything appears.
        /// </summary>
        public override void Show(PIForm form, string sTitle, string sText, EAlertBoxButtons eButtons, EDialogIcons dialogIcon, Action<AlertBoxBaseEventArgs> ButtonPressed = null, int visibleButton = -1, EAdvancedControls controls = EAdvancedControls.None, List<object> advancedParams = null)
        {
            if (advancedParams != null)
            {
                // Only bool entries are read; when several are present, the last one decides.
                foreach (object param in advancedParams)
                {
                    if (param is bool)
                        bShowKeyboard = (bool)param;
                }
            }
            // The form's m_form serves as the context for both the inflater and the dialog.
            Context context = form.m_form;
            LayoutInflater li = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            // Inflated with no parent, so the root gets no layout params from a parent; its
            // padding is zeroed right after.
            var layout = li.Inflate(PIResources.GetLayoutResource("dialog_textinput"), null);
            layout.SetPadding(0, 0, 0, 0);
            alertDialog = new CustomAlertDialog(context);
            // Back presses and outside touches leave the dialog open.
            alertDialog.SetCancelable(false);
            ImageView iconImage = layout.FindViewById<ImageView>(PIResources.GetIdResource("iconImage"));
            // Invisible rather than Gone, so the icon keeps its space in the layout.
            if (dialogIcon == EDialogIcons.None)
                iconImage.Visibility = ViewStates.Invisible;
            else
            {
                iconImage.Visibility = ViewStates.Visible;
                iconImage.SetBackgroundResource(PIAlertBoxBase.GetResourceForDialogIcon(dialogIcon));
            }
            LinearLayout buttonLayout = layout.FindViewById<LinearLayout>(PIResources.GetIdResource("btnLayoutView"));
            layout.FindViewById<TextView>(PIResources.GetIdResource("txtTitle")).Text = sTitle.ToUpperInvariant();
            layout.FindViewById<TextView>(PIResources.GetIdResource("txtText")).Text = sText.ToUpperInvariant();
            var layoutSummaryCode = layout.FindViewById<LinearLayout>(PIResources.GetIdResource("btnTextFieldView"));
            // The field is searched only inside the btnTextFieldView container, not the whole
            // layout.
            txtReason = layoutSummaryCode.FindViewById<EditText>(PIResources.GetIdResource("txtReason"));
            // Masks only what is displayed; Text still returns the characters as typed.
            txtReason.TransformationMethod = PasswordTransformationMethod.Instance;
            if (txtReason != null)
            {
                txtReason.TextChanged += (sender2, ec) =>
                 {
                     // With the default of -1, the enable/disable logic is off and the buttons'
                     // enabled state is left untouched.
                     if (visibleButton > -1)
                     {
                         // Looks up the view whose tag equals visibleButton; the cast requires
                         // that view to be an ImageButton, and no match leaves everything
                         // unchanged.
                         var btn = (ImageButton)layout.FindViewWithTag(visibleButton);
                         if (btn != null)
                         {
                             // Example: typing "ab" sets pStatus to "ab" and enables the button;
                             // deleting back to "a" sets "a"; deleting the last character disables
                             // the button while pStatus stays "a".
                             if ((txtReason.Text != ""))
                             {
                                 pStatus = getSelectedVal();
                                 btn.Enabled = true;
                             }
                             else
                                 btn.Enabled = false;
                         }
                     }
                 };
            }
            // Read when a button is pressed, so the button passes the text entered by then.
            Func<string> getTextInput = () =>
            {

                if (txtReason != null)
                {
                    return txtReason.Text;
                }
                return null;
            };

            // Each added button takes the current index and then the index advances, so the order
            // of the checks below is the on-screen order.
            int index = 0;

            // Special overrides every other flag and always yields Accept, Decline and Cancel at
            // indexes 0, 1 and 2.
            if (eButtons.HasFlag(EAlertBoxButtons.Special))
            {
                AddButton(buttonLayout, ButtonPressed,
                                   EAlertBoxButtons.Accept, index, getTextInput);
                index++;

                AddButton(buttonLayout, ButtonPressed,
                                   EAlertBoxButtons.Decline, index, getTextInput);
                index++;

                AddButton(buttonLayout, ButtonPressed,
                                   EAlertBoxButtons.Cancel, index, getTextInput);
                index++;
            }
            else
            {
                // Each set flag adds one button in this fixed order; for Yes|Cancel, Yes gets
                // index 0 and Cancel gets index 1.
                if (eButtons.HasFlag(EAlertBoxButtons.Ok))
                {
                    AddButton(buttonLayout, ButtonPressed,
                                       EAlertBoxButtons.Ok, index, getTextInput);
                    index++;
                }
                if (eButtons.HasFlag(EAlertBoxButtons.Yes))
                {
                    AddButton(buttonLayout, ButtonPressed,
                                       EAlertBoxButtons.Yes, index, getTextInput);
                    index++;
                }
                if (eButtons.HasFlag(EAlertBoxButtons.No))
                {
                    AddButton(buttonLayout, ButtonPressed,
                                       EAlertBoxButtons.No, index, getTextInput);
                    index++;
                }
                if (eButtons.HasFlag(EAlertBoxButtons.Cancel))
                {
                    AddButton(buttonLayout, ButtonPressed,
                                       EAlertBoxButtons.Cancel, index, getTextInput);
                    index++;
                }
                if (eButtons.HasFlag(EAlertBoxButtons.Accept))
                {
                    AddButton(buttonLayout, ButtonPressed,
                                       EAlertBoxButtons.Accept, index, getTextInput);
                    index++;
                }
                if (eButtons.HasFlag(EAlertBoxButtons.OrderCancel))
                {
                    AddButton(buttonLayout, ButtonPressed,EAlertBoxButtons.OrderCancel, index, getTextInput);
                    index++;
                }
                if (eButtons.HasFlag(EAlertBoxButtons.Decline))
                {
                    AddButton(buttonLayout, ButtonPressed,EAlertBoxButtons.Decline, index, getTextInput);
                    index++;
                }
                if (eButtons.HasFlag(EAlertBoxButtons.AcceptOrderCancel))
                {
                    AddButton(buttonLayout, ButtonPressed,EAlertBoxButtons.AcceptOrderCancel, index, getTextInput);
                    index++;
                }
                if (eButtons.HasFlag(EAlertBoxButtons.ResSentOrder))
                {
                    AddButton(buttonLayout, ButtonPressed,EAlertBoxButtons.ResSentOrder, index, getTextInput);
                    index++;
                }
            }
            // The handler fires only when the field gains focus, so the keyboard is forced visible
            // from then on, not when the dialog opens.
            if (bShowKeyboard)
            {
                txtReason.FocusChange += (sender3, e3) =>
                {
                    if (e3.HasFocus)
                    {
                        alertDialog.Window.SetSoftInputMode(SoftInput.StateAlwaysVisible);
                    }
                };
            }
            // The layout must be attached before Show so the dialog opens with this content.
            alertDialog.SetView(layout);
            alertDialog.Show();
        }
        /// <summary>
        /// Unlike getSelectedVal, this reads the field directly, so it throws
        /// NullReferenceException before Show has run and can return an empty string.
        /// </summary>
        public string GetTextInput()
        {
return txtReason.Text;        }

        public System.Action SetAction;

        /// <summary>
        /// Returns whatever delegate was stored in SetAction, possibly null; nothing here invokes
        /// it.
        /// </summary>
        public System.Action getAction()
        {
            return SetAction;
        }
    }
}
