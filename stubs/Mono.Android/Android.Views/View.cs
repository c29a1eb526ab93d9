// Stand-in for the Android platform (Mono.Android): android.view.View. A view holds its state (id,
// tag, visibility, enabled, focus, layout parameters, background) and its listeners and events;
// PerformClick fires the click listener and the Click event.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public partial class View : Java.Lang.Object
    {
        IOnClickListener m_clickListener;
        IOnTouchListener m_touchListener;

        public View(Context context) { Context = context; }
        public View(Context context, IAttributeSet attrs) : this(context) { }
        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Context Context { get; private set; }

        public virtual int Id { get; set; }
        public void SetId(int id) { Id = id; }
        public virtual Java.Lang.Object Tag { get; set; }
        public virtual ViewStates Visibility { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public virtual bool Focusable { get; set; }
        public virtual bool FocusableInTouchMode { get; set; }
        public virtual float Alpha { get; set; } = 1f;
        public IViewParent Parent { get; internal set; }
        static readonly Android.OS.IBinder s_windowToken = new Android.OS.Binder();
        /// <summary>The token of the window the view is in; the stand-in shows one window at a time.</summary>
        public Android.OS.IBinder WindowToken { get { return s_windowToken; } }
        public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }
        public View RootView { get { View v = this; while (v.Parent is View) v = (View)v.Parent; return v; } }

        // ---- focus ----
        public virtual bool IsFocused { get; private set; }

        public bool RequestFocus()
        {
            if (IsFocused) return true;
            var root = RootView;
            var old = root.FindFocus();
            if (old != null) old.SetFocused(false);
            SetFocused(true);
            return true;
        }

        public virtual void ClearFocus() { if (IsFocused) SetFocused(false); }

        /// <summary>The focused view in this view's tree, or null.</summary>
        public virtual View FindFocus() { return IsFocused ? this : null; }

        void SetFocused(bool focused)
        {
            IsFocused = focused;
            OnFocusChanged(focused);
            var h = FocusChange;
            if (h != null) h(this, new FocusChangeEventArgs(focused));
        }

        protected virtual void OnFocusChanged(bool gainFocus) { }

        // ---- finding ----
        public View FindViewById(int id) { return id == -1 ? null : FindViewTraversal(id); }
        public T FindViewById<T>(int id) where T : View { return (T)FindViewById(id); }
        public View FindViewWithTag(Java.Lang.Object tag) { return FindViewWithTagTraversal(tag); }

        internal virtual View FindViewTraversal(int id) { return Id == id ? this : null; }
        internal virtual View FindViewWithTagTraversal(Java.Lang.Object tag) { return tag != null && tag.Equals(Tag) ? this : null; }

        // ---- listeners and events ----
        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;
        public event EventHandler<TouchEventArgs> Touch;
        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public void SetOnClickListener(IOnClickListener l) { m_clickListener = l; }
        public void SetOnTouchListener(IOnTouchListener l) { m_touchListener = l; }

        bool? m_clickable;
        /// <summary>Whether a touch that ends on the view is its click: as set, else whether a click listener or Click handler is there.</summary>
        public virtual bool Clickable { get { return m_clickable ?? (m_clickListener != null || Click != null); } set { m_clickable = value; } }

        /// <summary>Fires the click listener and the Click event; true when either was there.</summary>
        public virtual bool PerformClick()
        {
            bool handled = false;
            if (m_clickListener != null) { m_clickListener.OnClick(this); handled = true; }
            var h = Click;
            if (h != null) { h(this, EventArgs.Empty); handled = true; }
            return handled;
        }

        /// <summary>Hands a touch to the touch listener and the Touch event, then to OnTouchEvent;
        /// a touch that ends (Up) on an enabled view is a click.</summary>
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (m_touchListener != null && Enabled && m_touchListener.OnTouch(this, e)) return true;
            var h = Touch;
            if (h != null)
            {
                var args = new TouchEventArgs(true, e);
                h(this, args);
                if (args.Handled) return true;
            }
            return OnTouchEvent(e);
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            if (!Enabled) return false;
            if (e.Action == MotionEventActions.Up) PerformClick();
            return true;
        }

        // ---- the UI thread ----
        public bool Post(Action action) { UiThread(action, 0); return true; }
        public bool Post(Java.Lang.IRunnable action) { return Post(action.Run); }
        public bool PostDelayed(Action action, long delayMillis) { UiThread(action, delayMillis); return true; }

        /// <summary>Puts the work on the UI thread's queue (Android.OS.MainThread).</summary>
        internal static void UiThread(Action action, long delayMillis) { Android.OS.MainThread.PostDelayed(action, delayMillis); }

        // ---- drawing and layout (nothing is drawn; the state is kept) ----
        public virtual Drawable Background { get; set; }
        public int BackgroundResourceId { get; private set; }
        public Color BackgroundColor { get; private set; }
        public virtual void SetBackgroundColor(Color color) { BackgroundColor = color; Background = new ColorDrawable(color); }
        public virtual void SetBackgroundResource(int resid) { BackgroundResourceId = resid; Background = resid == 0 ? null : new ResourceDrawable(); }
        public void SetBackgroundDrawable(Drawable d) { Background = d; }

        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        public virtual void SetPadding(int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }

        public int MeasuredWidth { get; private set; }
        public int MeasuredHeight { get; private set; }
        public int Left { get; private set; }
        public int Top { get; private set; }
        public int Right { get; private set; }
        public int Bottom { get; private set; }
        public int Width { get { return Right - Left; } }
        public int Height { get { return Bottom - Top; } }

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight) { MeasuredWidth = measuredWidth; MeasuredHeight = measuredHeight; }
        public void Measure(int widthMeasureSpec, int heightMeasureSpec) { OnMeasure(widthMeasureSpec, heightMeasureSpec); }
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) { SetMeasuredDimension(MeasureSpec.GetSize(widthMeasureSpec), MeasureSpec.GetSize(heightMeasureSpec)); }
        public void Layout(int l, int t, int r, int b) { Left = l; Top = t; Right = r; Bottom = b; OnLayout(true, l, t, r, b); }
        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }

        /// <summary>The part of the screen the window shows: the whole stand-in screen.</summary>
        public void GetWindowVisibleDisplayFrame(Rect outRect) { var d = new Display(); outRect.Set(0, 0, d.Width, d.Height); }

        protected virtual void OnScrollChanged(int l, int t, int oldl, int oldt) { }
        protected virtual void OnDraw(Canvas canvas) { }
        public virtual void Draw(Canvas canvas) { OnDraw(canvas); }
        public bool DrawingCacheEnabled { get; set; }

        /// <summary>Draws the view into a new bitmap of its laid out size.</summary>
        public Bitmap GetDrawingCache(bool autoScale)
        {
            if (Width <= 0 || Height <= 0) return null;
            var bitmap = Bitmap.CreateBitmap(Width, Height, Bitmap.Config.Argb8888);
            using (var canvas = new Canvas(bitmap)) Draw(canvas);
            return bitmap;
        }

        public void Invalidate() { }
        public void RequestLayout() { }
        public void RefreshDrawableState() { }
        public void DestroyDrawingCache() { }
        public ViewPropertyAnimator Animate() { return new ViewPropertyAnimator(this); }

        public void StartAnimation(Android.Views.Animations.Animation animation) { Animation = animation; if (animation != null) animation.Start(); }
        public Android.Views.Animations.Animation Animation { get; private set; }

        /// <summary>The drawable of a resource (nothing is drawn; its alpha is kept).</summary>
        sealed class ResourceDrawable : Drawable { }

        public partial interface IOnClickListener : IJavaObject { void OnClick(View v); }
        public partial interface IOnTouchListener : IJavaObject { bool OnTouch(View v, MotionEvent e); }

        public partial class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) { Handled = handled; }
            public bool Handled { get; set; }
        }

        public partial class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; private set; }
        }

        public partial class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }
            public bool HasFocus { get; private set; }
        }

        /// <summary>A measure spec packs a mode (top two bits) and a size.</summary>
        public static partial class MeasureSpec
        {
            public static int GetSize(int measureSpec) { return measureSpec & 0x3FFFFFFF; }
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) { return (size & 0x3FFFFFFF) | (int)mode; }
        }
    }
}
