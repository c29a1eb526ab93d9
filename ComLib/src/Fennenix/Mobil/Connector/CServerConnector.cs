/*
 * Sends JSON POST requests to a server function named by appending it to a stored base address.
 * The caller's parameters are extended with the stored user, password and device id. The reply's
 * "<function>Result" member is returned. SetServerData must run first, because every call reads
 * those static fields.
 */
using System;

using System.Json;
using System.IO;
using System.Net;
using System.Threading;
using Fennenix.Mobil.BaseLib;

namespace Fennenix.Mobil.Connector
{
    public class CServerConnector
    {
        static private String m_sUser = null;
        static private String m_sAddress = null;
        static private String m_sPassword = null;
        static private String m_sDeviceId = null;


        public static void SetServerData(String sAddress, String sUser, String sPassword, String sDeviceId)
        {
            m_sUser = sUser;
            m_sPassword = sPassword;
            m_sAddress = sAddress;
            m_sDeviceId = sDeviceId;
        }

        public static String psPassword
        {
            get { return m_sPassword; }
        }

        private static JsonValue CallServer(JsonObject parameters, String sFunctionName)
        {
            XLog.Log(XLog.ELogLevel.Info6, "Calling server function {0}", sFunctionName);

            // The function name is appended directly, so the address must already end with
            // whatever separator the server expects.
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(m_sAddress + sFunctionName);

            request.ContentType = "application/json";
            request.Method = "POST";

            // These keys go into the caller's object, and JsonObject.Add throws if the caller
            // already supplied any of them.
            parameters.Add("user", m_sUser);
            parameters.Add("password", m_sPassword);
            parameters.Add("deviceId", m_sDeviceId);

            using (StreamWriter sw = new StreamWriter(request.GetRequestStream()))
            {
                sw.Write(parameters.ToString());
            }

            // The 5-second timeout is set after the body is written, so it governs the GetResponse
            // wait.
            request.Timeout = 5000;

            XLog.Log(XLog.ELogLevel.Info7,"Call URL : {0}", m_sAddress + sFunctionName);
            using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
            {
                // GetResponse already throws WebException for error statuses. This check also
                // rejects success codes other than 200.
                if (response.StatusCode != HttpStatusCode.OK)
                    throw new Exception(String.Format("Error fetching data. Server returned status code: {0}", response.StatusCode));

                JsonValue result = JsonValue.Load(response.GetResponseStream());
                XLog.Log(XLog.ELogLevel.Info8, "Server function {0} returns {1}", sFunctionName, result.ToString());

                // Indexing a missing key throws, so a reply without the Result member fails here
                // rather than returning null.
                return result[sFunctionName + "Result"];
            }

        }

        public static JsonValue GetAvailableDataChunk()
        {
            JsonObject request = new JsonObject();
            return CallServer(request, "GetAvailableDataChunk");

        }

        public static JsonValue ConfirmImportDataChunk(String guid, int status)
        {
            JsonObject request = new JsonObject();
            request.Add("guid", guid);
            request.Add("status", status);

            // The server name differs from the method name, so the reply is read from
            // "ConfirmClientImportsDataChunkResult".
            return CallServer(request, "ConfirmClientImportsDataChunk");
        }

        public static JsonValue UploadDataChunk(String guid, String data)
        {
            JsonObject request = new JsonObject();
            request.Add("guid", guid);
            request.Add("data", data);
            return CallServer(request, "UploadDataChunk");
        }
    }
}
