/*
 * Runs as a background worker that polls a service for transport orders and stores them in the
 * local SQLite database. Each pass checks that the COrder table exists, then fetches order XML,
 * either normally or for a manual search term. It passes that XML to ImportOrdersXML, which picks
 * a Unit Load or Direct Load importer from the first transport order type it recognises. The
 * importers write transport orders, orders, instructions, positions and package units, skip
 * shipments already stored, and return one result string per shipment. Those results are logged
 * and passed to PIDevice.UpdateTodoStatus, and then pOnDataImported notifies subscribers. Every
 * database access runs inside a CSQL.LockDb scope, and Application.pbIsDatabaseActualInserting
 * stays set while the fetch and import run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using SQLite;
using Fennenix.Mobil.BaseLib;
using GUILayer;
using DatabaseLib;
using CConfig = DatabaseLib.CConfig;

namespace DalsaTor
{

	/// <summary>
	/// Each call of SingleWorkLoop is one polling pass; the static methods below do all parsing and
	/// storage and keep no state of their own between calls.
	/// </summary>
	public class PushOrderWorkerProcess : CBackgroundPushOrderWorkerThread
	{

		#region Definitions
		/// <summary>
		/// Suffixes of the result strings built by the Direct Load importer, in the form
		/// ObjectId|NAME, for example 101|SUCCESS or 101|ORDER_IS_ALREADY_IMPORTED; the Unit Load
		/// importer returns bare ObjectIds instead.
		/// </summary>
		public enum EOrderImportResult
		{
			SUCCESS = 1,
			TRANSPORT_ORDER_TYPE_MISSMATCH = 2,
			ORDER_IS_ALREADY_IMPORTED = 3
		}

		public const int IMPORT_XML = 133;

		public const int EXPORT_XML = 791;

		/// <summary>
		/// Tells subscribers of pOnDataImported which kind of data arrived; SingleWorkLoop raises
		/// it only with Orders.
		/// </summary>
		public class NewDataEventArgs : EventArgs
		{
			public enum EDataType
			{
				Messages,
				Orders,
				Status
			}
			public EDataType peDataType { get; set; }
			public NewDataEventArgs(EDataType eDataType)
			{
				peDataType = eDataType;
			}
		}


		/// <summary>
		/// Raised synchronously from SingleWorkLoop after a pass whose import returned at least one
		/// result string.
		/// </summary>
		public event Action<object, NewDataEventArgs> pOnDataImported;
		#endregion

		#region Constructors
		public PushOrderWorkerProcess()
		{
			// The base worker holds two sleep settings, one named for activity; giving both 10000
			// makes them equal whichever one the base class applies.
			pi4Sleep = 10000;
			pi4SleepByActivity = 10000;
		}



		#endregion




		#region Worker Process
		/// <summary>
		/// Returns true when shipments were imported and a subscriber was notified, and also when
		/// an exception was caught and logged; returns false when the table is missing, the service
		/// returned nothing, nothing was imported or no subscriber is attached.
		/// </summary>
		protected override bool SingleWorkLoop()
		{
			bool mbNeedUpdate;
			int mi4Cnt;
			string msOrders;

			try
			{

				mbNeedUpdate = false;
				using (CSQL.LockDb())
				{
					// GetTableInfo returns the column list of the named table, so a count of zero
					// means COrder does not exist yet and the pass skips fetching.
					mi4Cnt = CSQL.pDBLocked.GetTableInfo("COrder").ToList().Count;
				}

				#region New Orders

				if (mi4Cnt > 0)
				{

					// Set before the service call and cleared by the finally below on every exit
					// from this block, including the early return and any exception.
					Application.pbIsDatabaseActualInserting = true;
					try
					{

					msOrders = "";
					//if no manuell sreach, then do orginal:
					if (string.IsNullOrEmpty(psManuellSearch))
					{


						msOrders = PIDevice.GetOrdersFromService(true);


					}
					else
					{

						//if manuell is resarch, then list all order need by dipond id
						msOrders = PIDevice.GetManuellOrdersFromService(true, psManuellSearch);		
					}

					if (msOrders == "")
					{
						Application.pbIsDatabaseActualInserting = false;
					}

					// A null or empty response ends the pass. psManuellSearch is tested against
					// null here, so an empty search string still triggers InfoUpdateAction(false)
					// even though the normal service call was used.
					if (string.IsNullOrEmpty(msOrders))
					{
						//Manuell search and thad no order found
						//if search a order manuell and no need order found, call update action to step back welcome page
						if (InfoUpdateAction != null && psManuellSearch != null)
						{
							InfoUpdateAction(false);	
						}



						Application.pbIsDatabaseActualInserting = false;
						return false;
					}

					// insert order and get transport order id
					var _importResult = ImportOrdersXML(msOrders);

					// The Unit Load importer returns null after an exception and an empty list
					// when it refuses the import, so both cases skip logging, the status update
					// and the notification.
					if (_importResult != null && _importResult.Count > 0)
					{
						try
						{
							// Logs the results as one comma-separated line, e.g. 101|SUCCESS,
							// 102|ORDER_IS_ALREADY_IMPORTED; a failure while logging is swallowed
							// so it cannot stop the status update.
							string s = string.Join(", ", _importResult.ToArray());
							Fennenix.Mobil.BaseLib.Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Update Shipment List:" + s));
						}
						catch (Exception)
						{
						}

						// inform TD about order import
						PIDevice.UpdateTodoStatus(_importResult);

						// A non-empty result list counts as new data even when every entry reports
						// a duplicate or a type mismatch.
						mbNeedUpdate = true;
					}

					}
					finally
					{
						Application.pbIsDatabaseActualInserting = false;
					}

				}

				#endregion

				// With no subscriber attached the pass returns false even though orders were
				// stored and reported.
				if (mbNeedUpdate && pOnDataImported != null)
				{
					pOnDataImported(this, new NewDataEventArgs(NewDataEventArgs.EDataType.Orders));

					Application.pbIsDatabaseActualInserting = false;

					//send need order found
					if (InfoUpdateAction != null && psManuellSearch != null)
					{
						// Tells the manual search caller that orders were found; as in the empty
						// case, this depends only on psManuellSearch being non-null.
						InfoUpdateAction(true);	
					}


					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				// Any exception, including those thrown by the service calls or by LoadXml on
				// malformed XML, is logged with its stack trace and the pass still returns true.
				Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception push order worker: " + ex.Message + " " + ex.StackTrace));
				return true;
			}

		}

		#endregion

		#region Order Impex
		/// <summary>
		/// Chooses one importer for the whole document from the first TransportOrder whose
		/// TransportOrderType name is Unit Load or Direct Load; orders with other names are passed
		/// over. With no recognised type, or no TransportOrder at all, the Direct Load importer is
		/// used. The chosen importer receives the full XML and handles every TransportOrder in it,
		/// including those of another type.
		/// </summary>
		internal static List<string> ImportOrdersXML(string xml)
		{

			XmlDocument doc = new XmlDocument();
			// With XmlResolver null, LoadXml does not fetch external DTDs or entities; this parse
			// sits outside any try, so malformed XML throws to the caller.
			doc.XmlResolver = null;
			doc.LoadXml(xml);

			foreach (XmlNode orderNode in doc.SelectNodes("/TransportOrders-XML/TransportOrder"))
			{
				var typenode = orderNode.SelectSingleNode("TransportOrderType").GetTextSafe("NameResourceValue");
				switch (typenode)
				{
					case "Unit Load":
						return ImportOrdersXMLUnitLoad(xml);
					case "Direct Load":
						return ImportOrdersXMLDirectLoad(xml);
				}

			}

			return ImportOrdersXMLDirectLoad(xml);
		}

		/// <summary>
		/// Imports every TransportOrder as Direct Load: finds or creates the transport order, then
		/// for each Shipment stores an order plus a clone of the opposite type, with instructions,
		/// positions and package units. Each shipment yields one ObjectId|RESULT string. An
		/// exception ends the whole import, is logged, and the strings collected so far are
		/// returned.
		/// </summary>
		private static List<string> ImportOrdersXMLDirectLoad(string xml)
		{

			Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Import xml"));
			List<string> listReturn = new List<string>();
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.LoadXml(xml);

				foreach (XmlNode orderNode in doc.SelectNodes("/TransportOrders-XML/TransportOrder"))
				{

					// The Reference is encrypted before the lookup, so stored psReference values
					// are compared with the encrypted form; with an empty Reference the lookup
					// searches for an empty stored reference.
					var res = orderNode.GetTextSafe("Reference");
					String sRefCrypt = "";
					ELCryptograph crypt = new ELCryptograph();
					if (!string.IsNullOrEmpty(res))
					{
						sRefCrypt = crypt.EncryptString(res);
					}

					//##########################################
					//Bewegungsauftrag Insert in Table
					CTransportOrder tOrder = null;
					using (CSQL.LockDb())
					{
						tOrder = CSQL.pDBLocked.Table<CTransportOrder>().Where(o => o.psReference == sRefCrypt).FirstOrDefault();
					}

					// Only a new transport order takes its fields from the XML; an existing one is
					// reused unchanged and its pi4OId links the orders created below.
					if (tOrder == null)
					{
						tOrder = new CTransportOrder();


						tOrder.peTransportOrderStatus = CTransportOrder.ETransportOrderStatus.New;
						tOrder.psReference = res;
						// A TransportOrder without an ObjectId attribute makes the indexer return
						// null, so InnerText throws and the outer catch ends the import.
						tOrder.pi4ServerOId = orderNode.Attributes["ObjectId"].InnerText.ToInt(0);
						tOrder.psImportTNAlias = orderNode.GetTextSafe("ImportTNAlias");
						tOrder.psTransportEnd = orderNode.GetTextSafe("TransportEnd");
						tOrder.psTransportStart = orderNode.GetTextSafe("TransportStart");

						// Each flag is true only for the exact text 1; any other value, including
						// true, gives false.
						tOrder.pbIsOnLocationStart = orderNode.GetTextSafe("IsOnLocationStart") == "1" ? true : false;
						tOrder.pbHasArrivedLocationEnd = orderNode.GetTextSafe("HasArrivedLocationEnd") == "1" ? true : false;
						tOrder.pbHasLeftLocationStart = orderNode.GetTextSafe("HasLeftLocationStart") == "1" ? true : false;

						tOrder.pi4ExternalOId = orderNode.GetTextSafe("ExternalOId").ToInt(0);

						var tOrderTypeNode = orderNode.SelectSingleNode("TransportOrderType");


						// The type is DirectLoad in this importer whatever the TransportOrderType
						// element says.
						tOrder.peTransportOrderType = CTransportOrder.ETransportOrderType.DirectLoad;


						using (CSQL.LockDb())
						{
							Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert new transport order"));
							CSQL.pDBLocked.Insert(tOrder);
						}
					}



					// Set when any stored transport order is Unit Load; then every shipment is
					// reported as a type mismatch and none of them is imported.
					bool bDriverIdMisssmatch = false;
					using (CSQL.LockDb())
					{
						foreach (CTransportOrder item in CSQL.pDBLocked.Table<CTransportOrder>().ToList())
						{
							if (item.peTransportOrderType == CTransportOrder.ETransportOrderType.UnitLoad)
							{
								bDriverIdMisssmatch = true;
								break;
							}
						}
					}
					if (bDriverIdMisssmatch)
					{
						foreach (XmlNode orderPostiontNodes in orderNode.SelectNodes("Shipment"))
						{
							var referencen = orderPostiontNodes.GetTextSafe("Reference");
							var lorderOIDn = orderPostiontNodes.Attributes["ObjectId"].InnerText.ToInt(0);
							listReturn.Add(lorderOIDn.ToString() + "|" + EOrderImportResult.TRANSPORT_ORDER_TYPE_MISSMATCH.ToString());
						}
						// Jumps to the next TransportOrder, so the transport order found or
						// inserted above stays in the database without any orders.
						continue;
					}

					// Each Shipment is checked twice for duplicates before anything is written:
					// first by ObjectId against pi4OIdServer, then by ServerOId against
					// pi4OIdTranspoDispoServer.
					foreach (XmlNode orderPostiontNodes in orderNode.SelectNodes("Shipment"))
					{
						var referencen = orderPostiontNodes.GetTextSafe("Reference");
						var lorderOIDn = orderPostiontNodes.Attributes["ObjectId"].InnerText.ToInt(0);


						bool gev_order = false;

						List<COrder> check2 = null;
						using (CSQL.LockDb())
						{
							check2 = CSQL.pDBLocked.Table<COrder>().Where(o => o.pi4OIdServer == lorderOIDn).ToList();
						}
						if (check2.Count > 0)
						{
							gev_order = true;
						}
						#region Order Already in DB


						if (gev_order)
						{
							listReturn.Add(lorderOIDn.ToString() + "|" + EOrderImportResult.ORDER_IS_ALREADY_IMPORTED.ToString());
							gev_order = false;


						}
						else
						{
							//####################################################
							//Entsprechend die Ungereimtheiten mit den Datenbanken:

							var langid = orderPostiontNodes.GetTextSafe("ServerOId").ToInt(0);
							List<COrder> lstest = null;
							using (CSQL.LockDb())
							{
								// Loads every stored order and filters it in memory, so this check
								// reads the whole order table once for each shipment that passed
								// the first check.
								lstest = CSQL.pDBLocked.Table<COrder>().ToList();
							}
							if (lstest != null && lstest.Count > 0)
							{
								if (lstest.Where(o => o.pi4OIdTranspoDispoServer == langid).ToList().Count > 0)
								{
									listReturn.Add(lorderOIDn.ToString() + "|" + EOrderImportResult.ORDER_IS_ALREADY_IMPORTED.ToString());
									gev_order = false;
									continue;
								}
							}
							//##################################
							//otherweise
							//neue order generieren
							#region Create order

							COrder order = new COrder();
							order.pxtCreationDate = DateTime.Now;
							// Links the order to the transport order found or inserted above; for
							// a new one this relies on the Insert having filled pi4OId.
							order.pi4OTransportOrderId = tOrder.pi4OId;
							order.peOrderBadgeState = COrder.EOrderBadgeState.New;

							order.pi4SequenceOnTransportOrder = orderPostiontNodes.GetTextSafe("SequenceOnTransportOrder").ToInt(0);
							var shipmenyType = (COrder.EOrderType)orderPostiontNodes.SelectSingleNode("ShipmentType").GetTextSafe("Code").ToInt(0);
							order.peOrderType = shipmenyType;
							// AutoAccept sets the initial record state: missing or the text null
							// in any case gives New; otherwise anything but N gives Accept, and N
							// gives Accept only for Shipment orders. N on a Pickup stays New, N on
							// a Shipment and Y on a Pickup become Accept, and an empty value also
							// becomes Accept here.
							if (orderPostiontNodes.GetTextSafe("AutoAccept") == null || orderPostiontNodes.GetTextSafe("AutoAccept").ToLower() == "null")
							{
								order.peRecordState = COrder.ERecordState.New;
							}
							else if (orderPostiontNodes.GetTextSafe("AutoAccept") != "N" || order.peOrderType == COrder.EOrderType.Shipment)
							{
								order.peRecordState = COrder.ERecordState.Accept;
							}
							else
							{
								order.peRecordState = COrder.ERecordState.New;
							}

							// Both checks below override the AutoAccept result: the OBVOVIO
							// customer setting and a transport order setting with
							// pbPickupPVAutoAccept each force Accept.
							if (Application.peCustomerSetting == Application.ECustomerSetting.OBVOVIO)
							{
								order.peRecordState = COrder.ERecordState.Accept;
							}

							if (tOrder.pSetting != null && tOrder.pSetting.pbPickupPVAutoAccept)
							{
								order.peRecordState = COrder.ERecordState.Accept;

							}



							// The order's psReference takes ShipmentNo, not the Shipment's
							// Reference element read above.
							var reference = orderPostiontNodes.GetTextSafe("ShipmentNo");
							order.psReference = reference;
							order.pi4OIdTranspoDispoServer = orderPostiontNodes.GetTextSafe("ServerOId").ToInt(0);


							order.pi4OIdServer = orderPostiontNodes.Attributes["ObjectId"].InnerText.ToInt(0);

							order.psPostageCode = orderPostiontNodes.GetTextSafe("PostageCode");
							order.pr4ValueOfGoods = orderPostiontNodes.GetTextSafe("GoodsValueAmount").ToFloat(0);
							order.pr4InsuranceValue = orderPostiontNodes.GetTextSafe("InsuranceValueAmount").ToFloat(0);
							order.pr4COD = orderPostiontNodes.GetTextSafe("CODValueAmount").ToFloat(0);
							order.psFreetext = orderPostiontNodes.GetTextSafe("Freetext");
							order.pbFirstView = true;

							#region Handling Instructions
							// Instructions are numbered 0, 1, 2 in document order and only
							// collected here; they are written after the order insert supplies
							// their pi4OrderOId.
							XmlNodeList hitNodes = orderPostiontNodes.SelectNodes("HandlingInstructions/HInstruction");
							List<CInstruction> hitList = new List<CInstruction>();
							if (hitNodes != null)
							{
								int i = 0;
								foreach (XmlNode hitNode in hitNodes)
								{
									CInstruction hit = new CInstruction();
									hit.pi4Sequence = i;
									hit.psCode = hitNode.GetTextSafe("HICode");
									hit.psText = hitNode.GetTextSafe("Text");
									string sDate = hitNode.GetTextSafe("Date");
									if (String.IsNullOrEmpty(sDate))
									{
										hit.pbDateAvailable = false;
									}
									else
									{
										hit.pbDateAvailable = true;
										// Strips the ODBC timestamp wrapper, turning {ts
										// 'yyyy-MM-dd HH:mm:ss'} into yyyy-MM-dd HH:mm:ss;
										// DateTime.Parse then uses the current culture and throws
										// on an unparsable value, which ends the whole import.
										sDate = sDate.Replace("{ts ", "").Replace("'", "").Replace("}", "");
										hit.pxsDate = DateTime.Parse(sDate);
									}
									i++;
									hitList.Add(hit);
								}
							}

							if (!string.IsNullOrEmpty(orderPostiontNodes.GetTextSafe("DescText1")))
							{
								order.psDescription1 = orderPostiontNodes.GetTextSafe("DescText1");
							}

							if (!string.IsNullOrEmpty(orderPostiontNodes.GetTextSafe("DescText2")))
							{
								order.psDescription2 = orderPostiontNodes.GetTextSafe("DescText2");
							}	
							// psDescription is rebuilt from scratch: DescText1, then a space and
							// DescText2, then the labelled loading and unloading places. For
							// DescText1 Box, DescText2 Red and LoadingPlace Gate 2 it becomes Box
							// Red Ladestelle:Gate 2.
							order.psDescription = orderPostiontNodes.GetTextSafe("DescText1");
							if (!string.IsNullOrEmpty(orderPostiontNodes.GetTextSafe("DescText2")))
							{
								order.psDescription += " " + orderPostiontNodes.GetTextSafe("DescText2");
							}
							if (!string.IsNullOrEmpty(orderPostiontNodes.GetTextSafe("LoadingPlace")))
							{
								order.psDescription += " Ladestelle:" + orderPostiontNodes.GetTextSafe("LoadingPlace");
							}
							if (!string.IsNullOrEmpty(orderPostiontNodes.GetTextSafe("UnloadingPlace")))
							{
								order.psDescription += " Entladestelle:" + orderPostiontNodes.GetTextSafe("UnloadingPlace");
							}


							#endregion


							order.pr4GrossWeight = orderPostiontNodes.GetTextSafe("GrossWeightValue").ToFloat(0);
							// Only the exact text 1 marks hazardous materials.
							order.pbHazardousMaterials = orderPostiontNodes.GetTextSafe("HazardousMaterials") == "1";


							#region PREMIUMORDERS
							// Premium orders are packed into one string: id|text for entries with
							// text, a bare id otherwise, separated by #. POrders 7 with text A and
							// 8 without text give 7|A#8 once the trailing # is cut off.
							XmlNode PrmOND = orderPostiontNodes.SelectSingleNode("PremiumOrders");
							String lsPrmOrder = "";
							if (PrmOND != null)
							{
								foreach (XmlNode Pnode in PrmOND.SelectNodes("POrder"))
								{
									string lsPOid = Pnode.GetTextSafe("POrderId");
									string lsPOText = Pnode.GetTextSafe("POrderText");
									if (lsPOText != null && lsPOText != "")
									{
										lsPrmOrder += lsPOid + "|" + lsPOText + "#";
									}
									else
									{
										lsPrmOrder += lsPOid + "#";
									}

								}
								if (lsPrmOrder != "")
									lsPrmOrder = lsPrmOrder.Substring(0, lsPrmOrder.Length - 1);

							}
							order.psPremiumOrder = lsPrmOrder;
							#endregion


							#region Create Timslot

							XmlNode tsNode = orderPostiontNodes.SelectSingleNode("TimeSlot");


							if (tsNode != null)
							{


								string sFrom = tsNode.GetTextSafe("From");
								string sTo = tsNode.GetTextSafe("To");


								// The slot text is blank only when both From and To are empty
								// strings; otherwise the localized label, from-label, From, a
								// dash, to-label and To are joined with spaces, e.g. label from
								// 08:00 - to 10:00.
								if (sFrom == "" && sTo == "")
								{
									order.psTimeSlot = "";
								}
								else
								{


									order.psTimeSlot = GetRes("OrderDetail_OrderTimeSlot") + " " + GetRes("OrderDetail_OrderTimeSlotFrom") + " " + sFrom + " - " + GetRes("OrderDetail_OrderTimeSlotTo") + " " + sTo;
								}

							}
							else
							{
								order.psTimeSlot = "";
							}
							#endregion


							if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
							{
								// In PickupSheet mode LoadingDate must be exactly MM/dd/yyyy; any
								// other form throws and ends the whole import.
								DateTime loadDate = DateTime.ParseExact(orderPostiontNodes.GetTextSafe("LoadingDate"), "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);

								order.pxtLoadDate = loadDate;
							}

							if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
							{
								int iLoadingContent = 0;
								// Reads ConsolidatedPu under the TransportOrder, not the shipment,
								// and keeps the last LoadingContent that parses as an integer, so
								// every shipment of this transport order gets the same units.
								// Values 5, x and 3 give 3; no parsable value gives 0.
								foreach (XmlNode X in orderNode.SelectNodes("TransportOrderPositions/ConsolidatedPu"))
								{


									int _iLoadingContent;
									if (int.TryParse(X.GetTextSafe("LoadingContent"), out _iLoadingContent))
									{
										iLoadingContent = _iLoadingContent;
									}

								}
								order.pi4Units = iLoadingContent;
							}
							#endregion

							#region Clone Order
							// The clone gets the opposite order type: Pickup becomes Shipment, and
							// every other type, Shipment included, becomes Pickup.
							COrder cloneOrder = COrder.Clone<COrder>(order);

							cloneOrder.pbIsClone = true;
							cloneOrder.peOrderType = cloneOrder.peOrderType == COrder.EOrderType.Pickup ? COrder.EOrderType.Shipment : COrder.EOrderType.Pickup;
							#endregion

							// The clone's pi4MasterOrderId is read from order after its insert, so
							// the original must be inserted before the clone.
							using (CSQL.LockDb())
							{
								Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert new order"));
								CSQL.pDBLocked.Insert(order); //outside insert not work, insert after risn progress;
								cloneOrder.pi4MasterOrderId = order.pi4OId;
								CSQL.pDBLocked.Insert(cloneOrder);

							}







							#region insert instructions
							int orderRowId = cloneOrder.pi4OId;
							int OrderRowIdClone = order.pi4OId;


							// Instructions are attached to the original order only; the clone gets
							// none.
							foreach (CInstruction hit in hitList)
							{
								hit.pi4OrderOId = order.pi4OId;
							}
							using (CSQL.LockDb())
							{
								CSQL.pDBLocked.InsertAll(hitList, true);
							}

							#endregion

							#region Get Addresses

							// Addresses are picked by the NameResourceValue of their AddressType;
							// this importer reads only Consignee and Shipper.
							XmlNode consigneeAddressNode = null;
							XmlNode senderAddressNode = null;
							consigneeAddressNode = orderPostiontNodes.SelectSingleNode("Address[AddressType/NameResourceValue='Consignee']");
							senderAddressNode = orderPostiontNodes.SelectSingleNode("Address[AddressType/NameResourceValue='Shipper']");



							if (consigneeAddressNode != null)
							{
								order.pRecipientAddress = ImportAddress(consigneeAddressNode);
							}

							if (senderAddressNode != null)
							{
								order.pSenderAddress = ImportAddress(senderAddressNode);
							}


							#endregion

							#region add Position
							// Each ConsolidatedPu yields a position for the order and a cloned
							// position whose pi4OrderOId is set to the clone order.
							foreach (XmlNode orderPostiont in orderPostiontNodes.SelectNodes("ConsolidatedPu"))
							{
								CPosition position = new CPosition();
								position.pi4OrderOId = order.pi4OId;
								position.psPackageCode = orderPostiont.GetTextSafe("PackageCode");
								position.psContentDesc = orderPostiont.GetTextSafe("ContentDesc");
								position.psTLPackageCode = orderPostiont.GetTextSafe("TLPackageCode");
								position.pr8GrossWeight = orderPostiont.GetTextSafe("GrossWeightValue").ToFloat(0);
								position.pi4NoPackagesOnPaletts = orderPostiont.GetTextSafe("NoPackagesOnPaletts").ToInt(0);
								position.pi4KindOfPackageOnPaletts = orderPostiont.GetTextSafe("KindOfPackageOnPaletts").ToInt(0);
								position.psSignAndNo = orderPostiont.GetTextSafe("SignAndNo");
								position.pr8FreightWeight = orderPostiont.GetTextSafe("PosWeight").ToFloat(0);
								position.pi4PosNo = orderPostiont.GetTextSafe("NumPu").ToInt(0);
								position.pi4Server4OId = orderPostiont.Attributes["ObjectId"].InnerText.ToInt(0);
								if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
								{
									position.psLoadUnit = orderPostiont.GetTextSafe("ContainerType");
									position.pi4Amount = orderPostiont.GetTextSafe("NumContainer").ToInt(0);
									position.pi4AmountUnits = orderPostiont.GetTextSafe("LoadingContent").ToInt(0);
									position.psPartNr = orderPostiont.GetTextSafe("PartNr");
								}

								CPosition clonePosition = CPosition.Clone<CPosition>(position);
								clonePosition.pi4OrderOId = cloneOrder.pi4OId;
								using (CSQL.LockDb())
								{
									Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert position"));
									CSQL.pDBLocked.Insert(position);
									CSQL.pDBLocked.Insert(clonePosition);
								}

								// Package units are built in pairs, pu for the position and
								// cloneCpu for the cloned position; their pi4PositionOId values
								// are read after the position inserts above. Each list is then
								// inserted with InsertAll in one transaction.
								List<CPackageUnit> pus = new List<CPackageUnit>();
								List<CPackageUnit> cpus = new List<CPackageUnit>();
								foreach (XmlNode xpu in orderPostiont.SelectNodes("Pu"))
								{
									CPackageUnit pu = new CPackageUnit();
									pu.pi4ObjectId = xpu.Attributes["ObjectId"].InnerText.ToInt(0);
									pu.pi4PositionOId = position.pi4OId;
									pu.pi4BarcodeType = xpu.GetTextSafe("BarcodeType").ToInt(0);
									pu.psBarcode = xpu.GetTextSafe("Barcode");

									CPackageUnit cloneCpu = CPackageUnit.Clone<CPackageUnit>(pu);
									cloneCpu.pi4PositionOId = clonePosition.pi4OId;
									cpus.Add(cloneCpu);
									pus.Add(pu);
								}

								{
									using (CSQL.LockDb())
									{
										Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert package unit"));
										CSQL.pDBLocked.InsertAll(pus, true);
										CSQL.pDBLocked.InsertAll(cpus, true);
									}
								}
							}
							#endregion

							// SUCCESS is recorded once the order and its positions are stored; a
							// step that throws leaves this shipment out of the returned list.
							listReturn.Add(lorderOIDn.ToString() + "|" + EOrderImportResult.SUCCESS.ToString());
						}
						#endregion
					}

				}
			}
			catch
		(Exception e)
			{
				// Only the stack trace is logged; listReturn keeps the results of shipments
				// finished before the exception, and those are returned.
				Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception insert order xml: " + e.StackTrace));

			}


			return listReturn;

		}


		/// <summary>
		/// Imports every TransportOrder as a Unit Load variant, storing one order per Shipment
		/// without clones and returning bare shipment ObjectIds. If any stored transport order is
		/// DirectLoad, it returns an empty list before writing anything. An exception is logged and
		/// null is returned, dropping results already collected.
		/// </summary>
		private static List<string> ImportOrdersXMLUnitLoad(string xml)
		{

			Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Import xml"));
			List<string> listReturn = new List<string>();
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.LoadXml(xml);

				List<CTransportOrder> lstCTransportOrder = new List<CTransportOrder>();

				using (CSQL.LockDb())
				{
					lstCTransportOrder = CSQL.pDBLocked.Table<CTransportOrder>().ToList();
				}

				if (lstCTransportOrder.Any(t => t.peTransportOrderType == CTransportOrder.ETransportOrderType.DirectLoad))
				{
					//DriverId Missmatch
					return listReturn;
				}


				foreach (XmlNode orderNode in doc.SelectNodes("/TransportOrders-XML/TransportOrder"))
				{

					// Only an IsAlriRa attribute with the exact text true sends the TransportOrder
					// to CreateAlriraTransportOrder; any other value takes the normal path.
					if (orderNode.Attributes["IsAlriRa"] != null && orderNode.Attributes["IsAlriRa"].InnerText == "true")
					{
						listReturn.AddRange(CreateAlriraTransportOrder(orderNode));
					}
					else
					{


						var res = orderNode.GetTextSafe("Reference");
						String sRefCrypt = "";
						ELCryptograph crypt = new ELCryptograph();
						if (!string.IsNullOrEmpty(res))
						{
							sRefCrypt = crypt.EncryptString(res);
						}

						//##########################################
						//Bewegungsauftrag Insert in Table
						CTransportOrder tOrder = null;
						using (CSQL.LockDb())
						{
							// As in the Direct Load importer, stored psReference values are
							// compared with the encrypted Reference.
							tOrder = CSQL.pDBLocked.Table<CTransportOrder>().Where(o => o.psReference == sRefCrypt).FirstOrDefault();
						}

						if (tOrder == null)
						{
							tOrder = new CTransportOrder();


							tOrder.peTransportOrderStatus = CTransportOrder.ETransportOrderStatus.New;
							tOrder.psReference = res;
							tOrder.pi4ServerOId = orderNode.Attributes["ObjectId"].InnerText.ToInt(0);
							tOrder.psImportTNAlias = orderNode.GetTextSafe("ImportTNAlias");
							tOrder.psTransportEnd = orderNode.GetTextSafe("TransportEnd");
							tOrder.psTransportStart = orderNode.GetTextSafe("TransportStart");


							tOrder.pbIsOnLocationStart = orderNode.GetTextSafe("IsOnLocationStart") == "1" ? true : false;
							tOrder.pbHasArrivedLocationEnd = orderNode.GetTextSafe("HasArrivedLocationEnd") == "1" ? true : false;
							tOrder.pbHasLeftLocationStart = orderNode.GetTextSafe("HasLeftLocationStart") == "1" ? true : false;

							tOrder.pi4ExternalOId = orderNode.GetTextSafe("ExternalOId").ToInt(0);
							// Signers are fetched and stored before the transport order is
							// inserted, using the pi4ServerOId just set; a non-Ok return code is
							// only logged and the import goes on.
							SetSignersForTransportOrder(tOrder);
							var tOrderTypeNode = orderNode.SelectSingleNode("TransportOrderType");
							// Unlike the Direct Load importer, the type follows the XML; a name
							// not listed here leaves peTransportOrderType at its default value.
							switch (tOrderTypeNode.GetTextSafe("NameResourceValue"))
							{
								case "Unit Load":
									tOrder.peTransportOrderType = CTransportOrder.ETransportOrderType.UnitLoad;
									break;
								case "Direct Load":
									tOrder.peTransportOrderType = CTransportOrder.ETransportOrderType.DirectLoad;
									break;
								case "Direct Assign Load":
									tOrder.peTransportOrderType = CTransportOrder.ETransportOrderType.DirectAssignLoad;
									break;
							}

							using (CSQL.LockDb())
							{
								Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert new transport order"));
								CSQL.pDBLocked.Insert(tOrder);
							}
						}


						#region Orderlist
						foreach (XmlNode orderPostiontNodes in orderNode.SelectNodes("Shipment"))
						{



							var referencen = orderPostiontNodes.GetTextSafe("Reference");
							Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Import Shipmentref:" + referencen));
							var lorderOIDn = orderPostiontNodes.Attributes["ObjectId"].InnerText.ToInt(0);
							Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Import ShipmentOID:" + lorderOIDn.ToString()));
							bool gev_order = false;


							#region insert order if master;
							List<COrder> check2 = null;
							using (CSQL.LockDb())
							{
								check2 = CSQL.pDBLocked.Table<COrder>().Where(o => o.pi4OIdServer == lorderOIDn).ToList();
							}
							if (check2.Count > 0)
							{
								gev_order = true;
							}
							#endregion
							#region Order Already in DB


							if (gev_order)
							{

								Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Import Shipment " + lorderOIDn.ToString() + ":Shipment is allready in database"));
								// Duplicates are still returned, as bare ObjectIds, so the result
								// list does not set them apart from new imports.
								listReturn.Add(lorderOIDn.ToString());
								gev_order = false;

							}
							else
							{
								//####################################################
								//Entsprechend die Ungereimtheiten mit den Datenbanken:

								var langid = orderPostiontNodes.GetTextSafe("ServerOId").ToInt(0);
								List<COrder> lstest = null;
								using (CSQL.LockDb())
								{
									lstest = CSQL.pDBLocked.Table<COrder>().ToList();
								}
								if (lstest != null && lstest.Count > 0)
								{
									if (lstest.Where(o => o.pi4OIdTranspoDispoServer == langid).ToList().Count > 0)
									{
										Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Import Shipment " + lorderOIDn.ToString() + "next check :Shipment is allready in database"));

										listReturn.Add(lorderOIDn.ToString());
										gev_order = false;
										continue;
									}
								}
								//##################################
								//otherweise
								//neue order generieren


								#region Create order


								COrder order = new COrder();
								order.pxtCreationDate = DateTime.Now;
								order.pi4OTransportOrderId = tOrder.pi4OId;
								order.peOrderBadgeState = COrder.EOrderBadgeState.New;


								// The ObjectId is added before the order is built and stored; if a
								// later step throws, the outer catch returns null anyway.
								listReturn.Add(lorderOIDn.ToString());
								order.pi4SequenceOnTransportOrder = orderPostiontNodes.GetTextSafe("SequenceOnTransportOrder").ToInt(0);

								var shipmenyType = (COrder.EOrderType)orderPostiontNodes.SelectSingleNode("ShipmentType").GetTextSafe("Code").ToInt(0);
								order.peOrderType = shipmenyType;

								// Here an empty AutoAccept also gives New, and the transport
								// order's pbPickupPVAutoAccept override applies only when
								// AutoAccept has a value; OBVOVIO below forces Accept in every
								// case.
								if (orderPostiontNodes.GetTextSafe("AutoAccept") == null || orderPostiontNodes.GetTextSafe("AutoAccept").ToLower() == "null" || String.IsNullOrEmpty(orderPostiontNodes.GetTextSafe("AutoAccept")))
								{
									order.peRecordState = COrder.ERecordState.New;
								}
								else
								{



									if (orderPostiontNodes.GetTextSafe("AutoAccept") != "N" || order.peOrderType == COrder.EOrderType.Shipment)
									{
										order.peRecordState = COrder.ERecordState.Accept;
									}
									else
									{
										order.peRecordState = COrder.ERecordState.New;
									}

									if (tOrder.pSetting != null && tOrder.pSetting.pbPickupPVAutoAccept)
									{
										order.peRecordState = COrder.ERecordState.Accept;

									}






								}


								if (Application.peCustomerSetting == Application.ECustomerSetting.OBVOVIO)
								{
									order.peRecordState = COrder.ERecordState.Accept;
								}






								var reference = orderPostiontNodes.GetTextSafe("ShipmentNo");
								order.psReference = reference;
								// This importer also stores the customer order number, the
								// customer number and the additional shipment info.
								order.psCustomerOrderNumber = orderPostiontNodes.GetTextSafe("CustomerOrderNo");
								order.psCustomerNumber = orderPostiontNodes.GetTextSafe("CustomerNo");
							   
								order.psAdditionalFile = orderPostiontNodes.GetTextSafe("AdditionalShpInfo");
								order.pi4OIdTranspoDispoServer = orderPostiontNodes.GetTextSafe("ServerOId").ToInt(0);

								order.pi4OIdServer = orderPostiontNodes.Attributes["ObjectId"].InnerText.ToInt(0);

								order.psPostageCode = orderPostiontNodes.GetTextSafe("PostageCode");
								order.pr4ValueOfGoods = orderPostiontNodes.GetTextSafe("GoodsValueAmount").ToFloat(0);
								order.pr4InsuranceValue = orderPostiontNodes.GetTextSafe("InsuranceValueAmount").ToFloat(0);
								order.pr4COD = orderPostiontNodes.GetTextSafe("CODValueAmount").ToFloat(0);
								order.psFreetext = orderPostiontNodes.GetTextSafe("Freetext");
								order.pbFirstView = true;

								#region Handling Instructions
								XmlNodeList hitNodes = orderPostiontNodes.SelectNodes("HandlingInstructions/HInstruction");
								List<CInstruction> hitList = new List<CInstruction>();
								if (hitNodes != null)
								{
									int i = 0;
									foreach (XmlNode hitNode in hitNodes)
									{
										CInstruction hit = new CInstruction();
										hit.pi4Sequence = i;
										hit.psCode = hitNode.GetTextSafe("HICode");
										hit.psText = hitNode.GetTextSafe("Text");
										string sDate = hitNode.GetTextSafe("Date");
										if (String.IsNullOrEmpty(sDate))
										{
											hit.pbDateAvailable = false;
										}
										else
										{
											hit.pbDateAvailable = true;
											sDate = sDate.Replace("{ts ", "").Replace("'", "").Replace("}", "");
											// Same wrapper stripping as in the Direct Load
											// importer; an unparsable date here makes the import
											// return null.
											hit.pxsDate = DateTime.Parse(sDate);
										}
										i++;
										hitList.Add(hit);
									}
								}

								if (!string.IsNullOrEmpty(orderPostiontNodes.GetTextSafe("DescText1")))
								{
									order.psDescription1 = orderPostiontNodes.GetTextSafe("DescText1");
								}

								if (!string.IsNullOrEmpty(orderPostiontNodes.GetTextSafe("DescText2")))
								{
									order.psDescription2 = orderPostiontNodes.GetTextSafe("DescText2");
								}	
								order.psDescription = orderPostiontNodes.GetTextSafe("DescText1");
								if (!string.IsNullOrEmpty(orderPostiontNodes.GetTextSafe("DescText2")))
								{
									order.psDescription += " " + orderPostiontNodes.GetTextSafe("DescText2");
								}
								if (!string.IsNullOrEmpty(orderPostiontNodes.GetTextSafe("LoadingPlace")))
								{
									order.psDescription += " Ladestelle:" + orderPostiontNodes.GetTextSafe("LoadingPlace");
								}
								if (!string.IsNullOrEmpty(orderPostiontNodes.GetTextSafe("UnloadingPlace")))
								{
									order.psDescription += " Entladestelle:" + orderPostiontNodes.GetTextSafe("UnloadingPlace");
								}


								#endregion


								order.pr4GrossWeight = orderPostiontNodes.GetTextSafe("GrossWeightValue").ToFloat(0);
								order.pbHazardousMaterials = orderPostiontNodes.GetTextSafe("HazardousMaterials") == "1";


								#region PREMIUMORDERS
								XmlNode PrmOND = orderPostiontNodes.SelectSingleNode("PremiumOrders");
								String lsPrmOrder = "";
								if (PrmOND != null)
								{
									foreach (XmlNode Pnode in PrmOND.SelectNodes("POrder"))
									{
										string lsPOid = Pnode.GetTextSafe("POrderId");
										string lsPOText = Pnode.GetTextSafe("POrderText");
										if (lsPOText != null && lsPOText != "")
										{
											lsPrmOrder += lsPOid + "|" + lsPOText + "#";
										}
										else
										{
											lsPrmOrder += lsPOid + "#";
										}

									}
									if (lsPrmOrder != "")
										lsPrmOrder = lsPrmOrder.Substring(0, lsPrmOrder.Length - 1);

								}
								order.psPremiumOrder = lsPrmOrder;
								#endregion


								#region Create Timslot

								XmlNode tsNode = orderPostiontNodes.SelectSingleNode("TimeSlot");


								if (tsNode != null)
								{


									string sFrom = tsNode.GetTextSafe("From");
									string sTo = tsNode.GetTextSafe("To");


									if (sFrom == "" && sTo == "")
									{
										order.psTimeSlot = "";
									}
									else
									{


										order.psTimeSlot = GetRes("OrderDetail_OrderTimeSlot") + " " + GetRes("OrderDetail_OrderTimeSlotFrom") + " " + sFrom + " - " + GetRes("OrderDetail_OrderTimeSlotTo") + " " + sTo;
									}

								}
								else
								{
									order.psTimeSlot = "";
								}
								#endregion


								if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
								{
									// Same exact MM/dd/yyyy rule as in the Direct Load importer;
									// another form makes the import return null.
									DateTime loadDate = DateTime.ParseExact(orderPostiontNodes.GetTextSafe("LoadingDate"), "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);

									order.pxtLoadDate = loadDate;
								}

								if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
								{
									int iLoadingContent = 0;
									// Units come from the TransportOrder's ConsolidatedPu entries,
									// and the last parsable LoadingContent wins.
									foreach (XmlNode X in orderNode.SelectNodes("TransportOrderPositions/ConsolidatedPu"))
									{


										int _iLoadingContent;
										if (int.TryParse(X.GetTextSafe("LoadingContent"), out _iLoadingContent))
										{
											iLoadingContent = _iLoadingContent;
										}

									}
									order.pi4Units = iLoadingContent;
								}
								#endregion

								using (CSQL.LockDb())
								{
									Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert new order"));
									CSQL.pDBLocked.Insert(order); //outside insert not work, insert after risn progress;

								}


								#region other servicepoints
								// Additional package codes from every ConsolidatedPu of the
								// shipment belong to the order and are inserted one row per lock
								// scope, after the order insert has set pi4OId.
								foreach (XmlNode xBD in orderPostiontNodes.SelectNodes("ConsolidatedPu/AdditionalPackageCodes/AdditionalPackage"))
								{
									CAdditionalPackage newBD = new CAdditionalPackage();
									newBD.pi4OrderOId = order.pi4OId;
									newBD.psPackageCode = xBD.GetTextSafe("PackageCode");
									newBD.pi4PkgNum = xBD.GetTextSafe("PkgNum").ToInt(0);

									using (CSQL.LockDb())
									{
										Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert additional package"));
										CSQL.pDBLocked.Insert(newBD);
									}
								}
								#endregion



								foreach (CInstruction hit in hitList)
								{
									hit.pi4OrderOId = order.pi4OId;
								}
								using (CSQL.LockDb())
								{
									// Inserted after the order so that each instruction's
									// pi4OrderOId holds the new order's id.
									CSQL.pDBLocked.InsertAll(hitList, true);
								}

								#region Get Addresses

								XmlNode consigneeAddressNode = null;
								XmlNode senderAddressNode = null;
								XmlNode conAddNode = null;


								consigneeAddressNode = orderPostiontNodes.SelectSingleNode("Address[AddressType/NameResourceValue='Consignee']");
								senderAddressNode = orderPostiontNodes.SelectSingleNode("Address[AddressType/NameResourceValue='Shipper']");
								// A Consignor address is read in addition to Consignee and
								// Shipper.
								conAddNode = orderPostiontNodes.SelectSingleNode("Address[AddressType/NameResourceValue='Consignor']");



								if (consigneeAddressNode != null)
								{
									order.pRecipientAddress = ImportAddress(consigneeAddressNode);
								}

								if (senderAddressNode != null)
								{
									order.pSenderAddress = ImportAddress(senderAddressNode);
								}

								if (conAddNode != null)
								{
									order.pConsignorAddress = ImportAddress(conAddNode);
								}


								#endregion
								#region Position
								// Positions and package units are stored for the order only, with
								// no clones.
								foreach (XmlNode orderPostiont in orderPostiontNodes.SelectNodes("ConsolidatedPu"))
								{
									CPosition position = new CPosition();
									position.pi4OrderOId = order.pi4OId;
									position.psPackageCode = orderPostiont.GetTextSafe("PackageCode");
									position.psContentDesc = orderPostiont.GetTextSafe("ContentDesc");
									position.psTLPackageCode = orderPostiont.GetTextSafe("TLPackageCode");
									position.pr8GrossWeight = orderPostiont.GetTextSafe("GrossWeightValue").ToFloat(0);
									position.pi4NoPackagesOnPaletts = orderPostiont.GetTextSafe("NoPackagesOnPaletts").ToInt(0);
									position.pi4KindOfPackageOnPaletts = orderPostiont.GetTextSafe("KindOfPackageOnPaletts").ToInt(0);
									position.psSignAndNo = orderPostiont.GetTextSafe("SignAndNo");
									position.pr8FreightWeight = orderPostiont.GetTextSafe("PosWeight").ToFloat(0);
									position.pi4PosNo = orderPostiont.GetTextSafe("NumPu").ToInt(0);
									position.pi4Server4OId = orderPostiont.Attributes["ObjectId"].InnerText.ToInt(0);
									if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
									{
										position.psLoadUnit = orderPostiont.GetTextSafe("ContainerType");
										position.pi4Amount = orderPostiont.GetTextSafe("NumContainer").ToInt(0);
										position.pi4AmountUnits = orderPostiont.GetTextSafe("LoadingContent").ToInt(0);
										position.psPartNr = orderPostiont.GetTextSafe("PartNr");
									}

									using (CSQL.LockDb())
									{
										Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert position"));
										CSQL.pDBLocked.Insert(position);

									}

									List<CPackageUnit> pus = new List<CPackageUnit>();
									foreach (XmlNode xpu in orderPostiont.SelectNodes("Pu"))
									{
										CPackageUnit pu = new CPackageUnit();
										// A Pu without an ObjectId attribute throws here and the
										// whole import returns null.
										pu.pi4ObjectId = xpu.Attributes["ObjectId"].InnerText.ToInt(0);
										pu.pi4PositionOId = position.pi4OId;
										pu.pi4BarcodeType = xpu.GetTextSafe("BarcodeType").ToInt(0);
										pu.psBarcode = xpu.GetTextSafe("Barcode");
										pus.Add(pu);
									}

									using (CSQL.LockDb())
									{
										Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert package unit"));
										CSQL.pDBLocked.InsertAll(pus, true);
									}

								}
								#endregion
							}
							#endregion
						}
						#endregion
					}
				}
			}
			catch
		(Exception e)
			{
				Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception insert order xml: " + e.StackTrace));
				// Returning null instead of the partial list makes SingleWorkLoop skip reporting
				// and notification for this pass.
				return null;

			}

			return listReturn;

		}

		/// <summary>
		/// Asks the service for the signers of the transport order's server ObjectId and stores
		/// them only when the return code is Ok.
		/// </summary>
		private static void SetSignersForTransportOrder(CTransportOrder tOrder)
		{
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Get MTC Signers from service"));
			String resultXML = PIDevice.GetSignersForTransportOrder(tOrder.pi4ServerOId);
			var result = PIDevice.GetReturnCode(resultXML);
			if (result == PIDevice.EResultCodes.Ok)
			{
				FillSigners(resultXML);
			}
			else
			{
				Logging.AddMessage(new LogMessage(Logging.LogLevel.Warn, "Get MTC Signers from service:" + result));
			}
		}

		/// <summary>
		/// Ensures the CSigner table exists, then parses /SignerData/SignerAddress elements into
		/// CSigner rows and inserts them in one transaction. A null or empty response leaves only
		/// the table creation. A SignerAddress without AdrName or SignerName throws, which ends the
		/// Unit Load import through its catch.
		/// </summary>
		private static void FillSigners(string result)
		{
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Fill signers"));
			using (CSQL.LockDb())
			{
				Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Create Tables for signers"));
				CSQL.pDBLocked.CreateTable<CSigner>();
			}

			if (!string.IsNullOrEmpty(result))
			{

				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.LoadXml(result);

				List<CSigner> signerList = new List<CSigner>();



				XmlNodeList signerAddressNodes = doc.SelectNodes("/SignerData/SignerAddress");
				if (signerAddressNodes != null)
				{

					foreach (XmlNode signerAddressNode in signerAddressNodes)
					{
						CSigner signer = new CSigner();
						signer.psAdrName = signerAddressNode.Attributes["AdrName"].InnerText;
						signer.SignerName = signerAddressNode.Attributes["SignerName"].InnerText;

						signerList.Add(signer);

					}



					using (CSQL.LockDb())
					{
						CSQL.pDBLocked.InsertAll(signerList, true);
						Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert signers"));

					}
				}


			}
		}

		/// <summary>
		/// Create an alrira transaportorder but doesnt use the property of alrira really.
		/// </summary>
		/// <param name="transportOrderNode"></param>
		/// <returns></returns>
		private static List<string> CreateAlriraTransportOrder(XmlNode transportOrderNode)
		{
			// Returns shipment ObjectIds only when the transport order is new; one already stored
			// with the same ObjectId gives an empty list, so its shipments are not reported again.
			// Shipments are not stored as orders here.
			int oid = 0;
			List<string> importResult = new List<string>();
			oid = transportOrderNode.Attributes["ObjectId"].InnerText.ToInt(0);

			CAlriraTransportOrder tOrder = null;
			using (CSQL.LockDb())
			{
				tOrder = CSQL.pDBLocked.Table<CAlriraTransportOrder>().Where(o => o.pi4ServerOId == oid).FirstOrDefault();
			}

			if (tOrder == null)
			{
				// Before a new order is added, all stored orders whose status is not None are
				// handed to FinishAlriraTransportOrder.
				CheckForActiveAlriraTransportOrders();
				tOrder = new CAlriraTransportOrder();
				// Here the reference is stored as read, without encryption, and the lookup above
				// matches on ObjectId instead.
				tOrder.psReference = transportOrderNode.GetTextSafe("Reference");
				tOrder.pi4ServerOId = transportOrderNode.Attributes["ObjectId"].InnerText.ToInt(0);
				tOrder.psImportTNAlias = transportOrderNode.GetTextSafe("ImportTNAlias");
				tOrder.psTransportEnd = transportOrderNode.GetTextSafe("TransportEnd");
				tOrder.pbIsOnLocationStart = transportOrderNode.GetTextSafe("IsOnLocationStart") == "1" ? true : false;
				tOrder.pbHasArrivedLocationEnd = transportOrderNode.GetTextSafe("HasArrivedLocationEnd") == "1" ? true : false;
				tOrder.pbHasLeftLocationStart = transportOrderNode.GetTextSafe("HasLeftLocationStart") == "1" ? true : false;
				tOrder.pi4ExternalOId = transportOrderNode.GetTextSafe("ExternalOId").ToInt(0);

				var tOrderTypeNode = transportOrderNode.SelectSingleNode("TransportOrderType");
				// New transport orders start with status None, so
				// CheckForActiveAlriraTransportOrders leaves them out of the finish step.
				tOrder.eAlriraStatus = CAlriraTransportOrder.EAlriraStatus.None;
				switch (tOrderTypeNode.GetTextSafe("NameResourceValue"))
				{
					case "Unit Load":
						tOrder.peTransportOrderType = CAlriraTransportOrder.EAlriraTransportOrderType.UnitLoad;
						break;
					case "Direct Load":
						tOrder.peTransportOrderType = CAlriraTransportOrder.EAlriraTransportOrderType.DirectLoad;
						break;
					case "Direct Assign Load":
						tOrder.peTransportOrderType = CAlriraTransportOrder.EAlriraTransportOrderType.DirectAssignLoad;
						break;
				}

				using (CSQL.LockDb())
				{
					Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert new transport order"));
					CSQL.pDBLocked.Insert(tOrder);
				}

				foreach (XmlNode transportOrderShipment in transportOrderNode.SelectNodes("Shipment"))
				{
					var shipmentReference = transportOrderShipment.GetTextSafe("Reference");
					var lorderOIDn = transportOrderShipment.Attributes["ObjectId"].InnerText.ToInt(0);
					importResult.Add(lorderOIDn.ToString());
				}
			}

			return importResult;
		}

		private static void CheckForActiveAlriraTransportOrders()
		{
			List<CAlriraTransportOrder> tOrderList = new List<CAlriraTransportOrder>();
			using (CSQL.LockDb())
			{
				tOrderList = CSQL.pDBLocked.Table<CAlriraTransportOrder>().Where(o => o.eAlriraStatus != CAlriraTransportOrder.EAlriraStatus.None).ToList();
			}

			// FinishAlriraTransportOrder is called only with a non-empty list.
			if (tOrderList.Count > 0)
			{
				CAlriraTransportOrder.FinishAlriraTransportOrder(tOrderList);
			}
		}

		/// <summary>
		/// Creates a new PIResourceStrings for every lookup; one time slot text makes three such
		/// calls.
		/// </summary>
		public static string GetRes(string res)
		{
			PIResourceStrings strings = new PIResourceStrings();

			return strings.GetStringResource(res);
		}

		/// <summary>
		/// Copies the address fields from the XML and derives a CID when none is given.
		/// </summary>
		static CAddress ImportAddress(XmlNode AddressNode)
		{
			CAddress address = new CAddress();
			var cid = AddressNode.GetTextSafe("CID");
			address.psName1 = AddressNode.GetTextSafe("Name1");
			address.psName2 = AddressNode.GetTextSafe("Name2");
			address.psStreet1 = AddressNode.GetTextSafe("Street1");
			address.psStreet2 = AddressNode.GetTextSafe("Street2");
			address.psZip = AddressNode.GetTextSafe("Zip");
			address.psCity = AddressNode.GetTextSafe("City1");
			address.psCountry = AddressNode.GetTextSafe("Country");
			address.psTel = AddressNode.GetTextSafe("Tel");
			address.psFax = AddressNode.GetTextSafe("Fax");
			address.psContact = AddressNode.GetTextSafe("Contact");
			address.dLatitude = AddressNode.GetTextSafe("Latitude").ToFloat(0);
			address.dLogitude = AddressNode.GetTextSafe("Longitude").ToFloat(0);
			try
			{
				// A missing, empty or literal null CID is replaced by Name1, Street1, Zip and City
				// joined without separators; for Depot, Road 1, 12345 and Town that is DepotRoad
				// 112345Town. If this step throws, the catch uses a new GUID as the CID.
				if (string.IsNullOrEmpty(cid) || cid == "null")
				{
					cid = address.psName1 + address.psStreet1 + address.psZip + address.psCity;
				}
				address.psCID = cid;
			}
			catch (Exception)
			{
				address.psCID = Guid.NewGuid().ToString();
			}
			return address;
		}




		#endregion
	}

}
