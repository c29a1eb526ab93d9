/*
 * Row type linking a stored image file to an order through pi4OrderId and keeping its file name
 * and path; SQLite assigns the key on insert.
 */
using System;
using SQLite;
using Fennenix.Mobil.BaseLib;
using System.Runtime.CompilerServices;

namespace DatabaseLib
{
    [System.SerializableAttribute()]
    public class COrderImage
    {
        #region AttributeTable

        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }
        public int pi4OrderId { get; set; }
        public string psFileName { get; set; }
        public string psImagePath { get; set; }

        #endregion
    }
}
