/*
 * A LinearLayout subclass with no added behaviour; its constructors cover creation from code,
 * inflation from XML attributes, and the JNI handle form Xamarin uses to wrap existing Java
 * objects.
 */
using System;
using Android.Content;
using Android.Widget;
using Android.Runtime;
using Android.Util;

namespace GUILayer{
	public class SpecialLinearLayout : LinearLayout
	{
		public SpecialLinearLayout (Context context) : base(context) {
		}
		public SpecialLinearLayout (IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
		}
		public SpecialLinearLayout (Context context, IAttributeSet attr) : base(context, attr) {
		}
	  
	}
}
