using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace GUILayer
{
    /// <summary>
    /// The message boxes of a form (PIForm.MessageBox, ShowRadioMessageBox, PickOption, ...), shown
    /// through AlertDialog. The buttons come from the Ok, Yes, No and Cancel flags of
    /// EMessageBoxButtons, in that order; a pressed button closes the box and calls the caller's
    /// action with that button, the text entered or option chosen, and the status picked.
    /// A box is made and shown on the UI thread, as on a phone: a form's thread (such as one that
    /// PIWaitingBox starts) gets its box after the boxes the UI thread has still to show.
    /// </summary>
    public class PIMessageBox
    {
        private static readonly EMessageBoxButtons[] m_aeButtons = { EMessageBoxButtons.Ok, EMessageBoxButtons.Yes, EMessageBoxButtons.No, EMessageBoxButtons.Cancel };
        private static readonly string[] m_asButtonTexts = { "Msg_Ok", "Msg_Yes", "Msg_No", "Msg_Cancel" };

        private AlertDialog m_dialog;

        /// <summary>
        /// The bar of the box opened last by ShowProgressDialog (0 to 100).
        /// </summary>
        public static ProgressDialog pProgress { get; private set; }

        public static PIMessageBox Show(PIForm form, string sTitle, string sText, EMessageBoxButtons eButtons, string sIconName, Action<MessageEventArgs> ButtonPressed, bool bWithTextInput, bool bCheckInput, List<string> lStatus, int visibleButton, Dictionary<string, string> statusDict, bool bOpenKeyboard = false)
        {
            Context context = form.m_form;
            LinearLayout layout = new LinearLayout(context);
            layout.Orientation = Orientation.Vertical;

            EditText txtInput = null;
            if (bWithTextInput)
            {
                txtInput = new EditText(context);
                txtInput.Id = 9000;
                layout.AddView(txtInput);
            }

            // The drop-down shows the description of each status key; the key picked goes to
            // psStatusCode.
            Spinner cmbStatus = null;
            if (lStatus != null && statusDict != null)
            {
                cmbStatus = new Spinner(context);
                cmbStatus.Id = 9001;
                List<string> lDescriptions = lStatus.Select(s => statusDict.ContainsKey(s) ? statusDict[s] : s).ToList();
                cmbStatus.Adapter = new ArrayAdapter<string>(context, PIResources.GetLayoutResource("spinnerlayout"), lDescriptions);
                layout.AddView(cmbStatus);
            }

            PIMessageBox box = new PIMessageBox();
            AlertDialog.Builder builder = NewBuilder(context, sTitle, sIconName).SetMessage(sText);
            if (layout.ChildCount > 0)
                builder.SetView(layout);
            AddButtons(builder, eButtons, eButton =>
            {
                string sStatusCode = cmbStatus != null && cmbStatus.SelectedItemPosition >= 0 ? lStatus[cmbStatus.SelectedItemPosition] : "-1";
                return new MessageEventArgs(eButton, txtInput != null ? txtInput.Text : null, sStatusCode);
            }, ButtonPressed);
            box.Open(form, builder, dialog =>
            {
                // With bCheckInput the button at position visibleButton is enabled only while text
                // is entered.
                if (txtInput != null && bCheckInput && visibleButton > -1)
                {
                    Button btnChecked = dialog.GetButton(GetButtonType(visibleButton));
                    btnChecked.Enabled = false;
                    txtInput.TextChanged += (sender, e) => btnChecked.Enabled = txtInput.Text != "";
                }

                if (txtInput != null && bOpenKeyboard)
                {
                    txtInput.RequestFocus();
                    dialog.Window.SetSoftInputMode(SoftInput.StateAlwaysVisible);
                }
            });
            return box;
        }

        /// <summary>
        /// Offers the options as radio buttons; psText is the option chosen, or null when none is.
        /// </summary>
        public static PIMessageBox ShowWithRadio(PIForm form, string sTitle, string sText, EMessageBoxButtons eButtons, string sIconName, Action<MessageEventArgs> ButtonPressed, List<string> radio)
        {
            Context context = form.m_form;
            RadioGroup group = new RadioGroup(context);
            List<RadioButton> xlRadioButtons = new List<RadioButton>();
            foreach (string sOption in radio ?? new List<string>())
            {
                RadioButton rb = new RadioButton(context);
                rb.Text = sOption;
                group.AddView(rb);
                xlRadioButtons.Add(rb);
            }

            PIMessageBox box = new PIMessageBox();
            AlertDialog.Builder builder = NewBuilder(context, sTitle, sIconName).SetMessage(sText).SetView(group);
            AddButtons(builder, eButtons, eButton =>
            {
                RadioButton rbChecked = xlRadioButtons.FirstOrDefault(rb => rb.Checked);
                return new MessageEventArgs(eButton, rbChecked != null ? rbChecked.Text : null);
            }, ButtonPressed);
            box.Open(form, builder);
            return box;
        }

        /// <summary>
        /// Lists the values of dicItems; OptionSelected gets the key of the one tapped, or "-1" when
        /// the box is left with Cancel.
        /// </summary>
        public static PIMessageBox ShowOptions(PIForm form, string sTitle, Dictionary<string, string> dicItems, Action<string> OptionSelected)
        {
            List<string> lKeys = dicItems.Keys.ToList();
            PIMessageBox box = new PIMessageBox();
            box.Open(form, NewBuilder(form.m_form, sTitle, null)
                .SetItems(lKeys.Select(k => dicItems[k]).ToArray(), (object sender, DialogClickEventArgs e) => OptionSelected(lKeys[e.Which]))
                .SetNegativeButton(PIExtraMessageBox.GetRes("Msg_Cancel"), (object sender, DialogClickEventArgs e) => OptionSelected("-1")));
            return box;
        }

        /// <summary>
        /// Shows the page at sUrl above the buttons.
        /// </summary>
        public static PIMessageBox ShowMessageBoxWithWebView(PIForm form, string sTitle, string sUrl, EMessageBoxButtons eButtons, string sIconName, Action<MessageEventArgs> ButtonPressed)
        {
            WebView webView = new WebView(form.m_form);
            webView.LoadUrl(sUrl);

            PIMessageBox box = new PIMessageBox();
            AlertDialog.Builder builder = NewBuilder(form.m_form, sTitle, sIconName).SetView(webView);
            AddButtons(builder, eButtons, eButton => new MessageEventArgs(eButton), ButtonPressed);
            box.Open(form, builder);
            return box;
        }

        /// <summary>
        /// Shows sMessage with a bar (pProgress) and starts delegaterThread, which moves the bar.
        /// When that thread ends the box closes and finishAction, if any, runs on the UI thread.
        /// </summary>
        public static void ShowProgressDialog(PIForm form, string sMessage, Action finishAction, Thread delegaterThread)
        {
            PIActivity activity = form.m_form;
            ProgressDialog progress = new ProgressDialog(activity);
            progress.SetMessage(sMessage);
            progress.SetProgressStyle(ProgressDialogStyle.Horizontal);
            progress.Max = 100;
            progress.Progress = 0;
            progress.SetCancelable(false);
            pProgress = progress;
            activity.RunOnUiThread(progress.Show);

            new Thread(() =>
            {
                delegaterThread.Start();
                delegaterThread.Join();
                activity.RunOnUiThread(() =>
                {
                    progress.Dismiss();
                    if (finishAction != null)
                        finishAction();
                });
            }).Start();
        }

        private void Open(PIForm form, AlertDialog.Builder builder, Action<AlertDialog> shown = null)
        {
            form.RunOnUiThread(() =>
            {
                m_dialog = builder.Create();
                m_dialog.Show();
                if (shown != null)
                    shown(m_dialog);
            });
        }

        public void Close()
        {
            if (m_dialog != null)
                m_dialog.Dismiss();
        }

        private static AlertDialog.Builder NewBuilder(Context context, string sTitle, string sIconName)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(context).SetTitle(sTitle).SetCancelable(false);
            if (!string.IsNullOrEmpty(sIconName))
                builder.SetIcon(PIResources.GetDrawableResource(sIconName));
            return builder;
        }

        /// <summary>
        /// The first button asked for becomes the positive button, the second the negative and the
        /// third the neutral one.
        /// </summary>
        private static void AddButtons(AlertDialog.Builder builder, EMessageBoxButtons eButtons, Func<EMessageBoxButtons, MessageEventArgs> getArgs, Action<MessageEventArgs> ButtonPressed)
        {
            int iPosition = 0;
            for (int i = 0; i < m_aeButtons.Length; i++)
            {
                if (!eButtons.HasFlag(m_aeButtons[i]))
                    continue;
                EMessageBoxButtons eButton = m_aeButtons[i];
                EventHandler<DialogClickEventArgs> handler = (sender, e) =>
                {
                    if (ButtonPressed != null)
                        ButtonPressed(getArgs(eButton));
                };
                string sText = PIExtraMessageBox.GetRes(m_asButtonTexts[i]);
                if (iPosition == 0)
                    builder.SetPositiveButton(sText, handler);
                else if (iPosition == 1)
                    builder.SetNegativeButton(sText, handler);
                else
                    builder.SetNeutralButton(sText, handler);
                iPosition++;
            }
        }

        private static int GetButtonType(int iPosition)
        {
            if (iPosition == 0)
                return (int)DialogButtonType.Positive;
            if (iPosition == 1)
                return (int)DialogButtonType.Negative;
            return (int)DialogButtonType.Neutral;
        }
    }
}
