#pragma warning disable 1591

namespace ZXing.Mobile {
	
	
	/// <summary>
	///  Helper classes that expose any resources in the Resources dir of the library
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public Resource() {
		}
		
		public class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class Drawable {
			
			// aapt resource value: 0x7f020000
			public static int Abholung = 2130837504;
			
			// aapt resource value: 0x7f020001
			public static int Abladen = 2130837505;
			
			// aapt resource value: 0x7f020002
			public static int accept_grau = 2130837506;
			
			// aapt resource value: 0x7f020003
			public static int ArrowIndicator = 2130837507;
			
			// aapt resource value: 0x7f020004
			public static int AuftragsbuttonAbgelehnt = 2130837508;
			
			// aapt resource value: 0x7f020005
			public static int AuftragsbuttonAngenommen = 2130837509;
			
			// aapt resource value: 0x7f020006
			public static int AuftragsbuttonFertig = 2130837510;
			
			// aapt resource value: 0x7f020007
			public static int AuftragsbuttonFertigG = 2130837511;
			
			// aapt resource value: 0x7f020008
			public static int AuftragsbuttonNeu = 2130837512;
			
			// aapt resource value: 0x7f020009
			public static int auftragsbuttonuebertragen = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public static int back_button_black = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public static int back_button_gray = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public static int back_button_green = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public static int back_button_red = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public static int back_button_white = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public static int back_mainmenu = 2130837519;
			
			// aapt resource value: 0x7f020010
			public static int badge2 = 2130837520;
			
			// aapt resource value: 0x7f020011
			public static int BMS_btnAccept = 2130837521;
			
			// aapt resource value: 0x7f020012
			public static int BMS_btnExit = 2130837522;
			
			// aapt resource value: 0x7f020013
			public static int BMS_btnScan = 2130837523;
			
			// aapt resource value: 0x7f020014
			public static int border_listviewitem = 2130837524;
			
			// aapt resource value: 0x7f020015
			public static int btnOrderAccepted = 2130837525;
			
			// aapt resource value: 0x7f020016
			public static int btnOrderClosed = 2130837526;
			
			// aapt resource value: 0x7f020017
			public static int btnOrderNew = 2130837527;
			
			// aapt resource value: 0x7f020018
			public static int btnOrderRejected = 2130837528;
			
			// aapt resource value: 0x7f020019
			public static int btnOrderSleep = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public static int btnOrderTransmitted = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public static int btnSignature = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public static int Buttom_right = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public static int Button = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public static int Button_Grey = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public static int Button_Grey_Right = 2130837535;
			
			// aapt resource value: 0x7f020020
			public static int Button_Orange = 2130837536;
			
			// aapt resource value: 0x7f020021
			public static int Button_Orange_Right = 2130837537;
			
			// aapt resource value: 0x7f020022
			public static int button_tab_white = 2130837538;
			
			// aapt resource value: 0x7f020023
			public static int button_tab_white_right = 2130837539;
			
			// aapt resource value: 0x7f020024
			public static int ButtonOut = 2130837540;
			
			// aapt resource value: 0x7f020025
			public static int checkbox = 2130837541;
			
			// aapt resource value: 0x7f020026
			public static int checkbox2_check_off = 2130837542;
			
			// aapt resource value: 0x7f020027
			public static int checkbox2_check_off_disabled = 2130837543;
			
			// aapt resource value: 0x7f020028
			public static int checkbox2_check_on = 2130837544;
			
			// aapt resource value: 0x7f020029
			public static int checkbox2_check_on_disabled = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public static int checkbox_check_off = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public static int checkbox_check_off_disabled = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public static int checkbox_check_on = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public static int checkbox_check_on_disabled = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public static int Checked = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public static int de = 2130837551;
			
			// aapt resource value: 0x7f020030
			public static int DeliveryIcon = 2130837552;
			
			// aapt resource value: 0x7f020031
			public static int deliveryicon_black = 2130837553;
			
			// aapt resource value: 0x7f020032
			public static int deliveryicon_green = 2130837554;
			
			// aapt resource value: 0x7f020033
			public static int deliveryicon_yellow = 2130837555;
			
			// aapt resource value: 0x7f020034
			public static int DevliveryIcon = 2130837556;
			
			// aapt resource value: 0x7f020035
			public static int doc = 2130837557;
			
			// aapt resource value: 0x7f020036
			public static int dropdown_list = 2130837558;
			
			// aapt resource value: 0x7f020037
			public static int empty = 2130837559;
			
			// aapt resource value: 0x7f020038
			public static int FennenixLogo = 2130837560;
			
			// aapt resource value: 0x7f020039
			public static int gb = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public static int header_auftraege = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public static int header_nachrichten = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public static int header_scannen = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public static int header_start = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public static int HeaderBtnHome = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public static int HeaderBtnMessages = 2130837567;
			
			// aapt resource value: 0x7f020040
			public static int HeaderBtnOrders = 2130837568;
			
			// aapt resource value: 0x7f020041
			public static int HeaderBtnScan = 2130837569;
			
			// aapt resource value: 0x7f020042
			public static int imageGpsGreen = 2130837570;
			
			// aapt resource value: 0x7f020043
			public static int imageGpsRed = 2130837571;
			
			// aapt resource value: 0x7f020044
			public static int imageGpsYellow = 2130837572;
			
			// aapt resource value: 0x7f020045
			public static int imgCOD = 2130837573;
			
			// aapt resource value: 0x7f020046
			public static int imgInfo = 2130837574;
			
			// aapt resource value: 0x7f020047
			public static int imgPremium = 2130837575;
			
			// aapt resource value: 0x7f020048
			public static int IncMsgIcon = 2130837576;
			
			// aapt resource value: 0x7f020049
			public static int information = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public static int MT_btnSaveStep = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public static int MT_button_camera = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public static int MT_Papierkorb = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public static int order_black = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public static int order_green = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public static int order_red = 2130837583;
			
			// aapt resource value: 0x7f020050
			public static int OrderIcon = 2130837584;
			
			// aapt resource value: 0x7f020051
			public static int OutMsgIcon = 2130837585;
			
			// aapt resource value: 0x7f020052
			public static int phone = 2130837586;
			
			// aapt resource value: 0x7f020053
			public static int PhotoPack = 2130837587;
			
			// aapt resource value: 0x7f020054
			public static int PickupIcon = 2130837588;
			
			// aapt resource value: 0x7f020055
			public static int pickupicon_black = 2130837589;
			
			// aapt resource value: 0x7f020056
			public static int pickupicon_green = 2130837590;
			
			// aapt resource value: 0x7f020057
			public static int pickupicon_red = 2130837591;
			
			// aapt resource value: 0x7f020058
			public static int pickupicon_yellow = 2130837592;
			
			// aapt resource value: 0x7f020059
			public static int question = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public static int scannen_small_green = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public static int small_COD = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public static int small_dm = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public static int small_premium = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public static int sound = 2130837598;
			
			// aapt resource value: 0x7f02005f
			public static int source_select_accept = 2130837599;
			
			// aapt resource value: 0x7f020060
			public static int Start_Auftraege = 2130837600;
			
			// aapt resource value: 0x7f020061
			public static int Start_Beenden = 2130837601;
			
			// aapt resource value: 0x7f020062
			public static int Start_Einstellungen = 2130837602;
			
			// aapt resource value: 0x7f020063
			public static int Start_Info = 2130837603;
			
			// aapt resource value: 0x7f020064
			public static int Start_MT_Auftraege = 2130837604;
			
			// aapt resource value: 0x7f020065
			public static int Start_MT_Beenden = 2130837605;
			
			// aapt resource value: 0x7f020066
			public static int Start_MT_Empty = 2130837606;
			
			// aapt resource value: 0x7f020067
			public static int Start_MT_Info = 2130837607;
			
			// aapt resource value: 0x7f020068
			public static int Start_MT_Nachrichten = 2130837608;
			
			// aapt resource value: 0x7f020069
			public static int Start_MT_Scannen = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public static int Start_MT_Scannen_small = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public static int Start_MT_Settings = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public static int Start_Nachrichten = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public static int Start_Scannen = 2130837613;
			
			// aapt resource value: 0x7f02006e
			public static int StatusIcon_Offline = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public static int StatusIcon_TransmissionBusy = 2130837615;
			
			// aapt resource value: 0x7f020070
			public static int StatusIcon_TransmissionError = 2130837616;
			
			// aapt resource value: 0x7f020071
			public static int StatusIcon_TransmissionOk = 2130837617;
			
			// aapt resource value: 0x7f020072
			public static int Stoerung = 2130837618;
			
			// aapt resource value: 0x7f020073
			public static int underline = 2130837619;
			
			// aapt resource value: 0x7f020074
			public static int wait = 2130837620;
			
			// aapt resource value: 0x7f020075
			public static int wait2 = 2130837621;
			
			// aapt resource value: 0x7f020076
			public static int warning = 2130837622;
			
			// aapt resource value: 0x7f020077
			public static int WhiteFrame = 2130837623;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Id {
			
			// aapt resource value: 0x7f050008
			public static int btnClose = 2131034120;
			
			// aapt resource value: 0x7f050003
			public static int btnLastBarcode = 2131034115;
			
			// aapt resource value: 0x7f050006
			public static int buttonStop = 2131034118;
			
			// aapt resource value: 0x7f050009
			public static int contentFrame = 2131034121;
			
			// aapt resource value: 0x7f050005
			public static int imgBarcodeFound = 2131034117;
			
			// aapt resource value: 0x7f050000
			public static int layout = 2131034112;
			
			// aapt resource value: 0x7f050004
			public static int lblLastBarcode = 2131034116;
			
			// aapt resource value: 0x7f050001
			public static int preview = 2131034113;
			
			// aapt resource value: 0x7f050002
			public static int surfaceView1 = 2131034114;
			
			// aapt resource value: 0x7f05000a
			public static int text = 2131034122;
			
			// aapt resource value: 0x7f050007
			public static int toggleButton = 2131034119;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Layout {
			
			// aapt resource value: 0x7f030000
			public static int barcodeReader = 2130903040;
			
			// aapt resource value: 0x7f030001
			public static int ReaderOverlay = 2130903041;
			
			// aapt resource value: 0x7f030002
			public static int zxingscanneractivitylayout = 2130903042;
			
			// aapt resource value: 0x7f030003
			public static int zxingscannerfragmentlayout = 2130903043;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class String {
			
			// aapt resource value: 0x7f04000b
			public static int AllowedBarcodes = 2130968587;
			
			// aapt resource value: 0x7f040011
			public static int AppMode = 2130968593;
			
			// aapt resource value: 0x7f040012
			public static int CommMode = 2130968594;
			
			// aapt resource value: 0x7f0400fc
			public static int ConfigAdvancedBack = 2130968828;
			
			// aapt resource value: 0x7f0400fe
			public static int ConfigAdvancedCancel = 2130968830;
			
			// aapt resource value: 0x7f040103
			public static int ConfigAdvancedCloseStatusAllowed = 2130968835;
			
			// aapt resource value: 0x7f040102
			public static int ConfigAdvancedDamagePattern = 2130968834;
			
			// aapt resource value: 0x7f0400fb
			public static int ConfigAdvancedHeaderTitle = 2130968827;
			
			// aapt resource value: 0x7f040107
			public static int ConfigAdvancedRadioOrder = 2130968839;
			
			// aapt resource value: 0x7f040106
			public static int ConfigAdvancedRadioOrderAndStatus = 2130968838;
			
			// aapt resource value: 0x7f040108
			public static int ConfigAdvancedRadioStatus = 2130968840;
			
			// aapt resource value: 0x7f0400fd
			public static int ConfigAdvancedSave = 2130968829;
			
			// aapt resource value: 0x7f040105
			public static int ConfigAdvancedSaveGeoCoords = 2130968837;
			
			// aapt resource value: 0x7f040101
			public static int ConfigAdvancedShipmentStatus = 2130968833;
			
			// aapt resource value: 0x7f040104
			public static int ConfigAdvancedShowLoadingPackage = 2130968836;
			
			// aapt resource value: 0x7f040100
			public static int ConfigAdvancedSignatur = 2130968832;
			
			// aapt resource value: 0x7f0400ff
			public static int ConfigAdvancedSignature = 2130968831;
			
			// aapt resource value: 0x7f04000e
			public static int DBVersion = 2130968590;
			
			// aapt resource value: 0x7f0400d5
			public static int DefLanguage_1 = 2130968789;
			
			// aapt resource value: 0x7f0400d6
			public static int DefLanguage_2 = 2130968790;
			
			// aapt resource value: 0x7f0400d7
			public static int DefLanguage_3 = 2130968791;
			
			// aapt resource value: 0x7f04014f
			public static int DeleteAllFinished = 2130968911;
			
			// aapt resource value: 0x7f040131
			public static int ErrorCode_0 = 2130968881;
			
			// aapt resource value: 0x7f040132
			public static int ErrorCode_1 = 2130968882;
			
			// aapt resource value: 0x7f040133
			public static int ErrorCode_2 = 2130968883;
			
			// aapt resource value: 0x7f040013
			public static int FTPAddress = 2130968595;
			
			// aapt resource value: 0x7f040015
			public static int FTPPassword = 2130968597;
			
			// aapt resource value: 0x7f040014
			public static int FTPUser = 2130968596;
			
			// aapt resource value: 0x7f040018
			public static int GeoLocationSendTimeSek = 2130968600;
			
			// aapt resource value: 0x7f04000d
			public static int LogDBLimit = 2130968589;
			
			// aapt resource value: 0x7f04001d
			public static int LogDebugLevel = 2130968605;
			
			// aapt resource value: 0x7f04000c
			public static int LogLevel = 2130968588;
			
			// aapt resource value: 0x7f040149
			public static int LoginDriverAutoLogon = 2130968905;
			
			// aapt resource value: 0x7f04014a
			public static int LoginDriverLogon = 2130968906;
			
			// aapt resource value: 0x7f040148
			public static int LoginDriverNumber = 2130968904;
			
			// aapt resource value: 0x7f040152
			public static int LoginInitMasterdata = 2130968914;
			
			// aapt resource value: 0x7f040151
			public static int LoginPermissions = 2130968913;
			
			// aapt resource value: 0x7f040150
			public static int LoginRegister = 2130968912;
			
			// aapt resource value: 0x7f040154
			public static int LoginStartApp = 2130968916;
			
			// aapt resource value: 0x7f040153
			public static int LoginUpdateConfig = 2130968915;
			
			// aapt resource value: 0x7f040044
			public static int MSG_100 = 2130968644;
			
			// aapt resource value: 0x7f040045
			public static int MSG_200 = 2130968645;
			
			// aapt resource value: 0x7f040046
			public static int MSG_300 = 2130968646;
			
			// aapt resource value: 0x7f040047
			public static int MSG_400 = 2130968647;
			
			// aapt resource value: 0x7f040005
			public static int Main_Exit = 2130968581;
			
			// aapt resource value: 0x7f040006
			public static int Main_ExitMsg = 2130968582;
			
			// aapt resource value: 0x7f040004
			public static int Main_Info = 2130968580;
			
			// aapt resource value: 0x7f040002
			public static int Main_Messages = 2130968578;
			
			// aapt resource value: 0x7f040000
			public static int Main_Orders = 2130968576;
			
			// aapt resource value: 0x7f040001
			public static int Main_Scanner = 2130968577;
			
			// aapt resource value: 0x7f040003
			public static int Main_Settings = 2130968579;
			
			// aapt resource value: 0x7f040039
			public static int Message_BtnMark = 2130968633;
			
			// aapt resource value: 0x7f040038
			public static int Message_BtnNewMessage = 2130968632;
			
			// aapt resource value: 0x7f040037
			public static int Message_DateFormat = 2130968631;
			
			// aapt resource value: 0x7f040032
			public static int Message_Delete = 2130968626;
			
			// aapt resource value: 0x7f040035
			public static int Message_DeleteMarkMessages = 2130968629;
			
			// aapt resource value: 0x7f040034
			public static int Message_MarkMessages = 2130968628;
			
			// aapt resource value: 0x7f040036
			public static int Message_Message = 2130968630;
			
			// aapt resource value: 0x7f04003a
			public static int Message_ReSentMessage = 2130968634;
			
			// aapt resource value: 0x7f04003b
			public static int Message_ReSentMessageMsg = 2130968635;
			
			// aapt resource value: 0x7f04003c
			public static int Message_ReSentMoreMessageMsg = 2130968636;
			
			// aapt resource value: 0x7f040033
			public static int Message_SendAgain = 2130968627;
			
			// aapt resource value: 0x7f040181
			public static int MissingDocText = 2130968961;
			
			// aapt resource value: 0x7f040180
			public static int MissingDocTitle = 2130968960;
			
			// aapt resource value: 0x7f04002a
			public static int Msg_Cancel = 2130968618;
			
			// aapt resource value: 0x7f040030
			public static int Msg_CheckConfig = 2130968624;
			
			// aapt resource value: 0x7f04001f
			public static int Msg_CommunicationStop = 2130968607;
			
			// aapt resource value: 0x7f040021
			public static int Msg_CreateSampleData = 2130968609;
			
			// aapt resource value: 0x7f04002e
			public static int Msg_DBUpdated = 2130968622;
			
			// aapt resource value: 0x7f040024
			public static int Msg_DeleteDB = 2130968612;
			
			// aapt resource value: 0x7f040023
			public static int Msg_Info = 2130968611;
			
			// aapt resource value: 0x7f040026
			public static int Msg_InsertTruckIdentifier = 2130968614;
			
			// aapt resource value: 0x7f040020
			public static int Msg_LoadMasterData = 2130968608;
			
			// aapt resource value: 0x7f040031
			public static int Msg_MissingConfig = 2130968625;
			
			// aapt resource value: 0x7f04002d
			public static int Msg_NewDataReceived = 2130968621;
			
			// aapt resource value: 0x7f04002b
			public static int Msg_NewMessagesIncoming = 2130968619;
			
			// aapt resource value: 0x7f04002c
			public static int Msg_NewOrdersIncoming = 2130968620;
			
			// aapt resource value: 0x7f040029
			public static int Msg_No = 2130968617;
			
			// aapt resource value: 0x7f040027
			public static int Msg_Ok = 2130968615;
			
			// aapt resource value: 0x7f04001e
			public static int Msg_PleaseWait = 2130968606;
			
			// aapt resource value: 0x7f040022
			public static int Msg_SampleDataReady = 2130968610;
			
			// aapt resource value: 0x7f040025
			public static int Msg_TruckIdentifier = 2130968613;
			
			// aapt resource value: 0x7f04002f
			public static int Msg_Warning = 2130968623;
			
			// aapt resource value: 0x7f040028
			public static int Msg_Yes = 2130968616;
			
			// aapt resource value: 0x7f040043
			public static int NewMsgBtnCancel = 2130968643;
			
			// aapt resource value: 0x7f040042
			public static int NewMsgBtnSend = 2130968642;
			
			// aapt resource value: 0x7f04003e
			public static int NewMsgCreation = 2130968638;
			
			// aapt resource value: 0x7f04003f
			public static int NewMsgDateFormat = 2130968639;
			
			// aapt resource value: 0x7f040041
			public static int NewMsgMessage = 2130968641;
			
			// aapt resource value: 0x7f040040
			public static int NewMsgPredefinedText = 2130968640;
			
			// aapt resource value: 0x7f04003d
			public static int NewMsgTitle = 2130968637;
			
			// aapt resource value: 0x7f04000f
			public static int OrderDefaultState = 2130968591;
			
			// aapt resource value: 0x7f040088
			public static int OrderDetail_BtnCancel = 2130968712;
			
			// aapt resource value: 0x7f04008a
			public static int OrderDetail_BtnCancelPage2 = 2130968714;
			
			// aapt resource value: 0x7f04008b
			public static int OrderDetail_BtnCancelSignature = 2130968715;
			
			// aapt resource value: 0x7f040087
			public static int OrderDetail_BtnSave = 2130968711;
			
			// aapt resource value: 0x7f040089
			public static int OrderDetail_BtnSavePage2 = 2130968713;
			
			// aapt resource value: 0x7f040085
			public static int OrderDetail_COD = 2130968709;
			
			// aapt resource value: 0x7f04009e
			public static int OrderDetail_CODLabel = 2130968734;
			
			// aapt resource value: 0x7f04009f
			public static int OrderDetail_CODMsg = 2130968735;
			
			// aapt resource value: 0x7f040096
			public static int OrderDetail_CancelAcceptedOrder = 2130968726;
			
			// aapt resource value: 0x7f040097
			public static int OrderDetail_CancelAcceptedOrderMsg = 2130968727;
			
			// aapt resource value: 0x7f04008e
			public static int OrderDetail_CommentHint = 2130968718;
			
			// aapt resource value: 0x7f040082
			public static int OrderDetail_CommentLabel = 2130968706;
			
			// aapt resource value: 0x7f04007a
			public static int OrderDetail_CommentMandatory = 2130968698;
			
			// aapt resource value: 0x7f040074
			public static int OrderDetail_Confirm = 2130968692;
			
			// aapt resource value: 0x7f040086
			public static int OrderDetail_CurrencyFormat = 2130968710;
			
			// aapt resource value: 0x7f040083
			public static int OrderDetail_DateFormat = 2130968707;
			
			// aapt resource value: 0x7f040078
			public static int OrderDetail_Error = 2130968696;
			
			// aapt resource value: 0x7f040091
			public static int OrderDetail_HeaderComment = 2130968721;
			
			// aapt resource value: 0x7f04008f
			public static int OrderDetail_HeaderStatus = 2130968719;
			
			// aapt resource value: 0x7f040092
			public static int OrderDetail_HeaderTitle = 2130968722;
			
			// aapt resource value: 0x7f040090
			public static int OrderDetail_HeaderWhen = 2130968720;
			
			// aapt resource value: 0x7f04007d
			public static int OrderDetail_LoadEquipLabel = 2130968701;
			
			// aapt resource value: 0x7f040084
			public static int OrderDetail_LoadingDate = 2130968708;
			
			// aapt resource value: 0x7f040098
			public static int OrderDetail_MissingPackageStatus = 2130968728;
			
			// aapt resource value: 0x7f040099
			public static int OrderDetail_MissingPackageStatusMsg = 2130968729;
			
			// aapt resource value: 0x7f040072
			public static int OrderDetail_MorePackages = 2130968690;
			
			// aapt resource value: 0x7f04008c
			public static int OrderDetail_NewOrder = 2130968716;
			
			// aapt resource value: 0x7f04008d
			public static int OrderDetail_NewOrderAccept = 2130968717;
			
			// aapt resource value: 0x7f04009a
			public static int OrderDetail_NewOrderAutoconfirm = 2130968730;
			
			// aapt resource value: 0x7f04006e
			public static int OrderDetail_NoAddress = 2130968686;
			
			// aapt resource value: 0x7f040073
			public static int OrderDetail_NoPackages = 2130968691;
			
			// aapt resource value: 0x7f040080
			public static int OrderDetail_NotExchangeable = 2130968704;
			
			// aapt resource value: 0x7f04007e
			public static int OrderDetail_NumberLabel = 2130968702;
			
			// aapt resource value: 0x7f04009b
			public static int OrderDetail_OrderTimeSlot = 2130968731;
			
			// aapt resource value: 0x7f04009c
			public static int OrderDetail_OrderTimeSlotFrom = 2130968732;
			
			// aapt resource value: 0x7f04009d
			public static int OrderDetail_OrderTimeSlotTo = 2130968733;
			
			// aapt resource value: 0x7f040071
			public static int OrderDetail_Package = 2130968689;
			
			// aapt resource value: 0x7f040081
			public static int OrderDetail_ReasonNotEx = 2130968705;
			
			// aapt resource value: 0x7f04007c
			public static int OrderDetail_Recipient = 2130968700;
			
			// aapt resource value: 0x7f040094
			public static int OrderDetail_ResetCancelOrder = 2130968724;
			
			// aapt resource value: 0x7f040095
			public static int OrderDetail_ResetCancelOrderMsg = 2130968725;
			
			// aapt resource value: 0x7f04007f
			public static int OrderDetail_ReturnLabel = 2130968703;
			
			// aapt resource value: 0x7f04007b
			public static int OrderDetail_SetStatusForAll = 2130968699;
			
			// aapt resource value: 0x7f04006d
			public static int OrderDetail_ShipmentNr = 2130968685;
			
			// aapt resource value: 0x7f040076
			public static int OrderDetail_Signatur = 2130968694;
			
			// aapt resource value: 0x7f040093
			public static int OrderDetail_SignaturHint = 2130968723;
			
			// aapt resource value: 0x7f040077
			public static int OrderDetail_StatusLabel = 2130968695;
			
			// aapt resource value: 0x7f040079
			public static int OrderDetail_StatusMustSelect = 2130968697;
			
			// aapt resource value: 0x7f040075
			public static int OrderDetail_Warning = 2130968693;
			
			// aapt resource value: 0x7f04006f
			public static int OrderDetail_Weight = 2130968687;
			
			// aapt resource value: 0x7f040070
			public static int OrderDetail_WeightMeasure = 2130968688;
			
			// aapt resource value: 0x7f040142
			public static int OrderFinishRollcard = 2130968898;
			
			// aapt resource value: 0x7f040141
			public static int OrderFinishRollcardLabel = 2130968897;
			
			// aapt resource value: 0x7f040134
			public static int OrderReceivedDate = 2130968884;
			
			// aapt resource value: 0x7f04013d
			public static int OrderScanAddPackageFirst = 2130968893;
			
			// aapt resource value: 0x7f04013c
			public static int OrderScanAddPackageLabel = 2130968892;
			
			// aapt resource value: 0x7f04013e
			public static int OrderScanAddPackageSecond = 2130968894;
			
			// aapt resource value: 0x7f0400d9
			public static int OrderScanDetail_Barcode = 2130968793;
			
			// aapt resource value: 0x7f0400e9
			public static int OrderScanDetail_BtnCamera = 2130968809;
			
			// aapt resource value: 0x7f0400dd
			public static int OrderScanDetail_BtnCancel = 2130968797;
			
			// aapt resource value: 0x7f0400dc
			public static int OrderScanDetail_BtnSave = 2130968796;
			
			// aapt resource value: 0x7f0400d8
			public static int OrderScanDetail_Comment = 2130968792;
			
			// aapt resource value: 0x7f0400de
			public static int OrderScanDetail_CommentHint = 2130968798;
			
			// aapt resource value: 0x7f0400df
			public static int OrderScanDetail_Content = 2130968799;
			
			// aapt resource value: 0x7f0400e6
			public static int OrderScanDetail_MorePackages = 2130968806;
			
			// aapt resource value: 0x7f0400e1
			public static int OrderScanDetail_NoAddress = 2130968801;
			
			// aapt resource value: 0x7f0400e7
			public static int OrderScanDetail_NoPackages = 2130968807;
			
			// aapt resource value: 0x7f0400e2
			public static int OrderScanDetail_OrderNotFound = 2130968802;
			
			// aapt resource value: 0x7f0400e5
			public static int OrderScanDetail_Package = 2130968805;
			
			// aapt resource value: 0x7f0400ea
			public static int OrderScanDetail_PictureAvailable = 2130968810;
			
			// aapt resource value: 0x7f0400db
			public static int OrderScanDetail_ScanCount = 2130968795;
			
			// aapt resource value: 0x7f0400e8
			public static int OrderScanDetail_SetStatus = 2130968808;
			
			// aapt resource value: 0x7f0400e0
			public static int OrderScanDetail_ShipmentNr = 2130968800;
			
			// aapt resource value: 0x7f0400da
			public static int OrderScanDetail_Status = 2130968794;
			
			// aapt resource value: 0x7f0400e3
			public static int OrderScanDetail_Weight = 2130968803;
			
			// aapt resource value: 0x7f0400e4
			public static int OrderScanDetail_WeightMeasure = 2130968804;
			
			// aapt resource value: 0x7f04013b
			public static int OrderScanResultOut = 2130968891;
			
			// aapt resource value: 0x7f040140
			public static int OrderSetPackagesToMissing = 2130968896;
			
			// aapt resource value: 0x7f04013f
			public static int OrderSetPackagesToMissingLabel = 2130968895;
			
			// aapt resource value: 0x7f040109
			public static int OrderWorkStatusError = 2130968841;
			
			// aapt resource value: 0x7f04010a
			public static int OrderWorkStatusErrorMsg = 2130968842;
			
			// aapt resource value: 0x7f04010c
			public static int OrderWorkStatus_Cancel = 2130968844;
			
			// aapt resource value: 0x7f040118
			public static int OrderWorkStatus_CloseOrderStatus = 2130968856;
			
			// aapt resource value: 0x7f040110
			public static int OrderWorkStatus_DamagePattern = 2130968848;
			
			// aapt resource value: 0x7f040116
			public static int OrderWorkStatus_NoOrderStatus = 2130968854;
			
			// aapt resource value: 0x7f040114
			public static int OrderWorkStatus_NoShipStatus = 2130968852;
			
			// aapt resource value: 0x7f04010b
			public static int OrderWorkStatus_Ok = 2130968843;
			
			// aapt resource value: 0x7f04011a
			public static int OrderWorkStatus_PictureNo = 2130968858;
			
			// aapt resource value: 0x7f040119
			public static int OrderWorkStatus_PictureYes = 2130968857;
			
			// aapt resource value: 0x7f04010f
			public static int OrderWorkStatus_ShipmentStatus = 2130968847;
			
			// aapt resource value: 0x7f04010e
			public static int OrderWorkStatus_Signatory = 2130968846;
			
			// aapt resource value: 0x7f040113
			public static int OrderWorkStatus_SignatoryLabel = 2130968851;
			
			// aapt resource value: 0x7f04010d
			public static int OrderWorkStatus_Signature = 2130968845;
			
			// aapt resource value: 0x7f040112
			public static int OrderWorkStatus_SignatureNo = 2130968850;
			
			// aapt resource value: 0x7f040111
			public static int OrderWorkStatus_SignatureYes = 2130968849;
			
			// aapt resource value: 0x7f040117
			public static int OrderWorkStatus_YesOrderStatus = 2130968855;
			
			// aapt resource value: 0x7f040115
			public static int OrderWorkStatus_YesShipStatus = 2130968853;
			
			// aapt resource value: 0x7f040052
			public static int Order_Accept = 2130968658;
			
			// aapt resource value: 0x7f040054
			public static int Order_AcceptBtn = 2130968660;
			
			// aapt resource value: 0x7f040053
			public static int Order_Decline = 2130968659;
			
			// aapt resource value: 0x7f040055
			public static int Order_DeclineBtn = 2130968661;
			
			// aapt resource value: 0x7f040057
			public static int Order_DeclineOrders = 2130968663;
			
			// aapt resource value: 0x7f040051
			public static int Order_Delete = 2130968657;
			
			// aapt resource value: 0x7f040059
			public static int Order_Delete2 = 2130968665;
			
			// aapt resource value: 0x7f040143
			public static int Order_DeleteAll = 2130968899;
			
			// aapt resource value: 0x7f04005a
			public static int Order_DeleteMarked = 2130968666;
			
			// aapt resource value: 0x7f040050
			public static int Order_MarkOrders = 2130968656;
			
			// aapt resource value: 0x7f040067
			public static int Order_OpenReadOnly = 2130968679;
			
			// aapt resource value: 0x7f040068
			public static int Order_OpenReadOnlyMsg = 2130968680;
			
			// aapt resource value: 0x7f040069
			public static int Order_OrderAccepTip = 2130968681;
			
			// aapt resource value: 0x7f04005e
			public static int Order_OrderAccept = 2130968670;
			
			// aapt resource value: 0x7f04005b
			public static int Order_OrderFinished = 2130968667;
			
			// aapt resource value: 0x7f04005d
			public static int Order_OrderNotAccept = 2130968669;
			
			// aapt resource value: 0x7f040144
			public static int Order_OrderReactivate = 2130968900;
			
			// aapt resource value: 0x7f040145
			public static int Order_OrderReactivateLabel = 2130968901;
			
			// aapt resource value: 0x7f040146
			public static int Order_OrderReactivateMsgLabel = 2130968902;
			
			// aapt resource value: 0x7f04005c
			public static int Order_OrderReadOnly = 2130968668;
			
			// aapt resource value: 0x7f040147
			public static int Order_OrderResendMsgLabel = 2130968903;
			
			// aapt resource value: 0x7f040058
			public static int Order_ReasonDeclineOrders = 2130968664;
			
			// aapt resource value: 0x7f040064
			public static int Order_Remove = 2130968676;
			
			// aapt resource value: 0x7f040065
			public static int Order_RemoveMsg = 2130968677;
			
			// aapt resource value: 0x7f040066
			public static int Order_SaveCurrentWorkMsg = 2130968678;
			
			// aapt resource value: 0x7f040060
			public static int Order_SaveWork = 2130968672;
			
			// aapt resource value: 0x7f04006a
			public static int Order_SaveWorkBtn = 2130968682;
			
			// aapt resource value: 0x7f040061
			public static int Order_SaveWorkMsg = 2130968673;
			
			// aapt resource value: 0x7f040056
			public static int Order_SetStatus = 2130968662;
			
			// aapt resource value: 0x7f04006b
			public static int Order_Sleep = 2130968683;
			
			// aapt resource value: 0x7f04006c
			public static int Order_SleepMsg = 2130968684;
			
			// aapt resource value: 0x7f04005f
			public static int Order_TipOrderAccept = 2130968671;
			
			// aapt resource value: 0x7f040062
			public static int Order_WaitTimeEnd = 2130968674;
			
			// aapt resource value: 0x7f040063
			public static int Order_WaitTimeEndMsg = 2130968675;
			
			// aapt resource value: 0x7f0400f3
			public static int Package_BtnCancel = 2130968819;
			
			// aapt resource value: 0x7f0400f2
			public static int Package_BtnSave = 2130968818;
			
			// aapt resource value: 0x7f0400f1
			public static int Package_CommentLabelHint = 2130968817;
			
			// aapt resource value: 0x7f0400ef
			public static int Package_NotExchangeable = 2130968815;
			
			// aapt resource value: 0x7f0400ed
			public static int Package_NumberLabel = 2130968813;
			
			// aapt resource value: 0x7f0400f0
			public static int Package_Reason = 2130968816;
			
			// aapt resource value: 0x7f0400ec
			public static int Package_Typ = 2130968812;
			
			// aapt resource value: 0x7f0400eb
			public static int Packagel_LoadEquipLabel = 2130968811;
			
			// aapt resource value: 0x7f0400ee
			public static int Packagel_ReturnLabel = 2130968814;
			
			// aapt resource value: 0x7f04011b
			public static int PicturePreview_Back = 2130968859;
			
			// aapt resource value: 0x7f04011d
			public static int PicturePreview_DamagePicture = 2130968861;
			
			// aapt resource value: 0x7f04011e
			public static int PicturePreview_DamagePictureText = 2130968862;
			
			// aapt resource value: 0x7f04011c
			public static int PicturePreview_Delete = 2130968860;
			
			// aapt resource value: 0x7f04014c
			public static int PleaseSelect = 2130968908;
			
			// aapt resource value: 0x7f04015f
			public static int PrefAutoLoginSummary = 2130968927;
			
			// aapt resource value: 0x7f04015e
			public static int PrefAutoLoginTitle = 2130968926;
			
			// aapt resource value: 0x7f040173
			public static int PrefAutoUpdateSummary = 2130968947;
			
			// aapt resource value: 0x7f040172
			public static int PrefAutoUpdateTitle = 2130968946;
			
			// aapt resource value: 0x7f04016d
			public static int PrefBarcodeMaxLabelSummary = 2130968941;
			
			// aapt resource value: 0x7f04016c
			public static int PrefBarcodeMaxLabelTitle = 2130968940;
			
			// aapt resource value: 0x7f040169
			public static int PrefBarcodeSettingsAdvancedSummary = 2130968937;
			
			// aapt resource value: 0x7f040168
			public static int PrefBarcodeSettingsAdvancedTitle = 2130968936;
			
			// aapt resource value: 0x7f040167
			public static int PrefBarcodeSettingsSummary = 2130968935;
			
			// aapt resource value: 0x7f040166
			public static int PrefBarcodeSettingsTitle = 2130968934;
			
			// aapt resource value: 0x7f04016b
			public static int PrefBarcodeStartWithSummary = 2130968939;
			
			// aapt resource value: 0x7f04016a
			public static int PrefBarcodeStartWithTitle = 2130968938;
			
			// aapt resource value: 0x7f04016f
			public static int PrefBarcodeTypesSummary = 2130968943;
			
			// aapt resource value: 0x7f04016e
			public static int PrefBarcodeTypesTitle = 2130968942;
			
			// aapt resource value: 0x7f040171
			public static int PrefDataSummary = 2130968945;
			
			// aapt resource value: 0x7f040170
			public static int PrefDataTitle = 2130968944;
			
			// aapt resource value: 0x7f04017f
			public static int PrefDevDBBackupSummary = 2130968959;
			
			// aapt resource value: 0x7f04017e
			public static int PrefDevDBBackupTitle = 2130968958;
			
			// aapt resource value: 0x7f04017d
			public static int PrefDevDebugLevelSummary = 2130968957;
			
			// aapt resource value: 0x7f04017c
			public static int PrefDevDebugLevelTitle = 2130968956;
			
			// aapt resource value: 0x7f04017b
			public static int PrefDevDebugSummary = 2130968955;
			
			// aapt resource value: 0x7f04017a
			public static int PrefDevDebugTitle = 2130968954;
			
			// aapt resource value: 0x7f040179
			public static int PrefDevOptionsSummary = 2130968953;
			
			// aapt resource value: 0x7f040178
			public static int PrefDevOptionsTitle = 2130968952;
			
			// aapt resource value: 0x7f04015a
			public static int PrefGPSAccuracySummary = 2130968922;
			
			// aapt resource value: 0x7f040159
			public static int PrefGPSAccuracyTitle = 2130968921;
			
			// aapt resource value: 0x7f040158
			public static int PrefGPSIntervalSummary = 2130968920;
			
			// aapt resource value: 0x7f040157
			public static int PrefGPSIntervalTitle = 2130968919;
			
			// aapt resource value: 0x7f040156
			public static int PrefGPSOnSummary = 2130968918;
			
			// aapt resource value: 0x7f040155
			public static int PrefGPSOnTitle = 2130968917;
			
			// aapt resource value: 0x7f04015c
			public static int PrefGPSPowerSummary = 2130968924;
			
			// aapt resource value: 0x7f04015b
			public static int PrefGPSPowerTitle = 2130968923;
			
			// aapt resource value: 0x7f040177
			public static int PrefImageUploadSummary = 2130968951;
			
			// aapt resource value: 0x7f040176
			public static int PrefImageUploadTitle = 2130968950;
			
			// aapt resource value: 0x7f04015d
			public static int PrefLoginTitle = 2130968925;
			
			// aapt resource value: 0x7f040160
			public static int PrefMTSettingsTitle = 2130968928;
			
			// aapt resource value: 0x7f040164
			public static int PrefNavigationSummary = 2130968932;
			
			// aapt resource value: 0x7f040163
			public static int PrefNavigationTitle = 2130968931;
			
			// aapt resource value: 0x7f040165
			public static int PrefSupportedNavigationTitle = 2130968933;
			
			// aapt resource value: 0x7f040162
			public static int PrefTextToSpeechSummary = 2130968930;
			
			// aapt resource value: 0x7f040161
			public static int PrefTextToSpeechTitle = 2130968929;
			
			// aapt resource value: 0x7f040175
			public static int PrefUpdateIntervalSummary = 2130968949;
			
			// aapt resource value: 0x7f040174
			public static int PrefUpdateIntervalTitle = 2130968948;
			
			// aapt resource value: 0x7f040121
			public static int ResultCodeErrorLabel = 2130968865;
			
			// aapt resource value: 0x7f040122
			public static int ResultCodeOkLabel = 2130968866;
			
			// aapt resource value: 0x7f040123
			public static int ResultCode_0 = 2130968867;
			
			// aapt resource value: 0x7f040124
			public static int ResultCode_10 = 2130968868;
			
			// aapt resource value: 0x7f040125
			public static int ResultCode_11 = 2130968869;
			
			// aapt resource value: 0x7f040126
			public static int ResultCode_12 = 2130968870;
			
			// aapt resource value: 0x7f040127
			public static int ResultCode_13 = 2130968871;
			
			// aapt resource value: 0x7f040128
			public static int ResultCode_14 = 2130968872;
			
			// aapt resource value: 0x7f040129
			public static int ResultCode_15 = 2130968873;
			
			// aapt resource value: 0x7f04012a
			public static int ResultCode_16 = 2130968874;
			
			// aapt resource value: 0x7f04012b
			public static int ResultCode_17 = 2130968875;
			
			// aapt resource value: 0x7f04012c
			public static int ResultCode_18 = 2130968876;
			
			// aapt resource value: 0x7f04012d
			public static int ResultCode_19 = 2130968877;
			
			// aapt resource value: 0x7f04012e
			public static int ResultCode_20 = 2130968878;
			
			// aapt resource value: 0x7f04012f
			public static int ResultCode_21 = 2130968879;
			
			// aapt resource value: 0x7f040130
			public static int ResultCode_22 = 2130968880;
			
			// aapt resource value: 0x7f040010
			public static int ScanDetailDefaultState = 2130968592;
			
			// aapt resource value: 0x7f04011f
			public static int ScanResult_Select = 2130968863;
			
			// aapt resource value: 0x7f040120
			public static int ScanResult_SelectMsg = 2130968864;
			
			// aapt resource value: 0x7f040138
			public static int Scan_ScanExit = 2130968888;
			
			// aapt resource value: 0x7f04014b
			public static int ScanningFinished = 2130968907;
			
			// aapt resource value: 0x7f040135
			public static int ShipingOrderNr = 2130968885;
			
			// aapt resource value: 0x7f04014d
			public static int SignatureOnDevice = 2130968909;
			
			// aapt resource value: 0x7f04014e
			public static int SignatureOnPaper = 2130968910;
			
			// aapt resource value: 0x7f0400f5
			public static int Signature_Cancel = 2130968821;
			
			// aapt resource value: 0x7f0400f6
			public static int Signature_Delete = 2130968822;
			
			// aapt resource value: 0x7f0400fa
			public static int Signature_NoExchange = 2130968826;
			
			// aapt resource value: 0x7f0400f8
			public static int Signature_Number = 2130968824;
			
			// aapt resource value: 0x7f0400f4
			public static int Signature_Ok = 2130968820;
			
			// aapt resource value: 0x7f0400f9
			public static int Signature_Reject = 2130968825;
			
			// aapt resource value: 0x7f0400f7
			public static int Signature_Typ = 2130968823;
			
			// aapt resource value: 0x7f04001c
			public static int SingleBarcodeScan = 2130968604;
			
			// aapt resource value: 0x7f0400c6
			public static int StatusCodeCust_0 = 2130968774;
			
			// aapt resource value: 0x7f0400c7
			public static int StatusCodeCust_1000 = 2130968775;
			
			// aapt resource value: 0x7f0400c8
			public static int StatusCodeCust_1010 = 2130968776;
			
			// aapt resource value: 0x7f0400c9
			public static int StatusCodeCust_1020 = 2130968777;
			
			// aapt resource value: 0x7f0400ca
			public static int StatusCodeCust_1030 = 2130968778;
			
			// aapt resource value: 0x7f0400cb
			public static int StatusCodeCust_1035 = 2130968779;
			
			// aapt resource value: 0x7f0400cc
			public static int StatusCodeCust_1050 = 2130968780;
			
			// aapt resource value: 0x7f0400cd
			public static int StatusCodeCust_1060 = 2130968781;
			
			// aapt resource value: 0x7f0400ce
			public static int StatusCodeCust_1070 = 2130968782;
			
			// aapt resource value: 0x7f0400b6
			public static int StatusCodeOrder_0 = 2130968758;
			
			// aapt resource value: 0x7f0400b9
			public static int StatusCodeOrder_10 = 2130968761;
			
			// aapt resource value: 0x7f0400c0
			public static int StatusCodeOrder_112 = 2130968768;
			
			// aapt resource value: 0x7f0400c1
			public static int StatusCodeOrder_113 = 2130968769;
			
			// aapt resource value: 0x7f0400bc
			public static int StatusCodeOrder_12 = 2130968764;
			
			// aapt resource value: 0x7f0400ba
			public static int StatusCodeOrder_18 = 2130968762;
			
			// aapt resource value: 0x7f0400b7
			public static int StatusCodeOrder_3 = 2130968759;
			
			// aapt resource value: 0x7f0400bb
			public static int StatusCodeOrder_55 = 2130968763;
			
			// aapt resource value: 0x7f0400bd
			public static int StatusCodeOrder_69 = 2130968765;
			
			// aapt resource value: 0x7f0400be
			public static int StatusCodeOrder_70 = 2130968766;
			
			// aapt resource value: 0x7f0400bf
			public static int StatusCodeOrder_74 = 2130968767;
			
			// aapt resource value: 0x7f0400b8
			public static int StatusCodeOrder_9 = 2130968760;
			
			// aapt resource value: 0x7f0400ab
			public static int StatusCodePositonShort_0 = 2130968747;
			
			// aapt resource value: 0x7f0400ac
			public static int StatusCodePositonShort_1 = 2130968748;
			
			// aapt resource value: 0x7f0400b2
			public static int StatusCodePositonShort_10 = 2130968754;
			
			// aapt resource value: 0x7f0400b3
			public static int StatusCodePositonShort_15 = 2130968755;
			
			// aapt resource value: 0x7f0400b4
			public static int StatusCodePositonShort_20 = 2130968756;
			
			// aapt resource value: 0x7f0400b5
			public static int StatusCodePositonShort_21 = 2130968757;
			
			// aapt resource value: 0x7f0400ad
			public static int StatusCodePositonShort_5 = 2130968749;
			
			// aapt resource value: 0x7f0400ae
			public static int StatusCodePositonShort_6 = 2130968750;
			
			// aapt resource value: 0x7f0400af
			public static int StatusCodePositonShort_7 = 2130968751;
			
			// aapt resource value: 0x7f0400b0
			public static int StatusCodePositonShort_8 = 2130968752;
			
			// aapt resource value: 0x7f0400b1
			public static int StatusCodePositonShort_9 = 2130968753;
			
			// aapt resource value: 0x7f0400a0
			public static int StatusCodePositon_0 = 2130968736;
			
			// aapt resource value: 0x7f0400a1
			public static int StatusCodePositon_1 = 2130968737;
			
			// aapt resource value: 0x7f0400a7
			public static int StatusCodePositon_10 = 2130968743;
			
			// aapt resource value: 0x7f0400a8
			public static int StatusCodePositon_15 = 2130968744;
			
			// aapt resource value: 0x7f0400a9
			public static int StatusCodePositon_20 = 2130968745;
			
			// aapt resource value: 0x7f0400aa
			public static int StatusCodePositon_21 = 2130968746;
			
			// aapt resource value: 0x7f0400a2
			public static int StatusCodePositon_5 = 2130968738;
			
			// aapt resource value: 0x7f0400a3
			public static int StatusCodePositon_6 = 2130968739;
			
			// aapt resource value: 0x7f0400a4
			public static int StatusCodePositon_7 = 2130968740;
			
			// aapt resource value: 0x7f0400a5
			public static int StatusCodePositon_8 = 2130968741;
			
			// aapt resource value: 0x7f0400a6
			public static int StatusCodePositon_9 = 2130968742;
			
			// aapt resource value: 0x7f0400cf
			public static int StatusCodePremium_90 = 2130968783;
			
			// aapt resource value: 0x7f0400d0
			public static int StatusCodePremium_91 = 2130968784;
			
			// aapt resource value: 0x7f0400d1
			public static int StatusCodePremium_92 = 2130968785;
			
			// aapt resource value: 0x7f0400d2
			public static int StatusCodePremium_93 = 2130968786;
			
			// aapt resource value: 0x7f0400d3
			public static int StatusCodePremium_94 = 2130968787;
			
			// aapt resource value: 0x7f0400d4
			public static int StatusCodePremium_95 = 2130968788;
			
			// aapt resource value: 0x7f0400c2
			public static int StatusCodeReason_0 = 2130968770;
			
			// aapt resource value: 0x7f0400c3
			public static int StatusCodeReason_201 = 2130968771;
			
			// aapt resource value: 0x7f0400c4
			public static int StatusCodeReason_202 = 2130968772;
			
			// aapt resource value: 0x7f0400c5
			public static int StatusCodeReason_203 = 2130968773;
			
			// aapt resource value: 0x7f04001b
			public static int SyncTime = 2130968603;
			
			// aapt resource value: 0x7f040017
			public static int TNRecipient = 2130968599;
			
			// aapt resource value: 0x7f040016
			public static int TNSender = 2130968598;
			
			// aapt resource value: 0x7f040048
			public static int TabButton_9001 = 2130968648;
			
			// aapt resource value: 0x7f040049
			public static int TabButton_9002 = 2130968649;
			
			// aapt resource value: 0x7f04004a
			public static int TabButton_9003 = 2130968650;
			
			// aapt resource value: 0x7f04004b
			public static int TabButton_9004 = 2130968651;
			
			// aapt resource value: 0x7f04004c
			public static int TabButton_9005 = 2130968652;
			
			// aapt resource value: 0x7f04004d
			public static int TabButton_9006 = 2130968653;
			
			// aapt resource value: 0x7f04004e
			public static int TabButton_9007 = 2130968654;
			
			// aapt resource value: 0x7f04004f
			public static int TabButton_9008 = 2130968655;
			
			// aapt resource value: 0x7f04013a
			public static int TorchOff = 2130968890;
			
			// aapt resource value: 0x7f040139
			public static int TorchOn = 2130968889;
			
			// aapt resource value: 0x7f04000a
			public static int VolumeBeep = 2130968586;
			
			// aapt resource value: 0x7f040019
			public static int WaitTimeStatusCode = 2130968601;
			
			// aapt resource value: 0x7f04001a
			public static int WaitTimeStatusCodeEnd = 2130968602;
			
			// aapt resource value: 0x7f040008
			public static int clearDB = 2130968584;
			
			// aapt resource value: 0x7f040007
			public static int demo = 2130968583;
			
			// aapt resource value: 0x7f040009
			public static int deviceID = 2130968585;
			
			// aapt resource value: 0x7f040136
			public static int menu_settings = 2130968886;
			
			// aapt resource value: 0x7f040137
			public static int title_activity_main = 2130968887;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
