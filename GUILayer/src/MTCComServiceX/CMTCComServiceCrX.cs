namespace GUILayer.MTCComServiceX {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BasicHttpBinding_IMTCComServiceCrX", Namespace="http://tempuri.org/")]
    public partial class CMTCComServiceCrX : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback EnableDBPerformanceMeasureOperationCompleted;
        
        private System.Threading.SendOrPostCallback DisableDBPerformanceMeasureOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnablePerRequestLoggingOperationCompleted;
        
        private System.Threading.SendOrPostCallback DisablePerRequestLoggingOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReloadAllObjCtrlOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetStateTimerOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetLongRunRequestTimerOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetLongRunRequestCriteriaOperationCompleted;
        
        private System.Threading.SendOrPostCallback ShowMemoryOverviewOperationCompleted;
        
        private System.Threading.SendOrPostCallback ShowDetailMemoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback ShowAssemblyInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ShowInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ForceGCOperationCompleted;
        
        private System.Threading.SendOrPostCallback ShowThreadsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetLogLevelOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLogLevelOperationCompleted;
        
        private System.Threading.SendOrPostCallback FlushLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLogFilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback InitObjCtrlReloadCounterOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertDataForMMScanOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsDriverValidForPhoneNumberLoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDriverMessagesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetHEREMapRequestUrlOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDemoDataOUOperationCompleted;
        
        private System.Threading.SendOrPostCallback LoginDriverWithoutPushOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertVehicleScanBravarexOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetClosestCompoundListOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertDataForVelrorexScanOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUpdateOrdersForDriverWithTourStopOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMessageFromMTCOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateMessagesForDriverOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetMessageToMTCOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendDivisXMLMTCOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateOrdersForDriverTemporaryOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendScanXMLMTCOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRollXMLForTruckLoadingMTCOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDriverWithOUScanOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendDeviceStateInfoToMTCOperationCompleted;
        
        private System.Threading.SendOrPostCallback CloseHallScanKMOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetHubsHallScanKMOperationCompleted;
        
        private System.Threading.SendOrPostCallback HallScanKMChangePckgOperationCompleted;
        
        private System.Threading.SendOrPostCallback HallScanKMGetOpenShipmentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback HallScanKMStornoScanOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertHallScanKMOperationCompleted;
        
        private System.Threading.SendOrPostCallback RequestFreeScanProcHallScanKMOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterDeviceStdXOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDeviceNumberXOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetAlriraStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendUnloadingScanXMLMTCOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendLoadingScanXMLMTCOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertScanMessageFromDeviceAutomotiveOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddBMSInformationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsUpdateAvailableOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsDriverAllowDynAssignOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendFailedToDoDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsDriverRelNoValidOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDriverOUSettingOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterDeviceOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterDeviceStdOperationCompleted;

        private System.Threading.SendOrPostCallback RegisterDeviceByPhoneNumberXOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDeviceNumberOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDriverWithOUOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddGeoTrackingCoordinatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrdersForDriverOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrdersForDriverWithTourStopOperationCompleted;
        
        private System.Threading.SendOrPostCallback StopPushForDriverOperationCompleted;
        
        private System.Threading.SendOrPostCallback StopPushForScanProcCloseOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateOrdersForDriverOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertStatusFromDeviceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetHandlingInstructionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetHandlingInstructionImagesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStoragemeansOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMobileTrackSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStatusCodeIconsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMTCAppBinarySettingGeneralOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetManuellOrderForDriverOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLatestRouteCalculationOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsDriverAuhorizedOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSignersForOUOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSignersForOUAndTransportOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback ChangeTourStopOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertShipmentImageToMTCOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendLogfileToMTCOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertBackupToMTCOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public CMTCComServiceCrX() {
            this.Url = "http://203.0.113.7:8096/ELWCFService/ComServiceCrX";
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
        
        public event EnableDBPerformanceMeasureCompletedEventHandler EnableDBPerformanceMeasureCompleted;
        
        public event DisableDBPerformanceMeasureCompletedEventHandler DisableDBPerformanceMeasureCompleted;
        
        public event EnablePerRequestLoggingCompletedEventHandler EnablePerRequestLoggingCompleted;
        
        public event DisablePerRequestLoggingCompletedEventHandler DisablePerRequestLoggingCompleted;
        
        public event ReloadAllObjCtrlCompletedEventHandler ReloadAllObjCtrlCompleted;
        
        public event SetStateTimerCompletedEventHandler SetStateTimerCompleted;
        
        public event SetLongRunRequestTimerCompletedEventHandler SetLongRunRequestTimerCompleted;
        
        public event SetLongRunRequestCriteriaCompletedEventHandler SetLongRunRequestCriteriaCompleted;
        
        public event ShowMemoryOverviewCompletedEventHandler ShowMemoryOverviewCompleted;
        
        public event ShowDetailMemoryCompletedEventHandler ShowDetailMemoryCompleted;
        
        public event ShowAssemblyInfoCompletedEventHandler ShowAssemblyInfoCompleted;
        
        public event ShowInfoCompletedEventHandler ShowInfoCompleted;
        
        public event ForceGCCompletedEventHandler ForceGCCompleted;
        
        public event ShowThreadsCompletedEventHandler ShowThreadsCompleted;
        
        public event SetLogLevelCompletedEventHandler SetLogLevelCompleted;
        
        public event GetLogLevelCompletedEventHandler GetLogLevelCompleted;
        
        public event FlushLogCompletedEventHandler FlushLogCompleted;
        
        public event GetLogCompletedEventHandler GetLogCompleted;
        
        public event GetLogFilesCompletedEventHandler GetLogFilesCompleted;
        
        public event InitObjCtrlReloadCounterCompletedEventHandler InitObjCtrlReloadCounterCompleted;
        
        public event InsertDataForMMScanCompletedEventHandler InsertDataForMMScanCompleted;
        
        public event IsDriverValidForPhoneNumberLoginCompletedEventHandler IsDriverValidForPhoneNumberLoginCompleted;
        
        public event GetDriverMessagesCompletedEventHandler GetDriverMessagesCompleted;
        
        public event GetHEREMapRequestUrlCompletedEventHandler GetHEREMapRequestUrlCompleted;
        
        public event GetDemoDataOUCompletedEventHandler GetDemoDataOUCompleted;
        
        public event LoginDriverWithoutPushCompletedEventHandler LoginDriverWithoutPushCompleted;
        
        public event InsertVehicleScanBravarexCompletedEventHandler InsertVehicleScanBravarexCompleted;
        
        public event GetClosestCompoundListCompletedEventHandler GetClosestCompoundListCompleted;
        
        public event InsertDataForVelrorexScanCompletedEventHandler InsertDataForVelrorexScanCompleted;
        
        public event GetUpdateOrdersForDriverWithTourStopCompletedEventHandler GetUpdateOrdersForDriverWithTourStopCompleted;
        
        public event GetMessageFromMTCCompletedEventHandler GetMessageFromMTCCompleted;
        
        public event UpdateMessagesForDriverCompletedEventHandler UpdateMessagesForDriverCompleted;
        
        public event SetMessageToMTCCompletedEventHandler SetMessageToMTCCompleted;
        
        public event SendDivisXMLMTCCompletedEventHandler SendDivisXMLMTCCompleted;
        
        public event UpdateOrdersForDriverTemporaryCompletedEventHandler UpdateOrdersForDriverTemporaryCompleted;
        
        public event SendScanXMLMTCCompletedEventHandler SendScanXMLMTCCompleted;
        
        public event GetRollXMLForTruckLoadingMTCCompletedEventHandler GetRollXMLForTruckLoadingMTCCompleted;
        
        public event GetDriverWithOUScanCompletedEventHandler GetDriverWithOUScanCompleted;
        
        public event SendDeviceStateInfoToMTCCompletedEventHandler SendDeviceStateInfoToMTCCompleted;
        
        public event CloseHallScanKMCompletedEventHandler CloseHallScanKMCompleted;
        
        public event GetHubsHallScanKMCompletedEventHandler GetHubsHallScanKMCompleted;
        
        public event HallScanKMChangePckgCompletedEventHandler HallScanKMChangePckgCompleted;
        
        public event HallScanKMGetOpenShipmentsCompletedEventHandler HallScanKMGetOpenShipmentsCompleted;
        
        public event HallScanKMStornoScanCompletedEventHandler HallScanKMStornoScanCompleted;
        
        public event InsertHallScanKMCompletedEventHandler InsertHallScanKMCompleted;
        
        public event RequestFreeScanProcHallScanKMCompletedEventHandler RequestFreeScanProcHallScanKMCompleted;
        
        public event RegisterDeviceStdXCompletedEventHandler RegisterDeviceStdXCompleted;
        
        public event UpdateDeviceNumberXCompletedEventHandler UpdateDeviceNumberXCompleted;
        
        public event SetAlriraStatusCompletedEventHandler SetAlriraStatusCompleted;
        
        public event SendUnloadingScanXMLMTCCompletedEventHandler SendUnloadingScanXMLMTCCompleted;
        
        public event SendLoadingScanXMLMTCCompletedEventHandler SendLoadingScanXMLMTCCompleted;
        
        public event InsertScanMessageFromDeviceAutomotiveCompletedEventHandler InsertScanMessageFromDeviceAutomotiveCompleted;
        
        public event AddBMSInformationsCompletedEventHandler AddBMSInformationsCompleted;
        
        public event IsUpdateAvailableCompletedEventHandler IsUpdateAvailableCompleted;
        
        public event IsDriverAllowDynAssignCompletedEventHandler IsDriverAllowDynAssignCompleted;
        
        public event SendFailedToDoDataCompletedEventHandler SendFailedToDoDataCompleted;
        
        public event IsDriverRelNoValidCompletedEventHandler IsDriverRelNoValidCompleted;
        
        public event GetDriverOUSettingCompletedEventHandler GetDriverOUSettingCompleted;
        
        public event RegisterDeviceCompletedEventHandler RegisterDeviceCompleted;
        
        public event RegisterDeviceStdCompletedEventHandler RegisterDeviceStdCompleted;

        public event RegisterDeviceByPhoneNumberXCompletedEventHandler RegisterDeviceByPhoneNumberXCompleted;
        
        public event UpdateDeviceNumberCompletedEventHandler UpdateDeviceNumberCompleted;
        
        public event GetDriverWithOUCompletedEventHandler GetDriverWithOUCompleted;
        
        public event AddGeoTrackingCoordinatesCompletedEventHandler AddGeoTrackingCoordinatesCompleted;
        
        public event GetOrdersForDriverCompletedEventHandler GetOrdersForDriverCompleted;
        
        public event GetOrdersForDriverWithTourStopCompletedEventHandler GetOrdersForDriverWithTourStopCompleted;
        
        public event StopPushForDriverCompletedEventHandler StopPushForDriverCompleted;
        
        public event StopPushForScanProcCloseCompletedEventHandler StopPushForScanProcCloseCompleted;
        
        public event UpdateOrdersForDriverCompletedEventHandler UpdateOrdersForDriverCompleted;
        
        public event InsertStatusFromDeviceCompletedEventHandler InsertStatusFromDeviceCompleted;
        
        public event GetHandlingInstructionsCompletedEventHandler GetHandlingInstructionsCompleted;
        
        public event GetHandlingInstructionImagesCompletedEventHandler GetHandlingInstructionImagesCompleted;
        
        public event GetStoragemeansCompletedEventHandler GetStoragemeansCompleted;
        
        public event GetMobileTrackSettingsCompletedEventHandler GetMobileTrackSettingsCompleted;
        
        public event GetStatusCodeIconsCompletedEventHandler GetStatusCodeIconsCompleted;
        
        public event GetMTCAppBinarySettingGeneralCompletedEventHandler GetMTCAppBinarySettingGeneralCompleted;
        
        public event GetManuellOrderForDriverCompletedEventHandler GetManuellOrderForDriverCompleted;
        
        public event GetLatestRouteCalculationCompletedEventHandler GetLatestRouteCalculationCompleted;
        
        public event IsDriverAuhorizedCompletedEventHandler IsDriverAuhorizedCompleted;
        
        public event GetSignersForOUCompletedEventHandler GetSignersForOUCompleted;
        
        public event GetSignersForOUAndTransportOrderCompletedEventHandler GetSignersForOUAndTransportOrderCompleted;
        
        public event ChangeTourStopOrderCompletedEventHandler ChangeTourStopOrderCompleted;
        
        public event InsertShipmentImageToMTCCompletedEventHandler InsertShipmentImageToMTCCompleted;
        
        public event SendLogfileToMTCCompletedEventHandler SendLogfileToMTCCompleted;
        
        public event InsertBackupToMTCCompletedEventHandler InsertBackupToMTCCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IWCFService/EnableDBPerformanceMeasure", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EnableDBPerformanceMeasure([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsUsername, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsPassword) {
            this.Invoke("EnableDBPerformanceMeasure", new object[] {
                        xsUsername,
                        xsPassword});
        }
        
        public void EnableDBPerformanceMeasureAsync(string xsUsername, string xsPassword) {
            this.EnableDBPerformanceMeasureAsync(xsUsername, xsPassword, null);
        }
        
        public void EnableDBPerformanceMeasureAsync(string xsUsername, string xsPassword, object userState) {
            if ((this.EnableDBPerformanceMeasureOperationCompleted == null)) {
                this.EnableDBPerformanceMeasureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnableDBPerformanceMeasureOperationCompleted);
            }
            this.InvokeAsync("EnableDBPerformanceMeasure", new object[] {
                        xsUsername,
                        xsPassword}, this.EnableDBPerformanceMeasureOperationCompleted, userState);
        }
        
        private void OnEnableDBPerformanceMeasureOperationCompleted(object arg) {
            if ((this.EnableDBPerformanceMeasureCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnableDBPerformanceMeasureCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IWCFService/DisableDBPerformanceMeasure", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DisableDBPerformanceMeasure([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsUsername, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsPassword) {
            this.Invoke("DisableDBPerformanceMeasure", new object[] {
                        xsUsername,
                        xsPassword});
        }
        
        public void DisableDBPerformanceMeasureAsync(string xsUsername, string xsPassword) {
            this.DisableDBPerformanceMeasureAsync(xsUsername, xsPassword, null);
        }
        
        public void DisableDBPerformanceMeasureAsync(string xsUsername, string xsPassword, object userState) {
            if ((this.DisableDBPerformanceMeasureOperationCompleted == null)) {
                this.DisableDBPerformanceMeasureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisableDBPerformanceMeasureOperationCompleted);
            }
            this.InvokeAsync("DisableDBPerformanceMeasure", new object[] {
                        xsUsername,
                        xsPassword}, this.DisableDBPerformanceMeasureOperationCompleted, userState);
        }
        
        private void OnDisableDBPerformanceMeasureOperationCompleted(object arg) {
            if ((this.DisableDBPerformanceMeasureCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DisableDBPerformanceMeasureCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IWCFService/EnablePerRequestLogging", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EnablePerRequestLogging([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsUsername, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsPassword) {
            this.Invoke("EnablePerRequestLogging", new object[] {
                        xsUsername,
                        xsPassword});
        }
        
        public void EnablePerRequestLoggingAsync(string xsUsername, string xsPassword) {
            this.EnablePerRequestLoggingAsync(xsUsername, xsPassword, null);
        }
        
        public void EnablePerRequestLoggingAsync(string xsUsername, string xsPassword, object userState) {
            if ((this.EnablePerRequestLoggingOperationCompleted == null)) {
                this.EnablePerRequestLoggingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnablePerRequestLoggingOperationCompleted);
            }
            this.InvokeAsync("EnablePerRequestLogging", new object[] {
                        xsUsername,
                        xsPassword}, this.EnablePerRequestLoggingOperationCompleted, userState);
        }
        
        private void OnEnablePerRequestLoggingOperationCompleted(object arg) {
            if ((this.EnablePerRequestLoggingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnablePerRequestLoggingCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IWCFService/DisablePerRequestLogging", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DisablePerRequestLogging([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsUsername, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsPassword) {
            this.Invoke("DisablePerRequestLogging", new object[] {
                        xsUsername,
                        xsPassword});
        }
        
        public void DisablePerRequestLoggingAsync(string xsUsername, string xsPassword) {
            this.DisablePerRequestLoggingAsync(xsUsername, xsPassword, null);
        }
        
        public void DisablePerRequestLoggingAsync(string xsUsername, string xsPassword, object userState) {
            if ((this.DisablePerRequestLoggingOperationCompleted == null)) {
                this.DisablePerRequestLoggingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisablePerRequestLoggingOperationCompleted);
            }
            this.InvokeAsync("DisablePerRequestLogging", new object[] {
                        xsUsername,
                        xsPassword}, this.DisablePerRequestLoggingOperationCompleted, userState);
        }
        
        private void OnDisablePerRequestLoggingOperationCompleted(object arg) {
            if ((this.DisablePerRequestLoggingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DisablePerRequestLoggingCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IWCFService/ReloadAllObjCtrl", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReloadAllObjCtrl([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsUsername, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsPassword) {
            this.Invoke("ReloadAllObjCtrl", new object[] {
                        xsUsername,
                        xsPassword});
        }
        
        public void ReloadAllObjCtrlAsync(string xsUsername, string xsPassword) {
            this.ReloadAllObjCtrlAsync(xsUsername, xsPassword, null);
        }
        
        public void ReloadAllObjCtrlAsync(string xsUsername, string xsPassword, object userState) {
            if ((this.ReloadAllObjCtrlOperationCompleted == null)) {
                this.ReloadAllObjCtrlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReloadAllObjCtrlOperationCompleted);
            }
            this.InvokeAsync("ReloadAllObjCtrl", new object[] {
                        xsUsername,
                        xsPassword}, this.ReloadAllObjCtrlOperationCompleted, userState);
        }
        
        private void OnReloadAllObjCtrlOperationCompleted(object arg) {
            if ((this.ReloadAllObjCtrlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReloadAllObjCtrlCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IWCFService/SetStateTimer", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetStateTimer([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsUsername, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsPassword, int i4Seconds, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4SecondsSpecified) {
            this.Invoke("SetStateTimer", new object[] {
                        xsUsername,
                        xsPassword,
                        i4Seconds,
                        i4SecondsSpecified});
        }
        
        public void SetStateTimerAsync(string xsUsername, string xsPassword, int i4Seconds, bool i4SecondsSpecified) {
            this.SetStateTimerAsync(xsUsername, xsPassword, i4Seconds, i4SecondsSpecified, null);
        }
        
        public void SetStateTimerAsync(string xsUsername, string xsPassword, int i4Seconds, bool i4SecondsSpecified, object userState) {
            if ((this.SetStateTimerOperationCompleted == null)) {
                this.SetStateTimerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetStateTimerOperationCompleted);
            }
            this.InvokeAsync("SetStateTimer", new object[] {
                        xsUsername,
                        xsPassword,
                        i4Seconds,
                        i4SecondsSpecified}, this.SetStateTimerOperationCompleted, userState);
        }
        
        private void OnSetStateTimerOperationCompleted(object arg) {
            if ((this.SetStateTimerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetStateTimerCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IWCFService/SetLongRunRequestTimer", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetLongRunRequestTimer([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsUsername, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsPassword, int i4Seconds, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4SecondsSpecified) {
            this.Invoke("SetLongRunRequestTimer", new object[] {
                        xsUsername,
                        xsPassword,
                        i4Seconds,
                        i4SecondsSpecified});
        }
        
        public void SetLongRunRequestTimerAsync(string xsUsername, string xsPassword, int i4Seconds, bool i4SecondsSpecified) {
            this.SetLongRunRequestTimerAsync(xsUsername, xsPassword, i4Seconds, i4SecondsSpecified, null);
        }
        
        public void SetLongRunRequestTimerAsync(string xsUsername, string xsPassword, int i4Seconds, bool i4SecondsSpecified, object userState) {
            if ((this.SetLongRunRequestTimerOperationCompleted == null)) {
                this.SetLongRunRequestTimerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetLongRunRequestTimerOperationCompleted);
            }
            this.InvokeAsync("SetLongRunRequestTimer", new object[] {
                        xsUsername,
                        xsPassword,
                        i4Seconds,
                        i4SecondsSpecified}, this.SetLongRunRequestTimerOperationCompleted, userState);
        }
        
        private void OnSetLongRunRequestTimerOperationCompleted(object arg) {
            if ((this.SetLongRunRequestTimerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetLongRunRequestTimerCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
#pragma warning restore 1591
