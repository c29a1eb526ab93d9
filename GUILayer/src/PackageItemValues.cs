/*
 * Holds one row of the package table that PISignature.RepaintSignature draws under a signature. If
 * any item has pIsObvovio set, the whole table switches to a four-column layout showing
 * psTauschStatus, or psComment when the status is empty; otherwise pNichtTausch and psTauschStatus
 * each get their own column.
 */
using System;

namespace GUILayer
{
    public class PackageItemValues
    {
        public String pTyp { get; set; }

        public String psTauschStatus { get; set; }

        public int pAnzahl { get; set; }

        public int pZurueck { get; set; }

        public int pNichtTausch { get; set; }

        public string psComment { get; set; }

        public bool pIsObvovio { get; set; }

        /// <summary>
        /// This overload leaves psComment null and pIsObvovio false, so such items use the
        /// five-column layout.
        /// </summary>
        public PackageItemValues(String Typ, int Anzahl, int Zurueck, int NichtTausch, string sTauschStatus)
        {
            psTauschStatus = sTauschStatus;
            pTyp = Typ;
            pAnzahl = Anzahl;
            pZurueck = Zurueck;
            pNichtTausch = NichtTausch;
        }

        /// <summary>
        /// Sets every property, including the comment and the flag that selects the four-column
        /// layout.
        /// </summary>
        public PackageItemValues(String Typ, int Anzahl, int Zurueck, int NichtTausch, string sTauschStatus, string sComment, bool isObvovio)
        {
            psTauschStatus = sTauschStatus;
            pTyp = Typ;
            pAnzahl = Anzahl;
            pZurueck = Zurueck;
            pNichtTausch = NichtTausch;
            pIsObvovio = isObvovio;
            psComment = sComment;
        }
    }
}
