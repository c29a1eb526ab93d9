/*
 * Stores one pending image upload as a SQLite row: its type, the object it belongs to, a status
 * number, error text, the image path and a try count. GetActiveImageToDos returns the rows still
 * to be sent, reading them under CSQL.LockDb().
 */
using System;
using System.Linq;
using System.Collections.Generic;

using SQLite;
using Fennenix.Mobil.BaseLib;
namespace DalsaTor.NonGUI.Db
{
    [Serializable]
    public class CToDoImage
    {
        /// <summary>
        /// The values are explicit and non-contiguous; changing one alters how stored rows are read
        /// back.
        /// </summary>
        public enum EImageType
        {
            Damage = 3,
            Signature = 4,
            ShipmentImage = 9,
            RecipientPicture = 10,
            PutInPlaceImage = 13,
            DriverImage = 16
        }




        [AutoIncrement, PrimaryKey]
        public int pi4OId { get; set; }

        public EImageType peImageType { get; set; }

        public int pi4ObjectId { get; set; }

        /// <summary>
        /// 1= wird übertragen
        /// 2= mindestens ein Übertragungsversuch fehlgeschlagen
        /// 3= sucessful übertragen und noch vorhanden
        /// 4= Murks
        /// 10= geslöcht in ToDoList
        /// </summary>
        public int pi4Status { get; set; }

        public string psErrorText { get; set; }

        [Encrypt]
        public string psImagePath { get; set; }

        public Boolean pbIsDeletable { get; set; }

        public int pi4TryCount { get; set; }


        public static List<CToDoImage> GetActiveImageToDos()
        {
            List<CToDoImage> xlToDos = null;

            using (CSQL.LockDb())
            {
                // Only statuses 1 and 2 qualify; when none match, the result is an empty list, not
                // null.
                xlToDos = CSQL.pDBLocked.Table<CToDoImage>().Where(ToDo => ToDo.pi4Status == 1 || ToDo.pi4Status == 2).ToList();
            }

            return xlToDos;

        }

    }



}
