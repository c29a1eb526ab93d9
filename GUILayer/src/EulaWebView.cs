/*
 * Web view that raises pOnScrollReached with the data type Orders when a scroll leaves the view's
 * bottom edge within mMinDistance pixels of the end of the scaled content. That distance comes
 * from setOnBottomReachedListener, and it stays zero until that method is called.
 */
using Android.Content;
using Android.Views;
using Android.Webkit;
using System;

namespace GUILayer
{
    public class EulaWebView : WebView
    {
        public OnBottomReachedListener mOnBottomReachedListener;
        private int mMinDistance;

        public EulaWebView(Context context)
            : base(context)
        {
        }

        public event Action<object, NewDataEventArgs> pOnScrollReached;

        public void setOnBottomReachedListener(OnBottomReachedListener bottomReachedListener,
                int allowedDifference)
        {
            mOnBottomReachedListener = bottomReachedListener;
            mMinDistance = allowedDifference;
        }

        protected override void OnScrollChanged(int left, int top, int oldLeft, int oldTop)
        {
            // ContentHeight is scaled to screen pixels. For example, with content 1000, Scale 2.0,
            // Height 800 and distance 50, the event fires once top reaches 1150. It then fires
            // again on every further scroll inside that range.
            if ((int)(ContentHeight * Scale) - (top + Height) <= mMinDistance )
            {
                pOnScrollReached(this, new NewDataEventArgs(EulaWebView.NewDataEventArgs.EDataType.Orders));
            }          
            base.OnScrollChanged(left, top, oldLeft, oldTop);
        }

        public class NewDataEventArgs : EventArgs
        {
            public enum EDataType
            {
                Messages,
                Orders,
                Status
            }

            public NewDataEventArgs(EDataType eDataType)
            {
                peDataType = eDataType;
            }

            public EDataType peDataType { get; set; }
        }

        public interface OnBottomReachedListener
        {
            void onBottomReached(View v);
        }
    }
}
