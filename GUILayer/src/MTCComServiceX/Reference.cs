namespace GUILayer.MTCComServiceX {
    
    
    public partial class CMTCComServiceCrX : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/IsDriverRelNoValid", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IsDriverRelNoValid(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("IsDriverRelNoValid", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/RegisterDeviceStdX", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RegisterDeviceStdX(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("RegisterDeviceStdX", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/GetDriverWithOU", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetDriverWithOU(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("GetDriverWithOU", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/IsDriverAllowDynAssign", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IsDriverAllowDynAssign(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("IsDriverAllowDynAssign", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/IsDriverAuhorized", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IsDriverAuhorized(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("IsDriverAuhorized", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/UpdateDeviceNumberX", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UpdateDeviceNumberX(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("UpdateDeviceNumberX", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/StopPushForDriver", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string StopPushForDriver(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("StopPushForDriver", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/GetMobileTrackSettings", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetMobileTrackSettings(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("GetMobileTrackSettings", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/GetDriverOUSetting", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetDriverOUSetting(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("GetDriverOUSetting", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/GetHandlingInstructions", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetHandlingInstructions(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("GetHandlingInstructions", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/GetHandlingInstructionImages", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetHandlingInstructionImages(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLHandlingInstruction SLHandlingInstruction, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("GetHandlingInstructionImages", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        SLHandlingInstruction,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/GetStoragemeans", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetStoragemeans(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("GetStoragemeans", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/GetOrdersForDriver", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetOrdersForDriver(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("GetOrdersForDriver", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/GetManuellOrderForDriver", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetManuellOrderForDriver(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLTransportOrder SLTransportOrder, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("GetManuellOrderForDriver", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        SLTransportOrder,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/UpdateOrdersForDriver", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UpdateOrdersForDriver(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLTransportOrder SLTransportOrder, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("UpdateOrdersForDriver", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        SLTransportOrder,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/GetSignersForOU", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetSignersForOU(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("GetSignersForOU", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/GetSignersForOUAndTransportOrder", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetSignersForOUAndTransportOrder(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLTransportOrder SLTransportOrder, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("GetSignersForOUAndTransportOrder", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        SLTransportOrder,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/InsertDataForVelrorexScan", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string InsertDataForVelrorexScan(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("InsertDataForVelrorexScan", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/GetMessageFromMTC", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetMessageFromMTC(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("GetMessageFromMTC", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/UpdateMessagesForDriver", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UpdateMessagesForDriver(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("UpdateMessagesForDriver", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/SetMessageToMTC", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SetMessageToMTC(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLMessage SLMessage, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("SetMessageToMTC", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        SLMessage,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/InsertStatusFromDevice", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string InsertStatusFromDevice(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLTransportStatus SLTransportStatus, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("InsertStatusFromDevice", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        SLTransportStatus,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/SendFailedToDoData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SendFailedToDoData(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("SendFailedToDoData", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/InsertScanMessageFromDeviceAutomotive", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string InsertScanMessageFromDeviceAutomotive(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLTransportStatus SLTransportStatus, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("InsertScanMessageFromDeviceAutomotive", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        SLTransportStatus,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/SetAlriraStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SetAlriraStatus(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLTransportStatus SLTransportStatus, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("SetAlriraStatus", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        SLTransportStatus,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/SendLoadingScanXMLMTC", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SendLoadingScanXMLMTC(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLTransportStatus SLTransportStatus, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("SendLoadingScanXMLMTC", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        SLTransportStatus,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/SendUnloadingScanXMLMTC", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SendUnloadingScanXMLMTC(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("SendUnloadingScanXMLMTC", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/SendDivisXMLMTC", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SendDivisXMLMTC(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLTransportOrder SLTransportOrder, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("SendDivisXMLMTC", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        SLTransportOrder,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/AddBMSInformations", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AddBMSInformations(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("AddBMSInformations", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/InsertShipmentImageToMTC", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string InsertShipmentImageToMTC(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLImage SLImage, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("InsertShipmentImageToMTC", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        SLImage,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/AddGeoTrackingCoordinates", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AddGeoTrackingCoordinates(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLGeoTrack SLGeoTrack, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("AddGeoTrackingCoordinates", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        SLGeoTrack,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/IsUpdateAvailable", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IsUpdateAvailable(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("IsUpdateAvailable", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/GetHEREMapRequestUrl", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetHEREMapRequestUrl(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLTransportOrder SLTransportOrder, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("GetHEREMapRequestUrl", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        SLTransportOrder,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/SendLogfileToMTC", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SendLogfileToMTC(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("SendLogfileToMTC", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        private void OnSendLogfileToMTCOperationCompleted(object arg) {
            if ((this.SendLogfileToMTCCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendLogfileToMTCCompleted(this, new SendLogfileToMTCCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IMTCComServiceCrX/InsertBackupToMTC", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string InsertBackupToMTC(int i4ObjCtrlReloadCounter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool i4ObjCtrlReloadCounterSpecified, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] CMTCSLDriver SLDriver, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xsCultureInfoName) {
            object[] results = this.Invoke("InsertBackupToMTC", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        xsCultureInfoName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void InsertBackupToMTCAsync(int i4ObjCtrlReloadCounter, bool i4ObjCtrlReloadCounterSpecified, CMTCSLDriver SLDriver, string xsCultureInfoName) {
            this.InsertBackupToMTCAsync(i4ObjCtrlReloadCounter, i4ObjCtrlReloadCounterSpecified, SLDriver, xsCultureInfoName, null);
        }
        
        /// <remarks/>
        public void InsertBackupToMTCAsync(int i4ObjCtrlReloadCounter, bool i4ObjCtrlReloadCounterSpecified, CMTCSLDriver SLDriver, string xsCultureInfoName, object userState) {
            if ((this.InsertBackupToMTCOperationCompleted == null)) {
                this.InsertBackupToMTCOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertBackupToMTCOperationCompleted);
            }
            this.InvokeAsync("InsertBackupToMTC", new object[] {
                        i4ObjCtrlReloadCounter,
                        i4ObjCtrlReloadCounterSpecified,
                        SLDriver,
                        xsCultureInfoName}, this.InsertBackupToMTCOperationCompleted, userState);
        }
        
        private void OnInsertBackupToMTCOperationCompleted(object arg) {
            if ((this.InsertBackupToMTCCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertBackupToMTCCompleted(this, new InsertBackupToMTCCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Fennenix.MTCComServiceCrX")]
    public class CMTCSLDriver {
        
        private bool pbDontUseFireBaseField;
        
        private bool pbDontUseFireBaseFieldSpecified;
        
        private bool pbLoginByPhoneNumberField;
        
        private bool pbLoginByPhoneNumberFieldSpecified;
        
        private string psAndroidVersionField;
        
        private string psBackupZipField;
        
        private string psDeviceInfoDocField;
        
        private string psIMEIField;
        
        private string psLoginHashKeyField;
        
        private string psMasterdataHashKeyField;
        
        private string psPackageNameField;
        
        private string psPhoneNumberField;
        
        private string psPushDeviceNumberField;
        
        private string psReleaseNumberField;
        
        private string psScanXMLField;
        
        private string psVersionField;
        
        /// <remarks/>
        public bool pbDontUseFireBase {
            get {
                return this.pbDontUseFireBaseField;
            }
            set {
                this.pbDontUseFireBaseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pbDontUseFireBaseSpecified {
            get {
                return this.pbDontUseFireBaseFieldSpecified;
            }
            set {
                this.pbDontUseFireBaseFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool pbLoginByPhoneNumber {
            get {
                return this.pbLoginByPhoneNumberField;
            }
            set {
                this.pbLoginByPhoneNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pbLoginByPhoneNumberSpecified {
            get {
                return this.pbLoginByPhoneNumberFieldSpecified;
            }
            set {
                this.pbLoginByPhoneNumberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psAndroidVersion {
            get {
                return this.psAndroidVersionField;
            }
            set {
                this.psAndroidVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psBackupZip {
            get {
                return this.psBackupZipField;
            }
            set {
                this.psBackupZipField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psDeviceInfoDoc {
            get {
                return this.psDeviceInfoDocField;
            }
            set {
                this.psDeviceInfoDocField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psIMEI {
            get {
                return this.psIMEIField;
            }
            set {
                this.psIMEIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psLoginHashKey {
            get {
                return this.psLoginHashKeyField;
            }
            set {
                this.psLoginHashKeyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psMasterdataHashKey {
            get {
                return this.psMasterdataHashKeyField;
            }
            set {
                this.psMasterdataHashKeyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psPackageName {
            get {
                return this.psPackageNameField;
            }
            set {
                this.psPackageNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psPhoneNumber {
            get {
                return this.psPhoneNumberField;
            }
            set {
                this.psPhoneNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psPushDeviceNumber {
            get {
                return this.psPushDeviceNumberField;
            }
            set {
                this.psPushDeviceNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psReleaseNumber {
            get {
                return this.psReleaseNumberField;
            }
            set {
                this.psReleaseNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psScanXML {
            get {
                return this.psScanXMLField;
            }
            set {
                this.psScanXMLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psVersion {
            get {
                return this.psVersionField;
            }
            set {
                this.psVersionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Fennenix.MTCComServiceCrX")]
    public class CMTCSLImage {
        
        private int pi4ShipmentOIdField;
        
        private bool pi4ShipmentOIdFieldSpecified;
        
        private string psDescriptionField;
        
        private string psImageBase64Field;
        
        private string psImageTypeField;
        
        private string psOrderTokensField;
        
        /// <remarks/>
        public int pi4ShipmentOId {
            get {
                return this.pi4ShipmentOIdField;
            }
            set {
                this.pi4ShipmentOIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pi4ShipmentOIdSpecified {
            get {
                return this.pi4ShipmentOIdFieldSpecified;
            }
            set {
                this.pi4ShipmentOIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psDescription {
            get {
                return this.psDescriptionField;
            }
            set {
                this.psDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psImageBase64 {
            get {
                return this.psImageBase64Field;
            }
            set {
                this.psImageBase64Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psImageType {
            get {
                return this.psImageTypeField;
            }
            set {
                this.psImageTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psOrderTokens {
            get {
                return this.psOrderTokensField;
            }
            set {
                this.psOrderTokensField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Fennenix.MTCComServiceCrX")]
    public class CMTCSLHandlingInstruction {
        
        private string psHITokensField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psHITokens {
            get {
                return this.psHITokensField;
            }
            set {
                this.psHITokensField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CMTCSLTransportStatus.CPuStatusData", Namespace="http://schemas.datacontract.org/2004/07/Fennenix.MTCBase")]
    public class CMTCSLTransportStatusCPuStatusData {
        
        private int pi4CreatedDuringScanField;
        
        private bool pi4CreatedDuringScanFieldSpecified;
        
        private string psBarcodeField;
        
        private string psCodeField;
        
        private string psStatusDateField;
        
        /// <remarks/>
        public int pi4CreatedDuringScan {
            get {
                return this.pi4CreatedDuringScanField;
            }
            set {
                this.pi4CreatedDuringScanField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pi4CreatedDuringScanSpecified {
            get {
                return this.pi4CreatedDuringScanFieldSpecified;
            }
            set {
                this.pi4CreatedDuringScanFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psBarcode {
            get {
                return this.psBarcodeField;
            }
            set {
                this.psBarcodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psCode {
            get {
                return this.psCodeField;
            }
            set {
                this.psCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psStatusDate {
            get {
                return this.psStatusDateField;
            }
            set {
                this.psStatusDateField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CMTCSLTransportStatus.CConsPuChangeData", Namespace="http://schemas.datacontract.org/2004/07/Fennenix.MTCBase")]
    public class CMTCSLTransportStatusCConsPuChangeData {
        
        private int pi4ConsPuNumPuChangeField;
        
        private bool pi4ConsPuNumPuChangeFieldSpecified;
        
        private int pi4ConsPuOIdField;
        
        private bool pi4ConsPuOIdFieldSpecified;
        
        /// <remarks/>
        public int pi4ConsPuNumPuChange {
            get {
                return this.pi4ConsPuNumPuChangeField;
            }
            set {
                this.pi4ConsPuNumPuChangeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pi4ConsPuNumPuChangeSpecified {
            get {
                return this.pi4ConsPuNumPuChangeFieldSpecified;
            }
            set {
                this.pi4ConsPuNumPuChangeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int pi4ConsPuOId {
            get {
                return this.pi4ConsPuOIdField;
            }
            set {
                this.pi4ConsPuOIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pi4ConsPuOIdSpecified {
            get {
                return this.pi4ConsPuOIdFieldSpecified;
            }
            set {
                this.pi4ConsPuOIdFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Fennenix.MTCBase")]
    public class CMTCSLTransportStatus {
        
        private CMTCSLTransportStatusCConsPuChangeData[] m_lConsPuChangeField;
        
        private CMTCSLTransportStatusCPuStatusData[] m_lPuStatusField;
        
        private bool pbCustomerMessageStatusField;
        
        private bool pbCustomerMessageStatusFieldSpecified;
        
        private int pi4StatusParentTypeField;
        
        private bool pi4StatusParentTypeFieldSpecified;
        
        private int pi4TourStopOIdField;
        
        private bool pi4TourStopOIdFieldSpecified;
        
        private int pi4extraValueField;
        
        private bool pi4extraValueFieldSpecified;
        
        private int pi4i4GeoAccuracyField;
        
        private bool pi4i4GeoAccuracyFieldSpecified;
        
        private int pi4i4GeoTypeField;
        
        private bool pi4i4GeoTypeFieldSpecified;
        
        private int pi4shipmentIdField;
        
        private bool pi4shipmentIdFieldSpecified;
        
        private string psCreationDateField;
        
        private string psFinishOrderDateField;
        
        private string psMTCIdsField;
        
        private string psReasonField;
        
        private string psSignatureDriverNameField;
        
        private string psSignatureDriverVectorField;
        
        private string psSignatureVectorField;
        
        private string psSignerField;
        
        private string psStatusCodeField;
        
        private string pslConsPuChangeField;
        
        private string pslPuStatusField;
        
        private string pslatitudeField;
        
        private string pslongitudeField;
        
        private string psmessageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public CMTCSLTransportStatusCConsPuChangeData[] m_lConsPuChange {
            get {
                return this.m_lConsPuChangeField;
            }
            set {
                this.m_lConsPuChangeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public CMTCSLTransportStatusCPuStatusData[] m_lPuStatus {
            get {
                return this.m_lPuStatusField;
            }
            set {
                this.m_lPuStatusField = value;
            }
        }
        
        /// <remarks/>
        public bool pbCustomerMessageStatus {
            get {
                return this.pbCustomerMessageStatusField;
            }
            set {
                this.pbCustomerMessageStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pbCustomerMessageStatusSpecified {
            get {
                return this.pbCustomerMessageStatusFieldSpecified;
            }
            set {
                this.pbCustomerMessageStatusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int pi4StatusParentType {
            get {
                return this.pi4StatusParentTypeField;
            }
            set {
                this.pi4StatusParentTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pi4StatusParentTypeSpecified {
            get {
                return this.pi4StatusParentTypeFieldSpecified;
            }
            set {
                this.pi4StatusParentTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int pi4TourStopOId {
            get {
                return this.pi4TourStopOIdField;
            }
            set {
                this.pi4TourStopOIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pi4TourStopOIdSpecified {
            get {
                return this.pi4TourStopOIdFieldSpecified;
            }
            set {
                this.pi4TourStopOIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int pi4extraValue {
            get {
                return this.pi4extraValueField;
            }
            set {
                this.pi4extraValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pi4extraValueSpecified {
            get {
                return this.pi4extraValueFieldSpecified;
            }
            set {
                this.pi4extraValueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int pi4i4GeoAccuracy {
            get {
                return this.pi4i4GeoAccuracyField;
            }
            set {
                this.pi4i4GeoAccuracyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pi4i4GeoAccuracySpecified {
            get {
                return this.pi4i4GeoAccuracyFieldSpecified;
            }
            set {
                this.pi4i4GeoAccuracyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int pi4i4GeoType {
            get {
                return this.pi4i4GeoTypeField;
            }
            set {
                this.pi4i4GeoTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pi4i4GeoTypeSpecified {
            get {
                return this.pi4i4GeoTypeFieldSpecified;
            }
            set {
                this.pi4i4GeoTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int pi4shipmentId {
            get {
                return this.pi4shipmentIdField;
            }
            set {
                this.pi4shipmentIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pi4shipmentIdSpecified {
            get {
                return this.pi4shipmentIdFieldSpecified;
            }
            set {
                this.pi4shipmentIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psCreationDate {
            get {
                return this.psCreationDateField;
            }
            set {
                this.psCreationDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psFinishOrderDate {
            get {
                return this.psFinishOrderDateField;
            }
            set {
                this.psFinishOrderDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psMTCIds {
            get {
                return this.psMTCIdsField;
            }
            set {
                this.psMTCIdsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psReason {
            get {
                return this.psReasonField;
            }
            set {
                this.psReasonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psSignatureDriverName {
            get {
                return this.psSignatureDriverNameField;
            }
            set {
                this.psSignatureDriverNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psSignatureDriverVector {
            get {
                return this.psSignatureDriverVectorField;
            }
            set {
                this.psSignatureDriverVectorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psSignatureVector {
            get {
                return this.psSignatureVectorField;
            }
            set {
                this.psSignatureVectorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psSigner {
            get {
                return this.psSignerField;
            }
            set {
                this.psSignerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psStatusCode {
            get {
                return this.psStatusCodeField;
            }
            set {
                this.psStatusCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pslConsPuChange {
            get {
                return this.pslConsPuChangeField;
            }
            set {
                this.pslConsPuChangeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pslPuStatus {
            get {
                return this.pslPuStatusField;
            }
            set {
                this.pslPuStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pslatitude {
            get {
                return this.pslatitudeField;
            }
            set {
                this.pslatitudeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pslongitude {
            get {
                return this.pslongitudeField;
            }
            set {
                this.pslongitudeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psmessage {
            get {
                return this.psmessageField;
            }
            set {
                this.psmessageField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Fennenix.MTCComServiceCrX")]
    public class CMTCSLPu {
        
        private short pi2ManuallyScanField;
        
        private bool pi2ManuallyScanFieldSpecified;
        
        private int pi4PckgOIdField;
        
        private bool pi4PckgOIdFieldSpecified;
        
        private int pi4PuOIdField;
        
        private bool pi4PuOIdFieldSpecified;
        
        private string psBarcodeField;
        
        private string psScanTimeField;
        
        private string psStatusCodePuField;
        
        /// <remarks/>
        public short pi2ManuallyScan {
            get {
                return this.pi2ManuallyScanField;
            }
            set {
                this.pi2ManuallyScanField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pi2ManuallyScanSpecified {
            get {
                return this.pi2ManuallyScanFieldSpecified;
            }
            set {
                this.pi2ManuallyScanFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int pi4PckgOId {
            get {
                return this.pi4PckgOIdField;
            }
            set {
                this.pi4PckgOIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pi4PckgOIdSpecified {
            get {
                return this.pi4PckgOIdFieldSpecified;
            }
            set {
                this.pi4PckgOIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int pi4PuOId {
            get {
                return this.pi4PuOIdField;
            }
            set {
                this.pi4PuOIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pi4PuOIdSpecified {
            get {
                return this.pi4PuOIdFieldSpecified;
            }
            set {
                this.pi4PuOIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psBarcode {
            get {
                return this.psBarcodeField;
            }
            set {
                this.psBarcodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psScanTime {
            get {
                return this.psScanTimeField;
            }
            set {
                this.psScanTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psStatusCodePu {
            get {
                return this.psStatusCodePuField;
            }
            set {
                this.psStatusCodePuField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Fennenix.MTCComServiceCrX")]
    public class CMTCSLScanProc {
        
        private bool pbCloseWithoutCreatingStatusField;
        
        private bool pbCloseWithoutCreatingStatusFieldSpecified;
        
        private bool pbOnlySendReturnXMLField;
        
        private bool pbOnlySendReturnXMLFieldSpecified;
        
        private int pi4ScanProcOIdField;
        
        private bool pi4ScanProcOIdFieldSpecified;
        
        private string psGateField;
        
        private string psHUBField;
        
        private string psMeasurePointField;
        
        private string psScanProcIdField;
        
        private string psVehicleField;
        
        /// <remarks/>
        public bool pbCloseWithoutCreatingStatus {
            get {
                return this.pbCloseWithoutCreatingStatusField;
            }
            set {
                this.pbCloseWithoutCreatingStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pbCloseWithoutCreatingStatusSpecified {
            get {
                return this.pbCloseWithoutCreatingStatusFieldSpecified;
            }
            set {
                this.pbCloseWithoutCreatingStatusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool pbOnlySendReturnXML {
            get {
                return this.pbOnlySendReturnXMLField;
            }
            set {
                this.pbOnlySendReturnXMLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pbOnlySendReturnXMLSpecified {
            get {
                return this.pbOnlySendReturnXMLFieldSpecified;
            }
            set {
                this.pbOnlySendReturnXMLFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int pi4ScanProcOId {
            get {
                return this.pi4ScanProcOIdField;
            }
            set {
                this.pi4ScanProcOIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pi4ScanProcOIdSpecified {
            get {
                return this.pi4ScanProcOIdFieldSpecified;
            }
            set {
                this.pi4ScanProcOIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psGate {
            get {
                return this.psGateField;
            }
            set {
                this.psGateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psHUB {
            get {
                return this.psHUBField;
            }
            set {
                this.psHUBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psMeasurePoint {
            get {
                return this.psMeasurePointField;
            }
            set {
                this.psMeasurePointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psScanProcId {
            get {
                return this.psScanProcIdField;
            }
            set {
                this.psScanProcIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psVehicle {
            get {
                return this.psVehicleField;
            }
            set {
                this.psVehicleField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Fennenix.MTCComServiceCrX")]
    public class CMTCSLTransportOrder {
        
        private string psOrderTokensField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psOrderTokens {
            get {
                return this.psOrderTokensField;
            }
            set {
                this.psOrderTokensField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Fennenix.MTCComServiceCrX")]
    public class CMTCSLGeoTrack {
        
        private System.DateTime pdtCreationField;
        
        private bool pdtCreationFieldSpecified;
        
        private int pi4AddToObjectField;
        
        private bool pi4AddToObjectFieldSpecified;
        
        private int pi4GeoAccuracyField;
        
        private bool pi4GeoAccuracyFieldSpecified;
        
        private int pi4GeoTypeField;
        
        private bool pi4GeoTypeFieldSpecified;
        
        private string psLatitudeField;
        
        private string psLongitudeField;
        
        /// <remarks/>
        public System.DateTime pdtCreation {
            get {
                return this.pdtCreationField;
            }
            set {
                this.pdtCreationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pdtCreationSpecified {
            get {
                return this.pdtCreationFieldSpecified;
            }
            set {
                this.pdtCreationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int pi4AddToObject {
            get {
                return this.pi4AddToObjectField;
            }
            set {
                this.pi4AddToObjectField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pi4AddToObjectSpecified {
            get {
                return this.pi4AddToObjectFieldSpecified;
            }
            set {
                this.pi4AddToObjectFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int pi4GeoAccuracy {
            get {
                return this.pi4GeoAccuracyField;
            }
            set {
                this.pi4GeoAccuracyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pi4GeoAccuracySpecified {
            get {
                return this.pi4GeoAccuracyFieldSpecified;
            }
            set {
                this.pi4GeoAccuracyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int pi4GeoType {
            get {
                return this.pi4GeoTypeField;
            }
            set {
                this.pi4GeoTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pi4GeoTypeSpecified {
            get {
                return this.pi4GeoTypeFieldSpecified;
            }
            set {
                this.pi4GeoTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psLatitude {
            get {
                return this.psLatitudeField;
            }
            set {
                this.psLatitudeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psLongitude {
            get {
                return this.psLongitudeField;
            }
            set {
                this.psLongitudeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Fennenix.MTCComServiceCrX")]
    public class CMTCSLMessage {
        
        private string psMessageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string psMessage {
            get {
                return this.psMessageField;
            }
            set {
                this.psMessageField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void EnableDBPerformanceMeasureCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void DisableDBPerformanceMeasureCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void EnablePerRequestLoggingCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void DisablePerRequestLoggingCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void ReloadAllObjCtrlCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SetStateTimerCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SetLongRunRequestTimerCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SetLongRunRequestCriteriaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void ShowMemoryOverviewCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void ShowDetailMemoryCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void ShowAssemblyInfoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void ShowInfoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void ForceGCCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void ShowThreadsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SetLogLevelCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetLogLevelCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void FlushLogCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetLogCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetLogFilesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void InitObjCtrlReloadCounterCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void InsertDataForMMScanCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void IsDriverValidForPhoneNumberLoginCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetDriverMessagesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetHEREMapRequestUrlCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetDemoDataOUCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void LoginDriverWithoutPushCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void InsertVehicleScanBravarexCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetClosestCompoundListCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void InsertDataForVelrorexScanCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetUpdateOrdersForDriverWithTourStopCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetMessageFromMTCCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void UpdateMessagesForDriverCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SetMessageToMTCCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SendDivisXMLMTCCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void UpdateOrdersForDriverTemporaryCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SendScanXMLMTCCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetRollXMLForTruckLoadingMTCCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetDriverWithOUScanCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SendDeviceStateInfoToMTCCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void CloseHallScanKMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetHubsHallScanKMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void HallScanKMChangePckgCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void HallScanKMGetOpenShipmentsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void HallScanKMStornoScanCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void InsertHallScanKMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void RequestFreeScanProcHallScanKMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void RegisterDeviceStdXCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void UpdateDeviceNumberXCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SetAlriraStatusCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SendUnloadingScanXMLMTCCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SendLoadingScanXMLMTCCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void InsertScanMessageFromDeviceAutomotiveCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void AddBMSInformationsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void IsUpdateAvailableCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void IsDriverAllowDynAssignCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SendFailedToDoDataCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void IsDriverRelNoValidCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetDriverOUSettingCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void RegisterDeviceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void RegisterDeviceStdCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void RegisterDeviceByPhoneNumberXCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void UpdateDeviceNumberCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetDriverWithOUCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void AddGeoTrackingCoordinatesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetOrdersForDriverCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetOrdersForDriverWithTourStopCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void StopPushForDriverCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void StopPushForScanProcCloseCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void UpdateOrdersForDriverCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void InsertStatusFromDeviceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetHandlingInstructionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetHandlingInstructionImagesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetStoragemeansCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetMobileTrackSettingsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetStatusCodeIconsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetMTCAppBinarySettingGeneralCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetManuellOrderForDriverCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetLatestRouteCalculationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void IsDriverAuhorizedCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetSignersForOUCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetSignersForOUAndTransportOrderCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void ChangeTourStopOrderCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void InsertShipmentImageToMTCCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SendLogfileToMTCCompletedEventHandler(object sender, SendLogfileToMTCCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SendLogfileToMTCCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SendLogfileToMTCCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void InsertBackupToMTCCompletedEventHandler(object sender, InsertBackupToMTCCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsertBackupToMTCCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsertBackupToMTCCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
}
