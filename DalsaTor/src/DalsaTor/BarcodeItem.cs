using GUILayer;


namespace DalsaTor
{
    /// <summary>
    /// Instanz eines Barcodeeintrages
    /// </summary>
    public class BarcodeItem
    {
        /// <summary>
        /// Lokale Datenbank ID für den Barcodeeintrag
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Barcode
        /// </summary>
        
        public string Barcode{ get; set; }

        /// <summary>
        /// Not set anywhere in the shown code.
        /// </summary>
        public int pi4Position{ get; set; }

        public BarcodeItem()
        { }
    }


}
