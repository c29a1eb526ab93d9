using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace GUILayer
	{
	/// <summary>
	/// Handler method used for item touch events
	/// </summary>
	/// <param name="item">The item being handled by the event generating method.</param>
	public delegate void ItemEventHandler(PIListViewItem item);
	}
