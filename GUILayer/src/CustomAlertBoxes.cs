/*
 * Builds and shows modal dialogs from inflated layouts, each with an icon, an upper-cased title
 * and message, and one button per requested flag. PIAlertBoxWithControls shows just those parts,
 * while PIAlertBoxWithDropDown adds an optional reason text field and a status drop-down, and
 * keeps one chosen button disabled until those inputs are filled. Each dialog class records its
 * latest constructed instance in a static field, and the drop-down dialog also keeps its spinner
 * in a static field. Its event handlers are wired before the gated button is looked up, so they
 * read that button from a field when they fire. ViewClickListener closes a spinner on click, and
 * DropDownAlertBoxAdapter wraps another spinner adapter, returning neutral values when it has
 * none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using GUILayer;
using ThreadInterface;

namespace GUILayer
{
    /// <summary>
    /// Dialog with icon, title, message and a row of buttons built from the requested button flags.
    /// </summary>
    public class PIAlertBoxWithControls : PIAlertBoxBase
    {
        /// <summary>
        /// Each constructor call overwrites this, so it refers to the latest instance built, which
        /// need not be the dialog currently showing.
        /// </summary>
        public static PIAlertBoxWithControls m_cInstance = null;

        public PIAlertBoxWithControls()
            : base()
        {
            m_cInstance = this;
        }

        public override void Close()
        {
            base.Close();
        }

        /// <summary>
        /// The body is empty, so calling this with a bare Context shows nothing; in this class only
        /// Show builds a dialog.
        /// </summary>
        public override void ShowWithContext(Context form, String sTitle, String sText, EAlertBoxButtons eButtons, EDialogIcons dialogIcon, Action<AlertBoxBaseEventArgs> ButtonPressed = null, int visibleButton = -1, EAdvancedControls controls = EAdvancedControls.None, List<Object> advancedParams = null)
        {
        }

        /// <summary>
        /// Inflates the layout, fills icon and texts, adds the requested buttons, then attaches the
        /// view and shows the dialog; form.m_form supplies the Android context used for inflation
        /// and the dialog.
        /// </summary>
        public override void Show(PIForm form, string sTitle, string sText, EAlertBoxButtons eButtons, EDialogIcons dialogIcon, Action<AlertBoxBaseEventArgs> ButtonPressed = null, int visibleButton = -1, EAdvancedControls controls = EAdvancedControls.None, List<Object> advancedParams = null)
        {
            var context = form.m_form;
            var customAlert = ((LayoutInflater)context
                .GetSystemService(Context.LayoutInflaterService))
                .Inflate(PIResources.GetLayoutResource("customdialog"), null);
            customAlert.SetPadding(0, 0, 0, 0);

            alertDialog = new CustomAlertDialog(context);
            // A non-cancelable dialog is not dismissed by the back key or a touch outside it.
            alertDialog.SetCancelable(false);

            var img = customAlert.FindViewById<ImageView>(PIResources.GetIdResource("iconImage"));

            if (dialogIcon == EDialogIcons.None)
            {
                // Invisible, unlike Gone, keeps the icon's space in the layout, so the title and
                // message stay where they are.
                img.Visibility = ViewStates.Invisible;
            }
            else
            {
                img.Visibility = ViewStates.Visible;
                img.SetBackgroundResource(GetResourceForDialogIcon(dialogIcon));
            }

            LinearLayout btnLayoutView = customAlert.FindViewById<LinearLayout>(PIResources.GetIdResource("btnLayoutView"));
            TextView title_TV = customAlert.FindViewById<TextView>(PIResources.GetIdResource("txtTitle"));
            // Invariant upper-casing follows the same rules on every device locale.
            title_TV.Text = sTitle.ToUpperInvariant();

            TextView message_TV = customAlert.FindViewById<TextView>(PIResources.GetIdResource("txtText"));
            message_TV.Text = sText.ToUpperInvariant();

            // Position passed to AddButton; it counts only buttons actually added, so positions
            // stay consecutive, e.g. Yes|Cancel gives Yes at 0 and Cancel at 1.
            int i = 0;

            // The order of these checks, not the order in which the flags were combined, sets the
            // order in which buttons are added.
            if (eButtons.HasFlag(EAlertBoxButtons.Ok))
            {
                AddButton(btnLayoutView, ButtonPressed, EAlertBoxButtons.Ok, i);
                i++;
            }

            if (eButtons.HasFlag(EAlertBoxButtons.Yes))
            {
                AddButton(btnLayoutView, ButtonPressed, EAlertBoxButtons.Yes, i);
                i++;
            }

            if (eButtons.HasFlag(EAlertBoxButtons.No))
            {
                AddButton(btnLayoutView, ButtonPressed, EAlertBoxButtons.No, i);
                i++;
            }

            if (eButtons.HasFlag(EAlertBoxButtons.Cancel))
            {
                AddButton(btnLayoutView, ButtonPressed, EAlertBoxButtons.Cancel, i);
                i++;
            }

            if (eButtons.HasFlag(EAlertBoxButtons.Accept))
            {
                AddButton(btnLayoutView, ButtonPressed, EAlertBoxButtons.Accept, i);
                i++;
            }

            if (eButtons.HasFlag(EAlertBoxButtons.OrderCancel))
            {
                AddButton(btnLayoutView, ButtonPressed, EAlertBoxButtons.OrderCancel, i);
                i++;
            }

            if (eButtons.HasFlag(EAlertBoxButtons.Decline))
            {
                AddButton(btnLayoutView, ButtonPressed, EAlertBoxButtons.Decline, i);
                i++;
            }

            if (eButtons.HasFlag(EAlertBoxButtons.AcceptOrderCancel))
            {
                AddButton(btnLayoutView, ButtonPressed, EAlertBoxButtons.AcceptOrderCancel, i);
                i++;
            }

            if (eButtons.HasFlag(EAlertBoxButtons.ResSentOrder))
            {
                AddButton(btnLayoutView, ButtonPressed, EAlertBoxButtons.ResSentOrder, i);
                i++;
            }

            // The inflated view must be attached before Show so that it is what the dialog
            // displays.
            alertDialog.SetView(customAlert);
            alertDialog.Show();
        }
    }

    /// <summary>
    /// Dialog that can add a reason text field and a status drop-down to the basic layout, and gate
    /// one button on them.
    /// </summary>
    public class PIAlertBoxWithDropDown : PIAlertBoxBase
    {
        /// <summary>
        /// Overwritten by every constructor call, so it refers to the latest instance built.
        /// </summary>
        public static PIAlertBoxWithDropDown m_cInstance = null;
        /// <summary>
        /// Status key last chosen in the drop-down, set through getSelectedVal; choosing the blank
        /// entry leaves the previous value in place.
        /// </summary>
        public string pStatus { get; set; }
        /// <summary>
        /// Static, so all instances share one spinner: each Show that builds a drop-down replaces
        /// it, and getSelectedVal reads whichever was set last.
        /// </summary>
        static CustomSpinner modeList;
        /// <summary>
        /// Status keys, index-aligned with m_statusDescList: the description at index k belongs to
        /// the key at index k.
        /// </summary>
        private List<String> m_statusList;
        private List<String> m_statusDescList;
        /// <summary>
        /// Button gated by the inputs; it is assigned near the end of Show, after the handlers are
        /// registered, and because the handlers read this field when they fire, they see it.
        /// </summary>
        ImageButton btnVisibleButton = null;

        public PIAlertBoxWithDropDown()
            : base()
        {
            m_cInstance = this;
        }

        public override void Close()
        {
            base.Close();
        }

        /// <summary>
        /// The body is empty, so this overload shows no dialog.
        /// </summary>
        public override void ShowWithContext(Context form, String sTitle, String sText, EAlertBoxButtons eButtons, EDialogIcons dialogIcon, Action<AlertBoxBaseEventArgs> ButtonPressed = null, int visibleButton = -1, EAdvancedControls controls = EAdvancedControls.None, List<Object> advancedParams = null)
        {
        }

        /// <summary>
        /// Reads the extra parameters, builds the dialog, wires the text and drop-down handlers,
        /// adds the buttons, then finds and disables the gated button before showing the dialog.
        /// </summary>
        public override void Show(PIForm form, string sTitle, string sText, EAlertBoxButtons eButtons, EDialogIcons dialogIcon, Action<AlertBoxBaseEventArgs> ButtonPressed = null, int visibleButton = -1, EAdvancedControls controls = EAdvancedControls.None, List<Object> advancedParams = null)
        {
            bool showTextField = false;
            List<String> lStatus = null;
            Dictionary<String, String> statucCodes = null;

            // Parameters are identified by runtime type: a Boolean turns the text field on or off,
            // a List<String> gives status keys and a Dictionary<String,String> maps keys to
            // descriptions; a later entry of the same type overrides an earlier one, and other
            // objects are ignored.
            foreach (Object actor in advancedParams)
            {
                if (actor is Boolean)
                    showTextField = (Boolean)actor;

                if (actor is List<String>)
                    lStatus = ((List<String>)actor);

                if (actor is Dictionary<String, String>)
                    statucCodes = ((Dictionary<String, String>)actor);
            }

            var context = form.m_form;
            var customAlert = ((LayoutInflater)context
                .GetSystemService(Context.LayoutInflaterService))
                .Inflate(PIResources.GetLayoutResource("dialog_dropdown"), null);
            customAlert.SetPadding(0, 0, 0, 0);

            alertDialog = new CustomAlertDialog(context);
            // Not cancelable, so the back key or a touch outside does not dismiss it.
            alertDialog.SetCancelable(false);

            var img = customAlert.FindViewById<ImageView>(PIResources.GetIdResource("iconImage"));

            if (dialogIcon == EDialogIcons.None)
            {
                // Invisible keeps the icon's space, so the layout does not shift.
                img.Visibility = ViewStates.Invisible;
            }
            else
            {
                img.Visibility = ViewStates.Visible;
                img.SetBackgroundResource(GetResourceForDialogIcon(dialogIcon));
            }

            LinearLayout btnLayoutView = customAlert.FindViewById<LinearLayout>(PIResources.GetIdResource("btnLayoutView"));
            TextView title_TV = customAlert.FindViewById<TextView>(PIResources.GetIdResource("txtTitle"));
            title_TV.Text = sTitle.ToUpperInvariant();

            TextView message_TV = customAlert.FindViewById<TextView>(PIResources.GetIdResource("txtText"));
            message_TV.Text = sText.ToUpperInvariant();

            LinearLayout textFieldView = customAlert.FindViewById<LinearLayout>(PIResources.GetIdResource("btnTextFieldView"));
            EditText txtReason = null;
            txtReason = textFieldView.FindViewById<EditText>(PIResources.GetIdResource("txtReason"));

            if (showTextField)
            {
                if (txtReason != null)
                {
                    // Gates the button on the text alone: any non-empty text enables it at alpha
                    // 200, and clearing the text disables it at alpha 0; it does not check the
                    // drop-down selection.
                    txtReason.TextChanged += (sender2, ec) =>
                    {
                        if (visibleButton > -1 && btnVisibleButton != null)
                        {
                            if (txtReason.Text != "")
                            {
                                btnVisibleButton.Enabled = true;

                                btnVisibleButton.SetAlpha(200);
                            }
                            else
                            {
                                btnVisibleButton.Enabled = false;

                                btnVisibleButton.SetAlpha(0);
                            }
                        }
                    };
                }
            }
            else
            {
                // Without a text field the reason view is removed from the layout, so it takes no
                // space.
                txtReason.Visibility = ViewStates.Gone;
            }

            // Captured by the ItemSelected handler and kept between events; true while a non-blank
            // drop-down entry is selected.
            bool statusDropDown = false;

            if (lStatus != null && statucCodes != null)
            {
                var dropdownView = customAlert.FindViewById<LinearLayout>(
                 PIResources.GetIdResource("dropdownFieldView"));

                modeList = dropdownView.FindViewById<CustomSpinner>(PIResources.GetIdResource("cmbStatus"));

                // Clicking the spinner's accept button closes it through ViewClickListener.
                modeList.setBtnAcceptClickListener(new ViewClickListener(modeList));

                // List.Remove drops only the first "-1", and it does so in the caller's own list,
                // which is then kept as m_statusList.
                lStatus.Remove("-1");
                m_statusList = lStatus;
                List<String> lStatusDesc = new List<String>();
                m_statusDescList = lStatusDesc;

                // Builds descriptions index-aligned with the keys; e.g. keys [A,B,C] with codes
                // {A:Open, B:Closed} give [Open, Closed, ""].
                foreach (String iItem in lStatus)
                {
                    try
                    {
                        // Dictionary keys are unique, so at most one pair matches; a missing key
                        // yields the default pair, whose Value is null, which adds "".
                        KeyValuePair<String, String> kvpStatus = statucCodes.Where(s => s.Key == iItem && iItem != "-1").FirstOrDefault();

                        if (kvpStatus.Value != null)
                            lStatusDesc.Add(kvpStatus.Value);
                        else
                            lStatusDesc.Add("");
                    }
                    catch (System.Exception)
                    {
                    }
                }

                // The spinner shows each non-blank description once; e.g. [Open, Closed, Open, ""]
                // becomes [Open, Closed].
                List<String> distVStatus = lStatusDesc.Where(s => !string.IsNullOrWhiteSpace(s)).Distinct().ToList();

                int num1 = lStatusDesc.Count;
                int num2 = distVStatus.Count;

                // The blank entry is appended last; selecting it clears statusDropDown and
                // disables the gated button.
                distVStatus.Add("");

                var spinnerArrayAdapter = new ArrayAdapter(
                    Android.App.Application.Context, PIResources.GetLayoutResource("spinnerlayout"), distVStatus);

                {
                    // Records the selected status, then sets the gated button: a status plus any
                    // required reason enables it, and the blank entry disables it.
                    modeList.ItemSelected += (object sender, AdapterView.ItemSelectedEventArgs e) =>
                    {
                        if (modeList.SelectedItem != null)
                        {
                            if (modeList.SelectedItem.ToString() != "")
                            {
                                statusDropDown = true;
                                // Only non-blank items reach here, and every one comes from
                                // m_statusDescList, so getSelectedVal finds it there.
                                pStatus = getSelectedVal();
                            }
                            else
                                statusDropDown = false;

                            // Before the gated button is looked up, or when none is gated, the
                            // handler only updates the status.
                            if (btnVisibleButton == null)
                                return;

                            if (lStatus != null)
                            {
                                if (statusDropDown)
                                {
                                    if (txtReason != null)
                                    {
                                        if (showTextField)
                                        {
                                            // With a reason field shown, the button needs
                                            // non-empty text besides the selected status.
                                            if (txtReason.Text != "")
                                            {
                                                btnVisibleButton.Enabled = true;

                                                btnVisibleButton.SetAlpha(200);
                                            }
                                            else
                                            {
                                                btnVisibleButton.Enabled = false;

                                                btnVisibleButton.SetAlpha(50);
                                            }
                                        }
                                        else
                                        {
                                            btnVisibleButton.SetAlpha(200);
                                            btnVisibleButton.Enabled = true;
                                        }
                                    }
                                    else
                                    {
                                        // If the layout has no reason field, a chosen status alone
                                        // enables the button, at alpha 100.
                                        btnVisibleButton.SetAlpha(100);
                                        btnVisibleButton.Enabled = true;
                                    }
                                }
                                else
                                {
                                    // The blank entry is selected, so the button is disabled
                                    // whatever text was entered.
                                    btnVisibleButton.Enabled = false;
                                    btnVisibleButton.SetAlpha(50);
                                }
                            }
                            else
                            {
                                if (txtReason.Text != "")
                                {
                                    btnVisibleButton.Enabled = true;

                                    btnVisibleButton.SetAlpha(200);
                                }
                                else
                                {
                                    btnVisibleButton.Enabled = false;

                                    btnVisibleButton.SetAlpha(50);
                                }
                            }
                        }
                    };
                    //Adding our spinner adapter to the dropdown.

                    spinnerArrayAdapter.SetDropDownViewResource(PIResources.GetLayoutResource("dropdown_list"));

                    // Setting the adapter last means the items, the handler and the drop-down row
                    // layout are all in place when the spinner is filled.
                    modeList.Adapter = spinnerArrayAdapter;
                }
            }

            // Read when a button is pressed, so the button passes the reason entered by then.
            Func<String> getReasonExplanation = () =>
            {
                if (txtReason != null)
                    return txtReason.Text;
                else
                    return null;
            };

            // Counts only buttons actually added, so positions stay consecutive whatever subset of
            // flags is set.
            int i = 0;

            if (eButtons.HasFlag(EAlertBoxButtons.Ok))
            {
                // Each button gets the same reason reader, so whichever button is pressed it can
                // pass on the current text.
                AddButton(btnLayoutView, ButtonPressed, EAlertBoxButtons.Ok, i, getReasonExplanation);
                i++;
            }

            if (eButtons.HasFlag(EAlertBoxButtons.Yes))
            {
                AddButton(btnLayoutView, ButtonPressed, EAlertBoxButtons.Yes, i, getReasonExplanation);
                i++;
            }

            if (eButtons.HasFlag(EAlertBoxButtons.No))
            {
                AddButton(btnLayoutView, ButtonPressed, EAlertBoxButtons.No, i, getReasonExplanation);
                i++;
            }

            if (eButtons.HasFlag(EAlertBoxButtons.Cancel))
            {
                AddButton(btnLayoutView, ButtonPressed, EAlertBoxButtons.Cancel, i, getReasonExplanation);
                i++;
            }

            if (eButtons.HasFlag(EAlertBoxButtons.Accept))
            {
                AddButton(btnLayoutView, ButtonPressed, EAlertBoxButtons.Accept, i, getReasonExplanation);
                i++;
            }

            if (eButtons.HasFlag(EAlertBoxButtons.OrderCancel))
            {
                AddButton(btnLayoutView, ButtonPressed, EAlertBoxButtons.OrderCancel, i, getReasonExplanation);
                i++;
            }

            if (eButtons.HasFlag(EAlertBoxButtons.Decline))
            {
                AddButton(btnLayoutView, ButtonPressed, EAlertBoxButtons.Decline, i, getReasonExplanation);
                i++;
            }

            if (eButtons.HasFlag(EAlertBoxButtons.AcceptOrderCancel))
            {
                AddButton(btnLayoutView, ButtonPressed, EAlertBoxButtons.AcceptOrderCancel, i, getReasonExplanation);
                i++;
            }

            if (eButtons.HasFlag(EAlertBoxButtons.ResSentOrder))
            {
                AddButton(btnLayoutView, ButtonPressed, EAlertBoxButtons.ResSentOrder, i, getReasonExplanation);
                i++;
            }

            // Looks up the added view whose tag equals visibleButton; -1 means no button is gated.
            if (visibleButton > -1)
                btnVisibleButton = (ImageButton)customAlert.FindViewWithTag(visibleButton);

            // The gated button starts disabled and dimmed, and stays that way until a text or
            // selection event enables it.
            if (btnVisibleButton != null)
            {
                btnVisibleButton.Enabled = false;

                btnVisibleButton.SetAlpha(50);
            }

            // The view is attached before Show so the dialog displays it.
            alertDialog.SetView(customAlert);
            alertDialog.Show();
        }

        /// <summary>
        /// Gives the status key of the first description matching the spinner's selected item, or
        /// null before any drop-down has been filled.
        /// </summary>
        public String getSelectedVal()
        {
            // Maps the description back to its key via the first matching index; e.g. keys [A,B,C]
            // and descriptions [Open, Closed, Open] with "Open" selected give index 0, so A, and C
            // is never returned.
            if (modeList != null && m_statusList != null)
                return m_statusList[m_statusDescList.IndexOf(modeList.SelectedItem.ToString())];
            else
                return null;
        }
    }

    /// <summary>
    /// Click listener bound to one spinner at construction.
    /// </summary>
    public class ViewClickListener : Java.Lang.Object, View.IOnClickListener, IDisposable
    {
        CustomSpinner spinner;

        public ViewClickListener(CustomSpinner modelist)
        {
            spinner = modelist;
        }

        /// <summary>
        /// Any click on the view it is attached to closes the bound spinner.
        /// </summary>
        public void OnClick(View v)
        {
            spinner.Close();
        }
    }

    /// <summary>
    /// Spinner and list adapter that forwards to a wrapped ISpinnerAdapter and returns neutral
    /// values when none is given.
    /// </summary>
    public class DropDownAlertBoxAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter, IDisposable
    {
        private ISpinnerAdapter mAdapter;
        private bool selectionmade;

        public DropDownAlertBoxAdapter(ISpinnerAdapter adapter)
        {
            mAdapter = adapter;
        }

        /// <summary>
        /// Every row is reported selectable, whatever the wrapped adapter says.
        /// </summary>
        public bool AreAllItemsEnabled()
        {
            return true;
        }

        public bool IsEnabled(int position)
        {
            return true;
        }

        public View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            if (mAdapter != null)
            {
                // Rows come from the wrapped adapter's drop-down view for the same position.
                return mAdapter.GetDropDownView(position, convertView, parent);
            }
            return null;
        }

        public Java.Lang.Object GetItem(int position)
        {
            if (mAdapter != null)
            {
                return mAdapter.GetItem(position);
            }
            return null;
        }

        public long GetItemId(int position)
        {
            if (mAdapter != null)
            {
                return mAdapter.GetItemId(position);
            }
            // -1 is returned as the id when there is no wrapped adapter.
            return -1;
        }

        public int GetItemViewType(int position)
        {
            return 0;
        }

        /// <summary>
        /// Stores the flag only; no other member of this class reads it.
        /// </summary>
        public void setSelectionState(bool b)
        {
            selectionmade = b;
        }

        /// <summary>
        /// The closed spinner shows the same drop-down row view as the open list, since both come
        /// from GetDropDownView.
        /// </summary>
        public View GetView(int position, View convertView, ViewGroup parent)
        {
            return GetDropDownView(position, convertView, parent);
        }

        public void RegisterDataSetObserver(Android.Database.DataSetObserver observer)
        {
            if (mAdapter != null)
            {
                mAdapter.RegisterDataSetObserver(observer);
            }
        }

        public void UnregisterDataSetObserver(Android.Database.DataSetObserver observer)
        {
            if (mAdapter != null)
            {
                mAdapter.UnregisterDataSetObserver(observer);
            }
        }

        /// <summary>
        /// With no wrapped adapter the count is 0, which also makes IsEmpty true.
        /// </summary>
        public int Count
        {
            get
            {
                if (mAdapter != null)
                {
                    return mAdapter.Count;
                }
                else
                    return 0;
            }
        }

        public bool HasStableIds
        {
            get
            {
                // Stable ids are claimed only when a wrapped adapter exists and reports them.
                return mAdapter != null && mAdapter.HasStableIds;
            }
        }

        public bool IsEmpty
        {
            get
            {
                return Count == 0;
            }
        }

        /// <summary>
        /// A single view type matches GetItemViewType returning 0, so any recycled row view may be
        /// reused for any position.
        /// </summary>
        public int ViewTypeCount
        {
            get
            {
                return 1;
            }
        }
    }
}
