/*
 * Shows advanced settings: seven on/off options stored as CConfigEntry rows, a recipient language,
 * and which order view is active. InitForm binds the controls, picks the language and the radio
 * button from CConfig.pCurrent, then SetCheckBoxStatus reads the database and keeps the matching
 * rows in advancedEntrys. Both save paths (btnAdvancedSave_Click and SaveAndBAck) walk only those
 * kept rows, write "1" or "0" from the checkboxes and update them under the database lock. They
 * then push the language into CConfig.pCurrent, call RefreshConfig and close. The two cancel
 * handlers close without writing anything, so unsaved changes are dropped.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Fennenix.Mobil.BaseLib;
using GUILayer;
using System.Linq;
using DatabaseLib;
using ThreadInterface;

namespace DalsaTor
{
    /// <summary>
    /// The form holds its state between InitForm and saving, so InitForm must have run before
    /// either save path. Otherwise the control fields are null and advancedEntrys is empty.
    /// </summary>
    public class frmConfigAdvanced : PIForm
    {
        PILabel lblHeaderTitle;

        public PIButton btnAdvancedSave;
        public bool isNormalClosing = false;

        PICustomCheckBox chkConfigSignature;
        PICustomCheckBox chkConfigSignatory;
        PICustomCheckBox chkConfigShipmentStatus;
        PICustomCheckBox chkConfigDamagePattern;
        PICustomCheckBox chkConfigCloseStatusAllowed;
        PICustomCheckBox chkConfigShowLoadingPackage;
        PICustomCheckBox chkConfigSaveGeoCoords;
        PIComboBox<int> cmbConfigRecipientLanguage;
        /// <summary>
        /// Holds the rows read in SetCheckBoxStatus for the seven known keys, and the save handlers
        /// update exactly these objects. A key with no row in the table shows its checkbox
        /// unchecked and is never written. The list is only appended to, never cleared.
        /// </summary>
        List<CConfigEntry> advancedEntrys = new List<CConfigEntry>();

        PIRadioButton rdStatusAndOrder;
        PIRadioButton rdStatus;
        PIRadioButton rdOrder;
        PIRadioButtonGroup radioGroup;

        public override int FormTag
        {
            get
            {
                return 108;
            }
        }

        /// <summary>
        /// Binds every control the save code later reads. SetCheckBoxStatus runs last because it
        /// sets the checkbox fields fetched above.
        /// </summary>
        public override void InitForm()
        {
            lblHeaderTitle = GetControl<PILabel>("lblHeaderTitle");
            lblHeaderTitle.pLocalizeText = "ConfigAdvancedHeaderTitle";

            chkConfigSignature = GetControl<PICustomCheckBox>("chkConfigSignature");
            chkConfigSignature.pLocalizedText = "ConfigAdvancedSignature";

            chkConfigSignatory = GetControl<PICustomCheckBox>("chkConfigSignatory");
            chkConfigSignatory.pLocalizedText = "ConfigAdvancedSignatur";

            chkConfigShipmentStatus = GetControl<PICustomCheckBox>("chkConfigShipmentStatus");
            chkConfigShipmentStatus.pLocalizedText = "ConfigAdvancedShipmentStatus";

            chkConfigDamagePattern = GetControl<PICustomCheckBox>("chkConfigDamagePattern");
            chkConfigDamagePattern.pLocalizedText = "ConfigAdvancedDamagePattern";

            chkConfigCloseStatusAllowed = GetControl<PICustomCheckBox>("chkConfigCloseStatusAllowed");
            chkConfigCloseStatusAllowed.pLocalizedText = "ConfigAdvancedCloseStatusAllowed";

            chkConfigShowLoadingPackage = GetControl<PICustomCheckBox>("chkConfigShowLoadingPackage");
            chkConfigShowLoadingPackage.pLocalizedText = "ConfigAdvancedShowLoadingPackage";

            chkConfigSaveGeoCoords = GetControl<PICustomCheckBox>("chkConfigSaveGeoCoords");
            chkConfigSaveGeoCoords.pLocalizedText = "ConfigAdvancedSaveGeoCoords";

            cmbConfigRecipientLanguage = GetControl<PIComboBox<int>>("cmbRecipientLanguage");
            // Builds one item per language code. The shown text is the resource "DefLanguage_"
            // plus the code, so code 3 gives "DefLanguage_3" and -1 gives "DefLanguage_0". The
            // item value is the code itself.
            cmbConfigRecipientLanguage.Fill((from Code in CDefLanguage.pdicDefLanguages select new PIComboBoxItem<int>(GetResourceFromDict(Code.Key, "DefLanguage_"), Code.Key)).ToList());
            // Preselects piSavedLanguage, while both save handlers write the choice to piLang.
            cmbConfigRecipientLanguage.pSelectedValue = CConfig.pCurrent.piSavedLanguage;

            rdOrder = GetControl<PIRadioButton>("rdOrder");
            rdStatusAndOrder = GetControl<PIRadioButton>("rdStatusAndOrder");
            rdStatus = GetControl<PIRadioButton>("rdStatus");
            radioGroup = GetControl<PIRadioButtonGroup>("radioGroup");

            // Maps the current view to one radio button. A value other than these three sets none
            // of them here, leaving the buttons as the layout defines them.
            if (CConfig.pCurrent.peOrderLayerView == CConfig.EActiveView.StatusAndOrder)
            {
                rdStatusAndOrder.pChecked = true;
                rdStatus.pChecked = false;
                rdOrder.pChecked = false;
            }

            else if (CConfig.pCurrent.peOrderLayerView == CConfig.EActiveView.Order)
            {
                rdStatusAndOrder.pChecked = false;
                rdStatus.pChecked = false;
                rdOrder.pChecked = true;
            }

            else if (CConfig.pCurrent.peOrderLayerView == CConfig.EActiveView.Status)
            {
                rdStatusAndOrder.pChecked = false;
                rdStatus.pChecked = true;
                rdOrder.pChecked = false;
            }

            SetCheckBoxStatus();
        }

        /// <summary>
        /// Hands the base form the application's shared worker-thread list itself, not a copy.
        /// </summary>
        public override List<IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }

        /// <summary>
        /// Hands the base form the application's shared thread list itself, not a copy.
        /// </summary>
        public override List<Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }

        /// <summary>
        /// Creates a new PIResourceStrings for each lookup and returns the string for the given
        /// key.
        /// </summary>
        public string GetRes(string res)
        {
            return new PIResourceStrings().GetStringResource(res);
        }

        /// <summary>
        /// Builds a resource key from section and id. Id -1 maps to suffix "0", so ids -1 and 0
        /// resolve to the same key.
        /// </summary>
        public string GetResourceFromDict(int id, string section)
        {
            string item = "";
            if (id == -1)
            {
                item = GetRes(section + "0");
            }

            else
            {
                item = GetRes(section + id.ToString());
            }
            return item;
        }

        /// <summary>
        /// Skips rows flagged pbClientSetting and matches the rest by key to a checkbox; rows with
        /// other keys are ignored. A matched row is stored in advancedEntrys for saving and also
        /// sets its checkbox. If two rows share a key, both are kept and the checkbox shows the
        /// later one.
        /// </summary>
        private void SetCheckBoxStatus()
        {
            List<CConfigEntry> eList = null;
            // The lock is held only while reading the table. ToList copies the rows into a list,
            // so the loop below runs without the lock.
            using (CSQL.LockDb())
                eList = CSQL.pDBLocked.Table<CConfigEntry>().ToList();

            if (eList != null)
            {
                foreach (var entry in eList)
                {
                    if (!entry.pbClientSetting)
                    {
                        switch (entry.psKey)
                        {
                            case "ChkSignature":
                                advancedEntrys.Add(entry);
                                chkConfigSignature.pChecked = ParseConfig(entry);
                                break;

                            case "ChkSignatory":
                                advancedEntrys.Add(entry);
                                chkConfigSignatory.pChecked = ParseConfig(entry);
                                break;

                            case "ChkShipmentStatus":
                                advancedEntrys.Add(entry);
                                chkConfigShipmentStatus.pChecked = ParseConfig(entry);
                                break;

                            case "ChkDamagePattern":
                                advancedEntrys.Add(entry);
                                chkConfigDamagePattern.pChecked = ParseConfig(entry);
                                break;

                            case "ChkStatusClosedAllowed":
                                advancedEntrys.Add(entry);
                                chkConfigCloseStatusAllowed.pChecked = ParseConfig(entry);
                                break;

                            case "ChkShowLoadingPackageView":
                                advancedEntrys.Add(entry);
                                chkConfigShowLoadingPackage.pChecked = ParseConfig(entry);
                                break;

                            case "ChkConfigSaveGeoCoords":
                                advancedEntrys.Add(entry);
                                chkConfigSaveGeoCoords.pChecked = ParseConfig(entry);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the exact string "1" counts as checked; "0", "true", an empty string or any other
        /// text gives false.
        /// </summary>
        private bool ParseConfig(CConfigEntry entry)
        {
            if (entry.psValue == "1")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Saves the checkboxes like btnAdvancedSave_Click, but stores the view choice in the
        /// "ViewActive" row instead of in CConfig.pCurrent.peOrderLayerView.
        /// </summary>
        public void SaveAndBAck()
        {
            // One lock covers all checkbox rows. Each row gets "1" when its box is checked and "0"
            // otherwise, and is updated in place.
            using (CSQL.LockDb())
            {
                foreach (var item in advancedEntrys)
                {
                    switch (item.psKey)
                    {
                        case "ChkSignature":
                            if (chkConfigSignature.pChecked)
                            {
                                item.psValue = "1";
                            }

                            else
                            {
                                item.psValue = "0";
                            }
                            CSQL.pDBLocked.Update(item);
                            break;

                        case "ChkSignatory":
                            if (chkConfigSignatory.pChecked)
                            {
                                item.psValue = "1";
                            }

                            else
                            {
                                item.psValue = "0";
                            }
                            CSQL.pDBLocked.Update(item);
                            break;

                        case "ChkShipmentStatus":
                            if (chkConfigShipmentStatus.pChecked)
                            {
                                item.psValue = "1";
                            }

                            else
                            {
                                item.psValue = "0";
                            }
                            CSQL.pDBLocked.Update(item);
                            break;

                        case "ChkDamagePattern":
                            if (chkConfigDamagePattern.pChecked)
                            {
                                item.psValue = "1";
                            }

                            else
                            {
                                item.psValue = "0";
                            }
                            CSQL.pDBLocked.Update(item);
                            break;

                        case "ChkStatusClosedAllowed":
                            if (chkConfigCloseStatusAllowed.pChecked)
                            {
                                item.psValue = "1";
                            }

                            else
                            {
                                item.psValue = "0";
                            }
                            CSQL.pDBLocked.Update(item);
                            break;

                        case "ChkShowLoadingPackageView":
                            if (chkConfigShowLoadingPackage.pChecked)
                            {
                                item.psValue = "1";
                            }

                            else
                            {
                                item.psValue = "0";
                            }
                            CSQL.pDBLocked.Update(item);
                            break;

                        case "ChkConfigSaveGeoCoords":
                            if (chkConfigSaveGeoCoords.pChecked)
                            {
                                item.psValue = "1";
                            }

                            else
                            {
                                item.psValue = "0";
                            }
                            CSQL.pDBLocked.Update(item);
                            break;
                    }
                }
            }
            CConfigEntry viewActive = null;

            // SingleOrDefault gives null when no "ViewActive" row exists, in which case the view
            // is not saved. It throws when more than one such row exists.
            using (CSQL.LockDb())
                viewActive = CSQL.pDBLocked.Table<CConfigEntry>().Where(c => c.psKey == "ViewActive").SingleOrDefault();

            if (viewActive != null)
            {
                // The checked radio id decides the stored code: status-and-order gives "1", order
                // gives "2", and anything else, including no selection, gives "3".
                if (radioGroup.pRadioCheckedId == rdStatusAndOrder.pId)
                {
                    viewActive.psValue = "1";
                }

                else if (radioGroup.pRadioCheckedId == rdOrder.pId)
                {
                    viewActive.psValue = "2";
                }

                else
                {
                    viewActive.psValue = "3";
                }

                // Takes a fresh lock for this single update; the radio check above runs outside
                // any lock.
                using (CSQL.LockDb())
                    CSQL.pDBLocked.Update(viewActive);
            }

            // Language and refresh come after all database writes, and Close runs last.
            CConfig.pCurrent.piLang = cmbConfigRecipientLanguage.pSelectedValue;
            CConfig.pCurrent.RefreshConfig();
            Close(true);
        }

        /// <summary>
        /// Writes the checkbox rows exactly as SaveAndBAck does, then sets the view directly on
        /// CConfig.pCurrent rather than through the "ViewActive" row.
        /// </summary>
        public void btnAdvancedSave_Click(object sender, EventArgs e)
        {
            using (CSQL.LockDb())
            {
                foreach (var item in advancedEntrys)
                {
                    switch (item.psKey)
                    {
                        case "ChkSignature":
                            if (chkConfigSignature.pChecked)
                            {
                                item.psValue = "1";
                            }

                            else
                            {
                                item.psValue = "0";
                            }
                            CSQL.pDBLocked.Update(item);
                            break;

                        case "ChkSignatory":
                            if (chkConfigSignatory.pChecked)
                            {
                                item.psValue = "1";
                            }

                            else
                            {
                                item.psValue = "0";
                            }
                            CSQL.pDBLocked.Update(item);
                            break;

                        case "ChkShipmentStatus":
                            if (chkConfigShipmentStatus.pChecked)
                            {
                                item.psValue = "1";
                            }

                            else
                            {
                                item.psValue = "0";
                            }
                            CSQL.pDBLocked.Update(item);
                            break;

                        case "ChkDamagePattern":
                            if (chkConfigDamagePattern.pChecked)
                            {
                                item.psValue = "1";
                            }

                            else
                            {
                                item.psValue = "0";
                            }
                            CSQL.pDBLocked.Update(item);
                            break;

                        case "ChkStatusClosedAllowed":
                            if (chkConfigCloseStatusAllowed.pChecked)
                            {
                                item.psValue = "1";
                            }

                            else
                            {
                                item.psValue = "0";
                            }
                            CSQL.pDBLocked.Update(item);
                            break;

                        case "ChkShowLoadingPackageView":
                            if (chkConfigShowLoadingPackage.pChecked)
                            {
                                item.psValue = "1";
                            }
                            else
                            {
                                item.psValue = "0";
                            }
                            CSQL.pDBLocked.Update(item);
                            break;

                        case "ChkConfigSaveGeoCoords":
                            if (chkConfigSaveGeoCoords.pChecked)
                            {
                                item.psValue = "1";
                            }

                            else
                            {
                                item.psValue = "0";
                            }
                            CSQL.pDBLocked.Update(item);
                            break;
                    }
                }
            }


            // With no radio selected, this falls through to Status, matching the "3" fallback in
            // SaveAndBAck.
            if (radioGroup.pRadioCheckedId == rdStatusAndOrder.pId)
            {
                (CConfig.pCurrent).peOrderLayerView = CConfig.EActiveView.StatusAndOrder;
            }

            else if (radioGroup.pRadioCheckedId == rdOrder.pId)
            {
                (CConfig.pCurrent).peOrderLayerView = CConfig.EActiveView.Order;
            }

            else
            {
                (CConfig.pCurrent).peOrderLayerView = CConfig.EActiveView.Status;
            }

            CConfig.pCurrent.piLang = cmbConfigRecipientLanguage.pSelectedValue;
            CConfig.pCurrent.RefreshConfig();

            Close(true);
        }

        /// <summary>
        /// Closes without saving. Checkbox, radio and language changes lived only in the controls
        /// and are dropped.
        /// </summary>
        public void btnAdvancedCancel_Click(object sender, EventArgs e)
        {
            Close(true);
        }

        /// <summary>
        /// Behaves like cancel: closes with nothing written.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            Close(true);
        }
    }
}
