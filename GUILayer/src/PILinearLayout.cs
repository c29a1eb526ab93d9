/*
 * A thin control wrapper over a LinearLayout view that forwards animation, layout parameters,
 * weight sum and child removal to it.
 */
using Android.Widget;
using Android.Views;
using Android.Views.Animations;

namespace GUILayer
{
	public class PILinearLayout : PIControl
	{
		/// <summary>
		/// "as" gives null when the wrapped view is not a LinearLayout, and each method below would
		/// then throw.
		/// </summary>
		private LinearLayout pLinearLayout { get { return pView as LinearLayout; } }

		private PILinearLayout (PIForm parent, View btn)
			: base (parent, btn)
		{
		}

		public void StartAnimation(Animation animation){
			pLinearLayout.StartAnimation (animation);
		}
		
		public void SetLayoutParamerter(LinearLayout.LayoutParams lParams)
		{
			this.pLinearLayout.LayoutParameters = lParams;
		}
		
		public void SetWeightSum(float sum)
		{
			this.pLinearLayout.WeightSum = sum;
		}
		
		public void Clear()
		{
			pLinearLayout.RemoveAllViews();
		}
	}
}
