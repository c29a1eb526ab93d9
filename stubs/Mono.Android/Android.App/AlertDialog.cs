// Stand-in for the Android platform (Mono.Android): android.app.AlertDialog and its Builder. The
// dialog's custom view, items and buttons are real views (Button) in its window, so they are
// shown and pressed like any other; a button raises its handler with DialogClickEventArgs and
// closes the dialog.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public partial class AlertDialog : Dialog
    {
        readonly Dictionary<int, Button> m_buttons = new Dictionary<int, Button>();
        View m_view;
        string[] m_items;
        EventHandler<DialogClickEventArgs> m_itemsHandler;
        bool m_built;

        protected AlertDialog(Context context) : base(context) { }

        public string Message { get; private set; }

        public void SetMessage(string message) { Message = message; }
        /// <summary>The launcher shows no icons.</summary>
        public void SetIcon(int iconId) { }
        public void SetView(View view) { m_view = view; }

        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler)
        {
            var button = new Button(Context) { Text = text };
            button.Click += (s, e) =>
            {
                if (handler != null) handler(this, new DialogClickEventArgs(whichButton));
                Dismiss();
            };
            m_buttons[whichButton] = button;
        }

        /// <summary>The button (DialogButtonType) or null; there once the dialog is shown.</summary>
        public Button GetButton(int whichButton) { Button b; return m_buttons.TryGetValue(whichButton, out b) ? b : null; }

        /// <summary>Presses a button as the user would.</summary>
        public void Press(DialogButtonType whichButton) { GetButton((int)whichButton).PerformClick(); }

        protected override void OnCreate()
        {
            if (m_built) return;
            m_built = true;
            var content = new LinearLayout(Context) { Orientation = Orientation.Vertical };
            if (m_view != null) content.AddView(m_view);
            for (int i = 0; m_items != null && i < m_items.Length; i++)
            {
                int which = i;
                var item = new Button(Context) { Text = m_items[i] };
                item.Click += (s, e) => { if (m_itemsHandler != null) m_itemsHandler(this, new DialogClickEventArgs(which)); Dismiss(); };
                content.AddView(item);
            }
            foreach (var which in new[] { DialogButtonType.Positive, DialogButtonType.Neutral, DialogButtonType.Negative })
                if (m_buttons.ContainsKey((int)which)) content.AddView(m_buttons[(int)which]);
            SetContentView(content);
        }

        public partial class Builder : Java.Lang.Object
        {
            readonly AlertDialog m_dialog;

            public Builder(Context context) { m_dialog = new AlertDialog(context); }

            public Builder SetTitle(string title) { m_dialog.SetTitle(title); return this; }
            public Builder SetTitle(int titleId) { m_dialog.SetTitle(titleId); return this; }
            public Builder SetMessage(string message) { m_dialog.SetMessage(message); return this; }
            public Builder SetIcon(int iconId) { m_dialog.SetIcon(iconId); return this; }
            public Builder SetView(View view) { m_dialog.SetView(view); return this; }
            public Builder SetCancelable(bool cancelable) { m_dialog.SetCancelable(cancelable); return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { m_dialog.SetButton((int)DialogButtonType.Positive, text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { m_dialog.SetButton((int)DialogButtonType.Negative, text, handler); return this; }
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { m_dialog.SetButton((int)DialogButtonType.Neutral, text, handler); return this; }
            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) { m_dialog.m_items = items; m_dialog.m_itemsHandler = handler; return this; }
            public AlertDialog Create() { return m_dialog; }
            public AlertDialog Show() { m_dialog.Show(); return m_dialog; }
        }
    }
}
