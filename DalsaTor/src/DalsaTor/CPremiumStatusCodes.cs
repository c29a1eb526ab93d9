using System;

namespace DalsaTor
{
    /// <summary>
    /// Links an order status code to its premium code for one language.
    /// </summary>
    [Serializable]
    public class CPremiumStatusCodes
    {
        /// <summary>
        /// Status code of a order
        /// </summary>
        public int pi4StatusCode { get; set; }
        /// <summary>
        /// Premium Status code of a order
        /// </summary>
        public string psPremiumStatusCode { get; set; }
        /// <summary>
        /// Language code in the DB it will be written as 3-digits (e.g 001)
        /// </summary>
        public string psLanguage { get; set; }

    }


}
