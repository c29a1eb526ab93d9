using DatabaseLib;
using GUILayer;
using System.Collections.Generic;

namespace DalsaTor
{
    /// <summary>
    /// Klasse PositionListViewItem
    /// </summary>
    public class PositionListViewItem : PIListViewItemData
    {
        #region Properties

        /// <summary>
        /// The position values this list row shows.
        /// </summary>
        public PositionItemValues pPositionItem { get; set; }
      
        public List<COrder> pOrder { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// erweiterter Konstruktor
        /// </summary>
        /// <param name="positionItem">Verlinkte Positionen aus der Datenbank.</param>
        /// <param name="order">Verlinkte Aufträge aus der Datenbank.</param>
        public PositionListViewItem(PositionItemValues positionItem, List<COrder> order)
        {
            pOrder = order;      
            pPositionItem = positionItem;
        }

        #endregion
    }
}
