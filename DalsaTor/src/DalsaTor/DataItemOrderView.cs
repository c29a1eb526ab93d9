/*
 * Carries an order's id, view type and application mode, and loads the matching order record from
 * the database when built with an id.
 */
namespace DalsaTor
{
	using DatabaseLib;

	using Fennenix.Mobil.BaseLib;

	using GUILayer;

	using static GUILayer.PILayoutListForOrder;

	using SQLite;

	public class DataItemOrderView : DataItemOrder
	{
		public enum EOrderViewType
		{
			Normal,
			Special,
			DirectLoad
		}

		public enum EApplicationMode
		{
			Normal,
			PickupSheet
		}

		public int pi4pOrderOId { get; set; }

		public DataItemOrderView.EOrderViewType peOrderViewType { get; set; }

		public COrder pOrder { get; set; }

		public DataItemOrderView.EApplicationMode peApplicationMode { get; set; }

		/// <summary>
		/// An empty instance leaves pOrder null and peApplicationMode at Normal, the enum's
		/// default.
		/// </summary>
		public DataItemOrderView()
		{
		}

		public DataItemOrderView(int oidOrder, DataItemOrderView.EOrderViewType orderViewType)
		{
			this.pi4pOrderOId = oidOrder;
			this.peOrderViewType = orderViewType;
			// The query runs while holding the database lock, and pOrder stays null when no order
			// has that id.
			using (CSQL.LockDb())
			{
				this.pOrder = 
					CSQL.pDBLocked.Table<COrder>()
								  .Where(o => o.pi4OId == oidOrder)
								  .FirstOrDefault();
			}
		}
	}
}
