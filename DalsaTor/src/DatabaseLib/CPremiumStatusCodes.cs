/*
 * Maps a numeric status code to a premium status code string for one language; unlike the other
 * row types here, it declares no primary key.
 */
using System;
using SQLite;
using Fennenix.Mobil.BaseLib;
using System.Runtime.CompilerServices;

namespace DatabaseLib
{
    [Serializable]
    public class CPremiumStatusCodes
    {

        #region AttributeTable

        public int pi4StatusCode { get; set; }
        public string psPremiumStatusCode { get; set; }
        public string psLanguage { get; set; }

        #endregion

       

        #region Constructors

        public CPremiumStatusCodes()
        {
        }
        #endregion

    }
}
