/*
 * Shows a modal Android dialog that lists pickup orders, each with a checkbox, above a row of
 * action buttons. Show reads the order dictionary and a decline flag from advancedParams, resets
 * the shared selection, inflates the layout and binds a nested adapter to the list. The adapter's
 * checkbox handler adds and removes entries in the public static lstSelectedItems, so the
 * selection can be read from outside the class. The static m_cInstance refers to the dialog from
 * construction until Close.
 */
using Android.App;
using Android.Content;
using Android.Database;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Text;

namespace GUILayer
{
	public class PIAlertBoxForForcePickup : PIAlertBoxBase
	{
		ImageButton btnVisibleButton;
		bool pbNoPickupDecline;

		/// <summary>
		/// Each constructor call overwrites this, so it holds the most recently created instance
		/// until any instance is closed.
		/// </summary>
		public static PIAlertBoxForForcePickup m_cInstance;

		private static ListView listOrders;
		/// <summary>
		/// Keys and orders ticked in the list. It is static so the nested adapter's click handler
		/// can update it, and Show replaces it with an empty dictionary, so ticks never carry over
		/// between dialogs.
		/// </summary>
		public static SortedDictionary<int, OrderObject> lstSelectedItems;
		private SortedDictionary<int, OrderObject> m_orderList;

		public string pStatus{ get; set;}

		public bool isShow {get; set;}

		public PIAlertBoxForForcePickup () : base()
		{
			m_cInstance = this;
		}

		/// <summary>
		/// Close on any instance nulls the shared static reference, even if a newer instance had
		/// set it.
		/// </summary>
		public override void Close ()
		{
			base.Close ();

			m_cInstance = null;
		}


		public override void ShowWithContext(Context form, string sTitle, string sText, PIAlertBoxBase.EAlertBoxButtons eButtons, PIAlertBoxBase.EDialogIcons dialogIcon, Action<AlertBoxBaseEventArgs> ButtonPressed = null, int visibleButton = -1, PIAlertBoxBase.EAdvancedControls controls = PIAlertBoxBase.EAdvancedControls.None, List<object> advancedParams = null)
		{
			
		}

		#region Public Methods
		public override void Show(PIForm form, string sTitle, string sText,  PIAlertBoxBase.EAlertBoxButtons eButtons, PIAlertBoxBase.EDialogIcons dialogIcon, Action<AlertBoxBaseEventArgs> ButtonPressed = null, int visibleButton = -1, PIAlertBoxBase.EAdvancedControls controls = PIAlertBoxBase.EAdvancedControls.None, List<object> advancedParams = null)
		{
			
			// If advancedParams holds several SortedDictionary or bool items, the last of each
			// kind wins; items of other types are ignored.
			foreach (var item in advancedParams)
			{
				if (item is SortedDictionary<int, OrderObject>) {
					m_orderList = (SortedDictionary<int, OrderObject>)item;
				}

				if (item is bool) {
					pbNoPickupDecline = (bool)item;
				}

			}



			lstSelectedItems = new SortedDictionary<int, OrderObject> ();
			var context = form.m_form;



			if (form != null && form.m_form != null)
			{
				View layoutView = ((LayoutInflater)context.GetSystemService("layout_inflater")).Inflate(PIResources.GetLayoutResource("dialog_forcepickup"),null);
				layoutView.SetPadding(0,0,0,0);

				// Build the dialog
				alertDialog = new CustomAlertDialog(context);
				// The back key and taps outside cannot dismiss the dialog, so the user has to
				// press one of its buttons.
				alertDialog.SetCancelable(false);

				ImageView iconImageView = layoutView.FindViewById<ImageView>(PIResources.GetIdResource("iconImage"));
				if(dialogIcon != PIAlertBoxBase.EDialogIcons.None)
				{
					iconImageView.Visibility = ViewStates.Visible;
					iconImageView.SetBackgroundResource(GetResourceForDialogIcon(dialogIcon));
				} else
				{
					iconImageView.Visibility = ViewStates.Invisible;
				}

				LinearLayout btnLayoutView = layoutView.FindViewById<LinearLayout>(PIResources.GetIdResource("btnLayoutView"));
				// ToUpperInvariant uppercases the same way whatever the device culture is.
				layoutView.FindViewById<TextView>(PIResources.GetIdResource("txtTitle")).Text = sTitle.ToUpperInvariant();
				layoutView.FindViewById<TextView>(PIResources.GetIdResource("txtText")).Text = sText.ToUpperInvariant();

				var layOrderList = layoutView.FindViewById<LinearLayout>(PIResources.GetIdResource("layOrderList"));
				listOrders = layOrderList.FindViewById<ListView>(PIResources.GetIdResource("listOrders"));

				// The adapter gets the same dictionary reference, so its rows follow the
				// dictionary's ascending key order.
				listOrders.Adapter = new ForcePickupListViewAlertBoxAdapter (context, m_orderList);


				// Buttons are added in this fixed order whatever order the flags were combined in,
				// and each takes the next tabIndex; for example, Yes|Cancel|Accept with the
				// decline flag true gives Yes at 0 and Accept at 1.
				int tabIndex = 0;

				if (eButtons.HasFlag (PIAlertBoxBase.EAlertBoxButtons.Ok)) {
					AddButton (btnLayoutView, ButtonPressed, PIAlertBoxBase.EAlertBoxButtons.Ok, tabIndex);
					tabIndex++;
				}

				if (eButtons.HasFlag (PIAlertBoxBase.EAlertBoxButtons.Yes)) {
					AddButton (btnLayoutView, ButtonPressed, PIAlertBoxBase.EAlertBoxButtons.Yes, tabIndex);
					tabIndex++;
				}
				if (eButtons.HasFlag (PIAlertBoxBase.EAlertBoxButtons.No)) {
					AddButton (btnLayoutView, ButtonPressed, PIAlertBoxBase.EAlertBoxButtons.No, tabIndex);
					tabIndex++;
				}
				if (eButtons.HasFlag (PIAlertBoxBase.EAlertBoxButtons.Cancel)) {
					// When the bool from advancedParams is true, Cancel is left out even if it was
					// requested, and tabIndex does not advance.
					if (!pbNoPickupDecline) {
						AddButton (btnLayoutView, ButtonPressed, PIAlertBoxBase.EAlertBoxButtons.Cancel, tabIndex);
						tabIndex++;
					}
				}
				if (eButtons.HasFlag (PIAlertBoxBase.EAlertBoxButtons.Accept)) {
					AddButton (btnLayoutView, ButtonPressed, PIAlertBoxBase.EAlertBoxButtons.Accept, tabIndex);
					tabIndex++;
				}

				if (eButtons.HasFlag (PIAlertBoxBase.EAlertBoxButtons.OrderCancel)) {
					AddButton (btnLayoutView, ButtonPressed, PIAlertBoxBase.EAlertBoxButtons.OrderCancel, tabIndex);
					tabIndex++;
				}

				if (eButtons.HasFlag (PIAlertBoxBase.EAlertBoxButtons.Decline)) {
					AddButton (btnLayoutView, ButtonPressed, PIAlertBoxBase.EAlertBoxButtons.Decline, tabIndex);
					tabIndex++;
				}

				if (eButtons.HasFlag (PIAlertBoxBase.EAlertBoxButtons.AcceptOrderCancel)) {
					AddButton (btnLayoutView, ButtonPressed, PIAlertBoxBase.EAlertBoxButtons.AcceptOrderCancel, tabIndex);
					tabIndex++;
				}

				if (eButtons.HasFlag (PIAlertBoxBase.EAlertBoxButtons.ResSentOrder)) {
					AddButton (btnLayoutView, ButtonPressed, PIAlertBoxBase.EAlertBoxButtons.ResSentOrder, tabIndex);
					tabIndex++;
				}



				// visibleButton is matched against the tags of views in the inflated layout; the
				// button found stays on screen but is disabled and drawn faded.
				if (visibleButton > -1) {
					btnVisibleButton = (ImageButton)layoutView.FindViewWithTag(visibleButton);
				}

				if (btnVisibleButton != null) {
					btnVisibleButton.Enabled = false;
					btnVisibleButton.SetAlpha (50);
				}


				alertDialog.SetView(layoutView);
				isShow = true;
				alertDialog.Show();
			}
		}
		#endregion

		#region Custom listview

		/// <summary>
		/// Adapter that shows one checkbox row per order. Row position n maps to the nth key in
		/// ascending order through ElementAt; for example, keys {3, 7, 12} and position 1 give key
		/// 7.
		/// </summary>
		private class ForcePickupListViewAlertBoxAdapter : BaseAdapter<OrderObject>
		{
			readonly IListAdapter mAdapter;
			readonly Context context;
			readonly SortedDictionary<int, OrderObject> items;
			bool[] checkBoxState;


			public ForcePickupListViewAlertBoxAdapter(Context context,SortedDictionary<int, OrderObject> items)
			{

				this.context = context;
				this.items = items;


				checkBoxState = new bool[items.Count]; 
			}

			bool selectionmade;

			public void setSelectionState(bool b)
			{
				selectionmade = b;
			}



			public override View GetView(int position, View convertView, ViewGroup parent)
			{
				ViewHolderList holder = null;

				View view = convertView;
				if (view == null)
				{
					view = ((LayoutInflater)context.GetSystemService("layout_inflater")).Inflate(PIResources.GetLayoutResource("pickuporderview"),null);

					holder = new ViewHolderList();

					var chkLayout = view.FindViewById<LinearLayout>(PIResources.GetIdResource("layCheck"));
					holder.Text = view.FindViewById<TextView>(PIResources.GetIdResource("Text1"));
					holder.CheckBox = chkLayout.FindViewById<CheckBox>(PIResources.GetIdResource("chkSelected"));


					// The handler is wired only when a view is inflated, not when one is reused,
					// so recycled rows do not stack handlers. It reads the row's current position
					// from the checkbox Tag, which GetView rewrites on every bind.
					holder.CheckBox.Click += delegate(object sender, EventArgs e) {
						var id = (int)((CheckBox)sender).Tag;
						// Toggles membership: a key already selected is removed, and an unselected
						// key is added together with its order.
						if(lstSelectedItems.ContainsKey(items.Keys.ElementAt(id)))
						{
							lstSelectedItems.Remove(items.ElementAt(id).Key);
						}else
						{
							lstSelectedItems.Add(items.Keys.ElementAt(id),items.ElementAt(id).Value);
						}


					};

					view.Tag = holder;
				} else
				{
					holder = (ViewHolderList)view.Tag;
				}



				// The address is parsed as HTML, so any markup in it renders as formatting instead
				// of literal text.
				holder.Text.TextFormatted = Html.FromHtml(items.ElementAt(position).Value.psAddress.ToString());

				// The checked state is restored from lstSelectedItems on every bind, because a
				// recycled view still shows the checkbox state of the row it last displayed.
				holder.CheckBox.Checked = lstSelectedItems.ContainsKey(items.ElementAt(position).Key) ? true : false;
				holder.CheckBox.Tag = position;

				return view;
			}



			#region IListAdapter
			public void RegisterDataSetObserver(DataSetObserver observer)
			{
				if (mAdapter != null)
				{
					mAdapter.RegisterDataSetObserver(observer);
				}
			}

			public void UnregisterDataSetObserver(DataSetObserver observer)
			{
				if (mAdapter != null)
				{
					mAdapter.UnregisterDataSetObserver(observer);
				}
			}

			public bool HasStableIds
			{
				get
				{
					return mAdapter != null && mAdapter.HasStableIds;
				}
			}

			public bool IsEmpty
			{
				get
				{
					// Emptiness follows the dictionary count, so an empty order list yields no
					// rows.
					return this.Count == 0;
				}
			}

			/// <summary>
			/// Every row uses the same pickuporderview layout, so one view type and the 0 returned
			/// by GetItemViewType are enough.
			/// </summary>
			public int ViewTypeCount
			{
				get { return 1; }
			}

			public override OrderObject this[int position]
			{
				get { return items[position]; }
			}

			public override Java.Lang.Object GetItem(int position)
			{
				if (mAdapter != null)
				{
					return (Java.Lang.Object)mAdapter.GetItem(position);
				}

				return null;
			}

			public override int Count
			{
				get { return items.Count;}
			}

			public override int GetItemViewType(int position)
			{
				return 0;
			}

			public override long GetItemId(int position)
			{
				if (mAdapter != null)
				{
					return mAdapter.GetItemId(position);
				}

				return -1;
			}
			#endregion



		}


		/// <summary>
		/// Row data. The adapter displays psAddress and tracks selection by dictionary key in
		/// lstSelectedItems, not through these properties.
		/// </summary>
		public class OrderObject
		{
			public int pi4OrderOId { get; set;}
			public string psReference { get; set;}
			public string psAddress { get; set;}
			public bool pbSelected { get; set;}
		}


		#endregion
	}
}
