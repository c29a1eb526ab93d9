/*
 * Nested list adapters for the order detail form fill row layouts of a PIListView from position,
 * package-unit or summary data. Each position adapter passes its layout id to the abstract base.
 * Its FillRow casts the row's pData to the wrapper type it expects and copies fields into labels
 * found by control name. The base FillListViewItem sets the check image from a status flag and,
 * for rows flagged new, flashes the row orange on mouse down. The resource helpers build a lookup
 * key from a section prefix and a number.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Android.App;
using Android.OS;
using Android.Widget;
using BaseLib;
using GUILayer;
using DatabaseLib;
using System.Drawing;
using Fennenix.Mobil.BaseLib;

namespace DalsaTor
{
	public partial class frmOrderDetail : FormWithHeader
	{
    public partial class CStatusAdapter : PIDataAdapter
    {
      /// <summary>
      /// Creates a new PIResourceStrings on every call and returns the string stored under the
      /// given key.
      /// </summary>
      public string GetRes(string res)
      {
        PIResourceStrings str = new PIResourceStrings();
        return str.GetStringResource(res);
      }

      /// <summary>
      /// The key is the section followed by the id, with -1 turned into "0": ("S", 3) gives "S3"
      /// and ("S", -1) gives "S0", while other negatives stay as written, so ("S", -2) gives "S-2".
      /// </summary>
      public string GetResourceFromDict(int id, string section)
      {
        string returnString = "";
        if (id == -1)
          returnString = GetRes(section + "0");
        else
          returnString = GetRes(section + id.ToString());

        return returnString;
      }
    } // END CStatusAdapter

		public abstract class CPositionAdapterBase : PIDataAdapter
		{
			public CPositionAdapterBase(PIListView listView, string sLayoutId)
			:base(listView, sLayoutId)
			{
			}

			/// <summary>
			/// Derived adapters call this from overloads that take their data object. When bChecked
			/// is true the row shows the "checked" image; when it is false the image resource is
			/// set to null.
			/// </summary>
			public void FillListViewItem(PIListViewItem lvi, bool bChecked)
			{
				PIImage imgCheck = lvi.GetControl<PIImage>("imgCheck");
				if (bChecked)
					imgCheck.SetImageResource("checked");
				else
					imgCheck.SetImageResource(null);

				// The mouse-down handler is attached only when pbNew is set on the row.
				if (lvi.pbNew)
				{
					lvi.MouseDown += delegate(object sender, EventArgs e)
					{
						((PIControl)lvi).SetBackgroundColor(Color.Orange);
            // After 500 ms the PITimer, tied to the row's form, sets the background to white, not
            // to whatever color the row had before.
            PITimer.ExecuteDelayed(500, delegate { ((PIControl)lvi).SetBackgroundColor(Color.White); }, ((PIControl)lvi).pForm);
					};
				}
			}
		}

    /// <summary>
    /// This is stored in item.pData so that CPositionAdapter_PUS.FillRow can cast it back. Any
    /// other pData type makes that cast throw InvalidCastException.
    /// </summary>
    private class CPositionListViewItem : PIListViewItemData
    {
      public CPosition pPosition { get; set; }

      public CPositionListViewItem(CPosition Position)
        : base()
      {
        this.pPosition = Position;
      }
    }

    public class CPositionAdapter_PUS : CPositionAdapterBase
    {
      public CPositionAdapter_PUS(PIListView listView)
        : base(listView, "position_type")
      {
      }

      public override void FillRow(int position, PIListViewItem item)
      {
        CPosition Position = ((CPositionListViewItem)item.pData).pPosition;
        FillListViewItem(item, Position);
      }

      public void FillListViewItem(PIListViewItem lvi, CPosition Position)
      {
        FillListViewItem(lvi, Position.pbStatusExists);

        PILabel lblPosNo = lvi.GetControl<PILabel>("lblPosNo");
        PILabel lblReference = lvi.GetControl<PILabel>("lblReference");
        PILabel lblAmount = lvi.GetControl<PILabel>("lblAmount");
        PILabel lblAmountUnits = lvi.GetControl<PILabel>("lblAmountUnits");
        PILabel lblPosRef = lvi.GetControl<PILabel>("lblPosRef");

        lblPosNo.pText = Position.pi4PosNo.ToString();
        lblReference.pText = Position.psLoadUnit;
        lblAmount.pText = Position.pi4Amount.ToString();
        lblAmountUnits.pText = Position.pi4AmountUnits.ToString();
        // Only the first package unit's barcode is shown. With no package units lblPosRef keeps
        // its previous text.
        if (Position.pxlPackageUnits.Count > 0 )
          lblPosRef.pText = Position.pxlPackageUnits[0].psBarcode;

        // Adjustment rows turn every label red. There is no else branch, so a label that was
        // already red stays red for a later non-adjustment position.
        if (Position.pbIsAdjustment)
        {
          lblPosNo.pColor = Color.Red;
          lblReference.pColor = Color.Red;
          lblAmount.pColor = Color.Red;
          lblAmountUnits.pColor = Color.Red;
          lblPosRef.pColor = Color.Red;
        }
      }
      public string GetRes(string res)
      {
        PIResourceStrings str = new PIResourceStrings();
        return str.GetStringResource(res);
      }
      public string GetResourceFromDict(int id, string section)
      {
        string returnString = "";
        if (id == -1)
          returnString = GetRes(section + "0");
        else
          returnString = GetRes(section + id.ToString());

        return returnString;
      }
    }
		public class CPositionAdapter_Automotive : CPositionAdapterBase
		{
			public CPositionAdapter_Automotive(PIListView listView)
      : base(listView, "position_type_am")
			{ 
			}

			public override void FillRow(int position, PIListViewItem item)
			{
				CPosition Position = ((CPositionAMListViewItem)item.pData).pPosition;
        // The first tab page is selected each time the row is filled, whatever page was showing
        // before.
        item.GetControl<PITabControl>("tabPositionPages").pi4ActivePage = 0;
				FillListViewItem(item, Position);
			}

			public void FillListViewItem(PIListViewItem lvi, CPosition Position)
			{
				FillListViewItem(lvi, Position.pbStatusExists);

				PILabel lblLETyp = lvi.GetControl<PILabel>("lblLETyp");
				PILabel lblAnzahl = lvi.GetControl<PILabel>("lblAnzahl");

				lblLETyp.pText =Position.psPackageCode;
				// lblAnzahl is filled from pi4PosNo, the same field the PUS layout shows as
				// position number.
				lblAnzahl.pText = Position.pi4PosNo.ToString();
			}

      public string GetRes(string res)
      {
        PIResourceStrings str = new PIResourceStrings();
        return str.GetStringResource(res);
      }

      public string GetResourceFromDict(int id, string section)
      {
        string returnString = "";
        if (id == -1)
          returnString = GetRes(section + "0");
        else
          returnString = GetRes(section + id.ToString());

        return returnString;
      }
		}

    /// <summary>
    /// This is the wrapper CPositionAdapter_Automotive.FillRow casts pData to, kept apart from
    /// CPositionListViewItem.
    /// </summary>
    private class CPositionAMListViewItem : PIListViewItemData
    {
      public CPosition pPosition { get; set; }

      public CPositionAMListViewItem(CPosition Position)
        : base()
      {
        this.pPosition = Position;
      }
    }

		public class CPositionAdapter_SG : CPositionAdapterBase
		{
			public CPositionAdapter_SG(PIListView listView)
      : base(listView, "position_type_sg")
			{
			}

			/// <summary>
			/// The data type picks the tab page. CPUListViewItem shows page 0 with package-unit
			/// fields, and CDetailsSummary shows page 1 with the summary text. Any other pData
			/// leaves the row as it was.
			/// </summary>
			public override void FillRow(int position, PIListViewItem item)
			{
				PITabControl tcPositionPages = item.GetControl<PITabControl>("tabPositionPages");
				if (item.pData is CPUListViewItem)
				{
					tcPositionPages.pi4ActivePage = 0;
					CPackageUnit PackageUnit = ((CPUListViewItem)item.pData).pPU;
					FillListViewItem(item, PackageUnit);
				}
				else if (item.pData is CDetailsSummary)
				{
					tcPositionPages.pi4ActivePage = 1;
					PILabel lblContents = item.GetControl<PILabel>("lblContents");
					PILabel lblInhalt = item.GetControl<PILabel>("lblInhalt");
					// The caption is set through a localization key, while the contents come
					// straight from the summary string.
					lblInhalt.pLocalizeText = "OrderScanDetail_Content";
					lblContents.pText = (item.pData as CDetailsSummary).psSummary;
				}
			}

			public void FillListViewItem(PIListViewItem lvi, CPackageUnit PackageUnit)
			{
				FillListViewItem(lvi, PackageUnit.pbStatusExists);

				CStatusCode PositionStatusCode;
				PILabel lblBarcode = lvi.GetControl<PILabel>("lblBarcode");
				PILabel lblStatus = lvi.GetControl<PILabel>("lblStatus");
				PILabel lblPicture = lvi.GetControl<PILabel>("lblPicture");
        // The "-1" entry is passed to TryGetValue below as the value to use for a status code not
        // in the dictionary. Indexing throws KeyNotFoundException if "-1" is absent.
        PositionStatusCode = CStatusCode.pdicPositionStatusCodes["-1"];
				lblBarcode.pText = PackageUnit.psBarcode;
				// A picture counts as present when the GUID is neither null nor empty; the label
				// then shows the "Msg_Yes" resource.
				if (PackageUnit.psPictureGuid != null && PackageUnit.psPictureGuid != "")
					lblPicture.pText = GetRes("Msg_Yes");
				else
					lblPicture.pText = "";

        string strStatuText;
        if (PackageUnit.pbStatusExists)
        {
          // Only the last element of pxlStatus, in list order, decides the description.
          // pbStatusExists guards this, since Last() throws on an empty list.
          strStatuText = CStatusCode.pdicPositionStatusCodes.TryGetValue(PackageUnit.pxlStatus.Last().ps4StatusCode, PositionStatusCode).psDescription;
        }
        else
        {
          strStatuText = "";
        }
        lblStatus.pText = strStatuText;
			}

      public string GetRes(string res)
      {
        PIResourceStrings str = new PIResourceStrings();
        return str.GetStringResource(res);
      }

      public string GetResourceFromDict(int id, string section)
      {
        string returnString = "";
        if (id == -1)
          returnString = GetRes(section + "0");
        else
          returnString = GetRes(section + id.ToString());

        return returnString;
      }
		}

    /// <summary>
    /// Row data for the summary page of the SG layout, holding plain text.
    /// </summary>
    public class CDetailsSummary : PIListViewItemData
    {
      public string psSummary { get; set; }
    }

    public class CStatusListViewItem : PIListViewItemData
    {
      public CStatus pStatus { get; set; }
    }
    
    private class CPUListViewItem : PIListViewItemData
    {
      public CPackageUnit pPU { get; set; }

      public CPUListViewItem(CPackageUnit PU)
        : base()
      {
        this.pPU = PU;
      }
    }

		/// <summary>
		/// Pairs an order with a status code string.
		/// </summary>
		private class StatusOrderPack
		{
			public COrder pOrder { get; set; }
			public string psStatusCode { get; set; }
		}
	}
}
