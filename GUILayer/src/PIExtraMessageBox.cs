using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Webkit;
using Android.Widget;
using Android.Provider;
using Android.Graphics;
using Android.Database;
using Java.IO;
using Android.Media;

namespace GUILayer
{
    /// <summary>
    /// Static helpers for modal dialogs; the negative button only closes the dialog.
    /// </summary>
    public class PIExtraMessageBox
    {
        /// <summary>
        /// Shows a yes/no question; the action is called if yes is clicked
        /// </summary>
        public static void ShowWarningMessage(PIForm parent, string title, string text, Action action)
        {
            // The icon id comes from PIResourceExternal, texts from string resources through
            // GetRes.
            AlertDialog alert = new AlertDialog.Builder(parent.m_form)
                .SetMessage(text)
                .SetTitle(title)
                .SetIcon(PIResourceExternal.GetIdForResource("question"))
                .SetPositiveButton(GetRes("Msg_Yes"), (object b, DialogClickEventArgs c) => {
                    action();
                })
                .SetNegativeButton(GetRes("Msg_No"), (object b, DialogClickEventArgs c) => {
                })
                .Create();
            alert.Show();
            // Dispose releases the managed wrapper only; the shown dialog stays open until a
            // button is pressed.
            alert.Dispose();
        }
        /// <summary>
        /// Shows a yes/no warning; the action is called if yes is clicked
        /// </summary>
        public static void RemoveOrderMessage(PIForm parent, string title, string text, Action action)
        {
            AlertDialog alert = new AlertDialog.Builder(parent.m_form)
                .SetMessage(text)
                .SetTitle(title)
                .SetIcon(PIResourceExternal.GetIdForResource("warning"))
                .SetPositiveButton(GetRes("Msg_Yes"), (object b, DialogClickEventArgs c) => {
                    action();
                })
                .SetNegativeButton(GetRes("Msg_No"), (object b, DialogClickEventArgs c) => {
                })
                .Create();
            alert.Show();
            alert.Dispose();
        }

        /// <summary>
        /// Shows a yes/no question; the action is called if yes is clicked
        /// </summary>
        public static void RejectOrderMessage(PIForm parent, string title, string text, Action action)
        {
            AlertDialog alert = new AlertDialog.Builder(parent.m_form)
                .SetMessage(text)
                .SetTitle(title)
                .SetIcon(PIResourceExternal.GetIdForResource("question"))
                .SetPositiveButton(GetRes("Msg_Yes"), (object b, DialogClickEventArgs c) => {
                    action();
                })
                .SetNegativeButton(GetRes("Msg_No"), (object b, DialogClickEventArgs c) => {
                })
                .Create();
            alert.Show();
            alert.Dispose();
        }
        /// <summary>
        /// Close order status selected but some fields are missing
        /// </summary>
        /// <param name="parent">The parent form.</param>
        /// <param name="mandatoryFields">The missing mandatory fields.</param>
        public static void StatusClosedAllowedMessage(PIForm parent, string mandatoryFields)
        {
            // The resource message is followed directly by the list of missing fields, so
            // mandatoryFields should carry its own separator.
            AlertDialog alert = new AlertDialog.Builder(parent.m_form)
            .SetMessage(GetRes("OrderWorkStatusErrorMsg") + mandatoryFields)
            .SetTitle(GetRes("OrderWorkStatusError"))
            .SetIcon(PIResourceExternal.GetIdForResource("warning"))
            .SetPositiveButton(GetRes("Msg_Ok"), (object b, DialogClickEventArgs c) =>
            {
            })
            .Create();

            alert.Show();
            alert.Dispose();
        }
        /// <summary>
        /// Close order status selected but some fields are missing;
        /// the entered text is passed to the action if yes is clicked
        /// </summary>
        /// <param name="parent">The parent form.</param>
        /// <param name="action">Called with the entered text.</param>
        /// <param name="mandatoryFields">The missing mandatory fields.</param>
        public static void StatusClosedNotAllowedMessage(PIForm parent, Action<string> action, string mandatoryFields)
        {
            // Declared before the handlers so the lambdas can reach the dialog created later.
            AlertDialog alert = null;
            if (mandatoryFields != "")
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(parent.m_form) ;
                builder = builder.SetMessage(GetRes("OrderWorkStatusErrorMsg") + mandatoryFields + "\n" + GetRes("OrderWorkStatus_CloseOrderStatus"));
                builder = builder.SetTitle(GetRes("OrderWorkStatusError"));
                builder = builder.SetIcon(PIResourceExternal.GetIdForResource("warning"));
                EditText input = null;
                input = new EditText(parent.m_form);
                input.Id = 9000;
                // Yes is enabled only while the input is non-empty, so the action never receives
                // an empty text through this dialog.
                input.TextChanged += (sender2, ec) => {
                    if (input.Text != "")
                    {
                        alert.GetButton((int)DialogButtonType.Positive).Enabled = true;
                    }
                    else
                    {
                        alert.GetButton((int)DialogButtonType.Positive).Enabled = false;
                    }
                };
                builder.SetView(input);
                

                Func<string> getText = () => {
                    if (input != null)
                    {
                        return input.Text;
                    }
                    else { return null; }
                };
                builder = builder.SetPositiveButton(GetRes("Msg_Yes"), (object b, DialogClickEventArgs c) => {
                    action(getText());
                    alert.Dispose();
                });
                builder = builder.SetNegativeButton(GetRes("Msg_No"), (object b, DialogClickEventArgs c) => {
                    alert.Dispose();
                });
                alert = builder.Create();
                alert.Show();
                // Must run after Show, because GetButton returns the button only once the dialog
                // is shown; this starts Yes disabled.
                alert.GetButton((int)DialogButtonType.Positive).Enabled = false;
            }
        }

        /// <summary>
        /// A new resource reader is created on each call.
        /// </summary>
        public static string GetRes(string res)
        {
            PIResourceStrings resource = new PIResourceStrings();
            return resource.GetStringResource(res);
        }

    }
}
