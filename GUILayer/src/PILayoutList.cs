/*
 * Builds an editable list of package rows. InitLayout must run first to resolve the row layout and
 * create dataItems. Each Add then appends a DataItem, inflates one row, fills in its labels,
 * counts, comment and status combo, and appends the row to the LinearLayout. The handlers on each
 * row's text boxes write edits back into the DataItem whose index is stored in that box's pTag, so
 * dataItems and the rows must stay in the same order. Clear empties both together.
 */
using Android.Widget;
using Android.Views;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using System.Drawing;
using System;

namespace GUILayer {

	public class PILayoutList : PIControl
	{
		private LinearLayout pLinearLayoutView { get { return pView as LinearLayout; } }
		private int m_pi4ResourceId;
		public List<DataItem> dataItems;
    /// <summary>
    /// The constructor is private; Add obtains wrappers for its rows through PIControl.FromView.
    /// </summary>
    private PILayoutList (PIForm parent, View btn) : base (parent, btn) {
		}

		public void InitLayout(string resource) {
			m_pi4ResourceId = PIResources.GetLayoutResource (resource);
			dataItems = new List<DataItem> ();

		}

		public void Clear() {
			dataItems.Clear ();
			pLinearLayoutView.RemoveAllViews ();
		}

    public void Add(DataItem newItem)
    {
      dataItems.Add (newItem);

			// The row is inflated against the list for its layout parameters but not attached yet
			// (false); AddView attaches it at the end.
			var btnListItem = PIActivity.pLastCreatedForm.LayoutInflater.Inflate (m_pi4ResourceId, pLinearLayoutView, false);

			// Each inflated row gets its own wrapper so that its child controls can be looked up
			// by name.
			var lLayout = PIControl.FromView<PILayoutList>(this.pForm, btnListItem);

			lLayout.GetControl<PILabel> ("lblHeaderType").pLocalizeText = "Package_Typ";
      lLayout.GetControl<PILabel> ("lblHeaderNumber").pLocalizeText = "Package_NumberLabel";
      lLayout.GetControl<PILabel> ("lblHeaderReject").pLocalizeText = "Packagel_ReturnLabel";
      lLayout.GetControl<PILabel> ("lblHeaderNoExchange").pLocalizeText = "Package_NotExchangeable";

			lLayout.GetControl<PILabel> ("lblType").pText = newItem.pTyp;

			var txtAnzahl = lLayout.GetControl<PITextBox> ("txtAnzahl");
			// The item was already added above, so Count − 1 is its index: the third item gets tag
			// 2.
			txtAnzahl.pTag = dataItems.Count () - 1;
			txtAnzahl.SetSelectFocus(true);
			var txtZurueck = lLayout.GetControl<PITextBox> ("txtZurueck");
			txtZurueck.SetSelectFocus(true);
			txtZurueck.pTag = dataItems.Count () - 1;
			var txtNichtTausch = lLayout.GetControl<PITextBox> ("txtNichtTausch");
			txtNichtTausch.pTag = dataItems.Count () - 1;
      txtNichtTausch.SetSelectFocus(true);
			var txtComment = lLayout.GetControl<PITextBox> ("txtComment");
			txtComment.pTag = dataItems.Count () - 1;
      var lblReason = lLayout.GetControl<PILabel> ("lblReason");
      lblReason.pLocalizeText = "Package_Reason";
			var cmbState = lLayout.GetControl<PIComboBox<string>> ("cmbPackageStatus");
			// Builds one combo entry from the value and key of each pair in pReasonStatus.
			cmbState.Fill (newItem.pReasonStatus.Select (Code => new PIComboBoxItem<string>(Code.Value,Code.Key)).ToList());

			cmbState.pSelectedValue = newItem.pTauschStatus;
			// Status changes are written straight to the captured newItem rather than looked up by
			// index.
			cmbState.ValueChanged += (object b, System.EventArgs c) => {
				newItem.pTauschStatus = cmbState.pSelectedValue;
				var selVal = cmbState.pSelectedValue;
			};

			lblReason.pColor = System.Drawing.Color.LightGray;

			if (cmbState.pSelectedValue != "-1") {
				cmbState.pbEnabled = true;
			} else {
				cmbState.pbEnabled = false;
			}
			
			txtAnzahl.pText = newItem.pAnzahl.ToString();
			txtZurueck.pText = newItem.pZurueck.ToString();
			txtNichtTausch.pText = newItem.pNichtTausch.ToString ();

      // An empty or null comment leaves the comment box untouched.
      if (!String.IsNullOrEmpty(newItem.psComment))
      {
        txtComment.pText = newItem.psComment;
      } 
			txtAnzahl.DisableKeyboard ();
			txtZurueck.DisableKeyboard ();
			txtNichtTausch.DisableKeyboard ();

			if (newItem.pbReadOnly == true) {
        txtComment.pbEnabled = false;
				txtAnzahl.pbEnabled = false;
				txtNichtTausch.pbEnabled = false;
				txtZurueck.pbEnabled = false;
				cmbState.pbEnabled = false;
			} else {
        txtComment.pbEnabled = true;
				txtAnzahl.pbEnabled = true;
				txtNichtTausch.pbEnabled = true;
				txtZurueck.pbEnabled = true;
				cmbState.pbEnabled = true;
			}

			txtAnzahl.SetOnTextChangedListener (() => {
				var anzahl = 0;
				// TryParse sets the out value to 0 on failure, so empty or non-numeric text stores
				// 0.
				int.TryParse(txtAnzahl.pText, out anzahl);
				System.Console.WriteLine(anzahl);
        // The row's index comes back from the box's pTag, which was set when the row was added.
        dataItems.ElementAt(int.Parse(txtAnzahl.pTag.ToString())).pAnzahl = anzahl;
      });

			txtZurueck.SetOnTextChangedListener (() => {
				var zurueck = 0;
				int.TryParse(txtZurueck.pText, out zurueck);
				System.Console.WriteLine(zurueck);
				dataItems.ElementAt(int.Parse(txtZurueck.pTag.ToString())).pZurueck = zurueck;
			});

			txtNichtTausch.SetOnTextChangedListener (() => {
				var nichtTausch = 0;
				int.TryParse(txtNichtTausch.pText, out nichtTausch);
				System.Console.WriteLine(nichtTausch);
				dataItems.ElementAt(int.Parse(txtNichtTausch.pTag.ToString())).pNichtTausch = nichtTausch;
			});

			txtComment.SetOnTextChangedListener (() => {
				// The comment is stored exactly as typed, including an empty string.
				dataItems.ElementAt(int.Parse(txtComment.pTag.ToString())).psComment = txtComment.pText;;
			});

			pLinearLayoutView.AddView (btnListItem);
		}


	}

	/// <summary>
	/// Holds the values of one package row, which are shown by PILayoutList.Add and updated by its
	/// edit handlers.
	/// </summary>
	public class DataItem
	{
		public Dictionary<string,string> pReasonStatus { get; set; }
		public string pTyp{ get; set;}
		public string pTauschStatus{ get; set;}
		public int pAnzahl{ get; set;}
		public int pZurueck{ get; set;}
		public int pNichtTausch{ get; set;}
		public bool pbReadOnly{ get; set;}
			
		public int pi4ServerOId { get; set; }
		public string psComment{ get; set;}

		public string psRegType { get; set; }

		public DataItem()
		{
		}

		/// <summary>
		/// By default the status is "-1", the row is editable and the comment is empty.
		/// </summary>
		public DataItem (Dictionary<string, string> reasonStatus, string Typ, int Anzahl, int Zurueck, int NichtTausch, int serverOId, string regType, string tauschStatus = "-1", bool ronly = false, string comment = "")
		{
			this.pi4ServerOId = serverOId;
			this.pReasonStatus = reasonStatus;
			this.pTyp = Typ;
			this.pAnzahl = Anzahl;
			this.pZurueck = Zurueck;
			this.pNichtTausch = NichtTausch;
			this.pTauschStatus = tauschStatus;
			this.pbReadOnly = ronly;
			this.psRegType = regType;
			this.psComment = comment;
		}
	}
}
