/*
 * Wraps an order for display. The constructor stores the order id and view type, then loads the
 * matching COrder row from the database under its lock.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Database;
using Fennenix.Mobil.BaseLib;

namespace GUILayer.Controls
{
    public class DataItemOrder
    {
        public int pi4pOrderOId { get; set; }

        public EOrderViewType peOrderViewType { get; set; }

        public DatabaseLib.COrder pOrder { get; set; }

        public DataItemOrder()
        {}

        public DataItemOrder(int oidOrder, EOrderViewType orderViewType)
        {
            pi4pOrderOId = oidOrder;
            peOrderViewType = orderViewType;
            using (Fennenix.Mobil.BaseLib.CSQL.LockDb())
            {
                // pOrder is null when no order has this id; the parameterless constructor also
                // leaves it null.
                pOrder = Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Table<DatabaseLib.COrder>().Where(o => o.pi4OId == oidOrder).FirstOrDefault();
            }
        }

        public enum EOrderViewType
        {
            Normal=0,
            Special=1,
            DirectLoad=2
        }
    }    
}
