// Stand-in for the Android platform (Mono.Android): android.view.ViewGroup, a view holding child
// views in order.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public abstract partial class ViewGroup : View, IViewParent
    {
        readonly List<View> m_children = new List<View>();

        protected ViewGroup(Context context) : base(context) { }
        protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int ChildCount { get { return m_children.Count; } }
        public View GetChildAt(int index) { return index >= 0 && index < m_children.Count ? m_children[index] : null; }

        public virtual void AddView(View child) { AddView(child, -1); }
        public virtual void AddView(View child, LayoutParams lp) { child.LayoutParameters = lp; AddView(child, -1); }

        public virtual void AddView(View child, int index)
        {
            if (child.Parent != null)
                throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            if (index < 0) m_children.Add(child); else m_children.Insert(index, child);
            child.Parent = this;
            if (MeasuredWidth > 0) MeasureChild(child);
        }

        public virtual void RemoveAllViews() { foreach (var c in m_children) c.Parent = null; m_children.Clear(); }

        /// <summary>Each child gets the size its layout parameters ask for, or else this group's size.</summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            foreach (var c in m_children) MeasureChild(c);
        }

        void MeasureChild(View child)
        {
            var lp = child.LayoutParameters;
            int w = lp != null && lp.Width >= 0 ? lp.Width : MeasuredWidth;
            int h = lp != null && lp.Height >= 0 ? lp.Height : MeasuredHeight;
            child.Measure(MeasureSpec.MakeMeasureSpec(w, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(h, MeasureSpecMode.Exactly));
            child.Layout(0, 0, child.MeasuredWidth, child.MeasuredHeight);
        }

        internal override View FindViewTraversal(int id)
        {
            if (Id == id) return this;
            foreach (var c in m_children)
            {
                var v = c.FindViewTraversal(id);
                if (v != null) return v;
            }
            return null;
        }

        internal override View FindViewWithTagTraversal(Java.Lang.Object tag)
        {
            var self = base.FindViewWithTagTraversal(tag);
            if (self != null) return self;
            foreach (var c in m_children)
            {
                var v = c.FindViewWithTagTraversal(tag);
                if (v != null) return v;
            }
            return null;
        }

        public override View FindFocus()
        {
            if (IsFocused) return this;
            foreach (var c in m_children)
            {
                var v = c.FindFocus();
                if (v != null) return v;
            }
            return null;
        }

        public partial class LayoutParams : Java.Lang.Object
        {
            public const int FillParent = -1;
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height) { Width = width; Height = height; }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        public partial class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
        }
    }
}
