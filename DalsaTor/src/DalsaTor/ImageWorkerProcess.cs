/*
 * Uploads pending images in the background by plugging SingleWorkLoop into
 * CBackgroundImageWorkerThread. Each pass first checks the allowed network type from the
 * PREF_Mt_IMAGE_UPLOAD preference, then loads the active image to-dos and uploads each one through
 * PIDevice, choosing the call by the image type. Every to-do row is saved as Processing before its
 * upload and saved again with the outcome: Processed on success, otherwise Waiting for a later
 * pass, or Error on the tenth failure. The pass always returns false, so the base class waits
 * pi4Sleep between passes, which its 15 second minimum raises from 10000 to 15000.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Widget;
using DatabaseLib;
using Fennenix.Mobil.BaseLib;
using GUILayer;
using System;
using System.Collections.Generic;
using static DatabaseLib.CToDoImage;
using ToastLength = Android.Widget.ToastLength;

namespace DalsaTor
{
    public class ImageWorkerProcess : CBackgroundImageWorkerThread
    {

        public const int IMAGE = 555;
        public ImageWorkerProcess()
        {
            pi4Sleep = 10000;
            pi4SleepByActivity = 10000;
        }

        protected override bool SingleWorkLoop()
        {
            

            // If the preference is unset it falls back to None, which allows uploads on any
            // network type.
            GUILayer.PIDevice.EConnectingType eAllowedConnectingType = (GUILayer.PIDevice.EConnectingType)(int)GUILayer.PIDevice.GetPreference("PREF_Mt_IMAGE_UPLOAD","int", ((int)GUILayer.PIDevice.EConnectingType.None).ToString());
            
            GUILayer.PIDevice.EConnectingType eActualConnectingType = GUILayer.PIDevice.GetNetworkOnlineType();
            if(eAllowedConnectingType!=GUILayer.PIDevice.EConnectingType.None)
            {
                
                // A restricted setting skips the whole pass when the current connection differs;
                // no row is touched, and the next pass tries again.
                if (eActualConnectingType != eAllowedConnectingType)
                    return false;
            }
            

            List<DatabaseLib.CToDoImage> aImages = null;
            

            try
            {
                // Any exception while loading is treated like an empty list, and the pass ends
                // without uploading.
                aImages = DatabaseLib.CToDoImage.GetActiveImageToDos();
            }
            catch
            {
                // currently no pictures to process 
            }
            if (aImages != null)
            {

                foreach (CToDoImage oImage in aImages)
                {
                    // Saved before uploading, so the stored row shows this image as in progress
                    // while PIDevice works on it.
                    oImage.pi4Status = (int)CToDoImage.EProcessed.Processing;
                    // Each save takes the database lock on its own, so the lock is never held
                    // during an upload.
                    using (CSQL.LockDb())
                    {
                        CSQL.pDBLocked.Update(oImage);
                    }
                    try
                    {

                        string strExternalPath = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
                        var strMTCFolder = DatabaseLib.CDriver.GetCurrentDriver().pGeneralSettings;

                        bool success = false;
                        if (oImage.peImageType == CToDoImage.EImageType.Damage)
                        {
                            if (PIDevice.GetReturnCode(PIDevice.AddImageToMTC(oImage.psImagePath, oImage.pi4ObjectId, PIDevice.EImageType.Damage, strExternalPath)) == 0)
                            {
                                success = true;
                            }
                        }
                        else if (oImage.peImageType == CToDoImage.EImageType.Signature)
                        {

                            if (PIDevice.GetReturnCode(PIDevice.AddImageToMTC(oImage.psImagePath, oImage.pi4ObjectId, PIDevice.EImageType.Signature, strExternalPath)) == 0)
                            {
                                success = true;
                            }

                        }
                        else if (oImage.peImageType == CToDoImage.EImageType.ShipmentImage)
                        {

                            // Shipment images go through the order upload and also pass the row's
                            // psErrorText.
                            if (PIDevice.GetReturnCode(PIDevice.AddOrderImageToMTC(oImage.psImagePath, oImage.pi4ObjectId, PIDevice.EImageType.ShipmentImage, oImage.psErrorText, strExternalPath)) == 0)
                            {
                                success = true;
                            }

                        }
                        else if (oImage.peImageType == CToDoImage.EImageType.RecipientPicture)
                        {
                            if (PIDevice.GetReturnCode(PIDevice.AddImageToMTC(oImage.psImagePath, oImage.pi4ObjectId, PIDevice.EImageType.RecipientPicture, strExternalPath)) == 0)
                            {
                                success = true;
                            }
                        }
                        else if (oImage.peImageType == CToDoImage.EImageType.PutInPlaceImage)
                        {
                            if (PIDevice.GetReturnCode(PIDevice.AddImageToMTC(oImage.psImagePath, oImage.pi4ObjectId, PIDevice.EImageType.PutInPlaceImage, strExternalPath)) == 0)
                            {
                                success = true;
                            }
                        }
                        else if (oImage.peImageType == CToDoImage.EImageType.DriverImage)
                        {
                            if (PIDevice.GetReturnCode(PIDevice.AddImageToMTC(oImage.psImagePath, oImage.pi4ObjectId, PIDevice.EImageType.DriverImage, strExternalPath)) == 0)
                            {
                                success = true;
                            }

                        }
                        // A return code of 0 counts as success; any other code, or an image type
                        // none of the branches handles, counts as a failure.
                        if (success)
                        {
                            oImage.pi4Status = (int)CToDoImage.EProcessed.Processed;
                            using(CSQL.LockDb())
                            {
                                CSQL.pDBLocked.Update(oImage);
                            }
                        }
                        else
                        {
                            // Example: a row at tryCount 9 fails, reaches 10 and becomes Error; a
                            // row at tryCount 3 reaches 4 and is set back to Waiting.
                            oImage.pi4TryCount++;
                            if (oImage.pi4TryCount == 10)
                                oImage.pi4Status = (int)CToDoImage.EProcessed.Error;
                            else
                                oImage.pi4Status = (int)CToDoImage.EProcessed.Waiting;

                            using(CSQL.LockDb())
                            { 
                                CSQL.pDBLocked.Update(oImage);
                            }
                        }

                    }
                    catch(Exception uploadEx)
                    {
                        oImage.pi4TryCount++;
                        if (oImage.pi4TryCount == 10)
                        {
                            oImage.pi4Status = (int)CToDoImage.EProcessed.Error;
                            // Only the tenth failure stores the exception message on the row;
                            // earlier failures are only logged.
                            oImage.psErrorText = uploadEx.Message;
                        }
                        else
                            oImage.pi4Status = (int)CToDoImage.EProcessed.Waiting;

                        using(CSQL.LockDb())
                        {
                            CSQL.pDBLocked.Update(oImage);
                        }
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.eError, "Exception Image upload:" + uploadEx.StackTrace));
                    }
                }
            }
            
            // Always false, so the base class always waits pi4Sleep rather than
            // pi4SleepByActivity.
            return false;
        }


    }
}
