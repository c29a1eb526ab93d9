using System;

using System.Collections.Generic;
using System.Linq;

using SQLite;
using Fennenix.Mobil.BaseLib;
namespace DatabaseLib
{
    [Serializable]
    public class CToDoImage
    {
        #region Enums
        public enum EImageType
        {
              /// <summary>
              /// The numbers are stored in the database, so existing values must not be renumbered.
              /// </summary>
              Damage = 3
            , Signature = 4
            , ShipmentImage = 9
            , RecipientPicture = 10
            , PutInPlaceImage = 13
            , DriverImage = 16
        }

        /// <summary>
        /// pi4Status of an upload: CAppDB queues new ones as 1, and GetActiveImageToDos picks 1 and 2.
        /// </summary>
        public enum EProcessed
        {
            New = 1,
            Waiting = 2,
            Processing = 3,
            Processed = 4,
            Error = 5
        }
        #endregion Enums
        #region Properties
        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }
        public CToDoImage.EImageType peImageType { get; set; }
        public int pi4ObjectId { get; set; }
        public int pi4Status { get; set; }
        public string psErrorText { get; set; }
        public string psImagePath { get; set; }
        public bool pbIsDeletable { get; set; }
        public int pi4TryCount { get; set; }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Returns the upload entries that are still to be processed, meaning status 1 or 2.
        /// </summary>
        public static List<CToDoImage> GetActiveImageToDos()
        {
            List<CToDoImage> activeToDos = null;

            // Get ToDos with status New, Error. Not: In progress because for a second execution application restart is necessary.
            using (CSQL.LockDb())
            {
                // Status values other than 1 and 2 are excluded. The file's own comment says the
                // excluded in-progress state is retried only after an app restart.
                activeToDos = CSQL.pDBLocked.Table<CToDoImage>().Where(ToDo => ToDo.pi4Status == 1 || ToDo.pi4Status == 2).ToList();
            }
            return activeToDos;
        }
        #endregion Methods
    }
}
