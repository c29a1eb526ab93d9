using System;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace GUILayer
{
    /// <summary>
    /// Spinner of PIAutoCompleteBox: a click opens its choices in its own dialog with a text field
    /// (txtTitle) for a value that is not in the list, an accept and a cancel button (Tag 1 and
    /// 0); tapping a row selects it and closes the dialog.
    /// </summary>
    public class AutoCompleteSpinner : Spinner, AdapterView.IOnItemClickListener
    {
        private AlertDialog mDialog;
        private View.IOnClickListener btnAcceptClickListener;
        private View.IOnClickListener btnCancelClickListener;
        private string m_sTextTitle;

        /// <summary>
        /// The text field of the dialog; it keeps the text entered after the dialog closes.
        /// </summary>
        public EditText txtTitle { get; private set; }

        /// <summary>
        /// Called whenever the text in txtTitle changes.
        /// </summary>
        public Action pCheckAction { get; set; }

        public AutoCompleteSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// The text shown in txtTitle (and as the first row of the list when not empty).
        /// </summary>
        public string pTextTitle
        {
            get { return m_sTextTitle; }
            set
            {
                m_sTextTitle = value;
                if (txtTitle != null && txtTitle.Text != value)
                    txtTitle.Text = value;
            }
        }

        public void setBtnAcceptClickListener(View.IOnClickListener listener)
        {
            btnAcceptClickListener = listener;
        }

        public void setBtnCancelClickListener(View.IOnClickListener listener)
        {
            btnCancelClickListener = listener;
        }

        public void Close()
        {
            if (mDialog != null)
            {
                mDialog.Dismiss();
            }
        }

        /// <summary>
        /// Builds a new dialog on every click, with the spinner's own adapter in its list.
        /// </summary>
        public override bool PerformClick()
        {
            View view = LayoutInflater.From(Context).Inflate(PIResources.GetLayoutResource("autocompletespinner"), null);
            txtTitle = view.FindViewById<EditText>(PIResources.GetIdResource("txtTitle"));
            txtTitle.Text = m_sTextTitle;
            txtTitle.TextChanged += (sender, e) =>
            {
                m_sTextTitle = txtTitle.Text;
                if (pCheckAction != null)
                    pCheckAction();
            };
            ListView lv = view.FindViewById<ListView>(PIResources.GetIdResource("list"));
            lv.Adapter = (IListAdapter)Adapter;
            lv.OnItemClickListener = this;
            ImageButton btnAccept = view.FindViewById<ImageButton>(PIResources.GetIdResource("btnAccept"));
            btnAccept.Tag = 1;
            btnAccept.SetOnClickListener(btnAcceptClickListener);
            ImageButton btnCancel = view.FindViewById<ImageButton>(PIResources.GetIdResource("btnCancel"));
            btnCancel.Tag = 0;
            btnCancel.SetOnClickListener(btnCancelClickListener);

            AlertDialog.Builder builder = new AlertDialog.Builder(Context);
            if (Prompt != null)
            {
                builder.SetTitle(Prompt);
            }
            mDialog = builder.SetView(view).Create();
            mDialog.Show();
            return true;
        }

        public void OnItemClick(AdapterView parent, View view, int position, long id)
        {
            SetSelection(position);
            Close();
        }
    }
}
