/*
 * Builds and shows a non-cancelable dialog with an icon, an upper-cased title and message, a plain
 * text field and a row of buttons picked from flags. ShowWithContext takes a raw Android context,
 * while Show takes a form and uses its m_form. Show also lets NamedButtons supply the button list
 * before it falls back to the flag checks. Both methods inflate the same layout, wire the field so
 * that one tagged button is enabled only while text is present, and give each button a delegate
 * that reads the field at press time. The field reference and pStatus live in instance fields, so
 * getSelectedVal reads whichever dialog was shown last.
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
using ThreadInterface;

namespace GUILayer
{
    public class PIAlertBoxWithTextInput : PIAlertBoxBase
    {
        /// <summary>
        /// Overwritten by every constructor call, so it refers to the most recently built instance.
        /// </summary>
        public static PIAlertBoxWithTextInput m_cInstance = null;
        /// <summary>
        /// Written only while the field holds text, so clearing the field keeps the last non-empty
        /// value.
        /// </summary>
        public string pStatus { get; set; }

        /// <summary>
        /// Set from the last bool in advancedParams; a call that passes no bool keeps the value
        /// from an earlier call, so an earlier true carries into later dialogs.
        /// </summary>
        private bool bShowKeyboard;

        /// <summary>
        /// Null until ShowWithContext or Show runs; each call replaces it with the field from a
        /// newly inflated layout.
        /// </summary>
        private EditText txtReason;
        public PIAlertBoxWithTextInput()
        {

            m_cInstance = this;
        }

        public override void Close()
        {
            base.Close();
        }

        /// <summary>
        /// Returns an empty string, never null, when no dialog has been shown yet or the field is
        /// empty.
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
        /// <summary>
        /// Follows the same steps as Show but takes a Context directly and has no NamedButtons
        /// step, so buttons come only from the flags. The order is: read the keyboard flag,
        /// inflate, set the icon and texts, wire the field, add buttons, attach the view, then
        /// show. A null sTitle or sText throws at ToUpperInvariant before the dialog appears.
        /// </summary>
        public override void ShowWithContext(Android.Content.Context form, string sTitle, string sText, EAlertBoxButtons eButtons, EDialogIcons dialogIcon, Action<AlertBoxBaseEventArgs> ButtonPressed = null, int visibleButton = -1, EAdvancedControls controls = EAdvancedControls.None, List<object> advancedParams = null)
        {
            if (advancedParams != null)
            {
                // Only bool entries are read; when several are present, the last one wins.
                foreach (object param in advancedParams)
                {
                    if (param is bool)
                        bShowKeyboard = (bool)param;
                }
            }
            // The given context serves both the inflater and the dialog.
            Context context = form;
            LayoutInflater li = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            // No parent is passed, so the root gets no parent layout params; its padding is zeroed
            // next.
            var layout = li.Inflate(PIResources.GetLayoutResource("dialog_textinput"), null);
            layout.SetPadding(0, 0, 0, 0);
            alertDialog = new CustomAlertDialog(context);
            // Back presses and outside touches do not close the dialog.
            alertDialog.SetCancelable(false);
            ImageView iconImage = layout.FindViewById<ImageView>(PIResources.GetIdResource("iconImage"));
            // Invisible keeps the icon's space in the layout, unlike Gone.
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
            // Searched only inside the btnTextFieldView container; no masking is applied, so typed
            // text is shown as entered.
            txtReason = layoutSummaryCode.FindViewById<EditText>(PIResources.GetIdResource("txtReason"));
            if (txtReason != null)
            {
                // Each call attaches this handler to a newly inflated field, so handlers from
                // earlier dialogs do not pile up on it.
                txtReason.TextChanged += (sender2, ec) =>
                 {
                     // With the default of -1, the enable/disable logic is off and the buttons
                     // keep their enabled state.
                     if (visibleButton > -1)
                     {
                         // Looks up by a tag equal to visibleButton; the cast throws
                         // InvalidCastException if the tagged view is not an ImageButton, and no
                         // match changes nothing.
                         var btn = (ImageButton)layout.FindViewWithTag(visibleButton);
                         if (btn != null)
                         {
                             // Example: typing "ok" sets pStatus to "ok" and enables the button;
                             // deleting to "o" sets "o"; deleting the last character disables the
                             // button while pStatus stays "o".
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

            // Each added button takes the current index before the index advances, so the check
            // order below is the on-screen order.
            int index = 0;

            // Special overrides every other flag and yields Accept, Decline and Cancel at indexes
            // 0, 1 and 2.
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
                // Flags map to buttons in this fixed order whatever else is set; for
                // Ok|Cancel|Decline, Ok gets 0, Cancel gets 1 and Decline gets 2.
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
                    AddButton(buttonLayout, ButtonPressed, EAlertBoxButtons.OrderCancel, index, getTextInput);
                    index++;
                }
                if (eButtons.HasFlag(EAlertBoxButtons.Decline))
                {
                    AddButton(buttonLayout, ButtonPressed, EAlertBoxButtons.Decline, index, getTextInput);
                    index++;
                }
                if (eButtons.HasFlag(EAlertBoxButtons.AcceptOrderCancel))
                {
                    AddButton(buttonLayout, ButtonPressed, EAlertBoxButtons.AcceptOrderCancel, index, getTextInput);
                    index++;
                }
                if (eButtons.HasFlag(EAlertBoxButtons.ResSentOrder))
                {
                    AddButton(buttonLayout, ButtonPressed, EAlertBoxButtons.ResSentOrder, index, getTextInput);
                    index++;
                }
            }

            // Forces the keyboard visible only once the field gains focus, not at the moment the
            // dialog opens.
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
        /// Takes a form and uses its m_form as the context; otherwise it matches ShowWithContext,
        /// except that NamedButtons may decide the buttons. A null form or null texts throw before
        /// the dialog appears.
        /// </summary>
        public override void Show(PIForm form, string sTitle, string sText, EAlertBoxButtons eButtons, EDialogIcons dialogIcon, Action<AlertBoxBaseEventArgs> ButtonPressed = null, int visibleButton = -1, EAdvancedControls controls = EAdvancedControls.None, List<object> advancedParams = null)
        {
            // Only bool entries count, and the last one wins; with none, bShowKeyboard keeps its
            // earlier value.
            if (advancedParams != null)
            {
                foreach (object param in advancedParams)
                {
                    if (param is bool)
                        bShowKeyboard = (bool)param;
                }
            }
            Context context = form.m_form;
            LayoutInflater li = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            // Same layout as ShowWithContext, inflated without a parent; the zeroed padding
            // removes the root's own padding.
            var layout = li.Inflate(PIResources.GetLayoutResource("dialog_textinput"), null);
            layout.SetPadding(0, 0, 0, 0);
            alertDialog = new CustomAlertDialog(context);
            alertDialog.SetCancelable(false);
            ImageView iconImage = layout.FindViewById<ImageView>(PIResources.GetIdResource("iconImage"));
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
            // Replaces any field kept from an earlier call, so getSelectedVal and pStatus now
            // track this dialog.
            txtReason = layoutSummaryCode.FindViewById<EditText>(PIResources.GetIdResource("txtReason"));
            if (txtReason != null)
            {
                txtReason.TextChanged += (sender2, ec) =>
                 {
                     if (visibleButton > -1)
                     {
                         // The cast requires the view tagged visibleButton to be an ImageButton;
                         // when nothing carries that tag, the state is left as is.
                         var btn = (ImageButton)layout.FindViewWithTag(visibleButton);
                         if (btn != null)
                         {
                             // Enables the button only for non-empty text; pStatus is updated on
                             // the same path, so it never becomes empty here.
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

            int index = 0;

            // A non-null result decides the buttons on its own: they are added in the list's
            // order, and the Special and flag checks are skipped.
            var namedButtons = NamedButtons(eButtons);
            if (namedButtons != null)
            {
                foreach (var btnType in namedButtons)
                    AddButton(buttonLayout, ButtonPressed, btnType, index++, getTextInput);
            }
            else if (eButtons.HasFlag(EAlertBoxButtons.Special))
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
                // Uses the same fixed order as ShowWithContext; for example, Yes|No gives Yes
                // index 0 and No index 1.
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
                    AddButton(buttonLayout, ButtonPressed, EAlertBoxButtons.OrderCancel, index, getTextInput);
                    index++;
                }
                if (eButtons.HasFlag(EAlertBoxButtons.Decline))
                {
                    AddButton(buttonLayout, ButtonPressed, EAlertBoxButtons.Decline, index, getTextInput);
                    index++;
                }
                if (eButtons.HasFlag(EAlertBoxButtons.AcceptOrderCancel))
                {
                    AddButton(buttonLayout, ButtonPressed, EAlertBoxButtons.AcceptOrderCancel, index, getTextInput);
                    index++;
                }
                if (eButtons.HasFlag(EAlertBoxButtons.ResSentOrder))
                {
                    AddButton(buttonLayout, ButtonPressed, EAlertBoxButtons.ResSentOrder, index, getTextInput);
                    index++;
                }
            }

            // The handler sets always-visible soft input each time the field gains focus, not when
            // the dialog first shows.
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
            // Attached before Show so the content is in place when the dialog appears.
            alertDialog.SetView(layout);
            alertDialog.Show();
        }
        public System.Action SetAction;

        /// <summary>
        /// Returns the stored delegate, possibly null; this class never calls it.
        /// </summary>
        public System.Action getAction()
        {
            return SetAction;
        }
    }
}
