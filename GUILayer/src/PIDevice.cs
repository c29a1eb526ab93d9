/*
 * Gathers static device helpers for an Android client: calls to a remote tracking service, image
 * and signature encoding, notifications, location, barcode and camera intents, preferences and a
 * daily text log. Most service calls build a CMTCComServiceCrX aimed at serviceUrl, send a
 * CMTCSLDriver whose psIMEI is the EncryptString of GetDeviceId, and return the DecryptString of
 * the reply, or an empty string when the call throws. Android services come from
 * PIActivity.pLastCreatedForm, so a form must exist first. CGPSListener fills m_lastLocation for
 * GetLocation once StartLocator runs; GetPicture and the image helpers share _file and testGuid;
 * CreateLogFile must set LogFileName before AppendThreadLog writes.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Locations;
using Android.Media;
using Android.Net;
using Android.OS;
using Android.Preferences;
using Android.Provider;
using Android.Speech.Tts;
using Android.Support.V4.App;
using Android.Telephony;
using Android.Util;
using Android.Widget;
using FirebaseLib;
using Java.Net;
using Java.Util;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Boolean = System.Boolean;
using Calendar = Java.Util.Calendar;
using Environment = Android.OS.Environment;
using Exception = System.Exception;
using Stream = System.IO.Stream;
using File = Java.IO.File;
using Object = Java.Lang.Object;
using String = System.String;

namespace GUILayer
{
    /// <summary>
    /// Geräte abhängige Prozeduren
    /// </summary>
    public class PIDevice : Object, TextToSpeech.IOnInitListener
    {
        /// <summary>
        /// Shared scratch reference to an image file. GetPicture, EncodeImageToBase64String,
        /// DeleteImageFromGallery and GetImageFromDevice all overwrite it. GetPicture's result
        /// callback reads it later to tell the media scanner which file was captured, so calling
        /// another image helper while a capture is still pending changes which file gets scanned.
        /// The same goes for testGuid, which GetPicture and SaveSignatureScreenshotToDevice both
        /// overwrite.
        /// </summary>
        private static File _file;

        /// <summary>
        /// Speichert die Anwendungseigene Einstellungen für Token etc ab.
        /// </summary>
        private static PreferenceManager m_PrefManager;

        /// <summary>
        /// Testguid.
        /// </summary>
        private static string testGuid;

        /// <summary>
        /// Text to Speech Instanz.
        /// </summary>
        public static TextToSpeech mTts;

        /// <summary>
        /// GPS Sender.
        /// </summary>
        public static LocationManager _locMgr;

        /// <summary>
        /// GPS NotificationManager.
        /// </summary>
        public static NotificationManager mNotificationManager;

        /// <summary>
        /// NotifyBuilder
        /// </summary>
        public static NotificationCompat.Builder mNotifyBuilder;

        /// <summary>
        /// Last GPS Status.
        /// </summary>
        public static EGPSPower lastStatus;

        /// <summary>
        /// Location provider.
        /// </summary>
        private static string _locationProvider;

        /// <summary>
        /// Location Manager.
        /// </summary>
        public static LocationManager m_locMgr;

        public static int MY_DATA_CHECK_CODE = 0;

        /// <summary>
        /// Every service method in this class copies this value into its client's Url just before
        /// calling. Changing the field at runtime therefore redirects all later calls, but not a
        /// call that is already running.
        /// </summary>
        public static string serviceUrl = "http://apps.tracking.example/ELWCFService/MTCComServiceCrX";

        /// <summary>
        /// Written by CreateAppGPSIconInStatusBar with the best enabled provider and by
        /// UpdateLoactionManager with the provider it switches to. Readers see whichever of the two
        /// ran last.
        /// </summary>
        public static string currentLoactionProvider = "";

        /// <summary>
        /// Set only by CGPSListener.OnLocationChanged, which skips null locations. GetLoc and
        /// GetLocation read it. It stays null until the first fix arrives after StartLocator or
        /// UpdateLoactionManager has registered a listener.
        /// </summary>
        private static Android.Locations.Location m_lastLocation = null;

        /// <summary>
        /// Plain static accessor for m_PrefManager. The preference helpers below do not use it;
        /// they open the named shared preferences file themselves.
        /// </summary>
        public static PreferenceManager prefMananger
        {
            get { return m_PrefManager; }
            set { m_PrefManager = value; }
        }

        /// <summary>
        /// Raised from the catch blocks of the login, settings, order, message and push-stop calls.
        /// The sender is a freshly created PIDevice and the caught exception is wrapped in
        /// ErrorEventArgs, so a subscriber tells the failed call apart by peDataType, not by the
        /// sender.
        /// </summary>
        public static event Action<object, ErrorEventArgs> pOnLoginError;
        /// <summary>
        /// Carries the failed call's category and the exception that was caught. Nothing in this
        /// class reads it back; it exists only for pOnLoginError subscribers.
        /// </summary>
        public class ErrorEventArgs : EventArgs
        {
            /// <summary>
            /// Of these values, only Login, Settings, Orders and Message are raised by this class.
            /// Login comes from the registration and driver lookups, Settings from the settings,
            /// storage, handling-image and push-stop calls, Orders from both order fetches, and
            /// Message from the message fetch.
            /// </summary>
            public enum EDataType
            {
                Login = 0,
                Update,
                ImageUpload,
                Message,
                ScanXML,
                Orders,
                Settings
            }
            public EDataType peDataType { get; set; }
            public Exception pException { get; set; }
            public ErrorEventArgs(EDataType eDataType, Exception ex)
            {
                this.pException = ex;
                this.peDataType = eDataType;
            }
        }

        /// <summary>
        /// GetReturnCode casts the integer text of a result element straight to this type. The cast
        /// does not check the value, so a code such as 25, which has no name here, comes back as
        /// (EResultCodes)25. None (-1) marks a reply that could not be parsed, and Ok also covers
        /// replies that have no result element.
        /// </summary>
        public enum EResultCodes
        {
            None = -1,
            /// <summary>
            /// Data Okay
            /// </summary>
            Ok = 0,
            DriverNotInDatabase = 10,
            DriverAssignDateNotValid = 11,
            DriverIsNotActive = 12,
            NoShipmentForBMSAvailable = 13,
            ErrorAddBMSBinaryToShipment = 14,
            ErrorAddDamageImage = 15,
            ErrorAddSignatureImage = 16,
            ErrorAddStatus = 17,
            ErrorAddScanXMLToShipment = 18,
            ErrorUpdateOrdersForDriver = 19,
            DriverIsDynAssign = 20,
            DriverIsNotDynAssign = 21,
            ErrorAddDBBackupToDriver = 22,
            ErrorAddLoadingScanBinary = 29,

            DriverNotAllowedForLASI = 30,
            DriverOUNotAllowedForAutomotiveMode = 31,
            AnotherDriverHasAlreadyDoneThisOrder = 35,
            DateExpired = 36,
            Value_exceeds_possible_range = 37
        }
        /// <summary>
        /// The integer value, written as decimal text and passed through EncryptString, becomes
        /// psImageType in the upload calls. For example, Signature is sent as the text "4".
        /// AddImageToMTC fills image data only for Damage, Signature, RecipientPicture and
        /// DriverImage.
        /// </summary>
        public enum EImageType
        {
            Damage = 3,
            Signature = 4,
            ShipmentImage = 9,
            RecipientPicture = 10,
            /// <summary>
            /// For PutInPlace
            /// </summary>
            PutInPlaceImage = 13,
            DriverImage = 16
        }

        /// <summary>
        /// LogMessage maps these values to logcat priorities; Exception shares the Error priority.
        /// All has no branch there, so a message at that level is not written. The lowercase info
        /// is an alias with the same value as Info.
        /// </summary>
        public enum EDebugLogLevel
        {
            Info = 1,
            Debug = 2,
            Error = 3,
            Exception = 4,
            Warning = 5,
            All = 6,
            info = Info
        }

        /// <summary>
        /// GetNetworkOnlineType returns WIFI or MOBILE for the first matching network it finds, and
        /// None when there is no match or an exception occurs.
        /// </summary>
        public enum EConnectingType
        {
            None = -1,
            ALLWAYS = 0,
            WIFI = 1,
            MOBILE = 2
        }

        public enum EConnectionModus
        {
            Online = 1,
            Offline = 2
        }

        /// <summary>
        /// These are the accuracy bands used by CGPSListener.UpdateGPSIcon: High for 30 m or
        /// better, Middle above 30 m up to 200 m, and Low above 200 m. None is the value
        /// CreateAppGPSIconInStatusBar starts from.
        /// </summary>
        public enum EGPSPower
        {
            High = 1,
            Middle = 2,
            Low = 3,
            None = 4
        }

        /// <summary>
        /// Returns true only if there is an active connected network and an HTTP request to surl
        /// answers with 200. Any other status, no network, or any exception gives false. Because
        /// the request blocks for up to the connect timeout plus the server's response time,
        /// callers on the UI thread stall for that long.
        /// </summary>
        public static bool isConnected(string surl)
        {
            // Permitting all operations for the calling thread's StrictMode policy lets the HTTP
            // request below run on the main thread. Without it the request would throw
            // NetworkOnMainThreadException, and the catch would quietly turn that into false. The
            // relaxed policy stays on that thread after this method returns.
            StrictMode.SetThreadPolicy(new StrictMode.ThreadPolicy.Builder().PermitAll().Build());
            try
            {
                ConnectivityManager cm = (ConnectivityManager)PIActivity.pLastCreatedForm.GetSystemService("connectivity");
                NetworkInfo netInfo = cm.ActiveNetworkInfo;
                if (netInfo != null && netInfo.IsConnected)
                {
                    HttpURLConnection url = (HttpURLConnection)new URL(surl).OpenConnection();
                    // The 2000 ms limit covers only opening the connection. Reading the status
                    // line has no timeout set here, so a server that accepts the connection but
                    // never answers can block longer.
                    url.ConnectTimeout = 2000;
                    url.SetRequestProperty("Connection", "close");
                    url.Connect();
                    // Reading ResponseCode is what actually sends the request and waits for the
                    // status line. A redirect or server error gives a code other than 200, so the
                    // method returns false.
                    var responseCode = url.ResponseCode;
                    if (responseCode == HttpStatus.Ok)
                    {
                        return true;
                    }

                    return false;

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
            }
            return false;
        }

        /// <summary>
        /// Text-to-speech engine init callback. It only shows a toast on the last created form's
        /// application context, and it does not keep a reference to any engine. TextReadLoud uses
        /// the form's own m_TextToSpeech instance.
        /// </summary>
        public void OnInit(OperationResult status)
        {
            if (status.Equals(OperationResult.Success))
            {
                Toast.MakeText(PIActivity.pLastCreatedForm.ApplicationContext, "Text To Speech Succeed!", ToastLength.Long).Show();
            }
            else
            {
                Toast.MakeText(PIActivity.pLastCreatedForm.ApplicationContext, "Text To Speech Fail", ToastLength.Long).Show();

            }
        }

        /// <summary>
        /// Liest den Rückgabecode aus dem Xml.
        /// </summary>
        /// <param name="xmlResult"></param>
        public static EResultCodes GetReturnCode(String xmlResult)
        {
            // Reads a numeric status from reply XML. SelectSingleNode("result") on the document
            // matches only a root element named result. For example, "<result>17</result>" yields
            // ErrorAddStatus, while any other root element, even one with a nested result, yields
            // Ok. Malformed XML, or text that int.Parse rejects, falls into the catch and yields
            // None.
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.LoadXml(xmlResult);
                XmlNode resultNode = xmlDoc.SelectSingleNode("result");

                if (resultNode == null)
                    return EResultCodes.Ok;
                else
                    return (EResultCodes)int.Parse(resultNode.InnerText);
            }
            catch (Exception)
            {
                return EResultCodes.None;
            }
        }

        /// <summary>
        /// Sendet Xml an den MT Svc.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="transportOrderOId"></param>
        public static String SendDivisDataToMTC(String message, int transportOrderOId)
        {
            // Sends scan XML for one transport order. The message becomes the Base64 of its UTF-8
            // bytes, is passed through EncryptString into psScanXML, and the order id goes as
            // decimal text into psOrderTokens. The decrypted reply is returned, or an empty string
            // on any exception.
            try
            {
                var cryptor = new ELCryptograph();

                // Base64 comes before EncryptString, so the service receives the encrypted Base64
                // text, not the raw XML. For example, "<a/>" becomes "PGEvPg==" first. The same
                // two-step encoding is repeated in the other scan and message senders below.
                String sEncodedScanXML = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(message));
                var wsService = new MTCComServiceX.CMTCComServiceCrX();
                wsService.Url = serviceUrl;

                var sDriverData = new MTCComServiceX.CMTCSLDriver();
                sDriverData.psIMEI = cryptor.EncryptString(GetDeviceId());
                sDriverData.psScanXML = cryptor.EncryptString(sEncodedScanXML);

                var sTransOrder = new MTCComServiceX.CMTCSLTransportOrder();
                sTransOrder.psOrderTokens = cryptor.EncryptString(transportOrderOId.ToString());

                // The leading 0 and false and the trailing "en" are passed the same way to every
                // service method in this class.
                var result = wsService.SendDivisXMLMTC(0, false, sDriverData, sTransOrder, "en");

                return cryptor.DecryptString(result);
            }
            catch (Exception exc)
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the user-visible OS release string. The registration calls send it as
        /// psAndroidVersion.
        /// </summary>
        public static String AndroidBuildVersion()
        {
            return Build.VERSION.Release;
        }

        /// <summary>
        /// Liest einen String
        /// </summary>
        /// <param name="message"></param>
        public static void TextReadLoud(String message)
        {
            // Speaks nothing when the message is null or empty, when no form has been created, or
            // when the form's engine is null. QueueMode.Flush drops anything still queued, so a
            // new message interrupts the one being spoken.
            if (!String.IsNullOrEmpty(message) && PIActivity.pLastCreatedForm != null)
            {
                if (PIActivity.pLastCreatedForm.m_TextToSpeech != null)
                {
                    PIActivity.pLastCreatedForm.m_TextToSpeech.Speak(message, QueueMode.Flush, new Dictionary<String, String>());
                }
            }
        }

        /// <summary>
        /// Ermittelt den Anbieter/ Provider von Mobile Daten
        /// </summary>
        /// <returns></returns>
        public static String GetProviderName()
        {
            // Asks the telephony service for the registered network operator name. The platform
            // returns an empty string when the device is not registered on a mobile network.
            var telephonyManager = (TelephonyManager)(PIActivity.pLastCreatedForm.BaseContext).GetSystemService(Context.TelephonyService);
            string operatorName = telephonyManager.NetworkOperatorName;
            return operatorName;
        }

        public static Boolean IsFreeSpaceAvailabel()
        {
            var totalMemory = TotalMemory();
            var availableMemory = GetAvailableFreeSpace();

            if (((totalMemory / 100) * availableMemory) < 20)
            {
                Console.WriteLine("kleiner");
            }
            return true;
        }

        /// <summary>
        /// Total size of external storage in bytes: the block count multiplied by the block size.
        /// For example, 1,000,000 blocks of 4096 bytes gives 4,096,000,000.
        /// </summary>
        private static long TotalMemory()
        {
            StatFs stat = new StatFs(Environment.ExternalStorageDirectory.Path);
            long blockSize = stat.BlockCount;
            long availableBlocks = stat.BlockSize;
            return blockSize * availableBlocks;
        }

        /// <summary>
        /// Free bytes on external storage available to the app, or -1 when StatFs throws, for
        /// example when the storage path is unavailable.
        /// </summary>
        public static long GetAvailableFreeSpace()
        {
            long MEGABYTE = 1024;
            long bytesAvailable = -1;
            try
            {
                var stat = new StatFs(Environment.ExternalStorageDirectory.Path);
                // AvailableBlocks and BlockSize are both int. Casting one of them to long makes
                // the product 64-bit. For example, 2,000,000 × 4096 = 8,192,000,000, which would
                // overflow int.MaxValue (2,147,483,647) without the cast.
                bytesAvailable = (stat.AvailableBlocks) * (long)stat.BlockSize;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.StackTrace);
            }
            return bytesAvailable;
        }

        private static long getExternalStorageAvailableBlocks()
        {
            // Counts the free blocks on external storage, not bytes. It keeps -1 when StatFs
            // throws.
            long count = -1;
            try
            {
                StatFs stat = new StatFs(Environment.ExternalStorageDirectory.Path);
                count = stat.AvailableBlocks;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.StackTrace);
            }
            return count;
        }

        /// <summary>
        /// Überprüft, ob der gewünschte Speicherwert erreicht wird.
        /// </summary>
        /// <param name="i4Hours">Stunden aus dem Setting</param>
        /// <param name="creationDate">Erzeugungsdatum vom Bild</param>
        /// <returns>True => Datum zu alt</returns>
        public static Boolean DeleteDateReached(Int32 i4Hours, DateTime creationDate)
        {
            // Returns true once the creation time plus i4Hours lies in the past, using local time
            // on both sides. For example, an image created at 10:00 with i4Hours 24 becomes due
            // after 10:00 the next day. With i4Hours 0 it is due as soon as any time has passed.
            if ((creationDate.AddHours(i4Hours)) < (System.DateTime.Now))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Überprüft, ob der gewünschte Speicherwert erreicht wird.
        /// </summary>
        /// <param name="i4Hours">Stunden aus dem Setting</param>
        /// <returns>True => Datum zu alt</returns>
        public static Boolean DeleteDateReached(Int32 i4Hours)
        {
            var now = System.DateTime.Now;
            if ((System.DateTime.Now.AddHours(i4Hours)) < (now))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Encodiert das Bild in Base64
        /// </summary>
        /// <param name="imageGuid"></param>
        /// <param name="dataDir"></param>
        /// <returns></returns>
        public static String EncodeImageToBase64String(String imageGuid, String dataDir)
        {
            // The imageGuid is turned into the path dataDir/pictures-subfolder/Image_{guid}.jpg.
            // This is the same naming GetPicture uses, but GetPicture writes under external
            // storage, so dataDir must point there for camera images. The file is loaded through
            // the content resolver and re-encoded to JPEG Base64 by encodeTobase64. It also
            // overwrites the shared _file.
            _file = new File(new File(dataDir, "MobileTrackPics"), String.Format("Image_{0}.jpg", imageGuid));
            var uri = Android.Net.Uri.FromFile(_file);
            var bitmap = Android.Provider.MediaStore.Images.Media.GetBitmap(PIApp.pContentResolver, uri);

            return encodeTobase64(bitmap);
        }

        /// <summary>
        /// Reads a signature file written by SaveSignatureScreenshotToDevice and runs the bytes
        /// through DecrypFile. Because BitmapFactory decodes from a path, the plain bytes go to a
        /// temporary file, which is decoded and then deleted, and the bitmap is re-encoded as JPEG
        /// Base64.
        /// </summary>
        public static String EncodeSignatureImageToBase64(String imagePath)
        {
            // Read the entire file into a byte array
            var memoryStream = new MemoryStream();
            FileStream fileStream = new FileStream(imagePath, FileMode.Open);
            fileStream.CopyTo(memoryStream);
            fileStream.Close();

            Java.IO.File storageDir = new Java.IO.File(Environment.ExternalStorageDirectory, "MobileTrackPics");

            var length = (int)memoryStream.Length;

            var byteArray = memoryStream.ToArray();

            ELCryptograph cr = new ELCryptograph();
            var decryptedArray = cr.DecrypFile(byteArray);

            // CreateTempFile throws if the pictures folder under external storage does not exist.
            // The folder is created by GetPicture and, when dataDir is external storage, by
            // SaveSignatureScreenshotToDevice. BitmapFactory decodes by content, so the "jpg"
            // suffix has no effect on decoding.
            Java.IO.File tempFile = Java.IO.File.CreateTempFile("tmp_Image", "jpg", storageDir);

            Java.IO.OutputStream outStream = new Java.IO.FileOutputStream(tempFile);

            outStream.Write(decryptedArray);
            outStream.Flush();
            outStream.Close();


            var bitmap = BitmapFactory.DecodeFile(tempFile.AbsolutePath);
            // The temporary file is deleted right after decoding, so the decrypted image stays on
            // disk only briefly. If decoding throws first, the file is left behind.
            tempFile.Delete();

            return encodeTobase64(bitmap);

        }

        /// <summary>
        /// Compresses the bitmap as JPEG at quality 100 into memory and returns the Base64 of those
        /// bytes. A null bitmap makes Compress throw. The upload methods catch that and return an
        /// empty string.
        /// </summary>
        private static String encodeTobase64(Bitmap image)
        {
            Bitmap bm = image;
            var bos = new MemoryStream();
            bm.Compress(Bitmap.CompressFormat.Jpeg, 100, bos);
            var bitmapBytes = bos.ToArray();
            var encodedString = Convert.ToBase64String(bitmapBytes);

            return encodedString;

        }

        /// <summary>
        /// Inverse of encodeTobase64. Input that is not valid Base64 throws FormatException, and
        /// bytes that BitmapFactory cannot decode give a null bitmap.
        /// </summary>
        public static Bitmap decodeBase64(String input)
        {
            var decodedByte = Convert.FromBase64String(input);
            return BitmapFactory.DecodeByteArray(decodedByte, 0, decodedByte.Length);
        }

        /// <summary>
        /// Starts PIAlarmReceiver as a service right away. It also schedules a wake-up broadcast of
        /// the same intent, first two minutes from now and then every 86,400,000 ms, which is 24
        /// hours. For example, a call at 14:00 fires at 14:02 and then daily at 14:02. Request code
        /// 1234 with the same intent replaces an earlier schedule rather than adding a second one.
        /// </summary>
        public static void AlarmMessage()
        {
            var calendar = Calendar.GetInstance(Java.Util.Locale.German);
            // The locale only affects calendar rules such as the first day of the week.
            // TimeInMillis is still the current instant plus two minutes.
            calendar.Add(CalendarField.Minute, 2);
            Intent intent = new Intent(PIActivity.pLastCreatedForm.BaseContext, typeof(PIAlarmReceiver));
            PIActivity.pLastCreatedForm.BaseContext.StartService(intent);
            var pendingIntent = PendingIntent.GetBroadcast(PIActivity.pLastCreatedForm.BaseContext, 1234, intent, 0);
            var am = (AlarmManager)PIActivity.pLastCreatedForm.GetSystemService(Context.AlarmService);
            am.SetRepeating(AlarmType.RtcWakeup, calendar.TimeInMillis,
                86400000, pendingIntent);
        }

        /// <summary>
        /// Shows a battery warning whose text appends the status value and a percent sign, for
        /// example "Batteriestatus 15%". It then plays the default notification sound. Id 3 is also
        /// used by createNotification, so each of the two replaces the other's notification.
        /// Failures while playing the sound are swallowed.
        /// </summary>
        public static void createWarningNotification(String title, int status, Context context)
        {
            var notificationManager = PIActivity.pLastCreatedForm.GetSystemService(Context.NotificationService) as NotificationManager;
            var notification = new Notification(Android.Resource.Drawable.StatNotifyError, title);

            notification.LedOnMS = 300;
            notification.LedOffMS = 1000;
            notification.Flags = NotificationFlags.ShowLights;
            // The small icon set by the constructor is replaced by the app's drawable named
            // "icon". GetIdentifier returns 0 if that resource does not exist.
            notification.Icon = context.Resources.GetIdentifier("icon", "drawable", PIActivity.pLastCreatedForm.PackageName);

            notification.SetLatestEventInfo(context, "Mobile Track", "Batteriestatus " + status.ToString() + "%", null);
            notificationManager.Notify(3, notification);
            try
            {
                Android.Net.Uri notificationSound = RingtoneManager.GetDefaultUri(RingtoneType.Notification);
                Ringtone ringtone = RingtoneManager.GetRingtone(context, notificationSound);
                ringtone.Play();
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Erzeugt eine Notification.
        /// (für das Update)
        /// </summary>
        /// <param name="title"></param>
        /// <param name="context"></param>
        public static void createUpdateNotification(String title, Context context)
        {
            // Posts the title both as ticker and as content text under id 5, so repeated update
            // notices replace each other instead of stacking. No tap action is attached.
            var notificationManager = PIActivity.pLastCreatedForm.GetSystemService(Context.NotificationService) as NotificationManager;
            var notification = new Notification(Android.Resource.Drawable.StatNotifyChat, title);

            notification.LedOnMS = 300;
            notification.LedOffMS = 1000;
            notification.Flags = NotificationFlags.ShowLights;

            notification.Icon = context.Resources.GetIdentifier("icon", "drawable", PIActivity.pLastCreatedForm.PackageName);

            notification.SetLatestEventInfo(context, "Mobile Track", title, null);
            notificationManager.Notify(5, notification);
            notification.Sound = RingtoneManager.GetDefaultUri(RingtoneType.Notification);
        }

        /// <summary>
        /// Erzeugt eine Notification.
        /// </summary>
        /// <param name="title"></param>
        /// <param name="context"></param>
        public static void createNotification(String title, Context context)
        {
            // Posts a fixed "new update" notice under id 3. Tapping it opens UpdateActivity with
            // the extras payload and NotifID set to 3. Because the id is shared with
            // createWarningNotification, showing either one replaces the other.
            var notificationManager = PIActivity.pLastCreatedForm.GetSystemService(Context.NotificationService) as NotificationManager;
            var notification = new Notification(Android.Resource.Drawable.StatNotifyChat, title);

            notification.LedOnMS = 300;
            notification.LedOffMS = 1000;
            notification.Flags = NotificationFlags.ShowLights;

            var resultIntent = new Intent(context, typeof(UpdateActivity));

            resultIntent.PutExtra("payload", "payload");

            resultIntent.AddFlags(ActivityFlags.NewTask);
            resultIntent.PutExtra("NotifID", 3);

            // Request code 0 with no flags means a matching PendingIntent that already exists is
            // reused as it is. The extras here never change, so the reused intent carries the same
            // values.
            PendingIntent pendingIntent_ = PendingIntent.GetActivity(context, 0, resultIntent, 0);

            notification.Icon = context.Resources.GetIdentifier("icon", "drawable", PIActivity.pLastCreatedForm.PackageName);

            notification.SetLatestEventInfo(context, "Mobile Track", "Neues Update ist verfügbar", null);
            notification.ContentIntent = pendingIntent_;
            notificationManager.Notify(3, notification);
            notification.Sound = RingtoneManager.GetDefaultUri(RingtoneType.Notification);
        }

        /// <summary>
        /// Formatiert das Datum in ein von unserem Service akzeptiertes Format.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string FormatAsTNDate(DateTime dt)
        {
            // Wraps the time in an ODBC timestamp escape of the form {ts 'yyyy-MM-dd
            // HH:mm:ss.00'}, with a 24-hour clock and a fixed ".00" fraction. The hyphens are
            // escaped literals, but ":" in a .NET custom format is the current culture's time
            // separator, so a culture with another separator changes the output.
            return "{ts '" + dt.ToString("yyyy\\-MM\\-dd HH:mm:ss") + ".00'}";
        }

        /// <summary>
        /// Liefert die geräteeindeutige Id.
        /// </summary>
        /// <returns></returns>
        public static String GetDeviceId()
        {
            // Returns the ANDROID_ID secure setting. Nearly every service call sends this value,
            // through EncryptString, as psIMEI. The exceptions are IsDriverAuthorized, which sends
            // the token it is given, and IsDriverRelNoValid, which sends no device id.
            return Settings.Secure.GetString(PIApp.pContentResolver, Settings.Secure.AndroidId);
        }

        /// <summary>
        /// Kills the app's own process at once. No activity lifecycle callbacks run, so anything
        /// not yet written to disk is lost.
        /// </summary>
        public static void ExitApp()
        {
            Process.KillProcess(Process.MyPid());
        }

        /// <summary>
        /// Sends one tracked position with its creation time, accuracy and geo type. The Specified
        /// flags follow the XmlSerializer convention: a value-type member is serialized only when
        /// its matching Specified flag is true. Returns the decrypted reply, or an empty string
        /// after writing the stack trace to the console.
        /// </summary>
        public static String AddGeoTrackingCoordinatesWithType(int piGeoAccuracy, int piGeoType, int type, double Latitude, double Longitude, DateTime creationDate)
        {
            var cryptor = new ELCryptograph();
            String data = "";
            try
            {
                var wsService = new MTCComServiceX.CMTCComServiceCrX();
                wsService.Url = serviceUrl;

                var sDriver = new MTCComServiceX.CMTCSLDriver();
                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());

                var sGeodata = new MTCComServiceX.CMTCSLGeoTrack();

                sGeodata.pdtCreation = creationDate;
                sGeodata.pdtCreationSpecified = true;

                sGeodata.pi4GeoAccuracy = piGeoAccuracy;
                sGeodata.pi4GeoAccuracySpecified = true;

                // Casting to decimal keeps at most 15 significant digits and always gives
                // positional notation. The en-GB culture fixes the dot as separator. For example,
                // 0.00001 becomes "0.00001", where double.ToString would give "1E-05", and 12.5
                // stays "12.5" even under a comma culture.
                sGeodata.psLatitude = cryptor.EncryptString(((decimal)Latitude).ToString(new CultureInfo("en-GB")));
                sGeodata.psLongitude = cryptor.EncryptString(((decimal)Longitude).ToString(new CultureInfo("en-GB")));

                sGeodata.pi4GeoType = piGeoType;
                sGeodata.pi4GeoTypeSpecified = true;

                sGeodata.pi4AddToObject = 0;
                sGeodata.pi4AddToObjectSpecified = true;

                data = wsService.AddGeoTrackingCoordinates(0, false, sDriver, sGeodata, "en");
                return cryptor.DecryptString(data);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception add Coordinates:" + ex.StackTrace);
                return "";
            }
        }


        /// <summary>
        /// Sendet ein Logfile an den Svc
        /// </summary>
        /// <param name="fileByteArray"></param>
        /// <returns></returns>
        public static bool SendLogFileToMTC(byte[] fileByteArray)
        {
            // Decodes the file bytes as UTF-8 text and sends it in psDeviceInfoDoc. The service
            // reply is ignored and true is returned. There is no catch here, so a failed call
            // throws to the caller.
            var cryptor = new ELCryptograph();

            var enData = "";
            enData = System.Text.Encoding.UTF8.GetString(fileByteArray, 0, fileByteArray.Length);
            var wsService = new MTCComServiceX.CMTCComServiceCrX();
            wsService.Url = serviceUrl;

            var sDriver = new MTCComServiceX.CMTCSLDriver();
            sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());
            sDriver.psDeviceInfoDoc = cryptor.EncryptString(enData);

            wsService.SendLogfileToMTC(0, false, sDriver, "en");
            return true;
        }


        /// <summary>
        /// Holt die allgemeinen MT-Einstellungen vom Svc
        /// </summary>
        /// <returns></returns>
        public static String GetMobileTrackSettings()
        {
            // Fetches the general settings for this device and returns the decrypted reply. On an
            // exception it raises pOnLoginError with Settings and returns an empty string.
            var cryptor = new ELCryptograph();

            Console.WriteLine(cryptor.EncryptString(PIDevice.GetDeviceId()));
            var data = "";
            try
            {
                var wsService = new MTCComServiceX.CMTCComServiceCrX();
                wsService.Url = serviceUrl;

                var sDriver = new MTCComServiceX.CMTCSLDriver();

                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());
                data = wsService.GetMobileTrackSettings(0, false, sDriver, "en");
            }
            catch (Exception ex)
            {
                pOnLoginError.Invoke(new PIDevice(),
                    new ErrorEventArgs(ErrorEventArgs.EDataType.Settings, ex));
                return "";
            }

            return cryptor.DecryptString(data);
        }

        /// <summary>
        /// Asks for the signers of one transport order, sent as encrypted decimal text. On failure
        /// it returns an empty string without raising pOnLoginError.
        /// </summary>
        public static String GetSignersForTransportOrder(int iTransportOrderOId)
        {
            var cryptor = new ELCryptograph();

            var data = "";
            try
            {
                var wsService = new MTCComServiceX.CMTCComServiceCrX();
                wsService.Url = serviceUrl;

                var sDriver = new MTCComServiceX.CMTCSLDriver();

                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());

                var sTransportOrder = new MTCComServiceX.CMTCSLTransportOrder();

                sTransportOrder.psOrderTokens = cryptor.EncryptString(iTransportOrderOId.ToString());

                data = wsService.GetSignersForOUAndTransportOrder(0, false,
                    sDriver, sTransportOrder, "en");
            }
            catch (Exception ex)
            {
                return "";
            }

            return cryptor.DecryptString(data);
        }
        /// <summary>
        /// Asks for the signers of the device's organisational unit. No order is given, and
        /// failures return an empty string without raising any event.
        /// </summary>
        public static String GetSigners()
        {
            var cryptor = new ELCryptograph();

            var data = "";
            try
            {
                var wsService = new MTCComServiceX.CMTCComServiceCrX();

                wsService.Url = serviceUrl;

                var sDriver = new MTCComServiceX.CMTCSLDriver();

                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());

                data = wsService.GetSignersForOU(0, false,
                    sDriver, "en");
            }
            catch (Exception ex)
            {
                return "";
            }

            return cryptor.DecryptString(data);
        }
        /// <summary>
        /// Fetches the storage means list for this device. Failures raise pOnLoginError with
        /// Settings and return an empty string.
        /// </summary>
        public static String GetStorageMeans()
        {
            var cryptor = new ELCryptograph();

            var data = "";
            try
            {
                var wsService = new MTCComServiceX.CMTCComServiceCrX();
                wsService.Url = serviceUrl;

                var sDriver = new MTCComServiceX.CMTCSLDriver();

                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());
                data = wsService.GetStoragemeans(0, false, sDriver, "en");
            }
            catch (Exception ex)
            {
                pOnLoginError.Invoke(new PIDevice(),
                    new ErrorEventArgs(ErrorEventArgs.EDataType.Settings, ex));
                return "";
            }

            return cryptor.DecryptString(data);
        }

        /// <summary>
        /// Gibt die Transportbedingungen zurück
        /// </summary>
        public static String GetHandlingInstructionsPics(List<Int32> oids = null)
        {
            // Joins the ids with commas before sending. For example, [4, 7, 9] becomes "4,7,9". A
            // null or empty list leaves the token string empty, and that empty string is still
            // passed through EncryptString and sent. Failures raise Settings.
            var cryptor = new ELCryptograph();

            string oidString = "";
            if ((oids != null) && (oids.Count > 0))
            {
                foreach (var oid in oids)
                {
                    oidString += oid.ToString() + ",";
                }
                // Removes the trailing comma that the loop appends after the last id.
                oidString = oidString.Substring(0, oidString.Length - 1);
            }

            var data = "";
            try
            {
                var wsService = new MTCComServiceX.CMTCComServiceCrX();
                wsService.Url = serviceUrl;

                var sDriver = new MTCComServiceX.CMTCSLDriver();

                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());

                var sHI = new MTCComServiceX.CMTCSLHandlingInstruction();
                sHI.psHITokens = cryptor.EncryptString(oidString);

                data = wsService.GetHandlingInstructionImages(0, false, sDriver, sHI, "en");
            }
            catch (Exception ex)
            {
                pOnLoginError.Invoke(new PIDevice(),
                    new ErrorEventArgs(ErrorEventArgs.EDataType.Settings, ex));
                return "";
            }

            return cryptor.DecryptString(data);
        }
        /// <summary>
        /// Gibt die Transportbedingungen zurück
        /// </summary>
        public static String GetHandlingInstructions()
        {
            // Fetches handling instructions without images. Failures return an empty string
            // without raising an event.
            var cryptor = new ELCryptograph();

            var data = "";
            try
            {
                var wsService = new MTCComServiceX.CMTCComServiceCrX();
                wsService.Url = serviceUrl;

                var sDriver = new MTCComServiceX.CMTCSLDriver();

                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());
                data = wsService.GetHandlingInstructions(0, false, sDriver, "en");
            }
            catch (Exception ex)
            {
                return "";
            }

            return cryptor.DecryptString(data);
        }
        /// <summary>
        /// Holt die Relevanten Transportaufträge vom Svc.
        /// </summary>
        /// <param name="isDBReady"></param>
        /// <returns></returns>
        public static String GetOrdersFromService(bool isDBReady)
        {
            // With isDBReady false no request is made, and the still-empty data goes straight to
            // DecryptString. With true it fetches the driver's orders. A failure raises Orders and
            // returns an empty string.
            var cryptor = new ELCryptograph();
            var data = "";
            if (isDBReady)
            {
                try
                {
                    var wsService = new MTCComServiceX.CMTCComServiceCrX();
                    wsService.Url = serviceUrl;

                    var sDriver = new MTCComServiceX.CMTCSLDriver();

                    sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());

                    data = wsService.GetOrdersForDriver(0, false, sDriver, "en");
                }
                catch (Exception ex)
                {
                    pOnLoginError.Invoke(new PIDevice(),
                        new ErrorEventArgs(ErrorEventArgs.EDataType.Orders, ex));
                    return "";
                }
            }

            return cryptor.DecryptString(data);
        }

        /// <summary>
        /// Holt die Relevanten Nachrichten vom Svc.
        /// </summary>
        /// <param name="isDBReady"></param>
        /// <returns></returns>
        public static String GetMessagesFromService(bool isDBReady)
        {
            // Same gate as GetOrdersFromService. isDBReady false skips the request, and a failing
            // request raises Message instead of Orders.
            var cryptor = new ELCryptograph();
            var data = "";
            if (isDBReady)
            {
                try
                {
                    var wsService = new MTCComServiceX.CMTCComServiceCrX();
                    wsService.Url = serviceUrl;

                    var sDriver = new MTCComServiceX.CMTCSLDriver();

                    sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());

                    data = wsService.GetMessageFromMTC(0, false, sDriver, "en");
                }
                catch (Exception ex)
                {
                    pOnLoginError.Invoke(new PIDevice(),
                        new ErrorEventArgs(ErrorEventArgs.EDataType.Message, ex));
                    return "";
                }
            }
            return cryptor.DecryptString(data);
        }

        /// <summary>
        /// Holt die Url der Karte vom Svc.
        /// </summary>
        /// <param name="height"></param>
        /// <param name="width"></param>
        /// <param name="i4density"></param>
        /// <param name="i4TOrderOId"></param>
        public static String GetDriverMapUrlFromService(int height, int width, int i4density, int i4TOrderOId)
        {
            // Sends the screen geometry as "height;width;density", for example "1920;1080;480", in
            // psDeviceInfoDoc. The order token is set only for positive ids, so 0 or a negative id
            // asks for a map without an order. The decrypted reply is the map request URL.
            var cryptor = new ELCryptograph();
            var data = "";
            try
            {
                var wsService = new MTCComServiceX.CMTCComServiceCrX();
                wsService.Url = serviceUrl;

                var sDriver = new MTCComServiceX.CMTCSLDriver();

                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());
                sDriver.psDeviceInfoDoc = cryptor.EncryptString(String.Format("{0};{1};{2}", height, width, i4density));

                var sDriverData = new MTCComServiceX.CMTCSLTransportOrder();
                if (i4TOrderOId > 0)
                {
                    sDriverData.psOrderTokens = cryptor.EncryptString(i4TOrderOId.ToString());
                }

                data = wsService.GetHEREMapRequestUrl(0, false, sDriver, sDriverData, "en");
            }
            catch (Exception ex)
            {
                return "";
            }

            return cryptor.DecryptString(data);
        }

        /// <summary>
        /// Sendet das Backup vom SVC
        /// </summary>
        /// <param name="backupPath"></param>
        /// <returns></returns>
        public static String SendBackupToMTC(String backupPath, String sInfo = "")
        {
            // Reads the whole backup file into memory, Base64-encodes it and sends the text in
            // psBackupZip. The file then exists in memory as the byte array, the MemoryStream copy
            // and a Base64 string about four thirds larger. On an exception data is reset to an
            // empty string and still handed to DecryptString.
            var cryptor = new ELCryptograph();
            var data = "";
            try
            {
                MemoryStream ms = new MemoryStream();
                FileStream fs = new FileStream(backupPath, FileMode.Open, FileAccess.Read);
                var bytes = new byte[fs.Length];
                fs.Read(bytes, 0, (int)fs.Length);
                ms.Write(bytes, 0, (int)fs.Length);

                var zippedBackup = Convert.ToBase64String(ms.ToArray());
                var wsService = new MTCComServiceX.CMTCComServiceCrX();
                wsService.Url = serviceUrl;

                var sDriver = new MTCComServiceX.CMTCSLDriver();

                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());
                sDriver.psBackupZip = cryptor.EncryptString(zippedBackup);

                data = wsService.InsertBackupToMTC(0, false, sDriver, "en");

                fs.Close();
                ms.Close();
            }
            catch (Exception ex)
            {
                data = "";
            }

            return cryptor.DecryptString(data);
        }

        /// <summary>
        /// Update Todo Status
        /// </summary>
        /// <param name="orderIds"></param>
        /// <returns></returns>
        public static String UpdateTodoStatus(List<String> orderIds)
        {
            // Joins the ids with commas and sends them in psOrderTokens. Unlike most calls here,
            // the ids are not passed through EncryptString and the reply is returned without
            // DecryptString. A null or empty list makes no request, and there is no catch, so a
            // failed request throws.
            var cryptor = new ELCryptograph();

            StringBuilder sb = new StringBuilder();
            String ids = "";

            if ((orderIds != null) && (orderIds.Count > 0))
            {
                foreach (var s in orderIds)
                {
                    sb.Append(s + ",");
                }

                // Once the list has an item this check always passes, because at least one comma
                // has been appended. For example, ["A", "B"] builds "A,B," and the Substring below
                // trims it to "A,B".
                if (!String.IsNullOrEmpty(sb.ToString()))
                {
                    ids = sb.ToString().Substring(0, sb.ToString().Length - 1);



                    var wsService = new MTCComServiceX.CMTCComServiceCrX() { Url = serviceUrl };

                    var sDriver = new MTCComServiceX.CMTCSLDriver();

                    sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());

                    wsService.Url = serviceUrl;

                    var sTransOrder = new MTCComServiceX.CMTCSLTransportOrder();
                    sTransOrder.psOrderTokens = ids;

                    return wsService.UpdateOrdersForDriver(0, false, sDriver, sTransOrder, "en");
                }
            }
            return "";
        }

        /// <summary>
        /// Verschickt ein Bild zum Svc.
        /// </summary>
        /// <param name="imagePath"></param>
        /// <param name="pOId"></param>
        /// <param name="imageType"></param>
        /// <param name="dataDir"></param>
        /// <returns>Statuscode, siehe oben aufgeführten EResultCodes</returns>
        public static String AddImageToMTC(string imagePath, Int32 pOId, EImageType imageType, String dataDir)
        {
            // Only Damage, RecipientPicture and DriverImage load Image_{guid}.jpg from dataDir;
            // for those types imagePath must be the image GUID, not a path. Signature reads the
            // encrypted file at imagePath. Any other type sends the order token with no image data
            // or type. Returns the decrypted reply, or an empty string.
            var cryptor = new ELCryptograph();
            var data = "";
            try
            {
                var wsService = new MTCComServiceX.CMTCComServiceCrX();
                wsService.Url = serviceUrl;

                var sDriver = new MTCComServiceX.CMTCSLDriver();
                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());

                wsService.Url = serviceUrl;

                var sImage = new MTCComServiceX.CMTCSLImage();
                sImage.psOrderTokens = cryptor.EncryptString(pOId.ToString());

                if (imageType == EImageType.Damage)
                {
                    // imagePath is passed as the GUID argument, so only the GUID part of a camera
                    // image name is expected here.
                    var encodeImg =
                        EncodeImageToBase64String(imagePath, dataDir);
                    sImage.psImageBase64 = cryptor.EncryptString(encodeImg);
                    sImage.psImageType = cryptor.EncryptString(((int)imageType).ToString());
                }
                else if (imageType == EImageType.Signature)
                {
                    // Signature files are stored encrypted by SaveSignatureScreenshotToDevice, so
                    // this path decrypts them before the Base64 encoding.
                    var encodeImg = EncodeSignatureImageToBase64(imagePath);

                    sImage.psImageBase64 = cryptor.EncryptString(encodeImg);
                    sImage.psImageType = cryptor.EncryptString(((int)imageType).ToString());
                }
                else if (imageType == EImageType.RecipientPicture)
                {
                    //Encodiert das Bild
                    var encodeImg =
                        EncodeImageToBase64String(imagePath, dataDir);
                    sImage.psImageBase64 = cryptor.EncryptString(encodeImg);
                    sImage.psImageType = cryptor.EncryptString(((int)imageType).ToString());
                }
                else if (imageType == EImageType.DriverImage)
                {
                    //Encodiert das Bild
                    var encodeImg = EncodeImageToBase64String(imagePath, dataDir); 

                    sImage.psImageBase64 = cryptor.EncryptString(encodeImg);
                    sImage.psImageType = cryptor.EncryptString(((int)imageType).ToString());
                }

                data = cryptor.DecryptString(wsService.InsertShipmentImageToMTC(0, false, sDriver, sImage, "en"));
            }
            catch (Exception ex)
            {
                return "";
            }

            return data;
        }

        /// <summary>
        /// Verschickt ein Bild zum Svc.
        /// </summary>
        /// <param name="imagePath"></param>
        /// <param name="pOId"></param>
        /// <param name="imageType"></param>
        /// <param name="description"></param>
        /// <param name="dataDir"></param>
        /// <returns>Statuscode, siehe oben aufgeführten EResultCodes</returns>
        public static String AddOrderImageToMTC(string imagePath, Int32 pOId, EImageType imageType, String description, String dataDir)
        {
            // Treats every image type as a camera image: imagePath must be a GUID resolved under
            // dataDir. The description is sent only when not null. An empty description is still
            // sent after EncryptString.
            var data = "";
            var cryptor = new ELCryptograph();
            try
            {
                var wsService = new MTCComServiceX.CMTCComServiceCrX();
                wsService.Url = serviceUrl;

                var sDriver = new MTCComServiceX.CMTCSLDriver();
                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());

                wsService.Url = serviceUrl;

                var sImage = new MTCComServiceX.CMTCSLImage();
                sImage.psOrderTokens = cryptor.EncryptString(pOId.ToString());
                
                var encodeImg = EncodeImageToBase64String(imagePath, dataDir);
                sImage.psImageBase64 = cryptor.EncryptString(encodeImg);
                if (description != null)
                {
                    sImage.psDescription = cryptor.EncryptString(description);
                }
                sImage.psImageType = cryptor.EncryptString(((int)imageType).ToString());

                data = cryptor.DecryptString(wsService.InsertShipmentImageToMTC(0, false, sDriver, sImage, "en"));
            }
            catch (Exception ex)
            {
                return "";
            }
            return data;
        }

        /// <summary>
        /// Sends the app version in psDeviceInfoDoc and reduces the decrypted reply to a code with
        /// GetReturnCode. A reply without a root result element therefore counts as Ok, and any
        /// exception gives None.
        /// </summary>
        public static EResultCodes IsUpdateAvailable(String sVersionNumber)
        {
            var cryptor = new ELCryptograph();
            try
            {
                var wsService = new MTCComServiceX.CMTCComServiceCrX();
                wsService.Url = serviceUrl;

                var sDriver = new MTCComServiceX.CMTCSLDriver();

                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());
                sDriver.psDeviceInfoDoc = cryptor.EncryptString(sVersionNumber);
                return GetReturnCode(cryptor.DecryptString(wsService.IsUpdateAvailable(0, false, sDriver, "en")));
            }
            catch (Exception ex)
            {
                return EResultCodes.None;
            }
        }

        /// <summary>
        /// Verschickt fehlerhafte Todo Daten zum Svc.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static String SendErrorTodo(string message)
        {
            // Sends failed to-do data as encrypted Base64 XML in psScanXML. Returns the decrypted
            // reply, or an empty string on any exception.
            var cryptor = new ELCryptograph();
            var data = "";
            try
            {
                String sEncodedScanXML = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(message));
                var wsService = new MTCComServiceX.CMTCComServiceCrX();
                wsService.Url = serviceUrl;

                var sDriver = new MTCComServiceX.CMTCSLDriver();
                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());
                sDriver.psScanXML = cryptor.EncryptString(sEncodedScanXML);
                data = cryptor.DecryptString(wsService.SendFailedToDoData(0, false, sDriver, "en"));
            }
            catch (Exception ex)
            {
                return "";
            }
            return data;
        }

/// <summary>
/// Verschickt BMS Informationen zum Svc.
/// </summary>
/// <param name="message"></param>
/// <returns></returns>
public static String SendBMSStatusMessageToMTC(string message)
{
            // Same encoding as SendErrorTodo, but the reply is returned without DecryptString, so
            // callers get the service's raw text.
            var cryptor = new ELCryptograph();
            var data = "";
            try
            {
                String sEncodedScanXML = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(message));
                var wsService = new MTCComServiceX.CMTCComServiceCrX();
                wsService.Url = serviceUrl;

                var sDriver = new MTCComServiceX.CMTCSLDriver();
                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());
                sDriver.psScanXML = cryptor.EncryptString(sEncodedScanXML);
                data = (wsService.AddBMSInformations(0, false, sDriver, "en"));
            }
            catch (Exception ex)
            {
                return "";
            }
            return data;
        }

/// <summary>
/// Fragt ab, ob der Fahrer dynamisch zugewiesen werden darf.
/// </summary>
/// <returns></returns>
public static String IsDriverAllowDyAssign()
{
            // Sends only the device id and returns the decrypted answer text. Callers compare it
            // themselves; on failure they get an empty string.
            var cryptor = new ELCryptograph();
            var data = "";
            try
            {
                var wsService = new MTCComServiceX.CMTCComServiceCrX();
                wsService.Url = serviceUrl;

                var sDriver = new MTCComServiceX.CMTCSLDriver();
                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());
                data = cryptor.DecryptString(wsService.IsDriverAllowDynAssign(0, false, sDriver, "en"));
            }
            catch (Exception ex)
            {
                return "";
            }
            return data;
        }



/// <summary>
/// Verschickt einen Entladescan zum Svc.
/// </summary>
/// <param name="message"></param>
/// <param name="transportOrderId"></param>
/// <returns></returns>
public static String SendUnloadingScanMessageToMTC(string message, string transportOrderId)
{
            // Puts the transport order id in psDeviceInfoDoc, not in an order token, and the
            // encrypted Base64 XML in psScanXML. Returns the decrypted reply.
            var cryptor = new ELCryptograph();
            var data = "";
            try
            {
                String sEncodedScanXML = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(message));
                var wsService = new MTCComServiceX.CMTCComServiceCrX();
                
                var sDriver = new MTCComServiceX.CMTCSLDriver();
                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());
                sDriver.psDeviceInfoDoc = cryptor.EncryptString(transportOrderId);
                sDriver.psScanXML = cryptor.EncryptString(sEncodedScanXML);
                wsService.Url = serviceUrl;
                return cryptor.DecryptString(wsService.SendUnloadingScanXMLMTC(0, false, sDriver, "en"));
            }
            catch (Exception ex)
            {
                return "";
            }
        }

/// <summary>
/// Verschickt einen Ladescan zum Svc.
/// </summary>
/// <param name="message"></param>
/// <param name="statusCode"></param>
/// <param name="transportOrderId"></param>
/// <returns></returns>
public static String SendLoadingScanMessageToMTC(string message, string statusCode, string transportOrderId)
{
            // Like the unloading scan, but it also sends the status code in a
            // CMTCSLTransportStatus. The reply is returned without DecryptString.
            var cryptor = new ELCryptograph();
            var data = "";
            try
            {
                String sEncodedScanXML = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(message));
                var wsService = new MTCComServiceX.CMTCComServiceCrX();

                var sDriver = new MTCComServiceX.CMTCSLDriver();
                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());
                sDriver.psDeviceInfoDoc = cryptor.EncryptString(transportOrderId);
                sDriver.psScanXML = cryptor.EncryptString(sEncodedScanXML);
                var sStatus = new MTCComServiceX.CMTCSLTransportStatus();
                sStatus.psStatusCode = cryptor.EncryptString(statusCode);
                wsService.Url = serviceUrl;
                return wsService.SendLoadingScanXMLMTC(0, false, sDriver, sStatus, "en");
            }
            catch (Exception ex)
            {
                return "";
            }
        }

/// <summary>
/// Verschickt eine Nachricht zum Svc.
/// </summary>
/// <param name="message"></param>
/// <returns></returns>
public static String SendMessageToMTC(string message)
{
            // Sends free text as encrypted Base64 of its UTF-8 bytes in a CMTCSLMessage. Returns
            // the decrypted reply, or an empty string on any exception.
            var cryptor = new ELCryptograph();
            var data = "";
            try
            {
                String sEncodedScanXML = System.Convert.ToBase64String(
                    Encoding.UTF8.GetBytes(message));

                var wsService = new MTCComServiceX.CMTCComServiceCrX();

                var sDriver = new MTCComServiceX.CMTCSLDriver();
                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());

                var sMessage = new MTCComServiceX.CMTCSLMessage();
                sMessage.psMessage = cryptor.EncryptString(sEncodedScanXML);
                wsService.Url = serviceUrl;
                return
                    cryptor.DecryptString(
                        wsService.SetMessageToMTC(0, false, sDriver, sMessage, "en"));

            }
            catch (Exception ex)
            {
                return "";
            }
        }
        /// <summary>
        /// Verschickt einen Status zum Svc.
        /// </summary>
        /// <param name="status"></param>
        /// <param name="sMTCIds"></param>
        /// <param name="latitude"></param>
        /// <param name="longitude"></param>
        /// <param name="statusCode"></param>
        /// <param name="extraValue"></param>
        /// <param name="accuracy"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static String SendStatusToMTC(string status, string sMTCIds, double latitude, double longitude, string statusCode, int extraValue, float accuracy, int type)
        {
            // The same encrypted Base64 status text goes in two places, the driver's psScanXML and
            // the status's psmessage. Coordinates use decimal en-GB text, and extraValue is
            // flagged as specified so it is always serialized, including 0. Returns the decrypted
            // reply.
            var cryptor = new ELCryptograph();
            var data = "";
            try
            {
                String sEncodedScanXML = System.Convert.ToBase64String(
                Encoding.UTF8.GetBytes(status));

                var wsService = new MTCComServiceX.CMTCComServiceCrX();

                var sDriver = new MTCComServiceX.CMTCSLDriver();
                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());
                sDriver.psScanXML = cryptor.EncryptString(sEncodedScanXML);

                var sStatus = new MTCComServiceX.CMTCSLTransportStatus();

                wsService.Url = serviceUrl;

                sStatus.pslatitude = cryptor.EncryptString(((decimal)latitude).ToString(new CultureInfo("en-GB")));
                sStatus.pslongitude = cryptor.EncryptString(((decimal)longitude).ToString(new CultureInfo("en-GB")));
                sStatus.pi4extraValue = extraValue;
                sStatus.psmessage = cryptor.EncryptString(sEncodedScanXML);

                sStatus.pi4extraValueSpecified = true;
                sStatus.psMTCIds = cryptor.EncryptString(sMTCIds);
                sStatus.psStatusCode = cryptor.EncryptString(statusCode);

                // The float accuracy is truncated toward zero, so 12.9 m is sent as 12. Values
                // below 1 m become 0.
                sStatus.pi4i4GeoAccuracy = (int)accuracy;
                sStatus.pi4i4GeoAccuracySpecified = true;
                sStatus.pi4i4GeoType = type;
                sStatus.pi4i4GeoTypeSpecified = true;

                return
                    cryptor.DecryptString(wsService.InsertStatusFromDevice(0, false, sDriver, sStatus, "en"));
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Builds the same status fields as SendScanMessageToMTC but without psMTCIds, psmessage or
        /// a finish date. It calls the automotive insert method and returns its reply without
        /// DecryptString.
        /// </summary>
        public static String SendAutomotiveScanMessageToMTC(string message, string sMTCIds, double latitude, double longitude, string statusCode, float accuracy, int type)
        {
            ELCryptograph cryptor = new ELCryptograph();
            var data = "";
            try
            {
                String sEncodedScanXML = System.Convert.ToBase64String(
                Encoding.UTF8.GetBytes(message));
                var wsService = new MTCComServiceX.CMTCComServiceCrX();
                var sDriver = new MTCComServiceX.CMTCSLDriver();
                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());
                sDriver.psScanXML = cryptor.EncryptString(sEncodedScanXML);

                var sStatus = new MTCComServiceX.CMTCSLTransportStatus();
                wsService.Url = serviceUrl;
                sStatus.pslatitude = cryptor.EncryptString(((decimal)latitude).ToString(new CultureInfo("en-GB")));
                sStatus.pslongitude = cryptor.EncryptString(((decimal)longitude).ToString(new CultureInfo("en-GB")));
                sStatus.psStatusCode = cryptor.EncryptString(statusCode);
                sStatus.pi4i4GeoAccuracy = (int)accuracy;
                sStatus.pi4i4GeoAccuracySpecified = true;
                sStatus.pi4i4GeoType = type;
                sStatus.pi4i4GeoTypeSpecified = true;
                return
                    wsService.InsertScanMessageFromDeviceAutomotive(0, false, sDriver, sStatus, "en");

            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Sends a scan with coordinates, ids, status code, message text and accuracy.
        /// psFinishOrderDate is the device's local time at the moment of sending, formatted by
        /// FormatAsTNDate. It uses the same insert method as SendStatusToMTC and returns the
        /// decrypted reply.
        /// </summary>
        public static String SendScanMessageToMTC(string message, string sMTCIds, double latitude, double longitude, string statusCode, float accuracy, int type)
        {
            var cryptor = new ELCryptograph();
            var data = "";
            try
            {
                String sEncodedScanXML = System.Convert.ToBase64String(
                Encoding.UTF8.GetBytes(message));
                var wsService = new MTCComServiceX.CMTCComServiceCrX();
                var sDriver = new MTCComServiceX.CMTCSLDriver();
                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());
                sDriver.psScanXML = cryptor.EncryptString(sEncodedScanXML);
                var sStatus = new MTCComServiceX.CMTCSLTransportStatus();
                wsService.Url = serviceUrl;
                // Converting through decimal with en-GB keeps a dot separator and no exponent, for
                // example 0.00001 as "0.00001", whatever the device culture is.
                var decimalLatitude = ((decimal) latitude).ToString(new CultureInfo("en-GB"));
                var decimalLongitude = ((decimal)longitude).ToString(new CultureInfo("en-GB"));


                sStatus.pslatitude = cryptor.EncryptString(decimalLatitude);
                sStatus.pslongitude = cryptor.EncryptString(decimalLongitude);
                sStatus.psMTCIds = cryptor.EncryptString(sMTCIds);
                sStatus.psStatusCode = cryptor.EncryptString(statusCode);
                sStatus.psmessage = cryptor.EncryptString(sEncodedScanXML);

                sStatus.pi4i4GeoAccuracy = (int)accuracy;
                sStatus.pi4i4GeoAccuracySpecified = true;
                sStatus.pi4i4GeoType = type;
                sStatus.pi4i4GeoTypeSpecified = true;
                sStatus.psFinishOrderDate = cryptor.EncryptString(FormatAsTNDate(System.DateTime.Now));
                return
                    cryptor.DecryptString(wsService.InsertStatusFromDevice(0, false, sDriver, sStatus, "en"));

            }
            catch (Exception ex)
            {
                
                return "";
            }
        }

        /// <summary>
        /// Fetches the driver's organisational-unit settings for this device. After a failure it
        /// raises Login but does not return early: the empty data still goes to DecryptString.
        /// </summary>
        public static String GetMasterDataForDriverNew(String deviceToken)
        {
            var cryptor = new ELCryptograph();
            var data = "";
            try
            {
                var wsService = new MTCComServiceX.CMTCComServiceCrX();
                wsService.Url = serviceUrl;
                var sDriver = new MTCComServiceX.CMTCSLDriver();
                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());
                data = wsService.GetDriverOUSetting(0, false, sDriver, "en");
            }
            catch (Exception ex)
            {
                pOnLoginError.Invoke(new PIDevice(),
                
                    new ErrorEventArgs(ErrorEventArgs.EDataType.Login, ex));
            }
            return cryptor.DecryptString(data);
        }
        /// <summary>
        /// Upadtet das Token
        /// </summary>
        /// <param name="sLoginHashKey"></param>
        /// <param name="token"></param>
        /// <param name="versionsNumer"></param>
        /// <returns></returns>
        public static String UpdateRegisterDevice(String sLoginHashKey,
                        String token, String versionsNumer = "")
        {
            // Sends the login hash key, push token, package name, app version and OS release.
            // Returns the decrypted reply; on failure it raises Login and returns an empty string.
            var cryptor = new ELCryptograph();
            var data = "";
            try
            {
                var wsService = new MTCComServiceX.CMTCComServiceCrX();

                wsService.Url = serviceUrl;

                var sDriver = new MTCComServiceX.CMTCSLDriver();

                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());

                sDriver.psLoginHashKey = cryptor.EncryptString(sLoginHashKey);
                sDriver.psPushDeviceNumber = cryptor.EncryptString(token);


                sDriver.psPackageName = cryptor.EncryptString(PIActivity.pLastCreatedForm.PackageName);
                sDriver.psVersion = cryptor.EncryptString(versionsNumer);
                sDriver.psAndroidVersion = cryptor.EncryptString(AndroidBuildVersion());

                data = wsService.UpdateDeviceNumberX(0, false, sDriver, "en");
                return cryptor.DecryptString(data);
            }
            catch (Exception ex)
            {
                pOnLoginError.Invoke(new PIDevice(),
                    new ErrorEventArgs(ErrorEventArgs.EDataType.Login, ex));
                return "";
            }
        }



        /// <summary>
        /// Sendet das Token einmalig zum Svc.
        /// </summary>
        /// <param name="sLoginHashKey"></param>
        /// <param name="sIMEI"></param>
        /// <param name="sPushDeviceNumber"></param>
        /// <param name="releaseNumber"></param>
        /// <param name="versionsNumer"></param>
        /// <returns></returns>
        public static String RegisterDevice(String sLoginHashKey, String sIMEI,
                String sPushDeviceNumber, String releaseNumber = "", String versionsNumer = "")
        {
            // Registers this device with its release number, push token, package name, app version
            // and OS release. The opening branch only writes to the console whether a push token
            // is present; registration goes ahead either way, even with an empty token.
            var cryptor = new ELCryptograph();
            var data = "";
            try
            {
                if (String.IsNullOrEmpty(sPushDeviceNumber))
                {
                    System.Console.WriteLine("Service Not registered...");
                }
                else
                {
                    try
                    {                        
                        System.Console.WriteLine("Service Already Registered: " + sPushDeviceNumber);
                    }
                    catch (Exception ex)
                    {
                        
                        pOnLoginError.Invoke(new PIDevice(),
                    new ErrorEventArgs(ErrorEventArgs.EDataType.Login, ex));
                    }
                }

                var wsService = new MTCComServiceX.CMTCComServiceCrX();

                wsService.Url = serviceUrl;

                var sDriver = new MTCComServiceX.CMTCSLDriver();

                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());

                sDriver.psReleaseNumber = cryptor.EncryptString(releaseNumber);
                sDriver.psPushDeviceNumber = cryptor.EncryptString(sPushDeviceNumber);
                sDriver.psPackageName = cryptor.EncryptString(PIActivity.pLastCreatedForm.PackageName);
                sDriver.psVersion = cryptor.EncryptString(versionsNumer);
                sDriver.psAndroidVersion = cryptor.EncryptString(AndroidBuildVersion());

                data = wsService.RegisterDeviceStdX(0, false, sDriver, "en");
                return cryptor.DecryptString(data);
            }
            catch (Exception ex)
            {
                pOnLoginError.Invoke(new PIDevice(),
                    new ErrorEventArgs(ErrorEventArgs.EDataType.Login, ex));
                return "";
            }
        }



        /// <summary>
        /// Ermittelt die Eigenschaften des Fahrers.
        /// </summary>
        /// <param name="deviceInfoDoc"></param>
        /// <returns></returns>
        public static String GetDriver(XmlDocument deviceInfoDoc)
        {
            // Sends the device info XML as encrypted Base64 of its InnerXml. A null document
            // throws inside the try and is reported as Login. As in GetMasterDataForDriverNew, the
            // method then still returns DecryptString of the empty data.
            var cryptor = new ELCryptograph();
            var data = "";
            try
            {
                String sEncodedPushDevice = Convert.ToBase64String(Encoding.UTF8.GetBytes(deviceInfoDoc.InnerXml));

                var wsService = new MTCComServiceX.CMTCComServiceCrX();

                wsService.Url = serviceUrl;
                var sDriver = new MTCComServiceX.CMTCSLDriver();

                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());
                sDriver.psDeviceInfoDoc = cryptor.EncryptString(sEncodedPushDevice);

                data = wsService.GetDriverWithOU(0, false, sDriver, "en");
            }
            catch (Exception ex)
            {
                pOnLoginError.Invoke(new PIDevice(),
                    new ErrorEventArgs(ErrorEventArgs.EDataType.Login, ex));
            }
            return cryptor.DecryptString(data);
        }

        /// <summary>
        /// Ermittelt die Zugangsberechtigung.
        /// </summary>
        /// <param name="deviceToken"></param>
        /// <returns></returns>
        public static String IsDriverAuthorized(String deviceToken)
        {
            // Uses the deviceToken argument as psIMEI instead of GetDeviceId, so callers can check
            // a token other than this device's id. Failures raise Login and return an empty
            // string.
            var cryptor = new ELCryptograph();
            try
            {
                var wsService = new MTCComServiceX.CMTCComServiceCrX();
                wsService.Url = serviceUrl;
                var sDriver = new MTCComServiceX.CMTCSLDriver();

                sDriver.psIMEI = cryptor.EncryptString(deviceToken);
                return cryptor.DecryptString(wsService.IsDriverAuhorized(0, false, sDriver, "en"));
            }
            catch (Exception ex)
            {
                pOnLoginError.Invoke(new PIDevice(),
                    new ErrorEventArgs(ErrorEventArgs.EDataType.Login, ex));
                return "";
            }
        }

        /// <summary>
        /// Sends only the release number and no device id. Returns the decrypted answer; failures
        /// raise Login and return an empty string.
        /// </summary>
        public static String IsDriverRelNoValid(String releaseNumber)
        {
            var cryptor = new ELCryptograph();
            try
            {
                var wsService = new MTCComServiceX.CMTCComServiceCrX();
                wsService.Url = serviceUrl;
                var sDriver = new MTCComServiceX.CMTCSLDriver();

                sDriver.psReleaseNumber = cryptor.EncryptString(releaseNumber);
                return cryptor.DecryptString(wsService.IsDriverRelNoValid(0, false, sDriver, "en"));
            }
            catch (Exception ex)
            {
                pOnLoginError.Invoke(new PIDevice(),
                    new ErrorEventArgs(ErrorEventArgs.EDataType.Login, ex));
                return "";
            }
        }

        /// <summary>
        /// Update Todo Status
        /// </summary>
        /// <param name="messageIds"></param>
        /// <returns></returns>
        public static String UpdateMessageTodoStatus(List<String> messageIds)
        {
            // Joins the message ids with commas, for example ["3", "8"] becomes "3,8", and sends
            // the encrypted result in psDeviceInfoDoc. The reply is returned without
            // DecryptString. A null or empty list makes no request, and with no catch a failed
            // request throws.
            var cryptor = new ELCryptograph();

            StringBuilder sb = new StringBuilder();
            String mesIds = "";

            if ((messageIds != null) && (messageIds.Count > 0))
            {

                foreach (var s in messageIds)
                {
                    sb.Append(s + ",");
                }

                mesIds = sb.ToString().Substring(0, sb.ToString().Length - 1);


                var wsService = new MTCComServiceX.CMTCComServiceCrX();

                wsService.Url = serviceUrl;

                var sDriver = new MTCComServiceX.CMTCSLDriver();

                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());
                sDriver.psDeviceInfoDoc = cryptor.EncryptString(mesIds);

                return (wsService.UpdateMessagesForDriver(0, false, sDriver, "en"));
            }
            return "";
        }

        /// <summary>
        /// Marks the status as a customer message and sends order ids, status code, accuracy,
        /// provider type and a finish date from FormatAsTNDate of the current time. The
        /// realizationDate argument is not sent. The reply is returned without DecryptString.
        /// </summary>
        public static String SendAlriraStatusToMTC(string transportOrderOId, double coordLatitude, double coordLongitude, string statusCode, float accuracy, int providerType, string realizationDate)
        {
            var cryptor = new ELCryptograph();
            var data = "";
            try
            {
                var wsService = new MTCComServiceX.CMTCComServiceCrX();

                wsService.Url = serviceUrl;

                var sDriver = new MTCComServiceX.CMTCSLDriver();

                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());
                var sStatus = new MTCComServiceX.CMTCSLTransportStatus();
                sStatus.pbCustomerMessageStatusSpecified = true;
                sStatus.pbCustomerMessageStatus = true;

                // Here the coordinates go out as plain en-GB decimal text, without EncryptString,
                // unlike SendStatusToMTC and SendScanMessageToMTC.
                sStatus.pslatitude = ((decimal)coordLatitude).ToString(new CultureInfo("en-GB"));
                sStatus.pslongitude = ((decimal)coordLongitude).ToString(new CultureInfo("en-GB"));
                sStatus.psMTCIds = cryptor.EncryptString(transportOrderOId);
                sStatus.psStatusCode = cryptor.EncryptString(statusCode);
                sStatus.pi4i4GeoAccuracy = (int)accuracy;
                sStatus.pi4i4GeoAccuracySpecified = true;
                sStatus.pi4i4GeoType = providerType;
                sStatus.pi4i4GeoTypeSpecified = true;
                sStatus.psFinishOrderDate = cryptor.EncryptString(FormatAsTNDate(System.DateTime.Now));
                return wsService.SetAlriraStatus(0, false, sDriver, sStatus, "en");

            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Holt die Relevanten Transportaufträge vom Svc.
        /// </summary>
        /// <param name="isDBReady"></param>
        /// <param name="psManuellSearch"></param>
        /// <returns></returns>
        public static String GetManuellOrdersFromService(bool isDBReady, string psManuellSearch)
        {
            // Sends the manual search text in psOrderTokens. The isDBReady gate and error handling
            // match GetOrdersFromService, including raising Orders on failure.
            var cryptor = new ELCryptograph();
            var data = "";
            if (isDBReady)
            {
                try
                {
                    var wsService = new MTCComServiceX.CMTCComServiceCrX();
                    wsService.Url = serviceUrl;

                    var sDriver = new MTCComServiceX.CMTCSLDriver();

                    sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());

                    var sManuell = new MTCComServiceX.CMTCSLTransportOrder();
                    sManuell.psOrderTokens = cryptor.EncryptString(psManuellSearch);

                    data = wsService.GetManuellOrderForDriver(0, false, sDriver, sManuell, "en");
                }
                catch (Exception ex)
                {
                    pOnLoginError.Invoke(new PIDevice(),
                        new ErrorEventArgs(ErrorEventArgs.EDataType.Orders, ex));
                    return "";
                }
            }

            return cryptor.DecryptString(data);
        }

        public static void GetUpdate(Action<byte[]> FileAction)
        {
        }

        /// <summary>
        /// Writes only bool, int and string values. Any other type, or null, writes nothing, but
        /// Commit still runs. Commit writes to disk synchronously before returning.
        /// </summary>
        public static void SetPreference(string preferenceName, object prefValue)
        {
            // GetPreference opens this same preferences file name, and the two helpers only see
            // each other's values because the names match.
            ISharedPreferencesEditor editor = Application.Context.GetSharedPreferences
                ("com.fennenix.MobileTrack_preferences", FileCreationMode.Private).Edit();
            if (prefValue is Boolean)
                editor.PutBoolean(preferenceName, (Boolean)prefValue);
            else if (prefValue is int)
                editor.PutInt(preferenceName, (int)prefValue);
            else if (prefValue is string)
                editor.PutString(preferenceName, (string)prefValue);
            editor.Commit();
        }

        /// <summary>
        /// For "string" it returns the stored text or null, ignoring defaultType. For "bool",
        /// defaultType "true" gives a default of true and anything else gives false. For "int" it
        /// reads a string and parses it, falling back to defaultType when the value is missing. For
        /// example, a stored "15" gives 15 and a missing key with defaultType "3" gives 3. Any
        /// other prefType returns an empty string.
        /// </summary>
        public static object GetPreference(string preferenceName, string prefType, string defaultType)
        {
            ISharedPreferences shared = Application.Context.GetSharedPreferences
                ("com.fennenix.MobileTrack_preferences", FileCreationMode.Private);
            if (prefType == "string")
                return shared.GetString(preferenceName, null);
            else if (prefType == "bool")
            {
                var defBool = false;
                if (defaultType == "true")
                {
                    defBool = true;
                }
                else
                {
                    defBool = false;
                }
                return shared.GetBoolean(preferenceName, defBool);
            }
            else if (prefType == "int")
                return int.Parse(shared.GetString(preferenceName, null) ?? defaultType);
            else
                return "";

        }

        /// <summary>
        /// Points FirebaseLib's main intent at the form's UI type, so the Firebase library opens
        /// that screen later.
        /// </summary>
        public static void SetOrderEvent(PIForm frm)
        {
            FirebaseLib.ELFirebase.pMainIntent = new Intent(PIActivity.pLastCreatedForm.BaseContext, frm.m_UIType);
        }

        /// <summary>
        /// Returns the Android context held by the given form wrapper, not the last created form.
        /// </summary>
        public static Context GetMainContext(PIForm frm)
        {
            return frm.m_form;
        }

        /// <summary>
        /// Reads the string extra named "order" from the intent. Returns null when the intent has
        /// no extras or no such key.
        /// </summary>
        public string GetBundleExtras(Intent mainIntent)
        {
            string orderId = null;
            Bundle value = mainIntent.Extras;
            if (value != null)
            {
                orderId = value.GetString("order");
                if (orderId != null)
                {

                    System.Console.WriteLine(orderId);
                }
            }
            return orderId;
        }

        /// <summary>
        /// Schreibe in den Logcat.
        /// </summary>
        /// <param name="sFormat"></param>
        /// <param name="args"></param>        
        public static void LogLine(String sFormat, params object[] args)
        {
            // Formats with String.Format before writing at Info level under the app's log tag. A
            // message containing a brace, such as "a{b", throws FormatException even with no
            // arguments, so literal braces must be doubled.
            Log.WriteLine(LogPriority.Info, "MTRACK", String.Format(sFormat, args));
        }


        /// <summary>
        /// Maps Info, Debug and Warning to their logcat priorities, and both Error and Exception to
        /// Error. All matches no branch and writes nothing. The same brace rule as LogLine applies.
        /// </summary>
        public static void LogMessage(EDebugLogLevel logLevel,
            string sFormat, params object[] args)
        {
            if (logLevel == EDebugLogLevel.Info)
            {
                Log.WriteLine(LogPriority.Info, "MTRACK", String.Format(sFormat, args));
            }
            else if (logLevel == EDebugLogLevel.Debug)
            {
                Log.WriteLine(LogPriority.Debug, "MTRACK", String.Format(sFormat, args));
            }
            else if (logLevel == EDebugLogLevel.Error)
            {
                Log.WriteLine(LogPriority.Error, "MTRACK", String.Format(sFormat, args));
            }
            else if (logLevel == EDebugLogLevel.Exception)
            {
                Log.WriteLine(LogPriority.Error, "MTRACK", String.Format(sFormat, args));
            }
            else if (logLevel == EDebugLogLevel.Warning)
            {
                Log.WriteLine(LogPriority.Warn, "MTRACK", String.Format(sFormat, args));
            }
        }

        /// <summary>
        /// Berechnet die Dp's ausgehend von pixel
        /// </summary>
        /// <param name="dp"></param>
        /// <returns></returns>
        public static int GetValueForDP(int dp)
        {
            // Get the screen's density scale
            float scale = PIResources.DisplayMetrics.Density;
            // Convert the dps to pixels, based on density scale
            return (int)(dp * scale + 0.5f);
        }

        /// <param name="i4Pixel"></param>
        /// <returns></returns>
        public static float GetDP(int i4Pixel)
        {
            // Treats the argument as density-independent units and returns pixels, that is the
            // value times the screen density. For example, 10 at density 3.0 gives 30.0.
            return TypedValue.ApplyDimension(ComplexUnitType.Dip, i4Pixel, PIResources.DisplayMetrics);
        }

        /// <param name="i4DPUnit"></param>
        /// <returns></returns>
        public static int GetPixel(float i4DPUnit)
        {
            // Converts by dpi / 160 and truncates. For example, 10 at 480 dpi gives 30, and 7.5 at
            // 240 dpi gives 11.25, truncated to 11.
            return (int)(i4DPUnit * (int)PIResources.DisplayMetrics.DensityDpi / 160f);
        }


        public enum EAccuracy
        {
            Low = 0,
            High = 1
        }

        /// <summary>
        /// Startet die GPS Suche
        /// </summary>
        /// <param name="accuracy">Wie akurat soll die Bestimmung des Standortes ausgeführt werden</param>
        /// <param name="power">Wie viel Energie soll verbraucht werden, um den Standort zu ermitteln</param>
        public static void StartLocator(Accuracy accuracy, Power power, long requestTime)        
        {
            // Uses the first enabled provider that meets the criteria, or an empty name when none
            // does. It requests updates every requestTime ms with a 0 m minimum distance. Each
            // call adds a new CGPSListener without removing earlier ones, and every registered
            // listener writes the same m_lastLocation.
            m_locMgr = PIActivity.pLastCreatedForm.GetSystemService(Context.LocationService) as LocationManager;

            Criteria criteria = new Criteria();
            criteria.Accuracy = accuracy;
            criteria.PowerRequirement = power;

            var gpsProvider = m_locMgr.GetProviders(criteria, true);

            if (gpsProvider.Any())
            {
                _locationProvider = gpsProvider.First();
            }
            else
            {
                _locationProvider = string.Empty;
            }


            try
            {
                // If the provider name is empty or unknown, or the request fails, the exception is
                // caught here and the status bar setup below is skipped.
                m_locMgr.RequestLocationUpdates(_locationProvider, requestTime, 0, new CGPSListener());
                CreateAppGPSIconInStatusBar(m_locMgr);
            }
            catch (Exception ex)
            {
                Console.WriteLine("error requestlocationupdates:" + ex.StackTrace);
                StopLocator();
            }
        }

        /// <summary>
        /// Erzeugt den NotificationManager für den GPS Status.
        /// </summary>
        /// <param name="loc"></param>
        public static void CreateAppGPSIconInStatusBar(LocationManager loc)
        {
            //Erzeugt die Notification für den GPS Status.
            mNotificationManager = (NotificationManager)PIActivity.pLastCreatedForm.GetSystemService(Context.NotificationService);
            
            // Resetting to None means the next fix is compared against no band at all in
            // UpdateGPSIcon.
            lastStatus = EGPSPower.None;

            Criteria criteria = new Criteria();
            criteria.Accuracy = Accuracy.NoRequirement;
            criteria.PowerRequirement = Power.NoRequirement;

            currentLoactionProvider = loc.GetBestProvider(criteria, true);

        }

        /// <summary>
        /// Switches both provider fields to the given provider and registers another listener on
        /// the given manager with 0 ms and 0 m limits, so it receives every fix the provider
        /// delivers. Listeners registered earlier stay active.
        /// </summary>
        public void UpdateLoactionManager(string provider, LocationManager loc)
        {
            try
            {
                currentLoactionProvider = provider;
                _locationProvider = provider;
                loc.RequestLocationUpdates(provider, 0, 0, new CGPSListener());                
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception Update Location manager:" + ex.StackTrace);
            }
            
        }

        public static void StopLocator()
        {
        }

        /// <returns></returns>
        public static Android.Locations.Location GetLoc()
        {
            // Returns the raw last fix from CGPSListener, or null before the first fix.
            return m_lastLocation;
        }

        /// <summary>
        /// Gibt die letzte Position zurück
        /// </summary>
        /// <returns>Letzte Koordinate oder Nul, wenn keine bekannt ist</returns>
        public static PIGeoCoordinateData GetLocation()
        {
            // Copies the last fix into a PIGeoCoordinateData and logs each value. The provider
            // type is 1 only for "gps"; network, fused and passive fixes all become 2. Returns
            // null before the first fix.
            if (m_lastLocation != null)            
            {                
                var geoCoordinates = new PIGeoCoordinateData();

                geoCoordinates.psLatitude = m_lastLocation.Latitude;
                geoCoordinates.psLongitude = m_lastLocation.Longitude;
                geoCoordinates.pfAccuracy = m_lastLocation.Accuracy;
                geoCoordinates.piProviderType = (m_lastLocation.Provider == "gps") ? 1 : 2;
               
                LogLine("CoordinateLatitude=" + geoCoordinates.psLatitude.ToString());
                LogLine("CoordinateLongitude=" + geoCoordinates.psLongitude.ToString());
                LogLine("Accuracy=" + geoCoordinates.pfAccuracy.ToString());
                LogLine("Provider=" + geoCoordinates.piProviderType.ToString());

                return geoCoordinates;
            }
            else
                return null;
        }

        /// <summary>
        /// Navigate via Address
        /// </summary>
        /// <param name="city"></param>
        /// <param name="street"></param>
        /// <param name="plz"></param>
        public static void NavigateToLoaction(PIForm caller, String city, String street, String plz, int naviType)
        {
            // naviType 1 sends the address text "street, plz city" to an external navigation app
            // through a custom intent action. naviType 2 does nothing. Any other value geocodes
            // the address and opens a navigation URI. Each path shows an error box when the target
            // app cannot be started.
            if (naviType == 1)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(street);
                sb.Append(", ");
                sb.Append(plz);
                sb.Append(" ");
                sb.Append(city);

                try
                {
                    var fromApp = "free_text_address";
                    Intent navigate = new Intent("android.intent.action.navigon.START_PUBLIC");
                    navigate.PutExtra(fromApp, sb.ToString());
                    caller.m_form.StartActivity(navigate);
                }
                catch
                {
                    caller.MessageBox("Fehler", "Navigationssoftware Navigon nicht gefunden", EMessageBoxButtons.Ok);
                }

            }
            else if (naviType != 2)
            {
                try
                {
                    Geocoder geoCoder = new Geocoder(PIActivity.pLastCreatedForm.BaseContext, Java.Util.Locale.Default);

                    
                    // Geocoding asks for one match and can do network I/O on the calling thread.
                    // If the platform has no geocoder backend it throws, and the outer catch shows
                    // the error box.
                    var adressen = geoCoder.GetFromLocationName(street + " " + plz + " " + city, 1);

                    if ((adressen != null) && (adressen.Count > 0))
                    {
                        try
                        {
                            // Latitude and longitude ToString follow the current culture, so under
                            // a comma culture 48.5 prints "48,5". Replacing commas with dots keeps
                            // the "lat,lng" pair unambiguous in the URI.
                            Android.Net.Uri navigation = Android.Net.Uri.Parse("google.navigation:q=" + (adressen[0].Latitude.ToString().Replace(',', '.')) + "," + (adressen[0].Longitude.ToString().Replace(',', '.')));
                            Intent navigate = new Intent(Intent.ActionView, navigation);
                            caller.m_form.StartActivity(navigate);
                        }
                        catch (System.Exception)
                        {
                            Android.Net.Uri navigation = Android.Net.Uri.Parse("google.navigation:q=" + street + " " + plz + city);
                            Intent navigate = new Intent(Intent.ActionView, navigation);
                            caller.m_form.StartActivity(navigate);
                        }
                    }
                    else
                    {
                        Android.Net.Uri navigation = Android.Net.Uri.Parse("google.navigation:q=" + street + " " + plz + city);
                        Intent navigate = new Intent(Intent.ActionView, navigation);
                        caller.m_form.StartActivity(navigate);
                    }
                }
                catch (System.Exception)
                {
                    caller.MessageBox("Fehler", "Navigationssoftware nicht gefunden", EMessageBoxButtons.Ok);
                }

            }
        }

        /// <summary>
        /// Setzt ein Form in den Barcodmodus
        /// </summary>
        public static void ReadHoneywellBarcodes(PIForm caller,
            Action<String> BarcodeRead)
        {
            // Launches a fixed external scan activity for a result with request code 10. It holds
            // a screen-bright wake lock until the result arrives, then passes the "value" extra,
            // or null on cancel, to BarcodeRead. The handler ignores the request code, so any
            // activity result the form receives while it is subscribed ends the scan.
            PowerManager.WakeLock m_wl = null;

            Intent intent = new Intent("android.intent.action.PICK");
            intent.SetComponent(new ComponentName("com.honeywell.samples.decodesampleactivity", "com.honeywell.samples.decodesampleactivity.ScanDemoMainActivity"));
            intent.AddCategory("android.intent.category.LAUNCHER");
            intent.SetFlags(ActivityFlags.SingleTop);

            // Declared before it is assigned so the lambda can refer to itself to unsubscribe.
            // Removing with a new ActivityResultHandler built from the same Action works because
            // delegate equality compares target and method.
            Action<int, Result, Intent> onActivityResult = null;
            onActivityResult = (int iRequestCode, Result eResultCode, Intent data) =>
            {

                if (eResultCode != Result.Canceled)
                {
                    BarcodeRead(data.GetStringExtra("value"));
                }
                else
                {
                    BarcodeRead(null);
                }
                m_wl.Release();
                caller.m_form.ActivityResult -= new PIActivity.ActivityResultHandler(onActivityResult);

            };

            var powerManager = (PowerManager)PIActivity.pLastCreatedForm.GetSystemService(Context.PowerService);

            // The wake lock is released only inside the result handler. If no result ever reaches
            // this form, the screen stays forced on.
            m_wl = powerManager.NewWakeLock(WakeLockFlags.ScreenBright, "MOBILE TRACK");
            m_wl.Acquire();
            caller.m_form.StartActivityForResult(intent, 10);
            caller.m_form.ActivityResult += new PIActivity.ActivityResultHandler(onActivityResult);

        }

        //Allowed Barcode types
        public enum EBarcodeTypes
        {
            /// <summary>
            /// Bit flags sent as one int in allowedBarcodeTypes. All2D is 1&lt;&lt;19 |
            /// 1&lt;&lt;17, which is 524,288 + 131,072 = 655,360. All1D is 131,071, that is 2^17 −
            /// 1, so it sets bits 0 through 16: every named 1D flag here plus bits 10 to 16, which
            /// have no name.
            /// </summary>
            Codabar = 1 << 0,
            Code11 = 1 << 5,
            Code128 = 1 << 1,
            Code32 = 1 << 2,
            Code39 = 1 << 3,
            Code93 = 1 << 4,
            Ean13 = 1 << 6,
            Ean5 = 1 << 8,
            Ean8 = 1 << 7,
            I2Of5 = 1 << 9,
            QRCode = 1 << 19,
            DataMatrix = 1 << 17,
            All2D = QRCode | DataMatrix,
            All1D = 131071
        }

        /// <summary>
        /// Setzt ein Form in den Barcodmodus
        /// </summary>
        public static void ReadBarcodes(PIForm caller,
            Action<String> BarcodeRead, int i4Volume = 1,
            EBarcodeTypes eBarcodeTypes = EBarcodeTypes.All1D)
        {
            // Same flow as ReadHoneywellBarcodes, but it targets a different scanner app and
            // passes the beep volume and the allowed barcode type mask as extras. All1D is the
            // default.
            PowerManager.WakeLock m_wl = null;

            Intent intent = new Intent("android.intent.action.PICK");
            intent.SetComponent(new ComponentName("com.fennenix.barcodescanner", "com.fennenix.barcodescanner.MainForm"));
            intent.AddCategory("android.intent.category.LAUNCHER");
            intent.SetFlags(ActivityFlags.SingleTop);

            intent.PutExtra("beepVolume", i4Volume);
            intent.PutExtra("allowedBarcodeTypes", (int)eBarcodeTypes);

            Action<int, Result, Intent> onActivityResult = null;
            onActivityResult = (int iRequestCode, Result eResultCode, Intent data) =>
            {

                if (eResultCode != Result.Canceled)
                {
                    BarcodeRead(data.GetStringExtra("value"));
                }
                else
                {
                    BarcodeRead(null);
                }
                m_wl.Release();
                caller.m_form.ActivityResult -= new PIActivity.ActivityResultHandler(onActivityResult);

            };

            var powerManager = (PowerManager)PIActivity.pLastCreatedForm.GetSystemService(Context.PowerService);

            m_wl = powerManager.NewWakeLock(WakeLockFlags.ScreenBright, "MOBILE TRACK");
            m_wl.Acquire();
            caller.m_form.StartActivityForResult(intent, 10);
            caller.m_form.ActivityResult += new PIActivity.ActivityResultHandler(onActivityResult);

        }

        /// <summary>
        /// Gibt einen Vici Scan zurück.
        /// </summary>
        /// <param name="viasitXml"></param>
        /// <param name="dataError"></param>
        /// <returns></returns>
        public static String InsertDataForVelrorexScan(string viasitXml, ref bool dataError)
        {
            // Sends the scan XML and decrypts the reply. A reply starting with "<" is used as XML;
            // anything else is taken as Base64 of UTF-8 XML and decoded. dataError becomes true
            // whenever GetReturnCode is not Ok, which includes None for unparsable text.
            // Decryption and decoding run outside the try, so a bad Base64 reply throws to the
            // caller.
            dataError = false;
            var cryptor = new ELCryptograph();
            var data = "";
            try
            {
                String sEncodedScanXML = System.Convert.ToBase64String(
                Encoding.UTF8.GetBytes(viasitXml));

                var wsService = new MTCComServiceX.CMTCComServiceCrX();
                wsService.Url = serviceUrl;

                var sDriver = new MTCComServiceX.CMTCSLDriver();
                sDriver.psIMEI = cryptor.EncryptString(GetDeviceId());
                sDriver.psScanXML = cryptor.EncryptString(sEncodedScanXML);
                data = wsService.InsertDataForVelrorexScan(0, false, sDriver, "en");

            }
            catch (Exception ex)
            {
                return "";
            }

            var dec = cryptor.DecryptString(data);

            if (dec.StartsWith("<"))
            {
                data = dec;
            }
            else
            {
                byte[] tempArray = Convert.FromBase64String(dec);
                data = System.Text.Encoding.UTF8.GetString(tempArray);
            }

            if (GetReturnCode(data) != EResultCodes.Ok)
                dataError = true;

            return data;

        }

        /// <summary>
        /// Same scanner launch as ReadBarcodes, but it defaults to All2D and takes no wake lock.
        /// The handler likewise ignores the request code.
        /// </summary>
        public static void ReadQRBarcodes(PIForm caller, Action<String> BarcodeRead, int i4Volume = 1,
            EBarcodeTypes eBarcodeTypes = EBarcodeTypes.All2D)
        {
            Intent intent = new Intent("android.intent.action.PICK");
            intent.SetComponent(new ComponentName("com.fennenix.barcodescanner", "com.fennenix.barcodescanner.MainForm"));
            intent.AddCategory("android.intent.category.LAUNCHER");
            intent.SetFlags(ActivityFlags.SingleTop);

            intent.PutExtra("beepVolume", i4Volume);
            intent.PutExtra("allowedBarcodeTypes", (int)eBarcodeTypes);

            Action<int, Result, Intent> onActivityResult = null;
            onActivityResult = (int iRequestCode, Result eResultCode, Intent data) =>
            {
                if (eResultCode != Result.Canceled)
                {
                    BarcodeRead(data.GetStringExtra("value"));
                }
                else
                {
                    BarcodeRead(null);
                }
                caller.m_form.ActivityResult -= new PIActivity.ActivityResultHandler(onActivityResult);

            };
            caller.m_form.StartActivityForResult(intent, 10);
            caller.m_form.ActivityResult += new PIActivity.ActivityResultHandler(onActivityResult);
        }

        /// <summary>
        /// Asks a camera app to write to Image_{guid}.jpg in the pictures folder on external
        /// storage, using request code 255. On Ok it triggers a media scan and passes the GUID to
        /// PictureRead. On Canceled it passes null. Any other result code leaves the handler
        /// subscribed.
        /// </summary>
        public static void GetPicture(PIForm caller, Action<String> PictureRead)
        {
            Intent intent = new Intent(Android.Provider.MediaStore.ActionImageCapture);
            File storageDir = new File(Environment.ExternalStorageDirectory, "MobileTrackPics");

            if (!storageDir.Exists())
            {
                storageDir.Mkdirs();
            }

            // The GUID and target file live in static fields that the callback reads later, so a
            // second GetPicture before the first returns makes the first callback report the
            // second GUID.
            testGuid = Guid.NewGuid().ToString();
            _file = new File(storageDir, String.Format("Image_{0}.jpg", testGuid));

            intent.PutExtra(Android.Provider.MediaStore.ExtraOutput, Android.Net.Uri.FromFile(_file));

            Action<int, Result, Intent> onActivityResult = null;
            onActivityResult = (int iRequestCode, Result eResultCode, Intent data) =>
            {

                if (eResultCode == Result.Ok)
                {
                    // Ok results for other request codes on the same form are ignored, and the
                    // handler stays subscribed until its own capture finishes.
                    if (iRequestCode == 255)
                    {
                        Intent mediaScanIntent = new Intent(Intent.ActionMediaScannerScanFile);
                        Android.Net.Uri contentUri = Android.Net.Uri.FromFile(_file);
                        mediaScanIntent.SetData(contentUri);
                        PIActivity.pLastCreatedForm.SendBroadcast(mediaScanIntent);
                        PictureRead(testGuid);
                        caller.m_form.ActivityResult -= new PIActivity.ActivityResultHandler(onActivityResult);
                    }

                }
                else
                {
                    if (eResultCode == Result.Canceled)
                    {
                        PictureRead(null);
                        caller.m_form.ActivityResult -= new PIActivity.ActivityResultHandler(onActivityResult);
                    }
                }

            };

            caller.m_form.StartActivityForResult(intent, 255);
            caller.m_form.ActivityResult += new PIActivity.ActivityResultHandler(onActivityResult);

        }

        /// <summary>
        /// Deletes the camera image with this GUID under external storage. It returns the
        /// platform's success flag, so a missing file gives false.
        /// </summary>
        public static bool DeleteImageFromGallery(String imageGuid)
        {
            _file = new File(new File(Environment.ExternalStorageDirectory, "MobileTrackPics"), String.Format("Image_{0}.jpg", imageGuid));
            return _file.Delete();
        }

        private static void AddTimeStamp(Canvas cs)
        {
            DateTime ti = DateTime.Now;
            Paint paintBrush = new Paint();
            paintBrush.TextSize = 35.0f;
            paintBrush.Color = Android.Graphics.Color.Blue;
            paintBrush.SetStyle(Paint.Style.Fill);
            float height = paintBrush.MeasureText("yY");
            cs.DrawText(ti.ToShortDateString() + "_" + ti.ToShortTimeString(), 20.0f, height + 15.0f, paintBrush);
        }

        /// <summary>
        /// Speichert das aktuelle Unterschriftenbild zwischen
        /// bevor es zum Webserver gesendet wird.
        /// </summary>
        public static String SaveSignatureScreenshotToDevice(Android.Graphics.Bitmap bitmap, String dataDir)
        {

            // Draws the signature onto a white ARGB_4444 canvas before compressing to JPEG. JPEG
            // has no alpha, so transparent background pixels would otherwise come out dark. The
            // bytes go through EncryptFile and are written as Signature_{guid}.jpg under dataDir.
            // The full path is returned, and AddImageToMTC later reads it back with the Signature
            // type.
            Android.Graphics.Bitmap destImage;
            destImage = Android.Graphics.Bitmap.CreateBitmap(bitmap.Width, bitmap.Height, Android.Graphics.Bitmap.Config.Argb4444);
            Android.Graphics.Canvas cs = new Android.Graphics.Canvas(destImage);
            cs.DrawColor(Android.Graphics.Color.White);
            cs.DrawBitmap(bitmap, 0, 0, null);
            Java.IO.File storageDir = new Java.IO.File(dataDir, "MobileTrackPics");
            var byteiA = new MemoryStream();
            destImage.Compress(Android.Graphics.Bitmap.CompressFormat.Jpeg, 100, byteiA);
            var sendArray = byteiA.ToArray();

            //Verschlüssleung!!!!!

            ELCryptograph cryptor = new ELCryptograph();
            var encryptedArray = cryptor.EncryptFile(sendArray);


            if (!storageDir.Exists())
            {
                storageDir.Mkdirs();
            }
            //Schreibt und speichert das Bild in das Verzeichnis.
            testGuid = Guid.NewGuid().ToString();
            var sFile = storageDir + Java.IO.File.Separator + String.Format("Signature_{0}.jpg", testGuid);
            // OpenOrCreate does not truncate an existing file, but each call uses a fresh GUID
            // name, so the file is always new.
            FileStream outStreamF = new FileStream(sFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);

            outStreamF.Write(encryptedArray, 0, encryptedArray.Length);
            outStreamF.Flush();
            outStreamF.Close();
            return sFile;
        }

        /// <summary>
        /// Copy one stream
        /// </summary>
        /// <param name="input"></param>
        /// <param name="output"></param>
        public static void CopyStream(Stream input, Stream output)
        {
            // Copies in 32 KB chunks until Read returns 0. Neither stream is flushed, closed or
            // rewound, so the caller owns both.
            byte[] buffer = new byte[32768];

            int read;
            while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                output.Write(buffer, 0, read);
        }

        /// <summary>
        /// Holt ein Bild vom Gerät.
        /// </summary>
        /// <param name="packGuid"></param>
        /// <param name="dataDir"></param>
        public static Bitmap GetImageFromDevice(String packGuid, String dataDir)
        {
            //Mit dieser Option kann man zB das Bild runter skalieren.
            _file = new File(new File(dataDir, "MobileTrackPics"), String.Format("Image_{0}.jpg", packGuid));
            // InSampleSize 4 divides each side by four, so a 4000×3000 photo decodes as 1000×750,
            // one sixteenth of the pixels. A missing or unreadable file gives null. The shared
            // _file is then disposed and cleared.
            BitmapFactory.Options options = new BitmapFactory.Options();
            options.InSampleSize = 4;
            options.InJustDecodeBounds = false;
            options.InPreferredConfig = Bitmap.Config.Argb8888;


            Bitmap bmImg = BitmapFactory.DecodeFile(_file.AbsolutePath, options);

            _file.Dispose();
            _file = null;
            return bmImg;


        }

        /// <summary>
        /// Prüft ob eine bezahlte Telefonverbindung besteht.
        /// </summary>
        /// <returns></returns>
        public static bool IsNetworkAktive()
        {
            // Reads the mobile-data switch through the hidden getMobileDataEnabled method by
            // reflection. It reports the setting, not whether a mobile connection is up. A Java
            // exception, for example when the method is absent, gives false.
            ConnectivityManager cm = (ConnectivityManager)PIActivity.pLastCreatedForm.GetSystemService(Context.ConnectivityService);
            try
            {
                Java.Lang.Reflect.Method m = Java.Lang.Class.ForName(cm.Class.Name).GetDeclaredMethod("getMobileDataEnabled");
                m.Accessible = true;
                var iRet = (bool)m.Invoke(cm);
                return iRet;
            }
            catch (Java.Lang.Exception e)
            {
                return false;
            }

        }
        /// <summary>
        /// Walks the networks in the order GetAllNetworks returns them, and the first Wi-Fi or
        /// mobile one decides the result. For example, [mobile, wifi] yields MOBILE. No networks,
        /// or only other types, yields None, and a null NetworkInfo throws into the catch, which
        /// also returns None.
        /// </summary>
        public static EConnectingType GetNetworkOnlineType()
        {
            EConnectingType eError = EConnectingType.None;
            try
            {
                ConnectivityManager cManager = (ConnectivityManager)PIActivity.pLastCreatedForm.GetSystemService(Context.ConnectivityService);
                List<Android.Net.Network> networks = cManager.GetAllNetworks().ToList();
                
                foreach (var network in networks)
                {
                    NetworkInfo networkInfo = cManager.GetNetworkInfo(network);
                    if (networkInfo.Type == ConnectivityType.Wifi)
                    {
                        eError = EConnectingType.WIFI;
                        break;
                    }
                    else if (networkInfo.Type == ConnectivityType.Mobile)
                    {
                        eError = EConnectingType.MOBILE;
                        break;
                    }
                    else
                        eError = EConnectingType.None;
                }
                return eError;
            }
            catch (Exception exc)
            {
                System.Console.WriteLine(exc.Message);
                LogLine("Exception1 GetNetworkOnlineType=" + exc.Message.ToString());
                return EConnectingType.None;
            }
        }
        /// <summary>
        /// Registering a null receiver returns the last sticky battery broadcast without
        /// subscribing. Status Charging or Full gives true; Discharging, NotCharging, Unknown or a
        /// missing extra (-1) give false.
        /// </summary>
        public static bool IsDeviceIsLoading()
        {
            try
            {
                // Filter that returns battery changes.
                IntentFilter m_batteryChangedFilter = new IntentFilter(Intent.ActionBatteryChanged);

                // retrieving the broadcast itself does not need a broadcast receiver to be registered. it's easier work them.
                Intent m_batteryChanged = PIActivity.pLastCreatedForm.ApplicationContext.RegisterReceiver(null, m_batteryChangedFilter);

                // check to see if the device is plugged in. If it is not, then the returned value is -1.       
                int plugged = m_batteryChanged.GetIntExtra(BatteryManager.ExtraStatus, -1);

                return ((plugged == (int)BatteryStatus.Charging) || (plugged == (int)BatteryStatus.Full));
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Erfragt remaining battery level.
        /// </summary>
        /// <returns></returns>
        public static int GetBatterieLevel()
        {
            // Filter that returns battery changes.
            IntentFilter m_batteryChangedFilter = new IntentFilter(Intent.ActionBatteryChanged);
           
            // retrieving the broadcast itself does not need a broadcast receiver to be registered. it's easier work them.
            Intent m_batteryChanged = PIActivity.pLastCreatedForm.ApplicationContext.RegisterReceiver(null, m_batteryChangedFilter);

            // remaining battery level
            return m_batteryChanged.GetIntExtra(BatteryManager.ExtraLevel, -1);
        }

        /// <summary>
        /// Writes a block for each network to the console: type name, availability, connection
        /// flags and extra info. Blocks after the first are preceded by an extra newline, so they
        /// are separated by a blank line.
        /// </summary>
        public static void CheckNetworkStatus()
        {
            try
            {
                ConnectivityManager cManager = (ConnectivityManager)PIActivity.pLastCreatedForm.GetSystemService(
                                        Context.ConnectivityService);
                NetworkInfo[] networkInfo = cManager.GetAllNetworkInfo();

                StringBuilder sb = new StringBuilder();
                foreach (var network in networkInfo)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append("\n");
                    }
                    sb.Append(network.TypeName + "\n");
                    sb.Append("IsAvailable: " + network.IsAvailable + "\n");
                    sb.Append("IsConnectedOrConnecting: " + network.IsConnectedOrConnecting + "\n");
                    sb.Append("IsConnected: " + network.IsConnected + "\n");
                    sb.Append("ExtraInfo: " + network.ExtraInfo + "\n");
                }
                System.Console.WriteLine(sb.ToString());
            }
            catch (Exception exception)
            {                
                Console.WriteLine("Net", exception);
            }

        }

        /// <summary>
        /// ActionCall dials at once without showing the dialer and needs the CALL_PHONE permission.
        /// For example, "0123" becomes the URI "tel:0123". Characters such as "#" are not escaped.
        /// </summary>
        public static void MakePhoneCall(String number)
        {
            var intent = new Intent(Intent.ActionCall, Android.Net.Uri.Parse(string.Format("tel:{0}", number)));
            PIActivity.pLastCreatedForm.StartActivity(intent);
        }

        /// <summary>
        /// Plays the default notification ringtone once on the application context. Any failure is
        /// swallowed silently.
        /// </summary>
        public static void PlayNotificationSound()
        {
            try
            {
                Android.Net.Uri notificationSound = RingtoneManager.GetDefaultUri(RingtoneType.Notification);
                Ringtone ringtone = RingtoneManager.GetRingtone(PIActivity.pLastCreatedForm.ApplicationContext, notificationSound);
                ringtone.Play();
            }
            catch (Exception e)
            {
            }
        }


        /// <summary>
        /// Vibrates for 700 ms. The device must grant the vibrate permission to the app.
        /// </summary>
        public static void Vibrate()
        {
            Vibrator vibrator = (Vibrator)PIActivity.pLastCreatedForm.GetSystemService(Context.VibratorService);
            vibrator.Vibrate(700);
        }

        #region LOG Members

        /// <summary>
        /// Set by CreateLogFile. AppendThreadLog writes only when this holds a non-empty path.
        /// </summary>
        public static String LogFileName { get; set; }

        /// <summary>
        /// Ensures the log folder exists, touches today's file with OpenOrCreate so it exists, and
        /// stores its full path. The date format has no leading zeros, so month 3, day 5 gives a
        /// name ending "-3-5.txt". Calling again on the same day keeps the same file.
        /// </summary>
        public static void CreateLogFile()
        {
            File folder = new File(Environment.ExternalStorageDirectory, APP_SD_LOG_PATH);
            
            if (!folder.Exists())
            {
                folder.Mkdirs();//It is create the directory only when folder is not exists
            }
            var dtCreation = System.DateTime.Today;
            var logTimeStamp = string.Format("{0:yyyy-M-d}", dtCreation);
            var logFile = Environment.ExternalStorageDirectory +
                                    Java.IO.File.Separator + APP_SD_LOG_PATH + Java.IO.File.Separator + "MTLog_Threads" + logTimeStamp + ".txt";
            FileStream outStream = new FileStream(logFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            outStream.Close();
            LogFileName = logFile;
        }

        /// <summary>
        /// Folder name under external storage shared by CreateLogFile and fileExistsInSD.
        /// </summary>
        private const string APP_SD_LOG_PATH = "MTLog";
        private bool isStopping = false;


        private bool fileExistsInSD(String sFileName)
        {
            File folder = new File(Environment.ExternalStorageDirectory.ToString()
                                        + APP_SD_LOG_PATH + Java.IO.File.Separator
                                        + sFileName);
            return folder.Exists();
        }

        /// <summary>
        /// Thread log levels. GetLogLevelString turns each one into the matching uppercase word for
        /// the log line.
        /// </summary>
        public enum LogLevelThread
        {
            INFO,
            DEBUG,
            ERROR,
            EXCEPTION,
            WARNING,
            ALL
        }

        public static List<LogLevelThread> LogLevels { get; set; }

        /// <summary>
        /// Stores the level list first, then creates today's log file, so logging works only after
        /// this or CreateLogFile has run.
        /// </summary>
        public static void InitLogging(List<LogLevelThread> logLevels)
        {
            LogLevels = logLevels;
            PIDevice.CreateLogFile();
        }

        /// <summary>
        /// Overwrites any time the caller set with the current local time. Because AppendThreadLog
        /// is an instance method, a new PIDevice is created for each message.
        /// </summary>
        public static void AddThreadMessage(LogThreadMessage message)
        {
            message.dtLogTime = System.DateTime.Now;
            new PIDevice().AppendThreadLog(message);
        }

        /// <summary>
        /// Appends one line of the form "date_time|LEVEL|message||", opening and closing the file
        /// for each message. The path comes from the last CreateLogFile, so a run that passes
        /// midnight keeps writing to the earlier day's file. Write errors are only reported on the
        /// console.
        /// </summary>
        public void AppendThreadLog(LogThreadMessage message)
        {
            if (isStopping)
            {
                PIDevice.CreateLogFile();
            }

            if (!String.IsNullOrEmpty(LogFileName))
            {
                try
                {
                    StringBuilder sb = new StringBuilder();

                    sb.AppendFormat("{0}|{1}|{2}||", 
                        message.dtLogTime.ToShortDateString() + '_' + message.dtLogTime.ToShortTimeString(),
                        GetLogLevelString(message.eLogLevel), message.psLogMessage);

                    File path = Environment.ExternalStorageDirectory;
                    
                    using (StreamWriter w = new StreamWriter(LogFileName, true))
                    {                        
                        w.WriteLine(sb.ToString());
                        w.Flush();
                    }
                }
                catch (Exception ex)
                {
                    
                    Console.WriteLine("Exception write log");
                }
            }
        }

        /// <summary>
        /// Returns the uppercase name of the level. A value outside the enum returns an empty
        /// string, which leaves the level field blank in the log line.
        /// </summary>
        private String GetLogLevelString(LogLevelThread level)
        {
            String sReturn = "";
            switch (level)
            {
                case LogLevelThread.DEBUG:
                    {
                        sReturn = "DEBUG";
                        break;
                    }
                case LogLevelThread.INFO:
                    {
                        sReturn = "INFO";
                        break;
                    }
                case LogLevelThread.ERROR:
                    {
                        sReturn = "ERROR";
                        break;
                    }
                case LogLevelThread.EXCEPTION:
                    {
                        sReturn = "EXCEPTION";
                        break;
                    }
                case LogLevelThread.WARNING:
                    {
                        sReturn = "WARNING";
                        break;
                    }
                case LogLevelThread.ALL:
                    {
                        sReturn = "ALL";
                        break;
                    }
            }
            return sReturn;
        }

        #endregion
        
        /// <summary>
        /// Resets orders badge at battery navigator
        /// </summary>
        public static PIForm UpdateBadge()
        {
            // Searches the loaded forms for one whose type name is exactly frmMainMenuWithOverlay
            // and returns the first match, or null. It compares the simple name only, so
            // namespaces are ignored. It returns the form and does not change any badge itself.
            var stack = PIActivity.pLastCreatedForm.AllLoadedForms();
            if ((stack != null) && (stack.Count > 0))
            {
                foreach (var form in stack)
                {
                    if (form.GetType().Name == "frmMainMenuWithOverlay")
                    {
                        return form as PIForm;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Deletes all notifications at the server
        /// </summary>
        public static String DeleteAllNotificationsForDriver()
        {
            // Asks the service to stop push messages for this device. Failures raise Settings and
            // return an empty string; otherwise it returns the decrypted reply.
            ELCryptograph cryptor = new ELCryptograph();
            var sTemp = "";
            try
            {
                var wsService = new MTCComServiceX.CMTCComServiceCrX();
                var sDriverData = new MTCComServiceX.CMTCSLDriver();
                sDriverData.psIMEI = cryptor.EncryptString(GetDeviceId());                
                wsService.Url = serviceUrl;
                sTemp = wsService.StopPushForDriver(0, false, sDriverData, "en");

            }
            catch (Exception ex)
            {
                pOnLoginError.Invoke(new PIDevice(), new ErrorEventArgs(ErrorEventArgs.EDataType.Settings, ex));
                return "";
            }

            return cryptor.DecryptString(sTemp);
        }

        /// <summary>
        /// Empfängt die GPS Positionen und zeigt die Signalstärke an.
        /// </summary>
        private class CGPSListener : Object, ILocationListener
        {
            /// <summary>
            /// Null locations are dropped, so m_lastLocation only ever holds a real fix. Each fix
            /// updates the stored location first and then the status notification.
            /// </summary>
            public void OnLocationChanged(Android.Locations.Location location)
            {
                if (location != null)
                {
                    PIDevice.m_lastLocation = location;
                    UpdateGPSIcon(location);
                }
            }

            public void OnProviderDisabled(string provider)
            {
            }

            public void OnProviderEnabled(string provider)
            {
            }

            public void OnStatusChanged(string provider, Availability status, Bundle extras)
            {
            }

            /// <summary>
            /// Accuracy is the platform's radius in metres. Above 200 posts the red notice, from
            /// just over 30 up to 200 the yellow one, and 30 or less the green one. For example,
            /// 250 gives red, 45 yellow and 12 green. Each band also checks lastStatus before
            /// posting.
            /// </summary>
            public void UpdateGPSIcon(Android.Locations.Location loc)
            {
                if (loc.Accuracy > 200f)
                {
                    if (PIDevice.lastStatus != EGPSPower.Low)
                    {
                        ShowGPSNotification("Das GPS Signal ist sehr schlecht.", "imagegpsred");
                    }
                }
                else if (loc.Accuracy > 30f && PIDevice.lastStatus != EGPSPower.Middle)
                {
                    ShowGPSNotification("Das GPS Signal ist ausreichend.", "imagegpsyellow");
                }

                if (loc.Accuracy <= 30f && PIDevice.lastStatus != EGPSPower.High)
                {
                    ShowGPSNotification("Das GPS Signal ist sehr gut.", "imagegpsgreen");
                }
            }

            /// <summary>
            /// Always posts under id 1, so each call replaces the previous GPS notice. It is marked
            /// ongoing, so the user cannot swipe it away. It depends on mNotificationManager, which
            /// CreateAppGPSIconInStatusBar sets after a successful StartLocator.
            /// </summary>
            private static void ShowGPSNotification(string text, string iconName)
            {
                int notificationId = 1;
                PIDevice.mNotifyBuilder = new NotificationCompat.Builder(PIActivity.pLastCreatedForm.ApplicationContext)
                    .SetContentTitle("GPS Signalstärke")
                    .SetContentText(text)
                    .SetSmallIcon(PIResources.GetDrawableResource(iconName));
                PIDevice.mNotifyBuilder.SetOngoing(true);
                PIDevice.mNotificationManager.Notify(notificationId, PIDevice.mNotifyBuilder.Build());
            }
        }

    }
}
