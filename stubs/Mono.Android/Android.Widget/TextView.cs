// Stand-in for the Android platform (Mono.Android): android.widget.TextView: a view with a text, a
// hint and text watchers. Setting the text tells the watchers and raises TextChanged.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class TextView : View
    {
        readonly List<ITextWatcher> m_watchers = new List<ITextWatcher>();
        Java.Lang.ICharSequence m_text = new SpannedString("");

        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public string Text { get { return m_text.ToString(); } set { TextFormatted = new SpannedString(value); } }

        public Java.Lang.ICharSequence TextFormatted
        {
            get { return m_text; }
            set
            {
                var old = m_text;
                var text = value ?? new SpannedString("");
                foreach (var w in m_watchers.ToArray()) w.BeforeTextChanged(old, 0, old.Length(), text.Length());
                m_text = text;
                OnTextChanged(text, 0, old.Length(), text.Length());
                foreach (var w in m_watchers.ToArray()) w.OnTextChanged(text, 0, old.Length(), text.Length());
                var h = TextChanged;
                if (h != null) h(this, new TextChangedEventArgs(text.ToString(), 0, old.Length(), text.Length()));
                var editable = new SpannedString(text.ToString());
                foreach (var w in m_watchers.ToArray()) w.AfterTextChanged(editable);
            }
        }

        public void SetText(string text) { Text = text; }
        protected virtual void OnTextChanged(Java.Lang.ICharSequence text, int start, int lengthBefore, int lengthAfter) { }

        public void AddTextChangedListener(ITextWatcher watcher) { m_watchers.Add(watcher); }

        public string Hint { get; set; }
        public void SetHintTextColor(Color color) { HintTextColor = color; }
        public Color HintTextColor { get; private set; }

        /// <summary>The text size in pixels (14sp by default).</summary>
        public float TextSize { get; set; } = 28f;
        public void SetTextSize(ComplexUnitType unit, float size) { TextSize = TypedValue.ApplyDimension(unit, size, new DisplayMetrics()); }
        public int CurrentTextColor { get; private set; } = Color.Black;
        public void SetTextColor(Color color) { CurrentTextColor = color; }
        public GravityFlags Gravity { get; set; }
        public InputTypes InputType { get; set; }
        public ITransformationMethod TransformationMethod { get; set; }

        /// <summary>Draws the text, line by line, from the top left.</summary>
        protected override void OnDraw(Canvas canvas)
        {
            using (var paint = new Paint { TextSize = TextSize, Color = new Color(CurrentTextColor) })
            {
                float y = TextSize;
                foreach (var line in Text.Split('\n')) { canvas.DrawText(line, PaddingLeft, y + PaddingTop, paint); y += TextSize * 1.2f; }
            }
        }
    }
}
