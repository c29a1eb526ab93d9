/*
 * Connects an Android app to Firebase Cloud Messaging by routing incoming push messages to
 * callbacks that the app registers. App code assigns the static handler properties on ELFirebase.
 * The two Android services, which the platform starts on its own, read those statics when a token
 * refreshes or a message arrives. A message's "tag" data value picks an EPushMessageType, which
 * selects one handler, and most types also end in a status-bar notification showing the "body"
 * value.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.OS;
using Android.Net;
using Android.Media;
using Android.Support.V4.App;

using Firebase.Iid;
using Firebase.Messaging;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FirebaseLib
{
  /// <summary>
  /// All state is static so the messaging services, which get no reference to an instance, can
  /// reach the handlers the app assigned.
  /// </summary>
  public class ELFirebase
  {
    private static bool m_pbLoginSucessful = false;
    private static Action pGetCurrentPositionAction;
    private static Action<string> pGetDatabaseUpdateAction;
    private static Action<string> pGetSQLUpdateAction;
    private static Action pGetUpdateAction;
    private static Action pGetOrderAction;
    private static Action pGetUpdateOrderAction;
    private static Action pGetMasterDataAction;
    private static Action pGetMessageAction;
    private static Action<string> pGetUpdateRegisterAction;

    public static Context pContext { get; set; }
    public static Intent pMainIntent { get; set; }

    public static Boolean pbLoginSucessful
    {
      get { return m_pbLoginSucessful; }
      set { m_pbLoginSucessful = value; }
    }

    public static Action GetCurrentPositionAction
    {
      get { return pGetCurrentPositionAction; }
      set { pGetCurrentPositionAction = value; }
    }

    public static Action<string> GetDatabaseUpdateAction
    {
      get { return pGetDatabaseUpdateAction; }
      set { pGetDatabaseUpdateAction = value; }
    }

    public static Action<string> GetSQLUpdateAction
    {
      get { return pGetSQLUpdateAction; }
      set { pGetSQLUpdateAction = value; }
    }

    public static Action GetUpdateAction
    {
      get { return pGetUpdateAction; }
      set { pGetUpdateAction = value; }
    }

    public static Action GetOrderAction
    {
      get { return pGetOrderAction; }
      set { pGetOrderAction = value; }
    }

    public static Action GetUpdateOrderAction
    {
      get { return pGetUpdateOrderAction; }
      set { pGetUpdateOrderAction = value; }
    }

    public static Action GetMasterDataAction
    {
      get { return pGetMasterDataAction; }
      set { pGetMasterDataAction = value; }
    }

    public static Action GetMessageAction
    {
      get { return pGetMessageAction; }
      set { pGetMessageAction = value; }
    }

    public static Action<string> GetUpdateRegisterAction
    {
      get { return pGetUpdateRegisterAction; }
      set { pGetUpdateRegisterAction = value; }
    }

    public ELFirebase(Intent intent, string appid)
    {
      // Extras is null when the intent carries none, so the logging loop is skipped instead of
      // enumerating null.
      if (intent.Extras != null)
      {
        foreach (var key in intent.Extras.KeySet())
        {
          var value = intent.Extras.GetString(key);
          Log.Debug("ELFirebaseLib", "Key: {0} Value: {1}", key, value);
        }
      }

      // Construction throws unless appid equals this literal exactly, compared case-sensitively; a
      // null appid throws NullReferenceException instead.
      if (appid.Equals("YOUR_FIREBASE_APP_ID") == false)
      {
        throw new Exception("Invalid Json file");
      }
    }

    /// <summary>
    /// Returns at once and does the work on a thread-pool task; FinishRegistration is later called
    /// on that thread with sLoginHashKey, oldLogin and releaseNumber passed through unchanged.
    /// </summary>
    public void GetInstanceRegistrationToken(string sLoginHashKey, Action<string, string, Boolean, string> FinishRegistration, Boolean oldLogin, string releaseNumber, string senderid)
    {
      Task.Run(() =>
      {
        string token = null;
        try
        {
          FirebaseInstanceId instance = FirebaseInstanceId.Instance;
          // Deleting the instance id first invalidates the current token, so GetToken issues a
          // fresh one for the senderid with scope "FCM".
          instance.DeleteInstanceId();
          token = instance.GetToken(senderid, "FCM");
          Log.Debug("TAG", "{0} {1}", instance.Token, token);
        }
        catch (Exception ex)
        {
          Log.Error("TAG", ex.ToString());
        }
        // Runs whether or not the token calls threw; after a failure token is still null, so the
        // callback must accept a null token.
        FinishRegistration(sLoginHashKey, token, oldLogin, releaseNumber);
      });
    }
  }

  [Service, IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
  public class ELFirebaseInstanceIDService : FirebaseInstanceIdService
  {
    // The new token goes to the same handler that a Register push (tag 3) calls with its body.
    public override void OnTokenRefresh()
    {
      base.OnTokenRefresh();

      if (FirebaseInstanceId.Instance != null && FirebaseInstanceId.Instance.Token != null)
      {
        Log.Debug("Refreshed Token:", FirebaseInstanceId.Instance.Token);
        SendRegistrationToServer(FirebaseInstanceId.Instance.Token);
      }
    }

    void SendRegistrationToServer(string refreshedToken)
    {
      // The handler may not be assigned yet, so the call is skipped instead of throwing.
      if (ELFirebase.GetUpdateRegisterAction != null)
        ELFirebase.GetUpdateRegisterAction(refreshedToken);
    }
  }

  [Service(Enabled = true, Exported = false), IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
  public class ELFirebaseMessageService : FirebaseMessagingService
  {
	// Values match the integer in the message's "tag" entry; a number with no member here is still
	// cast and reaches the switch, where it matches no case.
	public enum EPushMessageType
	{
      NewOrder = 1,
      NewMessage = 2,
      Register = 3,
      Unregister = 4,
      Update = 5,
      MasterData = 6,
      DatabaseBackup = 9,
      CurrentPosition = 10,
      SQLUpdate = 11,
      UpdateOrder = 14,
      DeviceStateInfo = 16,
    }

    public override void OnMessageReceived(RemoteMessage message)
	{
	  // Any exception here, including one from an unassigned handler in SendNotification, is
	  // caught and dropped, so that message then shows no notification.
	  try
	  {
        IDictionary<string, string> item = message.Data;
        int itag = 0;
        string body = "";

        // Example: tag "11" with body "X" parses to 11 and becomes SQLUpdate, so
        // GetSQLUpdateAction receives "X". A missing or non-numeric tag leaves itag at 0, and a
        // missing body sets body to null.
        if (item != null)
        {
          string tag = "";
          item.TryGetValue("tag", out tag);
          int.TryParse(tag, out itag);
          item.TryGetValue("body", out body);
        }

        base.OnMessageReceived(message);

        SendNotification(body, (EPushMessageType)itag);
      }
      catch (Exception ex)
	  {
	  }
    }

    void SendNotification(string body, EPushMessageType pushType)
    {
	  bool done = false;

	  // Each routed case calls its handler without a null check, so the handler for every type
	  // that can arrive must be assigned beforehand.
	  switch (pushType)
	  {
        case EPushMessageType.NewOrder:
		  ELFirebase.GetOrderAction();
          break;
		
		case EPushMessageType.NewMessage:
		  ELFirebase.GetMessageAction();
          break;
		
        case EPushMessageType.Register:
		  ELFirebase.GetUpdateRegisterAction(body);
          break;
		
        case EPushMessageType.Update:
		  ELFirebase.GetUpdateAction();
          break;

        case EPushMessageType.MasterData:
		  ELFirebase.GetMasterDataAction();
          break;
		
        case EPushMessageType.DatabaseBackup:
		  ELFirebase.GetDatabaseUpdateAction(body);
          break;

        case EPushMessageType.CurrentPosition:
		  ELFirebase.GetCurrentPositionAction();
          break;

        case EPushMessageType.SQLUpdate:
		  ELFirebase.GetSQLUpdateAction(body);
          break;

		case EPushMessageType.UpdateOrder:
		  ELFirebase.GetUpdateOrderAction();
          break;

		// Body is split on '|', and the second part is split on '='. For example, "a=1|minutes=30"
		// gives minutes 30. Setting done suppresses the notification for this type only.
		case EPushMessageType.DeviceStateInfo:
          int minutes = 0;
          List<string> textList = body.Split('|').ToList<string>();
          if (textList != null && textList.Count > 0)
          {
            done = true;
            int.TryParse(textList[1].Split('=')[1], out minutes);
          }
          break;
    }
	  
      // Routed types also fall through to here, because only DeviceStateInfo sets done; unknown
      // types and Unregister just show the body.
      if (done == false)
      {
        var uri = RingtoneManager.GetDefaultUri(RingtoneType.Notification);

        var notificationBuilder = new NotificationCompat.Builder(this)
              .SetSmallIcon(Resource.Drawable.iconmt1)
              .SetContentTitle("MOBILE TRACK")
              .SetContentText(body)
              .SetAutoCancel(true)
              .SetSound(uri);

        var notificationManager = NotificationManager.FromContext(this);

        // The fixed id 2 makes each new notification replace the previous one from this service
        // instead of stacking.
        notificationManager.Notify(2, notificationBuilder.Build());
      }
	}
  }
}
