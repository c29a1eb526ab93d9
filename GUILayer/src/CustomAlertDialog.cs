/*
 * A Dialog that tracks its own showing state: Show sets pbShowing, Dismiss clears it, and
 * isShowing reads it back.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.App;
using System;

namespace GUILayer
{
  public class CustomAlertDialog : Dialog
  {
    public bool pbShowing { get; set; }
    public CustomAlertDialog(Context context)
      : base(context, PIResources.GetStyleResource("Dialog"))
    {
      pbShowing = false;
		}

    public void SetView(View view) {
       // Both -1 values are MatchParent, so the content fills the dialog's width and height.
       AddContentView(view, new ViewGroup.LayoutParams(-1, -1));
    }

    public override void Show()
    {
      pbShowing = true;
      base.Show();
    }

    public override void Dismiss()
    {
      pbShowing = false;
      // The flag is cleared before the base call, and any exception from dismissing is swallowed,
      // so the flag reads false even if the dismiss fails.
      try {
        base.Dismiss();
      } catch (Exception) {
      }
    }

    internal bool isShowing()
    {
      return pbShowing;
    }
  }
}
