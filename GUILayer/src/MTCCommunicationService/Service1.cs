namespace GUILayer.MTCCommunicationService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="Service1Soap", Namespace="http://Fennenix.com/MobileTrackCentral")]
    public class Service1 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetRollXMLForTruckLoadingMTCOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateOrdersForDriverTemporaryOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendDivisXMLMTCOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendScanXMLMTCOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTransportOrderForDriverOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMasterdataLASIOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddGeoTrackingCoordinatesWithTypeAndCreationdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendLogfileToMTCOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMobileTrackSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStoragemeansOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetHandlingInstructionImagesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetHandlingInstructionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsUpdateAvailableOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrdersForDriverOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMessageFromMTCOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertBackupToMTCOperationCompleted;
        
        private System.Threading.SendOrPostCallback StopPushForDriverOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateOrdersForDriverOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddBMSInformationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertImageToMTCOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertShipmentImageToMTCOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsDriverAllowDynAssignOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendUnloadingScanXMLMTCOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendLoadingScanXMLMTCOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertMessageFromDeviceOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertStatusFromDeviceWithGeoTypeNewOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertScanMessageFromDeviceWithGeoTypeNewOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertScanMessageFromDeviceAutomotiveOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDriverDataNewOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDeviceNumberOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterDeviceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDriverWithOUOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsDriverAuhorizedOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateMessagesForDriverOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetAlriraStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetManuellOrderForDriverOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSignersForOUOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDriverAppVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMTCAPKUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertStatusFromDeviceNewOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertScanMessageFromDeviceNewOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertStatusFromDeviceOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsMTCUpdateAvailableOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertStatusFromDeviceWithGeoTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddGeoTrackingCoordinatesWithTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddGeoTrackingCoordinatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDriverOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDriverDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertScanMessageFromDeviceWithGeoTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertScanMessageFromDeviceOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckDbConnectionOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsOUAuthForAppDownloadOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOUAuthTokenOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCurrentLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetLogLevelOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServiceVersionOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        public Service1() {
            this.Url = "http://203.0.113.10/MTCComServiceCr/service1.asmx";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event GetRollXMLForTruckLoadingMTCCompletedEventHandler GetRollXMLForTruckLoadingMTCCompleted;
        
        public event UpdateOrdersForDriverTemporaryCompletedEventHandler UpdateOrdersForDriverTemporaryCompleted;
        
        public event SendDivisXMLMTCCompletedEventHandler SendDivisXMLMTCCompleted;
        
        public event SendScanXMLMTCCompletedEventHandler SendScanXMLMTCCompleted;
        
        public event GetTransportOrderForDriverCompletedEventHandler GetTransportOrderForDriverCompleted;
        
        public event GetMasterdataLASICompletedEventHandler GetMasterdataLASICompleted;
        
        public event AddGeoTrackingCoordinatesWithTypeAndCreationdateCompletedEventHandler AddGeoTrackingCoordinatesWithTypeAndCreationdateCompleted;
        
        public event SendLogfileToMTCCompletedEventHandler SendLogfileToMTCCompleted;
        
        public event GetMobileTrackSettingsCompletedEventHandler GetMobileTrackSettingsCompleted;
        
        public event GetStoragemeansCompletedEventHandler GetStoragemeansCompleted;
        
        public event GetHandlingInstructionImagesCompletedEventHandler GetHandlingInstructionImagesCompleted;
        
        public event GetHandlingInstructionsCompletedEventHandler GetHandlingInstructionsCompleted;
        
        public event IsUpdateAvailableCompletedEventHandler IsUpdateAvailableCompleted;
        
        public event GetOrdersForDriverCompletedEventHandler GetOrdersForDriverCompleted;
        
        public event GetMessageFromMTCCompletedEventHandler GetMessageFromMTCCompleted;
        
        public event InsertBackupToMTCCompletedEventHandler InsertBackupToMTCCompleted;
        
        public event StopPushForDriverCompletedEventHandler StopPushForDriverCompleted;
        
        public event UpdateOrdersForDriverCompletedEventHandler UpdateOrdersForDriverCompleted;
        
        public event AddBMSInformationsCompletedEventHandler AddBMSInformationsCompleted;
        
        public event InsertImageToMTCCompletedEventHandler InsertImageToMTCCompleted;
        
        public event InsertShipmentImageToMTCCompletedEventHandler InsertShipmentImageToMTCCompleted;
        
        public event IsDriverAllowDynAssignCompletedEventHandler IsDriverAllowDynAssignCompleted;
        
        public event SendUnloadingScanXMLMTCCompletedEventHandler SendUnloadingScanXMLMTCCompleted;
        
        public event SendLoadingScanXMLMTCCompletedEventHandler SendLoadingScanXMLMTCCompleted;
        
        public event InsertMessageFromDeviceCompletedEventHandler InsertMessageFromDeviceCompleted;
        
        public event InsertStatusFromDeviceWithGeoTypeNewCompletedEventHandler InsertStatusFromDeviceWithGeoTypeNewCompleted;
        
        public event InsertScanMessageFromDeviceWithGeoTypeNewCompletedEventHandler InsertScanMessageFromDeviceWithGeoTypeNewCompleted;
        
        public event InsertScanMessageFromDeviceAutomotiveCompletedEventHandler InsertScanMessageFromDeviceAutomotiveCompleted;
        
        public event GetDriverDataNewCompletedEventHandler GetDriverDataNewCompleted;
        
        public event UpdateDeviceNumberCompletedEventHandler UpdateDeviceNumberCompleted;
        
        public event RegisterDeviceCompletedEventHandler RegisterDeviceCompleted;
        
        public event GetDriverWithOUCompletedEventHandler GetDriverWithOUCompleted;
        
        public event IsDriverAuhorizedCompletedEventHandler IsDriverAuhorizedCompleted;
        
        public event UpdateMessagesForDriverCompletedEventHandler UpdateMessagesForDriverCompleted;
        
        public event SetAlriraStatusCompletedEventHandler SetAlriraStatusCompleted;
        
        public event GetManuellOrderForDriverCompletedEventHandler GetManuellOrderForDriverCompleted;
        
        public event GetSignersForOUCompletedEventHandler GetSignersForOUCompleted;
        
        public event GetDriverAppVersionCompletedEventHandler GetDriverAppVersionCompleted;
        
        public event GetMTCAPKUpdateCompletedEventHandler GetMTCAPKUpdateCompleted;
        
        public event InsertStatusFromDeviceNewCompletedEventHandler InsertStatusFromDeviceNewCompleted;
        
        public event InsertScanMessageFromDeviceNewCompletedEventHandler InsertScanMessageFromDeviceNewCompleted;
        
        public event InsertStatusFromDeviceCompletedEventHandler InsertStatusFromDeviceCompleted;
        
        public event IsMTCUpdateAvailableCompletedEventHandler IsMTCUpdateAvailableCompleted;
        
        public event InsertStatusFromDeviceWithGeoTypeCompletedEventHandler InsertStatusFromDeviceWithGeoTypeCompleted;
        
        public event AddGeoTrackingCoordinatesWithTypeCompletedEventHandler AddGeoTrackingCoordinatesWithTypeCompleted;
        
        public event AddGeoTrackingCoordinatesCompletedEventHandler AddGeoTrackingCoordinatesCompleted;
        
        public event GetDriverCompletedEventHandler GetDriverCompleted;
        
        public event GetDriverDataCompletedEventHandler GetDriverDataCompleted;
        
        public event InsertScanMessageFromDeviceWithGeoTypeCompletedEventHandler InsertScanMessageFromDeviceWithGeoTypeCompleted;
        
        public event InsertScanMessageFromDeviceCompletedEventHandler InsertScanMessageFromDeviceCompleted;
        
        public event CheckDbConnectionCompletedEventHandler CheckDbConnectionCompleted;
        
        public event IsOUAuthForAppDownloadCompletedEventHandler IsOUAuthForAppDownloadCompleted;
        
        public event GetOUAuthTokenCompletedEventHandler GetOUAuthTokenCompleted;
        
        public event GetCurrentLogCompletedEventHandler GetCurrentLogCompleted;
        
        public event SetLogLevelCompletedEventHandler SetLogLevelCompleted;
        
        public event GetServiceVersionCompletedEventHandler GetServiceVersionCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/GetRollXMLForTruckLoadingMTC", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetRollXMLForTruckLoadingMTC(string deviceToken) {
            object[] results = this.Invoke("GetRollXMLForTruckLoadingMTC", new object[] {
                        deviceToken});
            return ((string)(results[0]));
        }
        
        public void GetRollXMLForTruckLoadingMTCAsync(string deviceToken) {
            this.GetRollXMLForTruckLoadingMTCAsync(deviceToken, null);
        }
        
        public void GetRollXMLForTruckLoadingMTCAsync(string deviceToken, object userState) {
            if ((this.GetRollXMLForTruckLoadingMTCOperationCompleted == null)) {
                this.GetRollXMLForTruckLoadingMTCOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRollXMLForTruckLoadingMTCOperationCompleted);
            }
            this.InvokeAsync("GetRollXMLForTruckLoadingMTC", new object[] {
                        deviceToken}, this.GetRollXMLForTruckLoadingMTCOperationCompleted, userState);
        }
        
        private void OnGetRollXMLForTruckLoadingMTCOperationCompleted(object arg) {
            if ((this.GetRollXMLForTruckLoadingMTCCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRollXMLForTruckLoadingMTCCompleted(this, new GetRollXMLForTruckLoadingMTCCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/UpdateOrdersForDriverTemporary", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateOrdersForDriverTemporary(string deviceToken, string orderTokens) {
            object[] results = this.Invoke("UpdateOrdersForDriverTemporary", new object[] {
                        deviceToken,
                        orderTokens});
            return ((string)(results[0]));
        }
        
        public void UpdateOrdersForDriverTemporaryAsync(string deviceToken, string orderTokens) {
            this.UpdateOrdersForDriverTemporaryAsync(deviceToken, orderTokens, null);
        }
        
        public void UpdateOrdersForDriverTemporaryAsync(string deviceToken, string orderTokens, object userState) {
            if ((this.UpdateOrdersForDriverTemporaryOperationCompleted == null)) {
                this.UpdateOrdersForDriverTemporaryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateOrdersForDriverTemporaryOperationCompleted);
            }
            this.InvokeAsync("UpdateOrdersForDriverTemporary", new object[] {
                        deviceToken,
                        orderTokens}, this.UpdateOrdersForDriverTemporaryOperationCompleted, userState);
        }
        
        private void OnUpdateOrdersForDriverTemporaryOperationCompleted(object arg) {
            if ((this.UpdateOrdersForDriverTemporaryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateOrdersForDriverTemporaryCompleted(this, new UpdateOrdersForDriverTemporaryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/SendDivisXMLMTC", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SendDivisXMLMTC(string deviceToken, string scanXML, int transportOrderOId) {
            object[] results = this.Invoke("SendDivisXMLMTC", new object[] {
                        deviceToken,
                        scanXML,
                        transportOrderOId});
            return ((string)(results[0]));
        }
        
        public void SendDivisXMLMTCAsync(string deviceToken, string scanXML, int transportOrderOId) {
            this.SendDivisXMLMTCAsync(deviceToken, scanXML, transportOrderOId, null);
        }
        
        public void SendDivisXMLMTCAsync(string deviceToken, string scanXML, int transportOrderOId, object userState) {
            if ((this.SendDivisXMLMTCOperationCompleted == null)) {
                this.SendDivisXMLMTCOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendDivisXMLMTCOperationCompleted);
            }
            this.InvokeAsync("SendDivisXMLMTC", new object[] {
                        deviceToken,
                        scanXML,
                        transportOrderOId}, this.SendDivisXMLMTCOperationCompleted, userState);
        }
        
        private void OnSendDivisXMLMTCOperationCompleted(object arg) {
            if ((this.SendDivisXMLMTCCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendDivisXMLMTCCompleted(this, new SendDivisXMLMTCCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/SendScanXMLMTC", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SendScanXMLMTC(string deviceToken, string scanXML) {
            object[] results = this.Invoke("SendScanXMLMTC", new object[] {
                        deviceToken,
                        scanXML});
            return ((string)(results[0]));
        }
        
        public void SendScanXMLMTCAsync(string deviceToken, string scanXML) {
            this.SendScanXMLMTCAsync(deviceToken, scanXML, null);
        }
        
        public void SendScanXMLMTCAsync(string deviceToken, string scanXML, object userState) {
            if ((this.SendScanXMLMTCOperationCompleted == null)) {
                this.SendScanXMLMTCOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendScanXMLMTCOperationCompleted);
            }
            this.InvokeAsync("SendScanXMLMTC", new object[] {
                        deviceToken,
                        scanXML}, this.SendScanXMLMTCOperationCompleted, userState);
        }
        
        private void OnSendScanXMLMTCOperationCompleted(object arg) {
            if ((this.SendScanXMLMTCCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendScanXMLMTCCompleted(this, new SendScanXMLMTCCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/GetTransportOrderForDriver", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetTransportOrderForDriver(string deviceToken, string barcodeReference) {
            object[] results = this.Invoke("GetTransportOrderForDriver", new object[] {
                        deviceToken,
                        barcodeReference});
            return ((string)(results[0]));
        }
        
        public void GetTransportOrderForDriverAsync(string deviceToken, string barcodeReference) {
            this.GetTransportOrderForDriverAsync(deviceToken, barcodeReference, null);
        }
        
        public void GetTransportOrderForDriverAsync(string deviceToken, string barcodeReference, object userState) {
            if ((this.GetTransportOrderForDriverOperationCompleted == null)) {
                this.GetTransportOrderForDriverOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTransportOrderForDriverOperationCompleted);
            }
            this.InvokeAsync("GetTransportOrderForDriver", new object[] {
                        deviceToken,
                        barcodeReference}, this.GetTransportOrderForDriverOperationCompleted, userState);
        }
        
        private void OnGetTransportOrderForDriverOperationCompleted(object arg) {
            if ((this.GetTransportOrderForDriverCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTransportOrderForDriverCompleted(this, new GetTransportOrderForDriverCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/GetMasterdataLASI", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetMasterdataLASI(string deviceToken) {
            object[] results = this.Invoke("GetMasterdataLASI", new object[] {
                        deviceToken});
            return ((string)(results[0]));
        }
        
        public void GetMasterdataLASIAsync(string deviceToken) {
            this.GetMasterdataLASIAsync(deviceToken, null);
        }
        
        public void GetMasterdataLASIAsync(string deviceToken, object userState) {
            if ((this.GetMasterdataLASIOperationCompleted == null)) {
                this.GetMasterdataLASIOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMasterdataLASIOperationCompleted);
            }
            this.InvokeAsync("GetMasterdataLASI", new object[] {
                        deviceToken}, this.GetMasterdataLASIOperationCompleted, userState);
        }
        
        private void OnGetMasterdataLASIOperationCompleted(object arg) {
            if ((this.GetMasterdataLASICompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMasterdataLASICompleted(this, new GetMasterdataLASICompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/AddGeoTrackingCoordinatesWithTypeAndCreatio" +
            "ndate", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddGeoTrackingCoordinatesWithTypeAndCreationdate(string deviceToken, string latitude, string longitude, int addToObject, int i4GeoType, int i4GeoAccuracy, System.DateTime dtCreation) {
            object[] results = this.Invoke("AddGeoTrackingCoordinatesWithTypeAndCreationdate", new object[] {
                        deviceToken,
                        latitude,
                        longitude,
                        addToObject,
                        i4GeoType,
                        i4GeoAccuracy,
                        dtCreation});
            return ((string)(results[0]));
        }
        
        public void AddGeoTrackingCoordinatesWithTypeAndCreationdateAsync(string deviceToken, string latitude, string longitude, int addToObject, int i4GeoType, int i4GeoAccuracy, System.DateTime dtCreation) {
            this.AddGeoTrackingCoordinatesWithTypeAndCreationdateAsync(deviceToken, latitude, longitude, addToObject, i4GeoType, i4GeoAccuracy, dtCreation, null);
        }
        
        public void AddGeoTrackingCoordinatesWithTypeAndCreationdateAsync(string deviceToken, string latitude, string longitude, int addToObject, int i4GeoType, int i4GeoAccuracy, System.DateTime dtCreation, object userState) {
            if ((this.AddGeoTrackingCoordinatesWithTypeAndCreationdateOperationCompleted == null)) {
                this.AddGeoTrackingCoordinatesWithTypeAndCreationdateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddGeoTrackingCoordinatesWithTypeAndCreationdateOperationCompleted);
            }
            this.InvokeAsync("AddGeoTrackingCoordinatesWithTypeAndCreationdate", new object[] {
                        deviceToken,
                        latitude,
                        longitude,
                        addToObject,
                        i4GeoType,
                        i4GeoAccuracy,
                        dtCreation}, this.AddGeoTrackingCoordinatesWithTypeAndCreationdateOperationCompleted, userState);
        }
        
        private void OnAddGeoTrackingCoordinatesWithTypeAndCreationdateOperationCompleted(object arg) {
            if ((this.AddGeoTrackingCoordinatesWithTypeAndCreationdateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddGeoTrackingCoordinatesWithTypeAndCreationdateCompleted(this, new AddGeoTrackingCoordinatesWithTypeAndCreationdateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/SendLogfileToMTC", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SendLogfileToMTC(string deviceToken, string data) {
            object[] results = this.Invoke("SendLogfileToMTC", new object[] {
                        deviceToken,
                        data});
            return ((string)(results[0]));
        }
        
        public void SendLogfileToMTCAsync(string deviceToken, string data) {
            this.SendLogfileToMTCAsync(deviceToken, data, null);
        }
        
        public void SendLogfileToMTCAsync(string deviceToken, string data, object userState) {
            if ((this.SendLogfileToMTCOperationCompleted == null)) {
                this.SendLogfileToMTCOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendLogfileToMTCOperationCompleted);
            }
            this.InvokeAsync("SendLogfileToMTC", new object[] {
                        deviceToken,
                        data}, this.SendLogfileToMTCOperationCompleted, userState);
        }
        
        private void OnSendLogfileToMTCOperationCompleted(object arg) {
            if ((this.SendLogfileToMTCCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendLogfileToMTCCompleted(this, new SendLogfileToMTCCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/GetMobileTrackSettings", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetMobileTrackSettings(string deviceToken) {
            object[] results = this.Invoke("GetMobileTrackSettings", new object[] {
                        deviceToken});
            return ((string)(results[0]));
        }
        
        public void GetMobileTrackSettingsAsync(string deviceToken) {
            this.GetMobileTrackSettingsAsync(deviceToken, null);
        }
        
        public void GetMobileTrackSettingsAsync(string deviceToken, object userState) {
            if ((this.GetMobileTrackSettingsOperationCompleted == null)) {
                this.GetMobileTrackSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMobileTrackSettingsOperationCompleted);
            }
            this.InvokeAsync("GetMobileTrackSettings", new object[] {
                        deviceToken}, this.GetMobileTrackSettingsOperationCompleted, userState);
        }
        
        private void OnGetMobileTrackSettingsOperationCompleted(object arg) {
            if ((this.GetMobileTrackSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMobileTrackSettingsCompleted(this, new GetMobileTrackSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/GetStoragemeans", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetStoragemeans(string deviceToken) {
            object[] results = this.Invoke("GetStoragemeans", new object[] {
                        deviceToken});
            return ((string)(results[0]));
        }
        
        public void GetStoragemeansAsync(string deviceToken) {
            this.GetStoragemeansAsync(deviceToken, null);
        }
        
        public void GetStoragemeansAsync(string deviceToken, object userState) {
            if ((this.GetStoragemeansOperationCompleted == null)) {
                this.GetStoragemeansOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetStoragemeansOperationCompleted);
            }
            this.InvokeAsync("GetStoragemeans", new object[] {
                        deviceToken}, this.GetStoragemeansOperationCompleted, userState);
        }
        
        private void OnGetStoragemeansOperationCompleted(object arg) {
            if ((this.GetStoragemeansCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetStoragemeansCompleted(this, new GetStoragemeansCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/GetHandlingInstructionImages", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetHandlingInstructionImages(string deviceToken, string sHITokens) {
            object[] results = this.Invoke("GetHandlingInstructionImages", new object[] {
                        deviceToken,
                        sHITokens});
            return ((string)(results[0]));
        }
        
        public void GetHandlingInstructionImagesAsync(string deviceToken, string sHITokens) {
            this.GetHandlingInstructionImagesAsync(deviceToken, sHITokens, null);
        }
        
        public void GetHandlingInstructionImagesAsync(string deviceToken, string sHITokens, object userState) {
            if ((this.GetHandlingInstructionImagesOperationCompleted == null)) {
                this.GetHandlingInstructionImagesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetHandlingInstructionImagesOperationCompleted);
            }
            this.InvokeAsync("GetHandlingInstructionImages", new object[] {
                        deviceToken,
                        sHITokens}, this.GetHandlingInstructionImagesOperationCompleted, userState);
        }
        
        private void OnGetHandlingInstructionImagesOperationCompleted(object arg) {
            if ((this.GetHandlingInstructionImagesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetHandlingInstructionImagesCompleted(this, new GetHandlingInstructionImagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/GetHandlingInstructions", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetHandlingInstructions(string deviceToken) {
            object[] results = this.Invoke("GetHandlingInstructions", new object[] {
                        deviceToken});
            return ((string)(results[0]));
        }
        
        public void GetHandlingInstructionsAsync(string deviceToken) {
            this.GetHandlingInstructionsAsync(deviceToken, null);
        }
        
        public void GetHandlingInstructionsAsync(string deviceToken, object userState) {
            if ((this.GetHandlingInstructionsOperationCompleted == null)) {
                this.GetHandlingInstructionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetHandlingInstructionsOperationCompleted);
            }
            this.InvokeAsync("GetHandlingInstructions", new object[] {
                        deviceToken}, this.GetHandlingInstructionsOperationCompleted, userState);
        }
        
        private void OnGetHandlingInstructionsOperationCompleted(object arg) {
            if ((this.GetHandlingInstructionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetHandlingInstructionsCompleted(this, new GetHandlingInstructionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/IsUpdateAvailable", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string IsUpdateAvailable(string deviceToken, string versionNumber) {
            object[] results = this.Invoke("IsUpdateAvailable", new object[] {
                        deviceToken,
                        versionNumber});
            return ((string)(results[0]));
        }
        
        public void IsUpdateAvailableAsync(string deviceToken, string versionNumber) {
            this.IsUpdateAvailableAsync(deviceToken, versionNumber, null);
        }
        
        public void IsUpdateAvailableAsync(string deviceToken, string versionNumber, object userState) {
            if ((this.IsUpdateAvailableOperationCompleted == null)) {
                this.IsUpdateAvailableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsUpdateAvailableOperationCompleted);
            }
            this.InvokeAsync("IsUpdateAvailable", new object[] {
                        deviceToken,
                        versionNumber}, this.IsUpdateAvailableOperationCompleted, userState);
        }
        
        private void OnIsUpdateAvailableOperationCompleted(object arg) {
            if ((this.IsUpdateAvailableCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsUpdateAvailableCompleted(this, new IsUpdateAvailableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/GetOrdersForDriver", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetOrdersForDriver(string deviceToken) {
            object[] results = this.Invoke("GetOrdersForDriver", new object[] {
                        deviceToken});
            return ((string)(results[0]));
        }
        
        public void GetOrdersForDriverAsync(string deviceToken) {
            this.GetOrdersForDriverAsync(deviceToken, null);
        }
        
        public void GetOrdersForDriverAsync(string deviceToken, object userState) {
            if ((this.GetOrdersForDriverOperationCompleted == null)) {
                this.GetOrdersForDriverOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrdersForDriverOperationCompleted);
            }
            this.InvokeAsync("GetOrdersForDriver", new object[] {
                        deviceToken}, this.GetOrdersForDriverOperationCompleted, userState);
        }
        
        private void OnGetOrdersForDriverOperationCompleted(object arg) {
            if ((this.GetOrdersForDriverCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrdersForDriverCompleted(this, new GetOrdersForDriverCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/GetMessageFromMTC", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetMessageFromMTC(string deviceToken) {
            object[] results = this.Invoke("GetMessageFromMTC", new object[] {
                        deviceToken});
            return ((string)(results[0]));
        }
        
        public void GetMessageFromMTCAsync(string deviceToken) {
            this.GetMessageFromMTCAsync(deviceToken, null);
        }
        
        public void GetMessageFromMTCAsync(string deviceToken, object userState) {
            if ((this.GetMessageFromMTCOperationCompleted == null)) {
                this.GetMessageFromMTCOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMessageFromMTCOperationCompleted);
            }
            this.InvokeAsync("GetMessageFromMTC", new object[] {
                        deviceToken}, this.GetMessageFromMTCOperationCompleted, userState);
        }
        
        private void OnGetMessageFromMTCOperationCompleted(object arg) {
            if ((this.GetMessageFromMTCCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMessageFromMTCCompleted(this, new GetMessageFromMTCCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/InsertBackupToMTC", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string InsertBackupToMTC(string backupZip, string deviceToken, string sInfo) {
            object[] results = this.Invoke("InsertBackupToMTC", new object[] {
                        backupZip,
                        deviceToken,
                        sInfo});
            return ((string)(results[0]));
        }
        
        public void InsertBackupToMTCAsync(string backupZip, string deviceToken, string sInfo) {
            this.InsertBackupToMTCAsync(backupZip, deviceToken, sInfo, null);
        }
        
        public void InsertBackupToMTCAsync(string backupZip, string deviceToken, string sInfo, object userState) {
            if ((this.InsertBackupToMTCOperationCompleted == null)) {
                this.InsertBackupToMTCOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertBackupToMTCOperationCompleted);
            }
            this.InvokeAsync("InsertBackupToMTC", new object[] {
                        backupZip,
                        deviceToken,
                        sInfo}, this.InsertBackupToMTCOperationCompleted, userState);
        }
        
        private void OnInsertBackupToMTCOperationCompleted(object arg) {
            if ((this.InsertBackupToMTCCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertBackupToMTCCompleted(this, new InsertBackupToMTCCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/StopPushForDriver", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string StopPushForDriver(string deviceToken) {
            object[] results = this.Invoke("StopPushForDriver", new object[] {
                        deviceToken});
            return ((string)(results[0]));
        }
        
        public void StopPushForDriverAsync(string deviceToken) {
            this.StopPushForDriverAsync(deviceToken, null);
        }
        
        public void StopPushForDriverAsync(string deviceToken, object userState) {
            if ((this.StopPushForDriverOperationCompleted == null)) {
                this.StopPushForDriverOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStopPushForDriverOperationCompleted);
            }
            this.InvokeAsync("StopPushForDriver", new object[] {
                        deviceToken}, this.StopPushForDriverOperationCompleted, userState);
        }
        
        private void OnStopPushForDriverOperationCompleted(object arg) {
            if ((this.StopPushForDriverCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StopPushForDriverCompleted(this, new StopPushForDriverCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/UpdateOrdersForDriver", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateOrdersForDriver(string deviceToken, string orderTokens) {
            object[] results = this.Invoke("UpdateOrdersForDriver", new object[] {
                        deviceToken,
                        orderTokens});
            return ((string)(results[0]));
        }
        
        public void UpdateOrdersForDriverAsync(string deviceToken, string orderTokens) {
            this.UpdateOrdersForDriverAsync(deviceToken, orderTokens, null);
        }
        
        public void UpdateOrdersForDriverAsync(string deviceToken, string orderTokens, object userState) {
            if ((this.UpdateOrdersForDriverOperationCompleted == null)) {
                this.UpdateOrdersForDriverOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateOrdersForDriverOperationCompleted);
            }
            this.InvokeAsync("UpdateOrdersForDriver", new object[] {
                        deviceToken,
                        orderTokens}, this.UpdateOrdersForDriverOperationCompleted, userState);
        }
        
        private void OnUpdateOrdersForDriverOperationCompleted(object arg) {
            if ((this.UpdateOrdersForDriverCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateOrdersForDriverCompleted(this, new UpdateOrdersForDriverCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/AddBMSInformations", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddBMSInformations(string deviceToken, string sBMSData, int shipmentId) {
            object[] results = this.Invoke("AddBMSInformations", new object[] {
                        deviceToken,
                        sBMSData,
                        shipmentId});
            return ((string)(results[0]));
        }
        
        public void AddBMSInformationsAsync(string deviceToken, string sBMSData, int shipmentId) {
            this.AddBMSInformationsAsync(deviceToken, sBMSData, shipmentId, null);
        }
        
        public void AddBMSInformationsAsync(string deviceToken, string sBMSData, int shipmentId, object userState) {
            if ((this.AddBMSInformationsOperationCompleted == null)) {
                this.AddBMSInformationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddBMSInformationsOperationCompleted);
            }
            this.InvokeAsync("AddBMSInformations", new object[] {
                        deviceToken,
                        sBMSData,
                        shipmentId}, this.AddBMSInformationsOperationCompleted, userState);
        }
        
        private void OnAddBMSInformationsOperationCompleted(object arg) {
            if ((this.AddBMSInformationsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddBMSInformationsCompleted(this, new AddBMSInformationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/InsertImageToMTC", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string InsertImageToMTC(string deviceToken, string imageBase64, int objectId, string imageType) {
            object[] results = this.Invoke("InsertImageToMTC", new object[] {
                        deviceToken,
                        imageBase64,
                        objectId,
                        imageType});
            return ((string)(results[0]));
        }
        
        public void InsertImageToMTCAsync(string deviceToken, string imageBase64, int objectId, string imageType) {
            this.InsertImageToMTCAsync(deviceToken, imageBase64, objectId, imageType, null);
        }
        
        public void InsertImageToMTCAsync(string deviceToken, string imageBase64, int objectId, string imageType, object userState) {
            if ((this.InsertImageToMTCOperationCompleted == null)) {
                this.InsertImageToMTCOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertImageToMTCOperationCompleted);
            }
            this.InvokeAsync("InsertImageToMTC", new object[] {
                        deviceToken,
                        imageBase64,
                        objectId,
                        imageType}, this.InsertImageToMTCOperationCompleted, userState);
        }
        
        private void OnInsertImageToMTCOperationCompleted(object arg) {
            if ((this.InsertImageToMTCCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertImageToMTCCompleted(this, new InsertImageToMTCCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/InsertShipmentImageToMTC", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string InsertShipmentImageToMTC(string deviceToken, string imageBase64, int objectId, string imageType, string sDescription) {
            object[] results = this.Invoke("InsertShipmentImageToMTC", new object[] {
                        deviceToken,
                        imageBase64,
                        objectId,
                        imageType,
                        sDescription});
            return ((string)(results[0]));
        }
        
        public void InsertShipmentImageToMTCAsync(string deviceToken, string imageBase64, int objectId, string imageType, string sDescription) {
            this.InsertShipmentImageToMTCAsync(deviceToken, imageBase64, objectId, imageType, sDescription, null);
        }
        
        public void InsertShipmentImageToMTCAsync(string deviceToken, string imageBase64, int objectId, string imageType, string sDescription, object userState) {
            if ((this.InsertShipmentImageToMTCOperationCompleted == null)) {
                this.InsertShipmentImageToMTCOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertShipmentImageToMTCOperationCompleted);
            }
            this.InvokeAsync("InsertShipmentImageToMTC", new object[] {
                        deviceToken,
                        imageBase64,
                        objectId,
                        imageType,
                        sDescription}, this.InsertShipmentImageToMTCOperationCompleted, userState);
        }
        
        private void OnInsertShipmentImageToMTCOperationCompleted(object arg) {
            if ((this.InsertShipmentImageToMTCCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertShipmentImageToMTCCompleted(this, new InsertShipmentImageToMTCCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/IsDriverAllowDynAssign", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string IsDriverAllowDynAssign(string deviceToken) {
            object[] results = this.Invoke("IsDriverAllowDynAssign", new object[] {
                        deviceToken});
            return ((string)(results[0]));
        }
        
        public void IsDriverAllowDynAssignAsync(string deviceToken) {
            this.IsDriverAllowDynAssignAsync(deviceToken, null);
        }
        
        public void IsDriverAllowDynAssignAsync(string deviceToken, object userState) {
            if ((this.IsDriverAllowDynAssignOperationCompleted == null)) {
                this.IsDriverAllowDynAssignOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsDriverAllowDynAssignOperationCompleted);
            }
            this.InvokeAsync("IsDriverAllowDynAssign", new object[] {
                        deviceToken}, this.IsDriverAllowDynAssignOperationCompleted, userState);
        }
        
        private void OnIsDriverAllowDynAssignOperationCompleted(object arg) {
            if ((this.IsDriverAllowDynAssignCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsDriverAllowDynAssignCompleted(this, new IsDriverAllowDynAssignCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/SendUnloadingScanXMLMTC", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SendUnloadingScanXMLMTC(string deviceToken, string scanXML, int transportOrderOId) {
            object[] results = this.Invoke("SendUnloadingScanXMLMTC", new object[] {
                        deviceToken,
                        scanXML,
                        transportOrderOId});
            return ((string)(results[0]));
        }
        
        public void SendUnloadingScanXMLMTCAsync(string deviceToken, string scanXML, int transportOrderOId) {
            this.SendUnloadingScanXMLMTCAsync(deviceToken, scanXML, transportOrderOId, null);
        }
        
        public void SendUnloadingScanXMLMTCAsync(string deviceToken, string scanXML, int transportOrderOId, object userState) {
            if ((this.SendUnloadingScanXMLMTCOperationCompleted == null)) {
                this.SendUnloadingScanXMLMTCOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendUnloadingScanXMLMTCOperationCompleted);
            }
            this.InvokeAsync("SendUnloadingScanXMLMTC", new object[] {
                        deviceToken,
                        scanXML,
                        transportOrderOId}, this.SendUnloadingScanXMLMTCOperationCompleted, userState);
        }
        
        private void OnSendUnloadingScanXMLMTCOperationCompleted(object arg) {
            if ((this.SendUnloadingScanXMLMTCCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendUnloadingScanXMLMTCCompleted(this, new SendUnloadingScanXMLMTCCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/SendLoadingScanXMLMTC", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SendLoadingScanXMLMTC(string deviceToken, string scanXML, string status, int transportOrderOId) {
            object[] results = this.Invoke("SendLoadingScanXMLMTC", new object[] {
                        deviceToken,
                        scanXML,
                        status,
                        transportOrderOId});
            return ((string)(results[0]));
        }
        
        public void SendLoadingScanXMLMTCAsync(string deviceToken, string scanXML, string status, int transportOrderOId) {
            this.SendLoadingScanXMLMTCAsync(deviceToken, scanXML, status, transportOrderOId, null);
        }
        
        public void SendLoadingScanXMLMTCAsync(string deviceToken, string scanXML, string status, int transportOrderOId, object userState) {
            if ((this.SendLoadingScanXMLMTCOperationCompleted == null)) {
                this.SendLoadingScanXMLMTCOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendLoadingScanXMLMTCOperationCompleted);
            }
            this.InvokeAsync("SendLoadingScanXMLMTC", new object[] {
                        deviceToken,
                        scanXML,
                        status,
                        transportOrderOId}, this.SendLoadingScanXMLMTCOperationCompleted, userState);
        }
        
        private void OnSendLoadingScanXMLMTCOperationCompleted(object arg) {
            if ((this.SendLoadingScanXMLMTCCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendLoadingScanXMLMTCCompleted(this, new SendLoadingScanXMLMTCCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/InsertMessageFromDevice", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string InsertMessageFromDevice(string deviceToken, string message, int i4Delay, int i4Rest) {
            object[] results = this.Invoke("InsertMessageFromDevice", new object[] {
                        deviceToken,
                        message,
                        i4Delay,
                        i4Rest});
            return ((string)(results[0]));
        }
        
        public void InsertMessageFromDeviceAsync(string deviceToken, string message, int i4Delay, int i4Rest) {
            this.InsertMessageFromDeviceAsync(deviceToken, message, i4Delay, i4Rest, null);
        }
        
        public void InsertMessageFromDeviceAsync(string deviceToken, string message, int i4Delay, int i4Rest, object userState) {
            if ((this.InsertMessageFromDeviceOperationCompleted == null)) {
                this.InsertMessageFromDeviceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertMessageFromDeviceOperationCompleted);
            }
            this.InvokeAsync("InsertMessageFromDevice", new object[] {
                        deviceToken,
                        message,
                        i4Delay,
                        i4Rest}, this.InsertMessageFromDeviceOperationCompleted, userState);
        }
        
        private void OnInsertMessageFromDeviceOperationCompleted(object arg) {
            if ((this.InsertMessageFromDeviceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertMessageFromDeviceCompleted(this, new InsertMessageFromDeviceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/InsertStatusFromDeviceWithGeoTypeNew", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string InsertStatusFromDeviceWithGeoTypeNew(string deviceToken, string message, int shipmentId, string latitude, string longitude, int i4GeoType, int i4GeoAccuracy, string sStatusCode, int extraValue) {
            object[] results = this.Invoke("InsertStatusFromDeviceWithGeoTypeNew", new object[] {
                        deviceToken,
                        message,
                        shipmentId,
                        latitude,
                        longitude,
                        i4GeoType,
                        i4GeoAccuracy,
                        sStatusCode,
                        extraValue});
            return ((string)(results[0]));
        }
        
        public void InsertStatusFromDeviceWithGeoTypeNewAsync(string deviceToken, string message, int shipmentId, string latitude, string longitude, int i4GeoType, int i4GeoAccuracy, string sStatusCode, int extraValue) {
            this.InsertStatusFromDeviceWithGeoTypeNewAsync(deviceToken, message, shipmentId, latitude, longitude, i4GeoType, i4GeoAccuracy, sStatusCode, extraValue, null);
        }
        
        public void InsertStatusFromDeviceWithGeoTypeNewAsync(string deviceToken, string message, int shipmentId, string latitude, string longitude, int i4GeoType, int i4GeoAccuracy, string sStatusCode, int extraValue, object userState) {
            if ((this.InsertStatusFromDeviceWithGeoTypeNewOperationCompleted == null)) {
                this.InsertStatusFromDeviceWithGeoTypeNewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertStatusFromDeviceWithGeoTypeNewOperationCompleted);
            }
            this.InvokeAsync("InsertStatusFromDeviceWithGeoTypeNew", new object[] {
                        deviceToken,
                        message,
                        shipmentId,
                        latitude,
                        longitude,
                        i4GeoType,
                        i4GeoAccuracy,
                        sStatusCode,
                        extraValue}, this.InsertStatusFromDeviceWithGeoTypeNewOperationCompleted, userState);
        }
        
        private void OnInsertStatusFromDeviceWithGeoTypeNewOperationCompleted(object arg) {
            if ((this.InsertStatusFromDeviceWithGeoTypeNewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertStatusFromDeviceWithGeoTypeNewCompleted(this, new InsertStatusFromDeviceWithGeoTypeNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/InsertScanMessageFromDeviceWithGeoTypeNew", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string InsertScanMessageFromDeviceWithGeoTypeNew(string deviceToken, string message, string sMTCIds, string latitude, string longitude, int i4GeoType, int i4GeoAccuracy, string sStatusCode) {
            object[] results = this.Invoke("InsertScanMessageFromDeviceWithGeoTypeNew", new object[] {
                        deviceToken,
                        message,
                        sMTCIds,
                        latitude,
                        longitude,
                        i4GeoType,
                        i4GeoAccuracy,
                        sStatusCode});
            return ((string)(results[0]));
        }
        
        public void InsertScanMessageFromDeviceWithGeoTypeNewAsync(string deviceToken, string message, string sMTCIds, string latitude, string longitude, int i4GeoType, int i4GeoAccuracy, string sStatusCode) {
            this.InsertScanMessageFromDeviceWithGeoTypeNewAsync(deviceToken, message, sMTCIds, latitude, longitude, i4GeoType, i4GeoAccuracy, sStatusCode, null);
        }
        
        public void InsertScanMessageFromDeviceWithGeoTypeNewAsync(string deviceToken, string message, string sMTCIds, string latitude, string longitude, int i4GeoType, int i4GeoAccuracy, string sStatusCode, object userState) {
            if ((this.InsertScanMessageFromDeviceWithGeoTypeNewOperationCompleted == null)) {
                this.InsertScanMessageFromDeviceWithGeoTypeNewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertScanMessageFromDeviceWithGeoTypeNewOperationCompleted);
            }
            this.InvokeAsync("InsertScanMessageFromDeviceWithGeoTypeNew", new object[] {
                        deviceToken,
                        message,
                        sMTCIds,
                        latitude,
                        longitude,
                        i4GeoType,
                        i4GeoAccuracy,
                        sStatusCode}, this.InsertScanMessageFromDeviceWithGeoTypeNewOperationCompleted, userState);
        }
        
        private void OnInsertScanMessageFromDeviceWithGeoTypeNewOperationCompleted(object arg) {
            if ((this.InsertScanMessageFromDeviceWithGeoTypeNewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertScanMessageFromDeviceWithGeoTypeNewCompleted(this, new InsertScanMessageFromDeviceWithGeoTypeNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/InsertScanMessageFromDeviceAutomotive", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string InsertScanMessageFromDeviceAutomotive(string deviceToken, string message, string sMTCIds, string latitude, string longitude, int i4GeoType, int i4GeoAccuracy, string sStatusCode) {
            object[] results = this.Invoke("InsertScanMessageFromDeviceAutomotive", new object[] {
                        deviceToken,
                        message,
                        sMTCIds,
                        latitude,
                        longitude,
                        i4GeoType,
                        i4GeoAccuracy,
                        sStatusCode});
            return ((string)(results[0]));
        }
        
        public void InsertScanMessageFromDeviceAutomotiveAsync(string deviceToken, string message, string sMTCIds, string latitude, string longitude, int i4GeoType, int i4GeoAccuracy, string sStatusCode) {
            this.InsertScanMessageFromDeviceAutomotiveAsync(deviceToken, message, sMTCIds, latitude, longitude, i4GeoType, i4GeoAccuracy, sStatusCode, null);
        }
        
        public void InsertScanMessageFromDeviceAutomotiveAsync(string deviceToken, string message, string sMTCIds, string latitude, string longitude, int i4GeoType, int i4GeoAccuracy, string sStatusCode, object userState) {
            if ((this.InsertScanMessageFromDeviceAutomotiveOperationCompleted == null)) {
                this.InsertScanMessageFromDeviceAutomotiveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertScanMessageFromDeviceAutomotiveOperationCompleted);
            }
            this.InvokeAsync("InsertScanMessageFromDeviceAutomotive", new object[] {
                        deviceToken,
                        message,
                        sMTCIds,
                        latitude,
                        longitude,
                        i4GeoType,
                        i4GeoAccuracy,
                        sStatusCode}, this.InsertScanMessageFromDeviceAutomotiveOperationCompleted, userState);
        }
        
        private void OnInsertScanMessageFromDeviceAutomotiveOperationCompleted(object arg) {
            if ((this.InsertScanMessageFromDeviceAutomotiveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertScanMessageFromDeviceAutomotiveCompleted(this, new InsertScanMessageFromDeviceAutomotiveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/GetDriverDataNew", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDriverDataNew(string deviceToken) {
            object[] results = this.Invoke("GetDriverDataNew", new object[] {
                        deviceToken});
            return ((string)(results[0]));
        }
        
        public void GetDriverDataNewAsync(string deviceToken) {
            this.GetDriverDataNewAsync(deviceToken, null);
        }
        
        public void GetDriverDataNewAsync(string deviceToken, object userState) {
            if ((this.GetDriverDataNewOperationCompleted == null)) {
                this.GetDriverDataNewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDriverDataNewOperationCompleted);
            }
            this.InvokeAsync("GetDriverDataNew", new object[] {
                        deviceToken}, this.GetDriverDataNewOperationCompleted, userState);
        }
        
        private void OnGetDriverDataNewOperationCompleted(object arg) {
            if ((this.GetDriverDataNewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDriverDataNewCompleted(this, new GetDriverDataNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/UpdateDeviceNumber", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateDeviceNumber(string deviceToken, string deviceNumber) {
            object[] results = this.Invoke("UpdateDeviceNumber", new object[] {
                        deviceToken,
                        deviceNumber});
            return ((string)(results[0]));
        }
        
        public void UpdateDeviceNumberAsync(string deviceToken, string deviceNumber) {
            this.UpdateDeviceNumberAsync(deviceToken, deviceNumber, null);
        }
        
        public void UpdateDeviceNumberAsync(string deviceToken, string deviceNumber, object userState) {
            if ((this.UpdateDeviceNumberOperationCompleted == null)) {
                this.UpdateDeviceNumberOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDeviceNumberOperationCompleted);
            }
            this.InvokeAsync("UpdateDeviceNumber", new object[] {
                        deviceToken,
                        deviceNumber}, this.UpdateDeviceNumberOperationCompleted, userState);
        }
        
        private void OnUpdateDeviceNumberOperationCompleted(object arg) {
            if ((this.UpdateDeviceNumberCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateDeviceNumberCompleted(this, new UpdateDeviceNumberCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/RegisterDevice", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RegisterDevice(string iBarcode, string deviceToken, string deviceNumber) {
            object[] results = this.Invoke("RegisterDevice", new object[] {
                        iBarcode,
                        deviceToken,
                        deviceNumber});
            return ((string)(results[0]));
        }
        
        public void RegisterDeviceAsync(string iBarcode, string deviceToken, string deviceNumber) {
            this.RegisterDeviceAsync(iBarcode, deviceToken, deviceNumber, null);
        }
        
        public void RegisterDeviceAsync(string iBarcode, string deviceToken, string deviceNumber, object userState) {
            if ((this.RegisterDeviceOperationCompleted == null)) {
                this.RegisterDeviceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterDeviceOperationCompleted);
            }
            this.InvokeAsync("RegisterDevice", new object[] {
                        iBarcode,
                        deviceToken,
                        deviceNumber}, this.RegisterDeviceOperationCompleted, userState);
        }
        
        private void OnRegisterDeviceOperationCompleted(object arg) {
            if ((this.RegisterDeviceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterDeviceCompleted(this, new RegisterDeviceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/GetDriverWithOU", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDriverWithOU(string deviceToken, string sDeviceInfoDoc) {
            object[] results = this.Invoke("GetDriverWithOU", new object[] {
                        deviceToken,
                        sDeviceInfoDoc});
            return ((string)(results[0]));
        }
        
        public void GetDriverWithOUAsync(string deviceToken, string sDeviceInfoDoc) {
            this.GetDriverWithOUAsync(deviceToken, sDeviceInfoDoc, null);
        }
        
        public void GetDriverWithOUAsync(string deviceToken, string sDeviceInfoDoc, object userState) {
            if ((this.GetDriverWithOUOperationCompleted == null)) {
                this.GetDriverWithOUOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDriverWithOUOperationCompleted);
            }
            this.InvokeAsync("GetDriverWithOU", new object[] {
                        deviceToken,
                        sDeviceInfoDoc}, this.GetDriverWithOUOperationCompleted, userState);
        }
        
        private void OnGetDriverWithOUOperationCompleted(object arg) {
            if ((this.GetDriverWithOUCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDriverWithOUCompleted(this, new GetDriverWithOUCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/IsDriverAuhorized", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string IsDriverAuhorized(string deviceToken) {
            object[] results = this.Invoke("IsDriverAuhorized", new object[] {
                        deviceToken});
            return ((string)(results[0]));
        }
        
        public void IsDriverAuhorizedAsync(string deviceToken) {
            this.IsDriverAuhorizedAsync(deviceToken, null);
        }
        
        public void IsDriverAuhorizedAsync(string deviceToken, object userState) {
            if ((this.IsDriverAuhorizedOperationCompleted == null)) {
                this.IsDriverAuhorizedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsDriverAuhorizedOperationCompleted);
            }
            this.InvokeAsync("IsDriverAuhorized", new object[] {
                        deviceToken}, this.IsDriverAuhorizedOperationCompleted, userState);
        }
        
        private void OnIsDriverAuhorizedOperationCompleted(object arg) {
            if ((this.IsDriverAuhorizedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsDriverAuhorizedCompleted(this, new IsDriverAuhorizedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/UpdateMessagesForDriver", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateMessagesForDriver(string deviceToken, string messageIds) {
            object[] results = this.Invoke("UpdateMessagesForDriver", new object[] {
                        deviceToken,
                        messageIds});
            return ((string)(results[0]));
        }
        
        public void UpdateMessagesForDriverAsync(string deviceToken, string messageIds) {
            this.UpdateMessagesForDriverAsync(deviceToken, messageIds, null);
        }
        
        public void UpdateMessagesForDriverAsync(string deviceToken, string messageIds, object userState) {
            if ((this.UpdateMessagesForDriverOperationCompleted == null)) {
                this.UpdateMessagesForDriverOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateMessagesForDriverOperationCompleted);
            }
            this.InvokeAsync("UpdateMessagesForDriver", new object[] {
                        deviceToken,
                        messageIds}, this.UpdateMessagesForDriverOperationCompleted, userState);
        }
        
        private void OnUpdateMessagesForDriverOperationCompleted(object arg) {
            if ((this.UpdateMessagesForDriverCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateMessagesForDriverCompleted(this, new UpdateMessagesForDriverCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/SetAlriraStatus", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SetAlriraStatus(string deviceToken, int TOrderOId, string latitude, string longitude, int i4GeoType, int i4GeoAccuracy, string sStatusCode, string RealizationDate) {
            object[] results = this.Invoke("SetAlriraStatus", new object[] {
                        deviceToken,
                        TOrderOId,
                        latitude,
                        longitude,
                        i4GeoType,
                        i4GeoAccuracy,
                        sStatusCode,
                        RealizationDate});
            return ((string)(results[0]));
        }
        
        public void SetAlriraStatusAsync(string deviceToken, int TOrderOId, string latitude, string longitude, int i4GeoType, int i4GeoAccuracy, string sStatusCode, string RealizationDate) {
            this.SetAlriraStatusAsync(deviceToken, TOrderOId, latitude, longitude, i4GeoType, i4GeoAccuracy, sStatusCode, RealizationDate, null);
        }
        
        public void SetAlriraStatusAsync(string deviceToken, int TOrderOId, string latitude, string longitude, int i4GeoType, int i4GeoAccuracy, string sStatusCode, string RealizationDate, object userState) {
            if ((this.SetAlriraStatusOperationCompleted == null)) {
                this.SetAlriraStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetAlriraStatusOperationCompleted);
            }
            this.InvokeAsync("SetAlriraStatus", new object[] {
                        deviceToken,
                        TOrderOId,
                        latitude,
                        longitude,
                        i4GeoType,
                        i4GeoAccuracy,
                        sStatusCode,
                        RealizationDate}, this.SetAlriraStatusOperationCompleted, userState);
        }
        
        private void OnSetAlriraStatusOperationCompleted(object arg) {
            if ((this.SetAlriraStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetAlriraStatusCompleted(this, new SetAlriraStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/GetManuellOrderForDriver", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetManuellOrderForDriver(string deviceToken, string searchNumber) {
            object[] results = this.Invoke("GetManuellOrderForDriver", new object[] {
                        deviceToken,
                        searchNumber});
            return ((string)(results[0]));
        }
        
        public void GetManuellOrderForDriverAsync(string deviceToken, string searchNumber) {
            this.GetManuellOrderForDriverAsync(deviceToken, searchNumber, null);
        }
        
        public void GetManuellOrderForDriverAsync(string deviceToken, string searchNumber, object userState) {
            if ((this.GetManuellOrderForDriverOperationCompleted == null)) {
                this.GetManuellOrderForDriverOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetManuellOrderForDriverOperationCompleted);
            }
            this.InvokeAsync("GetManuellOrderForDriver", new object[] {
                        deviceToken,
                        searchNumber}, this.GetManuellOrderForDriverOperationCompleted, userState);
        }
        
        private void OnGetManuellOrderForDriverOperationCompleted(object arg) {
            if ((this.GetManuellOrderForDriverCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetManuellOrderForDriverCompleted(this, new GetManuellOrderForDriverCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/GetSignersForOU", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetSignersForOU(string deviceToken) {
            object[] results = this.Invoke("GetSignersForOU", new object[] {
                        deviceToken});
            return ((string)(results[0]));
        }
        
        public void GetSignersForOUAsync(string deviceToken) {
            this.GetSignersForOUAsync(deviceToken, null);
        }
        
        public void GetSignersForOUAsync(string deviceToken, object userState) {
            if ((this.GetSignersForOUOperationCompleted == null)) {
                this.GetSignersForOUOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSignersForOUOperationCompleted);
            }
            this.InvokeAsync("GetSignersForOU", new object[] {
                        deviceToken}, this.GetSignersForOUOperationCompleted, userState);
        }
        
        private void OnGetSignersForOUOperationCompleted(object arg) {
            if ((this.GetSignersForOUCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSignersForOUCompleted(this, new GetSignersForOUCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/GetDriverAppVersion", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDriverAppVersion(string deviceToken) {
            object[] results = this.Invoke("GetDriverAppVersion", new object[] {
                        deviceToken});
            return ((string)(results[0]));
        }
        
        public void GetDriverAppVersionAsync(string deviceToken) {
            this.GetDriverAppVersionAsync(deviceToken, null);
        }
        
        public void GetDriverAppVersionAsync(string deviceToken, object userState) {
            if ((this.GetDriverAppVersionOperationCompleted == null)) {
                this.GetDriverAppVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDriverAppVersionOperationCompleted);
            }
            this.InvokeAsync("GetDriverAppVersion", new object[] {
                        deviceToken}, this.GetDriverAppVersionOperationCompleted, userState);
        }
        
        private void OnGetDriverAppVersionOperationCompleted(object arg) {
            if ((this.GetDriverAppVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDriverAppVersionCompleted(this, new GetDriverAppVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/GetMTCAPKUpdate", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetMTCAPKUpdate(string deviceToken) {
            object[] results = this.Invoke("GetMTCAPKUpdate", new object[] {
                        deviceToken});
            return ((byte[])(results[0]));
        }
        
        public void GetMTCAPKUpdateAsync(string deviceToken) {
            this.GetMTCAPKUpdateAsync(deviceToken, null);
        }
        
        public void GetMTCAPKUpdateAsync(string deviceToken, object userState) {
            if ((this.GetMTCAPKUpdateOperationCompleted == null)) {
                this.GetMTCAPKUpdateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMTCAPKUpdateOperationCompleted);
            }
            this.InvokeAsync("GetMTCAPKUpdate", new object[] {
                        deviceToken}, this.GetMTCAPKUpdateOperationCompleted, userState);
        }
        
        private void OnGetMTCAPKUpdateOperationCompleted(object arg) {
            if ((this.GetMTCAPKUpdateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMTCAPKUpdateCompleted(this, new GetMTCAPKUpdateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/InsertStatusFromDeviceNew", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string InsertStatusFromDeviceNew(string deviceToken, string message, int shipmentId, double latitude, double longitude, string sStatusCode, int extraValue) {
            object[] results = this.Invoke("InsertStatusFromDeviceNew", new object[] {
                        deviceToken,
                        message,
                        shipmentId,
                        latitude,
                        longitude,
                        sStatusCode,
                        extraValue});
            return ((string)(results[0]));
        }
        
        public void InsertStatusFromDeviceNewAsync(string deviceToken, string message, int shipmentId, double latitude, double longitude, string sStatusCode, int extraValue) {
            this.InsertStatusFromDeviceNewAsync(deviceToken, message, shipmentId, latitude, longitude, sStatusCode, extraValue, null);
        }
        
        public void InsertStatusFromDeviceNewAsync(string deviceToken, string message, int shipmentId, double latitude, double longitude, string sStatusCode, int extraValue, object userState) {
            if ((this.InsertStatusFromDeviceNewOperationCompleted == null)) {
                this.InsertStatusFromDeviceNewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertStatusFromDeviceNewOperationCompleted);
            }
            this.InvokeAsync("InsertStatusFromDeviceNew", new object[] {
                        deviceToken,
                        message,
                        shipmentId,
                        latitude,
                        longitude,
                        sStatusCode,
                        extraValue}, this.InsertStatusFromDeviceNewOperationCompleted, userState);
        }
        
        private void OnInsertStatusFromDeviceNewOperationCompleted(object arg) {
            if ((this.InsertStatusFromDeviceNewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertStatusFromDeviceNewCompleted(this, new InsertStatusFromDeviceNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/InsertScanMessageFromDeviceNew", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string InsertScanMessageFromDeviceNew(string deviceToken, string message, string sMTCIds, double latitude, double longitude, string sStatusCode) {
            object[] results = this.Invoke("InsertScanMessageFromDeviceNew", new object[] {
                        deviceToken,
                        message,
                        sMTCIds,
                        latitude,
                        longitude,
                        sStatusCode});
            return ((string)(results[0]));
        }
        
        public void InsertScanMessageFromDeviceNewAsync(string deviceToken, string message, string sMTCIds, double latitude, double longitude, string sStatusCode) {
            this.InsertScanMessageFromDeviceNewAsync(deviceToken, message, sMTCIds, latitude, longitude, sStatusCode, null);
        }
        
        public void InsertScanMessageFromDeviceNewAsync(string deviceToken, string message, string sMTCIds, double latitude, double longitude, string sStatusCode, object userState) {
            if ((this.InsertScanMessageFromDeviceNewOperationCompleted == null)) {
                this.InsertScanMessageFromDeviceNewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertScanMessageFromDeviceNewOperationCompleted);
            }
            this.InvokeAsync("InsertScanMessageFromDeviceNew", new object[] {
                        deviceToken,
                        message,
                        sMTCIds,
                        latitude,
                        longitude,
                        sStatusCode}, this.InsertScanMessageFromDeviceNewOperationCompleted, userState);
        }
        
        private void OnInsertScanMessageFromDeviceNewOperationCompleted(object arg) {
            if ((this.InsertScanMessageFromDeviceNewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertScanMessageFromDeviceNewCompleted(this, new InsertScanMessageFromDeviceNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/InsertStatusFromDevice", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string InsertStatusFromDevice(string deviceToken, string message, int shipmentId, double latitude, double longitude, int statusCode, int extraValue) {
            object[] results = this.Invoke("InsertStatusFromDevice", new object[] {
                        deviceToken,
                        message,
                        shipmentId,
                        latitude,
                        longitude,
                        statusCode,
                        extraValue});
            return ((string)(results[0]));
        }
        
        public void InsertStatusFromDeviceAsync(string deviceToken, string message, int shipmentId, double latitude, double longitude, int statusCode, int extraValue) {
            this.InsertStatusFromDeviceAsync(deviceToken, message, shipmentId, latitude, longitude, statusCode, extraValue, null);
        }
        
        public void InsertStatusFromDeviceAsync(string deviceToken, string message, int shipmentId, double latitude, double longitude, int statusCode, int extraValue, object userState) {
            if ((this.InsertStatusFromDeviceOperationCompleted == null)) {
                this.InsertStatusFromDeviceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertStatusFromDeviceOperationCompleted);
            }
            this.InvokeAsync("InsertStatusFromDevice", new object[] {
                        deviceToken,
                        message,
                        shipmentId,
                        latitude,
                        longitude,
                        statusCode,
                        extraValue}, this.InsertStatusFromDeviceOperationCompleted, userState);
        }
        
        private void OnInsertStatusFromDeviceOperationCompleted(object arg) {
            if ((this.InsertStatusFromDeviceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertStatusFromDeviceCompleted(this, new InsertStatusFromDeviceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/IsMTCUpdateAvailable", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string IsMTCUpdateAvailable(string versionNumber) {
            object[] results = this.Invoke("IsMTCUpdateAvailable", new object[] {
                        versionNumber});
            return ((string)(results[0]));
        }
        
        public void IsMTCUpdateAvailableAsync(string versionNumber) {
            this.IsMTCUpdateAvailableAsync(versionNumber, null);
        }
        
        public void IsMTCUpdateAvailableAsync(string versionNumber, object userState) {
            if ((this.IsMTCUpdateAvailableOperationCompleted == null)) {
                this.IsMTCUpdateAvailableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsMTCUpdateAvailableOperationCompleted);
            }
            this.InvokeAsync("IsMTCUpdateAvailable", new object[] {
                        versionNumber}, this.IsMTCUpdateAvailableOperationCompleted, userState);
        }
        
        private void OnIsMTCUpdateAvailableOperationCompleted(object arg) {
            if ((this.IsMTCUpdateAvailableCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsMTCUpdateAvailableCompleted(this, new IsMTCUpdateAvailableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/InsertStatusFromDeviceWithGeoType", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string InsertStatusFromDeviceWithGeoType(string deviceToken, string message, int shipmentId, double latitude, double longitude, int i4GeoType, int i4GeoAccuracy, int statusCode, int extraValue) {
            object[] results = this.Invoke("InsertStatusFromDeviceWithGeoType", new object[] {
                        deviceToken,
                        message,
                        shipmentId,
                        latitude,
                        longitude,
                        i4GeoType,
                        i4GeoAccuracy,
                        statusCode,
                        extraValue});
            return ((string)(results[0]));
        }
        
        public void InsertStatusFromDeviceWithGeoTypeAsync(string deviceToken, string message, int shipmentId, double latitude, double longitude, int i4GeoType, int i4GeoAccuracy, int statusCode, int extraValue) {
            this.InsertStatusFromDeviceWithGeoTypeAsync(deviceToken, message, shipmentId, latitude, longitude, i4GeoType, i4GeoAccuracy, statusCode, extraValue, null);
        }
        
        public void InsertStatusFromDeviceWithGeoTypeAsync(string deviceToken, string message, int shipmentId, double latitude, double longitude, int i4GeoType, int i4GeoAccuracy, int statusCode, int extraValue, object userState) {
            if ((this.InsertStatusFromDeviceWithGeoTypeOperationCompleted == null)) {
                this.InsertStatusFromDeviceWithGeoTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertStatusFromDeviceWithGeoTypeOperationCompleted);
            }
            this.InvokeAsync("InsertStatusFromDeviceWithGeoType", new object[] {
                        deviceToken,
                        message,
                        shipmentId,
                        latitude,
                        longitude,
                        i4GeoType,
                        i4GeoAccuracy,
                        statusCode,
                        extraValue}, this.InsertStatusFromDeviceWithGeoTypeOperationCompleted, userState);
        }
        
        private void OnInsertStatusFromDeviceWithGeoTypeOperationCompleted(object arg) {
            if ((this.InsertStatusFromDeviceWithGeoTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertStatusFromDeviceWithGeoTypeCompleted(this, new InsertStatusFromDeviceWithGeoTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/AddGeoTrackingCoordinatesWithType", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddGeoTrackingCoordinatesWithType(string deviceToken, double latitude, double longitude, int addToObject, int i4GeoType, int i4GeoAccuracy) {
            object[] results = this.Invoke("AddGeoTrackingCoordinatesWithType", new object[] {
                        deviceToken,
                        latitude,
                        longitude,
                        addToObject,
                        i4GeoType,
                        i4GeoAccuracy});
            return ((string)(results[0]));
        }
        
        public void AddGeoTrackingCoordinatesWithTypeAsync(string deviceToken, double latitude, double longitude, int addToObject, int i4GeoType, int i4GeoAccuracy) {
            this.AddGeoTrackingCoordinatesWithTypeAsync(deviceToken, latitude, longitude, addToObject, i4GeoType, i4GeoAccuracy, null);
        }
        
        public void AddGeoTrackingCoordinatesWithTypeAsync(string deviceToken, double latitude, double longitude, int addToObject, int i4GeoType, int i4GeoAccuracy, object userState) {
            if ((this.AddGeoTrackingCoordinatesWithTypeOperationCompleted == null)) {
                this.AddGeoTrackingCoordinatesWithTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddGeoTrackingCoordinatesWithTypeOperationCompleted);
            }
            this.InvokeAsync("AddGeoTrackingCoordinatesWithType", new object[] {
                        deviceToken,
                        latitude,
                        longitude,
                        addToObject,
                        i4GeoType,
                        i4GeoAccuracy}, this.AddGeoTrackingCoordinatesWithTypeOperationCompleted, userState);
        }
        
        private void OnAddGeoTrackingCoordinatesWithTypeOperationCompleted(object arg) {
            if ((this.AddGeoTrackingCoordinatesWithTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddGeoTrackingCoordinatesWithTypeCompleted(this, new AddGeoTrackingCoordinatesWithTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/AddGeoTrackingCoordinates", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddGeoTrackingCoordinates(string deviceToken, double latitude, double longitude, int addToObject) {
            object[] results = this.Invoke("AddGeoTrackingCoordinates", new object[] {
                        deviceToken,
                        latitude,
                        longitude,
                        addToObject});
            return ((string)(results[0]));
        }
        
        public void AddGeoTrackingCoordinatesAsync(string deviceToken, double latitude, double longitude, int addToObject) {
            this.AddGeoTrackingCoordinatesAsync(deviceToken, latitude, longitude, addToObject, null);
        }
        
        public void AddGeoTrackingCoordinatesAsync(string deviceToken, double latitude, double longitude, int addToObject, object userState) {
            if ((this.AddGeoTrackingCoordinatesOperationCompleted == null)) {
                this.AddGeoTrackingCoordinatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddGeoTrackingCoordinatesOperationCompleted);
            }
            this.InvokeAsync("AddGeoTrackingCoordinates", new object[] {
                        deviceToken,
                        latitude,
                        longitude,
                        addToObject}, this.AddGeoTrackingCoordinatesOperationCompleted, userState);
        }
        
        private void OnAddGeoTrackingCoordinatesOperationCompleted(object arg) {
            if ((this.AddGeoTrackingCoordinatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddGeoTrackingCoordinatesCompleted(this, new AddGeoTrackingCoordinatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/GetDriver", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDriver(string deviceToken, string releaseNumber) {
            object[] results = this.Invoke("GetDriver", new object[] {
                        deviceToken,
                        releaseNumber});
            return ((string)(results[0]));
        }
        
        public void GetDriverAsync(string deviceToken, string releaseNumber) {
            this.GetDriverAsync(deviceToken, releaseNumber, null);
        }
        
        public void GetDriverAsync(string deviceToken, string releaseNumber, object userState) {
            if ((this.GetDriverOperationCompleted == null)) {
                this.GetDriverOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDriverOperationCompleted);
            }
            this.InvokeAsync("GetDriver", new object[] {
                        deviceToken,
                        releaseNumber}, this.GetDriverOperationCompleted, userState);
        }
        
        private void OnGetDriverOperationCompleted(object arg) {
            if ((this.GetDriverCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDriverCompleted(this, new GetDriverCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/GetDriverData", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDriverData(string deviceToken, string releaseNumber) {
            object[] results = this.Invoke("GetDriverData", new object[] {
                        deviceToken,
                        releaseNumber});
            return ((string)(results[0]));
        }
        
        public void GetDriverDataAsync(string deviceToken, string releaseNumber) {
            this.GetDriverDataAsync(deviceToken, releaseNumber, null);
        }
        
        public void GetDriverDataAsync(string deviceToken, string releaseNumber, object userState) {
            if ((this.GetDriverDataOperationCompleted == null)) {
                this.GetDriverDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDriverDataOperationCompleted);
            }
            this.InvokeAsync("GetDriverData", new object[] {
                        deviceToken,
                        releaseNumber}, this.GetDriverDataOperationCompleted, userState);
        }
        
        private void OnGetDriverDataOperationCompleted(object arg) {
            if ((this.GetDriverDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDriverDataCompleted(this, new GetDriverDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/InsertScanMessageFromDeviceWithGeoType", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string InsertScanMessageFromDeviceWithGeoType(string deviceToken, string message, string sMTCIds, double latitude, double longitude, int i4GeoType, int i4GeoAccuracy, int statusCode) {
            object[] results = this.Invoke("InsertScanMessageFromDeviceWithGeoType", new object[] {
                        deviceToken,
                        message,
                        sMTCIds,
                        latitude,
                        longitude,
                        i4GeoType,
                        i4GeoAccuracy,
                        statusCode});
            return ((string)(results[0]));
        }
        
        public void InsertScanMessageFromDeviceWithGeoTypeAsync(string deviceToken, string message, string sMTCIds, double latitude, double longitude, int i4GeoType, int i4GeoAccuracy, int statusCode) {
            this.InsertScanMessageFromDeviceWithGeoTypeAsync(deviceToken, message, sMTCIds, latitude, longitude, i4GeoType, i4GeoAccuracy, statusCode, null);
        }
        
        public void InsertScanMessageFromDeviceWithGeoTypeAsync(string deviceToken, string message, string sMTCIds, double latitude, double longitude, int i4GeoType, int i4GeoAccuracy, int statusCode, object userState) {
            if ((this.InsertScanMessageFromDeviceWithGeoTypeOperationCompleted == null)) {
                this.InsertScanMessageFromDeviceWithGeoTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertScanMessageFromDeviceWithGeoTypeOperationCompleted);
            }
            this.InvokeAsync("InsertScanMessageFromDeviceWithGeoType", new object[] {
                        deviceToken,
                        message,
                        sMTCIds,
                        latitude,
                        longitude,
                        i4GeoType,
                        i4GeoAccuracy,
                        statusCode}, this.InsertScanMessageFromDeviceWithGeoTypeOperationCompleted, userState);
        }
        
        private void OnInsertScanMessageFromDeviceWithGeoTypeOperationCompleted(object arg) {
            if ((this.InsertScanMessageFromDeviceWithGeoTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertScanMessageFromDeviceWithGeoTypeCompleted(this, new InsertScanMessageFromDeviceWithGeoTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/InsertScanMessageFromDevice", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string InsertScanMessageFromDevice(string deviceToken, string message, string sMTCIds, double latitude, double longitude, int statusCode) {
            object[] results = this.Invoke("InsertScanMessageFromDevice", new object[] {
                        deviceToken,
                        message,
                        sMTCIds,
                        latitude,
                        longitude,
                        statusCode});
            return ((string)(results[0]));
        }
        
        public void InsertScanMessageFromDeviceAsync(string deviceToken, string message, string sMTCIds, double latitude, double longitude, int statusCode) {
            this.InsertScanMessageFromDeviceAsync(deviceToken, message, sMTCIds, latitude, longitude, statusCode, null);
        }
        
        public void InsertScanMessageFromDeviceAsync(string deviceToken, string message, string sMTCIds, double latitude, double longitude, int statusCode, object userState) {
            if ((this.InsertScanMessageFromDeviceOperationCompleted == null)) {
                this.InsertScanMessageFromDeviceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertScanMessageFromDeviceOperationCompleted);
            }
            this.InvokeAsync("InsertScanMessageFromDevice", new object[] {
                        deviceToken,
                        message,
                        sMTCIds,
                        latitude,
                        longitude,
                        statusCode}, this.InsertScanMessageFromDeviceOperationCompleted, userState);
        }
        
        private void OnInsertScanMessageFromDeviceOperationCompleted(object arg) {
            if ((this.InsertScanMessageFromDeviceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertScanMessageFromDeviceCompleted(this, new InsertScanMessageFromDeviceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/CheckDbConnection", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CheckDbConnection() {
            object[] results = this.Invoke("CheckDbConnection", new object[0]);
            return ((string)(results[0]));
        }
        
        public void CheckDbConnectionAsync() {
            this.CheckDbConnectionAsync(null);
        }
        
        public void CheckDbConnectionAsync(object userState) {
            if ((this.CheckDbConnectionOperationCompleted == null)) {
                this.CheckDbConnectionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckDbConnectionOperationCompleted);
            }
            this.InvokeAsync("CheckDbConnection", new object[0], this.CheckDbConnectionOperationCompleted, userState);
        }
        
        private void OnCheckDbConnectionOperationCompleted(object arg) {
            if ((this.CheckDbConnectionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckDbConnectionCompleted(this, new CheckDbConnectionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/IsOUAuthForAppDownload", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string IsOUAuthForAppDownload(string ouToken) {
            object[] results = this.Invoke("IsOUAuthForAppDownload", new object[] {
                        ouToken});
            return ((string)(results[0]));
        }
        
        public void IsOUAuthForAppDownloadAsync(string ouToken) {
            this.IsOUAuthForAppDownloadAsync(ouToken, null);
        }
        
        public void IsOUAuthForAppDownloadAsync(string ouToken, object userState) {
            if ((this.IsOUAuthForAppDownloadOperationCompleted == null)) {
                this.IsOUAuthForAppDownloadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsOUAuthForAppDownloadOperationCompleted);
            }
            this.InvokeAsync("IsOUAuthForAppDownload", new object[] {
                        ouToken}, this.IsOUAuthForAppDownloadOperationCompleted, userState);
        }
        
        private void OnIsOUAuthForAppDownloadOperationCompleted(object arg) {
            if ((this.IsOUAuthForAppDownloadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsOUAuthForAppDownloadCompleted(this, new IsOUAuthForAppDownloadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/GetOUAuthToken", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetOUAuthToken(int ouOId) {
            object[] results = this.Invoke("GetOUAuthToken", new object[] {
                        ouOId});
            return ((string)(results[0]));
        }
        
        public void GetOUAuthTokenAsync(int ouOId) {
            this.GetOUAuthTokenAsync(ouOId, null);
        }
        
        public void GetOUAuthTokenAsync(int ouOId, object userState) {
            if ((this.GetOUAuthTokenOperationCompleted == null)) {
                this.GetOUAuthTokenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOUAuthTokenOperationCompleted);
            }
            this.InvokeAsync("GetOUAuthToken", new object[] {
                        ouOId}, this.GetOUAuthTokenOperationCompleted, userState);
        }
        
        private void OnGetOUAuthTokenOperationCompleted(object arg) {
            if ((this.GetOUAuthTokenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOUAuthTokenCompleted(this, new GetOUAuthTokenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/GetCurrentLog", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetCurrentLog(string sUserName, string sPassword) {
            object[] results = this.Invoke("GetCurrentLog", new object[] {
                        sUserName,
                        sPassword});
            return ((string)(results[0]));
        }
        
        public void GetCurrentLogAsync(string sUserName, string sPassword) {
            this.GetCurrentLogAsync(sUserName, sPassword, null);
        }
        
        public void GetCurrentLogAsync(string sUserName, string sPassword, object userState) {
            if ((this.GetCurrentLogOperationCompleted == null)) {
                this.GetCurrentLogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCurrentLogOperationCompleted);
            }
            this.InvokeAsync("GetCurrentLog", new object[] {
                        sUserName,
                        sPassword}, this.GetCurrentLogOperationCompleted, userState);
        }
        
        private void OnGetCurrentLogOperationCompleted(object arg) {
            if ((this.GetCurrentLogCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCurrentLogCompleted(this, new GetCurrentLogCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/SetLogLevel", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SetLogLevel(string sUserName, string sPassword, uint uiLogLevel) {
            object[] results = this.Invoke("SetLogLevel", new object[] {
                        sUserName,
                        sPassword,
                        uiLogLevel});
            return ((string)(results[0]));
        }
        
        public void SetLogLevelAsync(string sUserName, string sPassword, uint uiLogLevel) {
            this.SetLogLevelAsync(sUserName, sPassword, uiLogLevel, null);
        }
        
        public void SetLogLevelAsync(string sUserName, string sPassword, uint uiLogLevel, object userState) {
            if ((this.SetLogLevelOperationCompleted == null)) {
                this.SetLogLevelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetLogLevelOperationCompleted);
            }
            this.InvokeAsync("SetLogLevel", new object[] {
                        sUserName,
                        sPassword,
                        uiLogLevel}, this.SetLogLevelOperationCompleted, userState);
        }
        
        private void OnSetLogLevelOperationCompleted(object arg) {
            if ((this.SetLogLevelCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetLogLevelCompleted(this, new SetLogLevelCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Fennenix.com/MobileTrackCentral/GetServiceVersion", RequestNamespace="http://Fennenix.com/MobileTrackCentral", ResponseNamespace="http://Fennenix.com/MobileTrackCentral", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetServiceVersion() {
            object[] results = this.Invoke("GetServiceVersion", new object[0]);
            return ((string)(results[0]));
        }
        
        public void GetServiceVersionAsync() {
            this.GetServiceVersionAsync(null);
        }
        
        public void GetServiceVersionAsync(object userState) {
            if ((this.GetServiceVersionOperationCompleted == null)) {
                this.GetServiceVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServiceVersionOperationCompleted);
            }
            this.InvokeAsync("GetServiceVersion", new object[0], this.GetServiceVersionOperationCompleted, userState);
        }
        
        private void OnGetServiceVersionOperationCompleted(object arg) {
            if ((this.GetServiceVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetServiceVersionCompleted(this, new GetServiceVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void GetRollXMLForTruckLoadingMTCCompletedEventHandler(object sender, GetRollXMLForTruckLoadingMTCCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetRollXMLForTruckLoadingMTCCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetRollXMLForTruckLoadingMTCCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void UpdateOrdersForDriverTemporaryCompletedEventHandler(object sender, UpdateOrdersForDriverTemporaryCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UpdateOrdersForDriverTemporaryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateOrdersForDriverTemporaryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void SendDivisXMLMTCCompletedEventHandler(object sender, SendDivisXMLMTCCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SendDivisXMLMTCCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SendDivisXMLMTCCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void SendScanXMLMTCCompletedEventHandler(object sender, SendScanXMLMTCCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SendScanXMLMTCCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SendScanXMLMTCCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void GetTransportOrderForDriverCompletedEventHandler(object sender, GetTransportOrderForDriverCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetTransportOrderForDriverCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetTransportOrderForDriverCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void GetMasterdataLASICompletedEventHandler(object sender, GetMasterdataLASICompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetMasterdataLASICompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetMasterdataLASICompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void AddGeoTrackingCoordinatesWithTypeAndCreationdateCompletedEventHandler(object sender, AddGeoTrackingCoordinatesWithTypeAndCreationdateCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AddGeoTrackingCoordinatesWithTypeAndCreationdateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AddGeoTrackingCoordinatesWithTypeAndCreationdateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void SendLogfileToMTCCompletedEventHandler(object sender, SendLogfileToMTCCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SendLogfileToMTCCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SendLogfileToMTCCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void GetMobileTrackSettingsCompletedEventHandler(object sender, GetMobileTrackSettingsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetMobileTrackSettingsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetMobileTrackSettingsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void GetStoragemeansCompletedEventHandler(object sender, GetStoragemeansCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetStoragemeansCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetStoragemeansCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void GetHandlingInstructionImagesCompletedEventHandler(object sender, GetHandlingInstructionImagesCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetHandlingInstructionImagesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetHandlingInstructionImagesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void GetHandlingInstructionsCompletedEventHandler(object sender, GetHandlingInstructionsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetHandlingInstructionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetHandlingInstructionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void IsUpdateAvailableCompletedEventHandler(object sender, IsUpdateAvailableCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class IsUpdateAvailableCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal IsUpdateAvailableCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void GetOrdersForDriverCompletedEventHandler(object sender, GetOrdersForDriverCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetOrdersForDriverCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetOrdersForDriverCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void GetMessageFromMTCCompletedEventHandler(object sender, GetMessageFromMTCCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetMessageFromMTCCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetMessageFromMTCCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void InsertBackupToMTCCompletedEventHandler(object sender, InsertBackupToMTCCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsertBackupToMTCCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsertBackupToMTCCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void StopPushForDriverCompletedEventHandler(object sender, StopPushForDriverCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class StopPushForDriverCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal StopPushForDriverCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void UpdateOrdersForDriverCompletedEventHandler(object sender, UpdateOrdersForDriverCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UpdateOrdersForDriverCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateOrdersForDriverCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void AddBMSInformationsCompletedEventHandler(object sender, AddBMSInformationsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AddBMSInformationsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AddBMSInformationsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void InsertImageToMTCCompletedEventHandler(object sender, InsertImageToMTCCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsertImageToMTCCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsertImageToMTCCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void InsertShipmentImageToMTCCompletedEventHandler(object sender, InsertShipmentImageToMTCCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsertShipmentImageToMTCCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsertShipmentImageToMTCCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void IsDriverAllowDynAssignCompletedEventHandler(object sender, IsDriverAllowDynAssignCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class IsDriverAllowDynAssignCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal IsDriverAllowDynAssignCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void SendUnloadingScanXMLMTCCompletedEventHandler(object sender, SendUnloadingScanXMLMTCCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SendUnloadingScanXMLMTCCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SendUnloadingScanXMLMTCCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void SendLoadingScanXMLMTCCompletedEventHandler(object sender, SendLoadingScanXMLMTCCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SendLoadingScanXMLMTCCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SendLoadingScanXMLMTCCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void InsertMessageFromDeviceCompletedEventHandler(object sender, InsertMessageFromDeviceCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsertMessageFromDeviceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsertMessageFromDeviceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void InsertStatusFromDeviceWithGeoTypeNewCompletedEventHandler(object sender, InsertStatusFromDeviceWithGeoTypeNewCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsertStatusFromDeviceWithGeoTypeNewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsertStatusFromDeviceWithGeoTypeNewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void InsertScanMessageFromDeviceWithGeoTypeNewCompletedEventHandler(object sender, InsertScanMessageFromDeviceWithGeoTypeNewCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsertScanMessageFromDeviceWithGeoTypeNewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsertScanMessageFromDeviceWithGeoTypeNewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void InsertScanMessageFromDeviceAutomotiveCompletedEventHandler(object sender, InsertScanMessageFromDeviceAutomotiveCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsertScanMessageFromDeviceAutomotiveCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsertScanMessageFromDeviceAutomotiveCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void GetDriverDataNewCompletedEventHandler(object sender, GetDriverDataNewCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetDriverDataNewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetDriverDataNewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void UpdateDeviceNumberCompletedEventHandler(object sender, UpdateDeviceNumberCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UpdateDeviceNumberCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateDeviceNumberCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void RegisterDeviceCompletedEventHandler(object sender, RegisterDeviceCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RegisterDeviceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal RegisterDeviceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void GetDriverWithOUCompletedEventHandler(object sender, GetDriverWithOUCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetDriverWithOUCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetDriverWithOUCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void IsDriverAuhorizedCompletedEventHandler(object sender, IsDriverAuhorizedCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class IsDriverAuhorizedCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal IsDriverAuhorizedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void UpdateMessagesForDriverCompletedEventHandler(object sender, UpdateMessagesForDriverCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UpdateMessagesForDriverCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateMessagesForDriverCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void SetAlriraStatusCompletedEventHandler(object sender, SetAlriraStatusCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SetAlriraStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SetAlriraStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void GetManuellOrderForDriverCompletedEventHandler(object sender, GetManuellOrderForDriverCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetManuellOrderForDriverCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetManuellOrderForDriverCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void GetSignersForOUCompletedEventHandler(object sender, GetSignersForOUCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetSignersForOUCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetSignersForOUCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void GetDriverAppVersionCompletedEventHandler(object sender, GetDriverAppVersionCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetDriverAppVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetDriverAppVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void GetMTCAPKUpdateCompletedEventHandler(object sender, GetMTCAPKUpdateCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetMTCAPKUpdateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetMTCAPKUpdateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public byte[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void InsertStatusFromDeviceNewCompletedEventHandler(object sender, InsertStatusFromDeviceNewCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsertStatusFromDeviceNewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsertStatusFromDeviceNewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void InsertScanMessageFromDeviceNewCompletedEventHandler(object sender, InsertScanMessageFromDeviceNewCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsertScanMessageFromDeviceNewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsertScanMessageFromDeviceNewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void InsertStatusFromDeviceCompletedEventHandler(object sender, InsertStatusFromDeviceCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsertStatusFromDeviceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsertStatusFromDeviceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void IsMTCUpdateAvailableCompletedEventHandler(object sender, IsMTCUpdateAvailableCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class IsMTCUpdateAvailableCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal IsMTCUpdateAvailableCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void InsertStatusFromDeviceWithGeoTypeCompletedEventHandler(object sender, InsertStatusFromDeviceWithGeoTypeCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsertStatusFromDeviceWithGeoTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsertStatusFromDeviceWithGeoTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void AddGeoTrackingCoordinatesWithTypeCompletedEventHandler(object sender, AddGeoTrackingCoordinatesWithTypeCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AddGeoTrackingCoordinatesWithTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AddGeoTrackingCoordinatesWithTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void AddGeoTrackingCoordinatesCompletedEventHandler(object sender, AddGeoTrackingCoordinatesCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AddGeoTrackingCoordinatesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AddGeoTrackingCoordinatesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void GetDriverCompletedEventHandler(object sender, GetDriverCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetDriverCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetDriverCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void GetDriverDataCompletedEventHandler(object sender, GetDriverDataCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetDriverDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetDriverDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void InsertScanMessageFromDeviceWithGeoTypeCompletedEventHandler(object sender, InsertScanMessageFromDeviceWithGeoTypeCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsertScanMessageFromDeviceWithGeoTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsertScanMessageFromDeviceWithGeoTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void InsertScanMessageFromDeviceCompletedEventHandler(object sender, InsertScanMessageFromDeviceCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsertScanMessageFromDeviceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsertScanMessageFromDeviceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void CheckDbConnectionCompletedEventHandler(object sender, CheckDbConnectionCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CheckDbConnectionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal CheckDbConnectionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void IsOUAuthForAppDownloadCompletedEventHandler(object sender, IsOUAuthForAppDownloadCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class IsOUAuthForAppDownloadCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal IsOUAuthForAppDownloadCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void GetOUAuthTokenCompletedEventHandler(object sender, GetOUAuthTokenCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetOUAuthTokenCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetOUAuthTokenCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void GetCurrentLogCompletedEventHandler(object sender, GetCurrentLogCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetCurrentLogCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetCurrentLogCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void SetLogLevelCompletedEventHandler(object sender, SetLogLevelCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SetLogLevelCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SetLogLevelCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void GetServiceVersionCompletedEventHandler(object sender, GetServiceVersionCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetServiceVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetServiceVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
