/*
 * Shows a single order's cash-on-delivery amount, free text and handling instructions as rows of a
 * list view. fillInstructionsList adds one CInstructionItem for each kind the order reports as
 * available. CInstructionsAdapter fills each row's title label and HTML view according to the
 * row's type. Handling instructions are grouped by code; each group lists its entries by
 * descending sequence and puts the code only before the first entry written, and groups are
 * separated by blank HTML lines. Text taken from the order is HTML-encoded before it reaches the
 * web view, while the COD amount and dates are appended as they are.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using GUILayer;
using DatabaseLib;

namespace DalsaTor
{
    public class frmHandlingInstructions : FormWithHeader
    {
        #region Private-Members

        PIButton btnOk;
        PIListView lstInstructions;

        #endregion

        #region Public-Members

        /// <summary>
        /// Read by InitForm; when null the list stays empty.
        /// </summary>
        public COrder pOrder { get; set; }
        /// <summary>
        /// Tag for frm Identifaction
        /// </summary>
        public override int aFormTag
        {
            get { return (int)EFormTag.HandlingInstructions; }
        }


        #endregion

         #region Private-Sub Classes

        /// <summary>
        /// One list row; pxlInstructions is only read for HANDLING rows and is passed as null for
        /// the other two types.
        /// </summary>
        private class CInstructionItem : PIListViewItemData
        {
             #region Public-Members
            public enum EInstructionType { COD, FREETEXT, HANDLING };

            public List<CInstruction> pxlInstructions { get; set; }
            public COrder pOrder { get; set; }
            public EInstructionType pType { get; set; }
            public string pTitle { get; set; }

            public CInstructionItem(List<CInstruction> instructions, COrder order, EInstructionType type, string title)
            {
                this.pxlInstructions = instructions;
                this.pOrder = order;
                this.pType = type;
                this.pTitle = title;
            }
            #endregion

        }
       #endregion

        #region CInstructionsAdapter
        private class CInstructionsAdapter : PIDataAdapter
        {
            public CInstructionsAdapter(PIListView parent)
                : base(parent, "hinstruction")
            {
            }

            #region translate

            /// <summary>
            /// Translates the Resource of the Server if existing 
            /// </summary>
            /// <param name="res"></param>
            /// <returns></returns>
            public string GetRes(string res)
            {

                PIResourceStrings ctrl = new PIResourceStrings();
                return ctrl.GetStringResource(res);
            }


            #endregion translate
            
            /// <summary>
            /// Fill the row
            /// </summary>
            /// <param name="i4Position">index from the row</param>
            /// <param name="row">row item</param>
            public override void FillRow(int i4Position, PIListViewItem row)
            {
                // The as-cast yields null for any other payload type, and such rows are left
                // unfilled.
                CInstructionItem rInstruction = row.pData as CInstructionItem;
                if (rInstruction != null)
                {

                    
                    PILabel lblHandlingInstruction = row.GetControl<PILabel>("lblHIstruction");
                    
                    var txtInstructionView = row.GetControl<PIWebViewTextBox>("txtInstuctions");
                    if (rInstruction.pType == CInstructionItem.EInstructionType.COD)
                    {
                        lblHandlingInstruction.pText = rInstruction.pTitle;
                        // The amount is shown with a fixed " EUR" suffix and no HTML encoding.
                        txtInstructionView.pHtmlText = rInstruction.pOrder.pr4COD + " EUR";
                    }
                    else if (rInstruction.pType == CInstructionItem.EInstructionType.FREETEXT)
                    {
                        lblHandlingInstruction.pText = rInstruction.pTitle;
                        // Encoding makes characters such as < and & in the free text display
                        // literally instead of being read as markup.
                        txtInstructionView.pHtmlText = WebUtility.HtmlEncode(rInstruction.pOrder.psFreetext);
                    }
                    else if (rInstruction.pType == CInstructionItem.EInstructionType.HANDLING)
                    {
                        lblHandlingInstruction.pbVisible = true;
                        lblHandlingInstruction.pText = rInstruction.pTitle;
                        var instructionText = new StringBuilder();
                        int c = 0;
                        var allInstructions = new Dictionary<string,List<CInstruction>>();
                        // Builds one list per code; codes are visited in ascending order while the
                        // groups are built.
                        foreach(var instruction in rInstruction.pxlInstructions.OrderBy(i => i.psCode))
                        {
                            if(allInstructions.ContainsKey(instruction.psCode))
                            {
                                List<CInstruction> instructions = new List<CInstruction>();
                                // TryGetValue replaces the local with the list stored for this
                                // code, so Add appends to the dictionary's own list.
                                allInstructions.TryGetValue(instruction.psCode, out instructions);
                                instructions.Add(instruction);
                            }
                            else
                            {
                                var instructions = new List<CInstruction>();
                                instructions.Add(instruction);
                                allInstructions.Add(instruction.psCode,instructions);
                            }
                        }
                        foreach(var item in allInstructions)
                        {
                            // c counts groups already written, so the separator goes before every
                            // group but the first: with groups X and Y the text is X's entries,
                            // "<br/><br/>", then Y's entries.
                            if (c > 0)
                            {
                                instructionText.Append("<br/><br/>");
                            }
                            bool first = true;
                            // Entries with the highest pi4Sequence come first.
                            foreach(var instruction in item.Value.OrderByDescending(i => i.pi4Sequence))
                            {
                                
                                // Entries whose pHandlingInstractions is null are skipped and do
                                // not use up the code prefix, so the next entry still gets it.
                                if (instruction.pHandlingInstractions != null)
                                {
                                    
                                        if (first)
                                        {
                                            // Only the first written entry of a group carries the
                                            // code; later entries are appended right after it with
                                            // no separator.
                                            instructionText.Append(WebUtility.HtmlEncode(instruction.psCode + " " + instruction.psText));
                                            first = false;
                                        }
                                        else
                                        {
                                            instructionText.Append(WebUtility.HtmlEncode(instruction.psText));
                                        }

                                        if (instruction.pbDateAvailable)
                                        {
                                            // Date and time use the current culture's short
                                            // formats and follow the text directly, with no space
                                            // before them.
                                            instructionText.Append(instruction.pxsDate.ToShortDateString() + " " + instruction.pxsDate.ToShortTimeString());
                                        }
                                    
                                }
                            }
                            c++;
                        }
                        txtInstructionView.pHtmlText = instructionText.ToString();
                    }
                }
            }

            }
        #endregion CInstructionsAdapter

        #region Private-Functions

        /// <summary>
        /// Init Screen
        /// </summary>
        public override void InitForm()
        {
            base.InitForm();

            btnOk = GetControl<PIButton>("btnOk");
            btnOk.Click += (sender, e) =>
            {
                Close(false);
            };

            lstInstructions = GetControl<PIListView>("lstInstructions");
            // Rows added by fillInstructionsList are rendered through this adapter type's FillRow.
            lstInstructions.SetAdapterType(typeof(CInstructionsAdapter));

            fillInstructionsList();
        }

        /// <summary>
        /// Fills in if available the cod, freetext and handling instructions
        /// </summary>
        private void fillInstructionsList()
        {
            if (pOrder != null)
            {
                // The order of these checks fixes the row order: COD, free text, then handling
                // instructions.
                if (pOrder.isCODAvailable)
                {
                    lstInstructions.Add(new CInstructionItem(null, pOrder, CInstructionItem.EInstructionType.COD, GetRes("OrderDetail_COD")));
                }
                if (pOrder.isFreeTextAvailable)
                {
                    lstInstructions.Add(new CInstructionItem(null, pOrder, CInstructionItem.EInstructionType.FREETEXT, GetRes("OtherInfos")));
                }
                if (pOrder.hasInstructions)
                {
                    lstInstructions.Add(new CInstructionItem(pOrder.pxlInstructions, pOrder, CInstructionItem.EInstructionType.HANDLING, GetRes("HandlingInstructionTitle")));
                }
            }
        }

        public string GetRes(string res)
        {
            // Creates a new PIResourceStrings for each lookup.
            PIResourceStrings ctrl = new PIResourceStrings();
            return ctrl.GetStringResource(res);
        }

        public string GetResourceFromDict(int id, string section)
        {
            // Key is section plus id, with -1 mapped to 0: section "Status" and id 5 gives
            // "Status5", id -1 gives "Status0".
            string rSection = "";
            if (id == -1)
            {
                rSection = this.GetRes(section + 0);
            }
            else
            {
                rSection = this.GetRes(section + id);
            }
            return rSection;
        }
        #endregion
    }
}
