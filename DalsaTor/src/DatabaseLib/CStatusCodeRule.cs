/*
 * Stores a status-code rule and looks up the CStatusCode rows it points to in the user's language.
 * Both lookup methods follow the same path. They read the active language from PIResourceStrings
 * and query CStatusCode rows while holding CSQL.LockDb(). If the active language yields no rows,
 * they query "en" instead. After the lock is released, they keep only rows whose pxlSpecialMeaning
 * contains the requested type, sorted by ps4StatusCode. Code lists are stored as comma-separated
 * strings and split each time they are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using SQLite;
using GUILayer;
using Fennenix.Mobil.BaseLib;


namespace DatabaseLib
{
    [Serializable]
    public class CStatusCodeRule
    { 
        #region Enums
        public enum ECheck
        {
            All,
            Single
        }

        public enum EType
        {
            Both = 0,
            Pickup =1,
            Shipment =2

        }
        #endregion Enums
        #region Properties
        /// <summary>
        /// SQLite assigns this key on insert.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }
        public int pi4RuleType { get; set; }
        /// <summary>
        /// Comma-separated status codes, for example "10,20". pxlAvailableShpStatusCodesForType
        /// splits this string, so a null value throws when that method runs.
        /// </summary>
        public string psAvailableShpStatusCodes { get; set; }
        public string ps4DefaultStatusCode { get; set; }
        public string psPuStatusCodes { get; set; }
        public ECheck peECheckType { get; set; }
        public EType peEType { get; set; }
        public bool pbIsShpStatusPropagationRule { get; set; }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Returns the rule's default status code in the active language, or in "en" as a fallback,
        /// if that code's pxlSpecialMeaning contains psType. If it doesn't, the result is null.
        /// </summary>
        public CStatusCode pDefaultStatusCode(string psType)
        {
            string activeLanguage = PIResourceStrings.GetActiveLanguage();
            List<CStatusCode> check = new List<CStatusCode>();
            CStatusCode matchingStatusCode = null;

            //Retrieving allowed default statuscodecode for exxtra language
            using (CSQL.LockDb())
            {
                // Both queries run under one lock, so no other lock holder can change the table
                // between the language query and the fallback.
                check = CSQL.pDBLocked.Table<CStatusCode>().Where(s => s.ps4StatusCode == this.ps4DefaultStatusCode && s.psLanguage == activeLanguage).ToList();

                //If statuscode not available in active language then retrieve en language
                if (check.Count == 0)
                {
                    check = CSQL.pDBLocked.Table<CStatusCode>().Where(s => s.ps4StatusCode == this.ps4DefaultStatusCode && s.psLanguage == "en").ToList();
                }
            }

            //Check if available statuscodes

            if (check != null)
            {
                // Several rows can share the default code, for example from duplicate imports.
                // Sorting by ps4StatusCode before taking the first row makes the pick repeatable.
                matchingStatusCode = (from st in check where st.pxlSpecialMeaning.Contains(psType) orderby st.ps4StatusCode select st).FirstOrDefault();
            }

            return matchingStatusCode;
        }

        public List<CStatusCode> pxlAvailableShpStatusCodesForType(string psType)
        {
            string activeLanguage = PIResourceStrings.GetActiveLanguage();
            List<CStatusCode> check = new List<CStatusCode>();
            //Get all available statusCodes
            List<string> availableStatusCodeList = new List<string>();
            // Empty entries are dropped, so "10,,20," yields ["10","20"].
            foreach (string val in psAvailableShpStatusCodes.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList())
            {
                availableStatusCodeList.Add(val);
            }

            if (availableStatusCodeList != null)
            {
                //Retrieving allowed default statuscodecode for extra language
                using (CSQL.LockDb())
                {
                    //Retrieve all available status codes filtered by active language. In case that there are no status codes return null but don't
                    //throw an error
                    check = CSQL.pDBLocked.Table<CStatusCode>().Where(s => availableStatusCodeList.Contains(s.ps4StatusCode) && s.psLanguage == activeLanguage).ToList();

                    //if statuscode not available in active language then retrieve en language
                    if (check.Count == 0)
                    {
                        // The fallback runs only when none of the listed codes exists in the
                        // active language. For example, with codes "10,20", if "de" has only code
                        // 10, the result is that single "de" row, and code 20 is not filled in
                        // from "en".
                        check = CSQL.pDBLocked.Table<CStatusCode>().Where(s => availableStatusCodeList.Contains(s.ps4StatusCode) && s.psLanguage == "en").ToList();
                    }
                }
            }

            //Filter which are available for type
            if (check != null)
            {
                // If no row matches psType, an empty list is returned, not null.
                check = (from st in check where st.pxlSpecialMeaning.Contains(psType) orderby st.ps4StatusCode select st).ToList();
            }

            return check;
        }
        #endregion Methods

        #region Computed properties
        public List<string> pxlPUStatusCode
        {
            get
            {
                PIResourceStrings.GetActiveLanguage();
                // A fresh list is built on every read. Changing it does not change
                // psPuStatusCodes.
                return psPuStatusCodes.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }
        }

        #endregion
    }
}
