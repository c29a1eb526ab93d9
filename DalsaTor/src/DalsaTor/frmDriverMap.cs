/*
 * Shows a map web page for the current driver. When the form is shown it measures the display,
 * asks a device service for a map URL sized to that display and loads it into the web view. If the
 * driver's last transport order has a positive server id, the view switches to that order's map
 * whatever peViewType says. An empty URL in the service reply closes the form.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Content;
using Android.Views;
using Android.Graphics;
using Android.Webkit;
using Android.Widget;
using Android.App;
using Android.OS;
using GUILayer;
using Fennenix.Mobil.BaseLib;
using ThreadInterface;
using System.Xml;
using Android.Util;
using DatabaseLib;

namespace DalsaTor
{
    public class frmDriverMap : PIForm
    {

        PIWebView webViewMap;
        /// <summary>
        /// Requested view; ShowMap may replace it with TransportOrderMap for the request.
        /// </summary>
        public EViewType peViewType { get; set; }
        public override void InitForm()
        {
            webViewMap = GetControl<PIWebView>("webViewMap");
            FormShown += FrmDriverMap_FormShown;
        }

        void FrmDriverMap_FormShown(object sender, EventArgs e)
        {
            DisplayMetrics metrics = new DisplayMetrics();
            GetMForm().Window.WindowManager.DefaultDisplay.GetMetrics(metrics);
            int height = metrics.HeightPixels;
            int width = metrics.WidthPixels;
            // Density is truncated to an integer, so 2.625 is passed as 2 and 1.5 as 1.
            int density = (int)metrics.Density;
            ShowSite(height, width, density);
        }

        public void ShowSite(int height, int width, int i4density)
        {
            webViewMap.LoadURL(ShowMap(peViewType, height, width, i4density));
        }

        string ShowMap(EViewType peViewType, int height, int width, int i4density)
        {
            string psUrl = "";
            // -1 stands for no transport order and stays so when the driver has no last order.
            int TransportOrderWorkOId = -1;
            CTransportOrder TransportOrder = CDriver.GetCurrentDriver().pTransportOrderLast;
            if (TransportOrder != null)
            {
                TransportOrderWorkOId = TransportOrder.pi4ServerOId;
            }


            if (TransportOrderWorkOId > 0)
            {
                // Only the parameter changes here; the peViewType property keeps its value.
                peViewType = EViewType.TransportOrderMap;
            }

            switch (peViewType)
            {

                case EViewType.DriverMap:
                    psUrl = GetDriverTransportOrderMapUrl(height, width, i4density);
                    break;
                case EViewType.TransportOrderMap:
                    psUrl = GetDriverTransportOrderMapUrl(height, width, i4density, TransportOrderWorkOId);
                    break;
            }

            return psUrl;


        }
        /// <summary>
        /// The map without a specific order is requested with order id -1.
        /// </summary>
        string GetDriverTransportOrderMapUrl(int height, int width, int i4density)
        {
            return GetDriverTransportOrderMapUrl(height, width, i4density, -1);
        }
        /// <summary>
        /// Expects an XML reply whose root element is result and reads its RequestedUrl value. When
        /// that value is empty the form closes and an empty string is returned. Any exception from
        /// the service call or XML parsing also yields an empty string.
        /// </summary>
        string GetDriverTransportOrderMapUrl(int height, int width, int i4density, int i4TOrderWorkOId)
        {
            string url = "";
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(PIDevice.GetDriverMapUrlFromService(height, width, i4density, i4TOrderWorkOId));

                XmlNode urlnode = doc.SelectSingleNode("/result");

                if (urlnode != null)
                {
                    if (string.IsNullOrEmpty(urlnode.GetTextSafe("RequestedUrl")))
                    {
                        string error = urlnode.GetTextSafe("Error_Occured");
                        this.Close(true);
                    }
                    else
                    {
                        url = urlnode.GetTextSafe("RequestedUrl");
                    }

                }
            }
            catch (Exception ex)
            {
            }
            return url;
        }


        /// <summary>
        /// BackAction_Click
        /// </summary>
        public void BackAction_Click()
        {
            this.Close(true);
        }
        public override int FormTag
        {
            get { return 123123; }
        }

        public enum EViewType
        {
            DriverMap,
            TransportOrderMap,

        }

        public override List<Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }

        public override List<IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }
    }
}
