using Android.App;
using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Graphics;

namespace GUILayer.Controls
	{
	/// <summary>
	/// Detects the soft keyboard's state (shown hidden) changed from a parent layout.
	/// </summary>
	public class LinearLayoutThatDetectsSoftKeyboard : LinearLayout
		{
        #region Ctors
		public LinearLayoutThatDetectsSoftKeyboard (Context context, IAttributeSet attrs) : base(context, attrs)
			{
			}

        #endregion
        #region Listener
        public interface Listener
			{
			void onSoftKeyboardShown(bool isShowing);
			}

		private Listener listener;

		public void setListener(Listener listener)
			{
			this.listener = listener;
			}
		#endregion
		#region Overriden methods
        /// <summary>
        /// Tells the listener whether the soft keyboard is shown, then measures the layout.
        /// </summary>
		protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
			{
			// Height offered by the parent; when the keyboard resizes the window this shrinks
			// below the visible screen height.
			int height = MeasureSpec.GetSize(heightMeasureSpec);
			// Throws unless the view's context is an Activity.
			Activity activity = (Activity)Context;
			Rect rect = new Rect();
			activity.Window.DecorView.GetWindowVisibleDisplayFrame(rect);
			int statusBarHeight = rect.Top;
			// Status bar height is subtracted so it is not counted as keyboard, e.g. display 1920,
			// status bar 72, layout 1400 gives a diff of 448, reported as shown.
			int screenHeight = activity.WindowManager.DefaultDisplay.Height - statusBarHeight;
			int diff = (screenHeight - height);

			// The listener is notified on every measure pass, so the same state may be reported
			// repeatedly.
			if (listener != null)
				{
				listener.onSoftKeyboardShown(diff > 128); // assume all soft keyboards are at least 128 pixels high
				}
			base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
			}
		#endregion
		}
	}
