/*
 * Edits the shared SourceChanger.Options upgrade settings in place. Each checkbox, path box and
 * combo handler writes its value into Options as soon as it changes. The constructor first copies
 * every setting it may touch into private fields, then loads the controls and fills the CLR and
 * version drop-downs from the installed products that the registry scan reports. At close, _reset
 * decides the outcome: it stays true unless btnRestart_Click ran, and then the copies are written
 * back; otherwise the edits are kept and products are reloaded if the CLR or version changed. Two
 * UltraCheckEditors act as a radio pair choosing between an assembly folder and a CLR/version
 * pair, and mouse-move handlers let most of the surface drag the window.
 */
using System;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Infragistics.VersionUtility.VisualStudio;
using Infragistics.VersionUtilitySupport.Core.Product;
using Infragistics.VersionUtilitySupport.Core;
using Infragistics.VersionUtilitySupport.Core.Utilities;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using Image = System.Drawing.Image;

namespace Infragistics.VersionUtility.VisualStudio.UI
{
    /// <summary>
    /// The form that allows the user to change various settings for the upgrader.
    /// </summary>
    public class SettingsForm : Form
    {
        #region Constructor

        /// <summary>
        /// Takes the helper whose GoToPreviousState runs when btnRestart is clicked.
        /// InitializeComponent must run before any control is touched. The Options snapshot is
        /// taken before any checkbox, path box or combo value is assigned, because those
        /// assignments can raise handlers that write into Options.
        /// </summary>
        public SettingsForm(UpgradeHelper helper)
        {
            _helper = helper;
            // Starts true so that any close other than btnRestart_Click restores the snapshot in
            // SettingsForm_FormClosed. That includes btnCancel, ultraButtonClose and the caption
            // close button.
            _reset = true;

            // Call for the Windows.Forms Designer
            this.InitializeComponent();

            // disable the user specified CLR options if doing Upgrade SDK refs step
            pnlControlPathRoot.Enabled = !Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.IsUpgradingSDKReferences;

            // Set the icon for form from the resource.
            this.Icon = strings.Package;

            // Title of form here
            this.Text = SR.GetString("VUUI_UpgradeOptions");

            // Each control takes its caption and tooltip from the SR string table. The volume
            // panels, their labels and radVolume share one tooltip key, and the path panels, label
            // and radPath share another, so each group shows a single text.
            chkBackup.Text = SR.GetString("VUUI_BackupDescription");
            UltraToolTipInfo chkBackupInfo = this.ultraToolTipManager1.GetUltraToolTip(chkBackup);
            chkBackupInfo.ToolTipText = SR.GetString("VUUI_chkBackuptoolTipInfoText");

            chkHintPaths.Text = SR.GetString("VUUI_HintPathDescription");
            UltraToolTipInfo chkHintPathsInfo = this.ultraToolTipManager1.GetUltraToolTip(chkHintPaths);
            chkHintPathsInfo.ToolTipText = SR.GetString("VUUI_chkHintPathstoolTipInfoText");

            grpbxAdvanceVersionOptions.Text = SR.GetString("VUUI_VersionOptionsHeader");
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo pnlVolumeRootInfo = this.ultraToolTipManager1.GetUltraToolTip(pnlVolumeRoot);
            pnlVolumeRootInfo.ToolTipText = SR.GetString("VUUI_pnlVolumeRoottoolTipInfo");

            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo pnlVolumeInfo = this.ultraToolTipManager1.GetUltraToolTip(pnlVolume);
            pnlVolumeInfo.ToolTipText = SR.GetString("VUUI_pnlVolumeRoottoolTipInfo");

            UltraToolTipInfo lblCLRVersionInfo = this.ultraToolTipManager1.GetUltraToolTip(lblCLRVersion);
            lblCLRVersionInfo.ToolTipText = SR.GetString("VUUI_pnlVolumeRoottoolTipInfo");
            lblCLRVersion.Text = SR.GetString("VUUI_CLRVersion");

            UltraToolTipInfo lblNetAdvantageVersionInfo = this.ultraToolTipManager1.GetUltraToolTip(lblNetAdvantageVersion);
            lblNetAdvantageVersionInfo.ToolTipText = SR.GetString("VUUI_pnlVolumeRoottoolTipInfo");
            lblNetAdvantageVersion.Text = SR.GetString("VUUI_NetAdvantageVersion");

            UltraToolTipInfo radVolumeInfo = this.ultraToolTipManager1.GetUltraToolTip(radVolume);
            radVolumeInfo.ToolTipText = SR.GetString("VUUI_pnlVolumeRoottoolTipInfo");

            UltraToolTipInfo cmbCLRVersionInfo = this.ultraToolTipManager1.GetUltraToolTip(cmbCLRVersion);
            cmbCLRVersionInfo.ToolTipText = SR.GetString("VUUI_cmbCLRVersiontoolTipInfo");

            UltraToolTipInfo cmbNetAdvantageVersionInfo = this.ultraToolTipManager1.GetUltraToolTip(cmbNetAdvantageVersion);
            cmbNetAdvantageVersionInfo.ToolTipText = SR.GetString("VUUI_cmbNetAdvantageVersiontoolTipInfo");

            UltraToolTipInfo pnlControlPathRootInfo = this.ultraToolTipManager1.GetUltraToolTip(pnlControlPathRoot);
            pnlControlPathRootInfo.ToolTipText = SR.GetString("VUUI_pnlControlPathRoottoolTipInfo");

            UltraToolTipInfo pnlControlPathInfo = this.ultraToolTipManager1.GetUltraToolTip(pnlControlPath);
            pnlControlPathInfo.ToolTipText = SR.GetString("VUUI_pnlControlPathRoottoolTipInfo");

            UltraToolTipInfo radPathInfo = this.ultraToolTipManager1.GetUltraToolTip(radPath);
            radPathInfo.ToolTipText = SR.GetString("VUUI_pnlControlPathRoottoolTipInfo");

            UltraToolTipInfo lblControlAssembliesPathInfo = this.ultraToolTipManager1.GetUltraToolTip(lblControlAssembliesPath);
            lblControlAssembliesPathInfo.ToolTipText = SR.GetString("VUUI_pnlControlPathRoottoolTipInfo");
            lblControlAssembliesPath.Text = SR.GetString("VUUI_ControlAssembliesPath");

            UltraToolTipInfo btnBrowseInfo = this.ultraToolTipManager1.GetUltraToolTip(btnBrowse);
            btnBrowseInfo.ToolTipText = SR.GetString("VUUI_btnBrowsetoolTipInfo");
            btnBrowse.Text = SR.GetString("VUUI_Browse");

            grpbxAdvanceASPNETOptions.Text = SR.GetString("VUUI_ASPNETOptions");
            UltraToolTipInfo chkASPNETControlPrefixInfo = this.ultraToolTipManager1.GetUltraToolTip(chkASPNETControlPrefix);
            chkASPNETControlPrefixInfo.ToolTipText = SR.GetString("VUUI_chkASPNETControlPrefixtoolTipInfotoolTipInfoText");
            chkASPNETControlPrefix.Text = SR.GetString("VUUI_ASPNETControlPrefixDescription");

            UltraToolTipInfo chkASPNETControlAssembliesInfo = this.ultraToolTipManager1.GetUltraToolTip(chkASPNETControlAssemblies);
            chkASPNETControlAssembliesInfo.ToolTipText = SR.GetString("VUUI_chkASPNETControlAssembliestoolTipInfotoolTipInfoText");
            chkASPNETControlAssemblies.Text = SR.GetString("VUUI_ASPNETControlAssembliesDescription");

            UltraToolTipInfo chkChangeEncodingInfo = this.ultraToolTipManager1.GetUltraToolTip(chkChangeEncoding);
            chkChangeEncodingInfo.ToolTipText = SR.GetString("VUUI_chkChangeEncodingtoolTipInfotoolTipInfoText");
            chkChangeEncoding.Text = SR.GetString("VUUI_ChangeEncodingDescription");

            UltraToolTipInfo btnRestartInfo = this.ultraToolTipManager1.GetUltraToolTip(btnRestart);
            btnRestartInfo.ToolTipText = SR.GetString("VUUI_btnRestarttoolTipInfotoolTipInfoText");
            btnRestart.Text = SR.GetString("VUUI_AnalyzeAgain");

            UltraToolTipInfo btnCancelInfo = this.ultraToolTipManager1.GetUltraToolTip(btnCancel);
            btnCancelInfo.ToolTipText = SR.GetString("VUUI_btnCanceltoolTipInfotoolTipInfoText");
            btnCancel.Text = SR.GetString("VUUI_Cancel");

            // Snapshot of each Options value this dialog can change, written back in
            // SettingsForm_FormClosed when _reset is still true.
            _shouldNotBackup = Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.IsNotBackingUpFiles;
            _noUpdateHintPaths = Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.IsNotUpdatingHintPaths;
            _addRegisterTag = Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.IsAddingRegisterTagsToWebConfig;
            _addAssemblies = Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.IsAddingAssembliesToWebConfig;
            _customCLR = Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.IsUserSpecifyingClr;
            _changeEncoding = Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.ChangeFilesUpgradeEncodingToUtf8;
            // Copied item by item instead of keeping the reference, because
            // txtbxAssembliesPath_TextChanged clears the shared Options collection in place. A
            // kept reference would be emptied along with it, and the restore would bring back
            // nothing.
            _assemblyPaths = new StringCollection();
            foreach (string assemblyPath in Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.UserSpecifiedAssemblyPaths)
            {
                _assemblyPaths.Add(assemblyPath);
            }
            // Holds the raw CLR string, not its fixed-up display form, so the close-time
            // comparison matches the raw value that cmbCLRVersion_SelectionChanged stores.
            _clrVersion = Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.CurrentClr;
            _version = Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.UserSpecifiedProductVersion;

            // Backup and hint-path options are stored as negatives, so the boxes show their
            // inverse: IsNotBackingUpFiles false gives a checked chkBackup. A value that differs
            // from the designer default raises the CheckedChanged handler, which writes the same
            // value back and enables btnRestart.
            chkBackup.Checked = !Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.IsNotBackingUpFiles;
            chkHintPaths.Checked = !Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.IsNotUpdatingHintPaths;
            chkASPNETControlPrefix.Checked = Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.IsAddingRegisterTagsToWebConfig;
            chkASPNETControlAssemblies.Checked = Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.IsAddingAssembliesToWebConfig;
            chkChangeEncoding.Checked = Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.ChangeFilesUpgradeEncodingToUtf8;

            txtbxAssembliesPath.Text = String.Empty;

            // A non-empty user assembly list selects path mode: the path group is enabled, the
            // volume group is disabled, and only the first path is shown. radPath is checked
            // before radVolume is cleared. With lastSelectedEditor still null,
            // ApplyRadioButtonLogic records radPath, and the later uncheck of radVolume passes
            // through unchanged.
            if (Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.UserSpecifiedAssemblyPaths != null &&
                Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.UserSpecifiedAssemblyPaths.Count > 0)
            {
                radPath.Checked = true;
                lblControlAssembliesPath.Enabled = true;
                btnBrowse.Enabled = true;
                txtbxAssembliesPath.Enabled = true;
                radVolume.Checked = false;
                lblCLRVersion.Enabled = false;
                lblNetAdvantageVersion.Enabled = false;
                cmbCLRVersion.Enabled = false;
                cmbNetAdvantageVersion.Enabled = false;
                // Assigning the path raises txtbxAssembliesPath_TextChanged. That handler clears
                // the Options list, re-adds this path only if the directory still exists, and
                // empties UserSpecifiedProductVersion; _assemblyPaths and _version already hold
                // the earlier values.
                txtbxAssembliesPath.Text = Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.UserSpecifiedAssemblyPaths[0];
            }

            // The CLR list starts empty with nothing selected before the registry scan below
            // rebuilds it.
            cmbCLRVersion.Items.Clear();
            cmbCLRVersion.SelectedItem = null;

            // get all clrs in registry, along with volume so clr doesn't need to be parsed
            var products = Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.CurrentlyInstalledProductVolumes
                .FindInstalledProductsUsingRegistry(string.Empty, string.Empty);
            // Walks every volume of every installed product. A CLR appears once per distinct
            // fixed-up display text, so two raw values that fix up to the same text keep only the
            // first one met. That raw value becomes the item's DataValue.
            foreach (var prod in products)
            {
                foreach (var vol in prod.Volumes)
                {
                    // A volume with no CLR whose short name contains MVC in any letter case gets
                    // its Clr set to its short name, which changes the volume object returned by
                    // the scan. It then shows as its own CLR entry unless the result is exactly
                    // MVCCOMMON, which the next check skips along with empty values.
                    if (string.IsNullOrEmpty(vol.Clr))
                    {
                        if (vol.ShortName.ToUpper().Contains("MVC"))
                        {
                            // MVC is not a clr
                            vol.Clr = vol.ShortName;
                        }
                    }

                    // using vol.Clr for checks since version will be the product name, which could have MVC in it unexpectadly
                    if (cmbCLRVersion.Items.ValueList.FindString(ClrUtilities.FixupClrUI(vol.Clr)) == -1 && vol.Clr != "MVCCOMMON" && !string.IsNullOrEmpty(vol.Clr))
                    {
                        // add fixed-up clr value to display to user, use field display string to get
                        // 'default' displayable value, and pass actual clr value to data value
                        cmbCLRVersion.Items.Add(vol.Clr, ClrUtilities.FixupClrUI(vol.Clr));
                    }
                }
            }

            // The stored CLR is matched through its fixed-up form because the list is searched by
            // display text. If no item matches, nothing is selected and CurrentClr keeps its
            // value.
            if (!string.IsNullOrEmpty(ClrUtilities.FixupClrUI(Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.CurrentClr)) &&
                cmbCLRVersion.Items.ValueList.FindString(ClrUtilities.FixupClrUI(Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.CurrentClr)) != -1)
            {
                cmbCLRVersion.SelectedItem = this.cmbCLRVersion.Items[this.cmbCLRVersion.Items.ValueList.FindString(ClrUtilities.FixupClrUI(Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.CurrentClr))];
            }

            // The version list is emptied first so it only holds entries built for the current
            // CLR.
            cmbNetAdvantageVersion.Items.Clear();
            cmbNetAdvantageVersion.SelectedItem = null;

            // PopulateNetAdvantageVersionDropDown filters on Options.CurrentClr, so it runs after
            // the CLR selection above is settled.
            PopulateNetAdvantageVersionDropDown();

            // The saved product version is reselected only when it is non-empty and a listed entry
            // matches it. Otherwise the combo stays blank.
            if (!string.IsNullOrEmpty(Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.UserSpecifiedProductVersion) &&
                cmbNetAdvantageVersion.Items.ValueList.FindString(Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.UserSpecifiedProductVersion) != -1)
            {
                cmbNetAdvantageVersion.SelectedItem = this.cmbNetAdvantageVersion.Items[this.cmbNetAdvantageVersion.Items.ValueList.FindString(Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.UserSpecifiedProductVersion)];
            }

            // The culture name is lowercased so both the neutral Japanese culture and the
            // Japan-specific one match. In either case three checkbox captions drop to 8.5 points.
            if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "ja-jp" || Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "ja")
            {
                chkHintPaths.Appearance.FontData.SizeInPoints = 8.5f;
                chkBackup.Appearance.FontData.SizeInPoints = 8.5f;
                chkChangeEncoding.Appearance.FontData.SizeInPoints = 8.5f;
            }
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Adds one string item per distinct volume text whose Clr equals Options.CurrentClr
        /// exactly. It skips volumes whose short name contains Common or XAML, and that test is
        /// case-sensitive. It only appends, so callers clear cmbNetAdvantageVersion first; with
        /// CurrentClr null it adds nothing. The registry is queried again on every call.
        /// </summary>
        private void PopulateNetAdvantageVersionDropDown()
        {
            // populate list
            if (Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.CurrentClr != null)
            {
                var products = Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.CurrentlyInstalledProductVolumes
                    .FindInstalledProductsUsingRegistry(string.Empty, string.Empty);

                foreach (var prod in products)
                {
                    foreach (var vol in prod.Volumes)
                    {
                        // FindString on vol.ToString() keeps duplicates out, since several
                        // products can report volumes with the same text.
                        if (!vol.ShortName.Contains("Common") &&
                            !vol.ShortName.Contains("XAML") &&
                            vol.Clr == Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.CurrentClr &&
                            cmbNetAdvantageVersion.Items.ValueList.FindString(vol.ToString()) == -1)
                        {
                            this.cmbNetAdvantageVersion.Items.Add(vol.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Close leaves _reset true, so SettingsForm_FormClosed writes every snapshot value back to
        /// Options, IsUserSpecifyingClr included.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // stop the upgrade process
            Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.IsUserSpecifyingClr = false;
            this.Close();
        }

        /// <summary>
        /// Keeps the dialog's edits. _reset is cleared before Close so SettingsForm_FormClosed
        /// takes its keep branch, and the helper is sent to its previous state with CustomUpgrade
        /// set.
        /// </summary>
        private void btnRestart_Click(object sender, EventArgs e)
        {
            Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.IsUserSpecifyingClr = true;
            _reset = false;
            Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.CustomUpgrade = true;
            _helper.GoToPreviousState();
            // ChangeBackupOptionInRegistry is passed the positive backup flag, the inverse of
            // IsNotBackingUpFiles, so an unchecked chkBackup passes false.
            Infragistics.VersionUtilitySupport.Core.Utilities.ProductUtilities.ChangeBackupOptionInRegistry(!Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.IsNotBackingUpFiles);
            this.Close();
        }

        /// <summary>
        /// Each checkbox handler writes to Options at once and enables btnRestart. Nothing is
        /// buffered in the form, so closing without btnRestart relies on the snapshot restore to
        /// undo these writes.
        /// </summary>
        private void chkBackup_CheckedChanged(object sender, EventArgs e)
        {
            btnRestart.Enabled = true;
            // Stored inverted: checked means backups are made, so IsNotBackingUpFiles becomes
            // false.
            Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.IsNotBackingUpFiles = !chkBackup.Checked;
        }

        private void chkHintPaths_CheckedChanged(object sender, EventArgs e)
        {
            btnRestart.Enabled = true;
            // Inverted in the same way as the backup option.
            Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.IsNotUpdatingHintPaths = !chkHintPaths.Checked;
        }

        private void chkASPNETControlPrefix_CheckedChanged(object sender, EventArgs e)
        {
            btnRestart.Enabled = true;
            Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.IsAddingRegisterTagsToWebConfig = chkASPNETControlPrefix.Checked;
        }

        private void chkASPNETControlAssemblies_CheckedChanged(object sender, EventArgs e)
        {
            btnRestart.Enabled = true;
            Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.IsAddingAssembliesToWebConfig = chkASPNETControlAssemblies.Checked;
        }

        private void chkChangeEncoding_CheckedChanged(object sender, EventArgs e)
        {
            btnRestart.Enabled = true;
            Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.ChangeFilesUpgradeEncodingToUtf8 = chkChangeEncoding.Checked;
        }

        /// <summary>
        /// Only the top level of the chosen folder is searched for files matching
        /// Infragistics*.dll. A folder that holds them only in subfolders is rejected with an error
        /// box, and the path box keeps its old text.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (FBDWebsite.ShowDialog() == DialogResult.OK)
            {
                string[] arrFiles = Directory.GetFiles(FBDWebsite.SelectedPath, "Infragistics*.dll", SearchOption.TopDirectoryOnly);

                if (arrFiles.Length > 0)
                {
                    btnRestart.Enabled = true;
                    // When the text changes, txtbxAssembliesPath_TextChanged stores the folder in
                    // Options.
                    txtbxAssembliesPath.Text = FBDWebsite.SelectedPath;
                }
                else
                {
                    MessageBox.Show(SR.GetString("VUUI_NoInfragisticsAssemblies"), SR.GetString("VUUI_NoInfragisticsAssembliesTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Every edit rebuilds the Options path list from scratch. The list is created if null and
        /// emptied, then gets the text back only when that directory exists, so a partial or
        /// mistyped path leaves the list empty.
        /// </summary>
        private void txtbxAssembliesPath_TextChanged(object sender, EventArgs e)
        {
            if (Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.UserSpecifiedAssemblyPaths == null)
            {
                Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.UserSpecifiedAssemblyPaths = new System.Collections.Specialized.StringCollection();
            }

            Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.UserSpecifiedAssemblyPaths.Clear();

            if (Directory.Exists(txtbxAssembliesPath.Text))
            {
                btnRestart.Enabled = true;

                try
                {
                    Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.UserSpecifiedAssemblyPaths.Add(txtbxAssembliesPath.Text);
                    // A folder path and a chosen product version exclude each other. A valid path
                    // empties UserSpecifiedProductVersion, and
                    // cmbNetAdvantageVersion_SelectionChanged empties the path list.
                    Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.UserSpecifiedProductVersion = string.Empty;
                }
                catch (Exception exc)
                {
                    // On failure the entry is removed and the box cleared. Clearing the text runs
                    // this handler again with an empty string, which fails Directory.Exists and
                    // leaves the list empty.
                    Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.UserSpecifiedAssemblyPaths.Remove(txtbxAssembliesPath.Text);
                    txtbxAssembliesPath.Text = string.Empty;
                    MessageBox.Show(exc.Message, SR.GetString("VUU_Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// DataValue is the raw CLR string; the display text is only its fixed-up form. The version
        /// list depends on the CLR, so it is emptied and refilled for the new one. Typed text that
        /// matches no item, or a cleared list, leaves SelectedItem null, so return before reading it.
        /// </summary>
        private void cmbCLRVersion_SelectionChanged(object sender, EventArgs e)
        {
            // Enabled before the null check, so even typed text that matches no item enables
            // btnRestart.
            btnRestart.Enabled = true;

            if (this.cmbCLRVersion.SelectedItem == null)
            {
                return;
            }

            // DataValue holds the raw CLR string added by the constructor. If it were not a
            // string, CurrentClr would become null and PopulateNetAdvantageVersionDropDown would
            // add nothing.
            Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.CurrentClr = this.cmbCLRVersion.SelectedItem.DataValue as string;

            this.cmbNetAdvantageVersion.Items.Clear();
            this.cmbNetAdvantageVersion.SelectedItem = null;
            // Both SelectedText and Text are blanked because the DropDown style allows free text
            // that could otherwise remain after the items and selection are cleared.
            this.cmbNetAdvantageVersion.SelectedText = string.Empty;
            this.cmbNetAdvantageVersion.Text = string.Empty;

            PopulateNetAdvantageVersionDropDown();
        }

        private void cmbNetAdvantageVersion_SelectionChanged(object sender, EventArgs e)
        {
            // Enabled before the null check, as in the CLR handler.
            btnRestart.Enabled = true;

            if (this.cmbNetAdvantageVersion.SelectedItem == null)
            {
                return;
            }

            // Stores the ParseOutVolumeOnly result for the item's display text, converted with
            // ToString, rather than the display text itself.
            string volString = Infragistics.VersionUtilitySupport.Core.Utilities.ProductUtilities.ParseOutVolumeOnly(this.cmbNetAdvantageVersion.SelectedItem.DisplayText).ToString();

            Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.UserSpecifiedProductVersion = volString;

            // Choosing a version drops any folder path, the counterpart of
            // txtbxAssembliesPath_TextChanged emptying the version. The null check covers an
            // Options list that was never created.
            if (Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.UserSpecifiedAssemblyPaths != null)
            {
                Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.UserSpecifiedAssemblyPaths.Clear();
            }
        }

        /// <summary>
        /// Restores the system-native settings if they did not close with the upgrade button.
        /// </summary>
        private void SettingsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_reset)
            {
                // user clicked either cancel button or the X in the corner, restore system-native settings
                Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.IsUserSpecifyingClr = _customCLR;
                Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.IsNotBackingUpFiles = _shouldNotBackup;
                Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.IsNotUpdatingHintPaths = _noUpdateHintPaths;
                Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.IsAddingRegisterTagsToWebConfig = _addRegisterTag;
                Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.IsAddingAssembliesToWebConfig = _addAssemblies;
                // The form's own copy becomes the Options collection, so the list restored is the
                // one taken in the constructor, untouched by clears made while the dialog was
                // open.
                Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.UserSpecifiedAssemblyPaths = _assemblyPaths;
                Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.CurrentClr = _clrVersion;
                Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.UserSpecifiedProductVersion = _version;
                Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.ChangeFilesUpgradeEncodingToUtf8 = _changeEncoding;
            }
            else
            {
                // Both strings are compared by value against the snapshot. If either differs, the
                // CLR is marked as user specified and GetAvailableProducts is called on Options.
                if (Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.CurrentClr != _clrVersion ||
                    Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.UserSpecifiedProductVersion != _version)
                {
                    Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.IsUserSpecifyingClr = true;
                    Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.GetAvailableProducts();
                }
                // A folder typed while path mode was active is dropped if volume mode ends up
                // selected.
                if (!radPath.Checked)
                {
                    Infragistics.VersionUtilitySupport.Core.SourceChanger.Options.UserSpecifiedAssemblyPaths.Clear();
                }
            }
        }

        /// <summary>
        /// The root panel and the children wired to these handlers in InitializeComponent share
        /// them. Moving from the panel onto the text box or radPath therefore re-applies the hover
        /// color after the panel's MouseLeave cleared it.
        /// </summary>
        private void pnlControlPathRoot_MouseEnter(object sender, EventArgs e)
        {
            // Hover color
            pnlControlPathRoot.BackColor = Color.FromArgb(247, 247, 247);
        }

        private void pnlControlPathRoot_MouseLeave(object sender, EventArgs e)
        {
            pnlControlPathRoot.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Same hover scheme for the volume group; the combos and radVolume share these handlers.
        /// </summary>
        private void pnlVolumeRoot_MouseEnter(object sender, EventArgs e)
        {
            // Hover color
            pnlVolumeRoot.BackColor = Color.FromArgb(247, 247, 247);
        }

        private void pnlVolumeRoot_MouseLeave(object sender, EventArgs e)
        {
            // Normal color -- Adapt to background color of dialog
            pnlVolumeRoot.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Switches to folder mode. radPath is checked before radVolume is cleared, so at no step
        /// are both boxes unchecked. radPath and the inner panel route their Click here too, so a
        /// click anywhere in the group selects it.
        /// </summary>
        private void pnlControlPathRoot_Click(object sender, EventArgs e)
        {
            radPath.Checked = true;
            lblControlAssembliesPath.Enabled = true;
            btnBrowse.Enabled = true;
            txtbxAssembliesPath.Enabled = true;
            radVolume.Checked = false;
            lblCLRVersion.Enabled = false;
            lblNetAdvantageVersion.Enabled = false;
            cmbCLRVersion.Enabled = false;
            cmbNetAdvantageVersion.Enabled = false;
        }

        /// <summary>
        /// Trace from path mode with lastSelectedEditor at radPath. Unchecking radPath makes
        /// ApplyRadioButtonLogic check it straight back. Checking radVolume then records radVolume
        /// as last and unchecks radPath, which now sticks because radPath is no longer the last
        /// selected. The result is radVolume checked, radPath unchecked and the combos enabled.
        /// </summary>
        private void pnlVolumeRoot_Click(object sender, EventArgs e)
        {
            radPath.Checked = false;
            lblControlAssembliesPath.Enabled = false;
            btnBrowse.Enabled = false;
            txtbxAssembliesPath.Enabled = false;
            radVolume.Checked = true;
            lblCLRVersion.Enabled = true;
            lblNetAdvantageVersion.Enabled = true;
            cmbCLRVersion.Enabled = true;
            cmbNetAdvantageVersion.Enabled = true;
        }

        /// <summary>
        /// Closes with _reset still true, so the snapshot is restored as it is for btnCancel.
        /// </summary>
        private void ultraButtonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion Methods



        #region Form Mover Code

        /// <summary>
        /// Implementation of win32 functions to let the form be moved by dragging it and not by using the titlebar
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        public static extern bool ReleaseCapture();
        /// <summary>
        /// SendMessage to the passed in handle (IntPtr) in order to allow the form to be moved
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam); // Declaration.

        // Go through every control recursively and add a mouse event for mouse move
        protected void Form_Load(object sender, EventArgs e)
        {
            // Add the mouse event to the base form
            this.MouseMove += new MouseEventHandler(this.Form_MouseMove);

            // Only top-level children are passed here; HandleMouseMoveRecursive decides which ones
            // to descend into.
            foreach (Control control in Controls)
            {
                HandleMouseMoveRecursive(control);
            }
            // Add the mouse event to the border docking areas
            this._SettingsForm_UltraFormManager_Dock_Area_Bottom.MouseMove += new MouseEventHandler(this.Form_MouseMove);
            // The recursive walk skips dock areas, so they are wired here; the left, right and
            // bottom ones drag as freely as the body.
            this._SettingsForm_UltraFormManager_Dock_Area_Left.MouseMove += new MouseEventHandler(this.Form_MouseMove);
            this._SettingsForm_UltraFormManager_Dock_Area_Right.MouseMove += new MouseEventHandler(this.Form_MouseMove);
            // The top area gets TopDockArea_MouseMove, which starts a drag only while
            // isInResizeArea is set.
            this._SettingsForm_UltraFormManager_Dock_Area_Top.MouseMove += new MouseEventHandler(this.TopDockArea_MouseMove);
        }

        // go through every panel and go down the heirarchy until the control can't be drilled down anymore and
        // attaches a mouse move event to the control.
        private void HandleMouseMoveRecursive(Control control)
        {
            // Type tests are exact, so a subclass of UltraPanel or TableLayoutPanel falls through
            // to the name-based branch, and only direct subclasses of UserControl are walked into.
            // Plain Panel controls such as pnlVolumeRoot get the handler, but their children are
            // not visited. radVolume, the combos and the labels inside them therefore never start
            // a drag.
            Type type = control.GetType();
            // If this is a panel, go through it's children
            if (type == typeof(UltraPanel))
            {
                // UltraPanel reports moves over its client area through MouseMoveClient, and its
                // children are in ClientArea.Controls rather than Controls.
                UltraPanel panel = control as UltraPanel;
                if (panel != null)
                {
                    panel.MouseMoveClient += new MouseEventHandler(this.Form_MouseMove);
                    // go through each control in the panel and do the same thing
                    foreach (Control t in panel.ClientArea.Controls)
                        HandleMouseMoveRecursive(t);
                }
            }
            else if (type.BaseType == typeof(UserControl))
            {
                // User controls can contain other controls.

                UserControl uc = control as UserControl;
                uc.MouseMove += new MouseEventHandler(this.Form_MouseMove);
                foreach (Control subcontrol in uc.Controls)
                {
                    HandleMouseMoveRecursive(subcontrol);
                }
            }
            else if(type == typeof(System.Windows.Forms.TableLayoutPanel))
            {
                //Table layout panels also contain other controls. 

                System.Windows.Forms.TableLayoutPanel tlp = control as System.Windows.Forms.TableLayoutPanel;
                tlp.MouseMove += new MouseEventHandler(this.Form_MouseMove);
                foreach (Control subcontrol in tlp.Controls)
                {
                    HandleMouseMoveRecursive(subcontrol);
                }
            }
            // If it has a name that isn't Button or Editor or a Combo or a Tree.
            else if (!type.Name.Contains("Button") && !type.Name.Contains("Editor")
               && !type.Name.Contains("Combo") && !type.Name.Contains("Tree"))
            { 
                // Grid types are left out so that pressing and dragging inside a grid stays with
                // the grid.
                if(type.Name.Contains("Grid"))
                {
                    // Ugly hack to prevent Layout to be thrwon off by clicking and dragging a grid.
                    return;
                }
                // Dock areas are skipped here because Form_Load wires each one itself, with a
                // different handler for the top area.
                if (type == typeof(Infragistics.Win.UltraWinForm.UltraFormDockArea))
                {
                    return;
                }
                // The name filter matches substrings of the type name. UltraButton,
                // UltraCheckEditor, UltraTextEditor and UltraComboEditor never get the handler and
                // keep their own mouse behavior. UltraLabel, UltraGroupBox and the picture boxes
                // do get it, but a group box's children are not visited.
                control.MouseMove += new MouseEventHandler(this.Form_MouseMove);
            }
        }

        // base form mouse down event to allow a click and drag to move the form
        protected void Form_MouseMove(object sender, MouseEventArgs e)
        {
            // A move with the left button held starts a drag unless the Hand cursor is showing, in
            // which case the move is ignored.
            if (e.Button == MouseButtons.Left && Cursor.Current != Cursors.Hand)
            {
                // simulate a title bar click to allow the dragging of the form
                ReleaseCapture();
                // Mouse capture is released first so the press can pass to the window. Sending the
                // caption press then makes Windows run its usual title-bar move loop until the
                // button is released.
                SendMessage(this.Handle, 0xA1, 0x02, 0); // WM_NCLBUTTONDOWN, HTCAPTION
            }
        }

        // flag for mouse is in the border resize area
        private bool isInResizeArea;

        // Mouse down on the top dockarea needs to be specifically handled so please don't get rid of this method.
        protected void TopDockArea_MouseMove(object sender, MouseEventArgs e)
        {
            // Unlike Form_MouseMove, this starts a drag only while isInResizeArea is true, a flag
            // kept by the element enter and leave handlers below.
            if (this.isInResizeArea && e.Button == MouseButtons.Left)
            {
                // simulate a title bar click to allow the dragging of the form
                ReleaseCapture();
                SendMessage(this.Handle, 0xA1, 0x02, 0); // WM_NCLBUTTONDOWN, HTCAPTION
            }
        }

        // this is used to detect if the mouse is in the border resize area or not.
        protected void ultraFormManagerBase_MouseEnterElement(object sender, UIElementEventArgs e)
        {
            try
            {
                // Exact type comparison, so only the dock area's resize element sets the flag. A
                // null Element throws inside the try, the exception is swallowed, and the flag is
                // left unchanged.
                if (e.Element.GetType() == typeof(Infragistics.Win.UltraWinForm.UltraFormDockAreaResizeUIElement))
                {
                    this.isInResizeArea = true;
                }
            }
            catch
            {
                // ignore any errors here
            }
        }

        // this is used to detect if the mouse is in the border resize area or not.
        private void ultraFormManagerBase_MouseLeaveElement(object sender, UIElementEventArgs e)
        {
            try
            {
                // Cleared only when leaving that same element type; leaving any other element
                // leaves the flag as it was.
                if (e.Element.GetType() == typeof(Infragistics.Win.UltraWinForm.UltraFormDockAreaResizeUIElement))
                {
                    this.isInResizeArea = false;
                }
            }
            catch
            {
                // ignore any errors here
            }
        }
        #endregion Form Mover Code


        #region Button 'State' Code
        // fields to keep track of which radio button has last been selected
        private UltraCheckEditor lastSelectedEditor = null;
        /// <summary>
        /// Holds the editor being unchecked during the checked branch of ApplyRadioButtonLogic;
        /// lastSelectedEditor is the one that should stay checked.
        /// </summary>
        private UltraCheckEditor previousSelectedEditor = null;

        /// <summary>
        /// Manages the buttons who act like radio buttons
        /// checkbox's "State" property is not changing the appearance consistIntly.
        /// </summary>
        private void ApplyRadioButtonLogic(UltraCheckEditor checkBoxControl)
        {
            //if the last selected is null, (which should only be the case at the very initial form load) then just set the control to checked and save it.
            if (lastSelectedEditor == null && (bool)checkBoxControl.CheckedValue)
            {
                // The first call with a checked editor seeds lastSelectedEditor. It stays null
                // until then because the designer sets radVolume.Checked before attaching its
                // handler.
                checkBoxControl.Checked = true;
                lastSelectedEditor = checkBoxControl;
            }
            //if we are checking the control
            if (checkBoxControl.Checked)
            {
                //if the last selected is null, (which should only be the case at the very initial form load) or is this control, then just save it.
                if (lastSelectedEditor == null || lastSelectedEditor == checkBoxControl)
                {
                    // Re-checking the editor already recorded as last selected just records it
                    // again.
                    lastSelectedEditor = checkBoxControl;
                }
                else
                {
                    // the last selected will become the PREVIOUS selected
                    previousSelectedEditor = lastSelectedEditor;
                    // the last selected becomes the CURRENT checkbox
                    lastSelectedEditor = checkBoxControl;
                    // set the previous control to not checked
                    previousSelectedEditor.Checked = false;
                }
            }
            else // we are unchecking the control
            {
                // if we are trying to unselect the previously selected and we have selected the control we are trying to uncheck then unset that previously selected
                // so we are always left with 1 selected at a time.
                if (lastSelectedEditor == checkBoxControl)
                {
                    // Unchecking the last selected editor is undone by checking it again. That
                    // re-enters this method through CheckedChanged and takes the checked branch
                    // with no further change, so only checking the other editor moves the
                    // selection.
                    checkBoxControl.Checked = true;
                }
            }
        }

        /// <summary>
        /// Both editors send every CheckedChanged through ApplyRadioButtonLogic, including changes
        /// made from code.
        /// </summary>
        private void ultraRadVolume_CheckedChanged(object sender, EventArgs e)
        {
            ApplyRadioButtonLogic(radVolume);
        }

        private void ultraRadPath_CheckedChanged(object sender, EventArgs e)
        {
            ApplyRadioButtonLogic(radPath);
        }
        #endregion Button 'State' Code

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the form manager and tooltip manager created with it, so disposing
            // it releases them with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree, applies the localized layout from the form's resources and
        /// wires the handlers. Default Checked values on radVolume, chkBackup and chkHintPaths are
        /// set before their CheckedChanged handlers are attached, so no handler runs here. The
        /// appearance object for cmbCLRVersion's null text is also grpbxAdvanceVersionOptions'
        /// header appearance, so editing one changes both.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            this.SettingsForm_Fill_Panel = new Infragistics.Win.Misc.UltraPanel();
            this.pnlControlPathRoot = new System.Windows.Forms.Panel();
            this.radPath = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.pnlControlPath = new System.Windows.Forms.Panel();
            this.btnBrowse = new Infragistics.Win.Misc.UltraButton();
            this.lblControlAssembliesPath = new Infragistics.Win.Misc.UltraLabel();
            this.txtbxAssembliesPath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.pnlVolumeRoot = new System.Windows.Forms.Panel();
            this.radVolume = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.pnlVolume = new System.Windows.Forms.Panel();
            this.cmbNetAdvantageVersion = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbCLRVersion = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblNetAdvantageVersion = new Infragistics.Win.Misc.UltraLabel();
            this.lblCLRVersion = new Infragistics.Win.Misc.UltraLabel();
            this.chkChangeEncoding = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.grpbxAdvanceVersionOptions = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.btnRestart = new Infragistics.Win.Misc.UltraButton();
            this.grpbxAdvanceASPNETOptions = new Infragistics.Win.Misc.UltraGroupBox();
            this.chkASPNETControlAssemblies = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkASPNETControlPrefix = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkBackup = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkHintPaths = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.FBDWebsite = new System.Windows.Forms.FolderBrowserDialog();
            this.ultraFormManager1 = new Infragistics.Win.UltraWinForm.UltraFormManager(this.components);
            this._SettingsForm_UltraFormManager_Dock_Area_Left = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._SettingsForm_UltraFormManager_Dock_Area_Right = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._SettingsForm_UltraFormManager_Dock_Area_Top = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._SettingsForm_UltraFormManager_Dock_Area_Bottom = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.ultraPictureBox1 = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.ultraPictureBox2 = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.ultraPictureBox3 = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ultraLabelMainTitle = new Infragistics.Win.Misc.UltraLabel();
            this.ultraPanelCloseButton = new Infragistics.Win.Misc.UltraPanel();
            this.ultraButtonClose = new Infragistics.Win.Misc.UltraButton();
            this.SettingsForm_Fill_Panel.ClientArea.SuspendLayout();
            this.SettingsForm_Fill_Panel.SuspendLayout();
            this.pnlControlPathRoot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPath)).BeginInit();
            this.pnlControlPath.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtbxAssembliesPath)).BeginInit();
            this.pnlVolumeRoot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radVolume)).BeginInit();
            this.pnlVolume.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbNetAdvantageVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCLRVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkChangeEncoding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpbxAdvanceVersionOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpbxAdvanceASPNETOptions)).BeginInit();
            this.grpbxAdvanceASPNETOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkASPNETControlAssemblies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkASPNETControlPrefix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBackup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHintPaths)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraFormManager1)).BeginInit();
            this.ultraPanel1.ClientArea.SuspendLayout();
            this.ultraPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.ultraPanelCloseButton.ClientArea.SuspendLayout();
            this.ultraPanelCloseButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // SettingsForm_Fill_Panel
            // 
            this.SettingsForm_Fill_Panel.ClientArea.Controls.Add(this.pnlControlPathRoot);
            this.SettingsForm_Fill_Panel.ClientArea.Controls.Add(this.pnlVolumeRoot);
            this.SettingsForm_Fill_Panel.ClientArea.Controls.Add(this.chkChangeEncoding);
            this.SettingsForm_Fill_Panel.ClientArea.Controls.Add(this.grpbxAdvanceVersionOptions);
            this.SettingsForm_Fill_Panel.ClientArea.Controls.Add(this.btnCancel);
            this.SettingsForm_Fill_Panel.ClientArea.Controls.Add(this.btnRestart);
            this.SettingsForm_Fill_Panel.ClientArea.Controls.Add(this.grpbxAdvanceASPNETOptions);
            this.SettingsForm_Fill_Panel.ClientArea.Controls.Add(this.chkBackup);
            this.SettingsForm_Fill_Panel.ClientArea.Controls.Add(this.chkHintPaths);
            this.SettingsForm_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.SettingsForm_Fill_Panel, "SettingsForm_Fill_Panel");
            this.SettingsForm_Fill_Panel.Name = "SettingsForm_Fill_Panel";
            // 
            // pnlControlPathRoot
            // 
            this.pnlControlPathRoot.Controls.Add(this.radPath);
            this.pnlControlPathRoot.Controls.Add(this.pnlControlPath);
            resources.ApplyResources(this.pnlControlPathRoot, "pnlControlPathRoot");
            this.pnlControlPathRoot.Name = "pnlControlPathRoot";
            this.pnlControlPathRoot.Click += new System.EventHandler(this.pnlControlPathRoot_Click);
            this.pnlControlPathRoot.MouseEnter += new System.EventHandler(this.pnlControlPathRoot_MouseEnter);
            this.pnlControlPathRoot.MouseLeave += new System.EventHandler(this.pnlControlPathRoot_MouseLeave);
            // 
            // radPath
            // 
            this.radPath.GlyphInfo = new Infragistics.Win.CheckBoxImageGlyphInfo(((System.Drawing.Bitmap)(resources.GetObject("radPath.GlyphInfo"))), "Custom checkbox glyphs");
            resources.ApplyResources(this.radPath, "radPath");
            this.radPath.Name = "radPath";
            this.radPath.CheckedChanged += new System.EventHandler(this.ultraRadPath_CheckedChanged);
            this.radPath.Click += new System.EventHandler(this.pnlControlPathRoot_Click);
            this.radPath.MouseEnter += new System.EventHandler(this.pnlControlPathRoot_MouseEnter);
            this.radPath.MouseLeave += new System.EventHandler(this.pnlControlPathRoot_MouseLeave);
            // 
            // pnlControlPath
            // 
            this.pnlControlPath.BackColor = System.Drawing.Color.Transparent;
            this.pnlControlPath.Controls.Add(this.btnBrowse);
            this.pnlControlPath.Controls.Add(this.lblControlAssembliesPath);
            this.pnlControlPath.Controls.Add(this.txtbxAssembliesPath);
            resources.ApplyResources(this.pnlControlPath, "pnlControlPath");
            this.pnlControlPath.Name = "pnlControlPath";
            this.pnlControlPath.Click += new System.EventHandler(this.pnlControlPathRoot_Click);
            this.pnlControlPath.MouseEnter += new System.EventHandler(this.pnlControlPathRoot_MouseEnter);
            this.pnlControlPath.MouseLeave += new System.EventHandler(this.pnlControlPathRoot_MouseLeave);
            // 
            // btnBrowse
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance1.FontData.BoldAsString = resources.GetString("resource.BoldAsString");
            appearance1.FontData.Name = resources.GetString("resource.Name");
            appearance1.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints")));
            appearance1.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            appearance1.ForeColorDisabled = System.Drawing.Color.FromArgb(187, 187, 187);
            appearance1.ImageBackground = strings.Button;
            appearance1.ImageBackgroundDisabled = strings.Button_Disabled;
            appearance1.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.btnBrowse.Appearance = appearance1;
            this.btnBrowse.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance2.FontData.BoldAsString = resources.GetString("resource.BoldAsString1");
            appearance2.FontData.Name = resources.GetString("resource.Name1");
            appearance2.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints1")));
            appearance2.ForeColor = System.Drawing.Color.White;
            appearance2.ForeColorDisabled = System.Drawing.Color.FromArgb(187, 187, 187);
            appearance2.ImageBackground = strings.Button_Hover;
            appearance2.ImageBackgroundDisabled = strings.Button_Disabled;
            appearance2.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.btnBrowse.HotTrackAppearance = appearance2;
            this.btnBrowse.Name = "btnBrowse";
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance3.FontData.BoldAsString = resources.GetString("resource.BoldAsString2");
            appearance3.FontData.Name = resources.GetString("resource.Name2");
            appearance3.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints2")));
            appearance3.ForeColor = System.Drawing.Color.White;
            appearance3.ForeColorDisabled = System.Drawing.Color.FromArgb(187, 187, 187);
            appearance3.ImageBackground = strings.Button_Hover;
            appearance3.ImageBackgroundDisabled = strings.Button_Disabled;
            appearance3.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.btnBrowse.PressedAppearance = appearance3;
            this.btnBrowse.ShowFocusRect = false;
            this.btnBrowse.ShowOutline = false;
            this.btnBrowse.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.btnBrowse.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnBrowse.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblControlAssembliesPath
            // 
            appearance4.FontData.Name = resources.GetString("resource.Name3");
            appearance4.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints3")));
            appearance4.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblControlAssembliesPath.Appearance = appearance4;
            resources.ApplyResources(this.lblControlAssembliesPath, "lblControlAssembliesPath");
            this.lblControlAssembliesPath.Name = "lblControlAssembliesPath";
            // 
            // txtbxAssembliesPath
            // 
            appearance5.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            appearance5.BorderColor = System.Drawing.Color.FromArgb(223, 223, 223);
            appearance5.FontData.BoldAsString = resources.GetString("resource.BoldAsString3");
            appearance5.FontData.Name = resources.GetString("resource.Name4");
            appearance5.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints4")));
            appearance5.FontData.UnderlineAsString = resources.GetString("resource.UnderlineAsString");
            appearance5.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.txtbxAssembliesPath.Appearance = appearance5;
            resources.ApplyResources(this.txtbxAssembliesPath, "txtbxAssembliesPath");
            this.txtbxAssembliesPath.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.txtbxAssembliesPath.Name = "txtbxAssembliesPath";
            this.txtbxAssembliesPath.TextChanged += new System.EventHandler(this.txtbxAssembliesPath_TextChanged);
            this.txtbxAssembliesPath.MouseEnter += new System.EventHandler(this.pnlControlPathRoot_MouseEnter);
            this.txtbxAssembliesPath.MouseLeave += new System.EventHandler(this.pnlControlPathRoot_MouseLeave);
            // 
            // pnlVolumeRoot
            // 
            this.pnlVolumeRoot.Controls.Add(this.radVolume);
            this.pnlVolumeRoot.Controls.Add(this.pnlVolume);
            resources.ApplyResources(this.pnlVolumeRoot, "pnlVolumeRoot");
            this.pnlVolumeRoot.Name = "pnlVolumeRoot";
            this.pnlVolumeRoot.Click += new System.EventHandler(this.pnlVolumeRoot_Click);
            this.pnlVolumeRoot.MouseEnter += new System.EventHandler(this.pnlVolumeRoot_MouseEnter);
            this.pnlVolumeRoot.MouseLeave += new System.EventHandler(this.pnlVolumeRoot_MouseLeave);
            // 
            // radVolume
            // 
            this.radVolume.Checked = true;
            this.radVolume.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radVolume.GlyphInfo = new Infragistics.Win.CheckBoxImageGlyphInfo(((System.Drawing.Bitmap)(resources.GetObject("radVolume.GlyphInfo"))), "Custom checkbox glyphs");
            resources.ApplyResources(this.radVolume, "radVolume");
            this.radVolume.Name = "radVolume";
            this.radVolume.CheckedChanged += new System.EventHandler(this.ultraRadVolume_CheckedChanged);
            this.radVolume.Click += new System.EventHandler(this.pnlVolumeRoot_Click);
            this.radVolume.MouseEnter += new System.EventHandler(this.pnlVolumeRoot_MouseEnter);
            this.radVolume.MouseLeave += new System.EventHandler(this.pnlVolumeRoot_MouseLeave);
            // 
            // pnlVolume
            // 
            this.pnlVolume.BackColor = System.Drawing.Color.Transparent;
            this.pnlVolume.Controls.Add(this.cmbNetAdvantageVersion);
            this.pnlVolume.Controls.Add(this.cmbCLRVersion);
            this.pnlVolume.Controls.Add(this.lblNetAdvantageVersion);
            this.pnlVolume.Controls.Add(this.lblCLRVersion);
            resources.ApplyResources(this.pnlVolume, "pnlVolume");
            this.pnlVolume.Name = "pnlVolume";
            this.pnlVolume.Click += new System.EventHandler(this.pnlVolumeRoot_Click);
            this.pnlVolume.MouseEnter += new System.EventHandler(this.pnlVolumeRoot_MouseEnter);
            this.pnlVolume.MouseLeave += new System.EventHandler(this.pnlVolumeRoot_MouseLeave);
            // 
            // cmbNetAdvantageVersion
            // 
            appearance6.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            appearance6.BorderColor = System.Drawing.Color.FromArgb(223, 223, 223);
            appearance6.FontData.Name = resources.GetString("resource.Name5");
            appearance6.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints5")));
            appearance6.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.cmbNetAdvantageVersion.Appearance = appearance6;
            resources.ApplyResources(this.cmbNetAdvantageVersion, "cmbNetAdvantageVersion");
            this.cmbNetAdvantageVersion.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            appearance7.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            appearance7.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            appearance7.Image = strings.DropDown_Arrow;
            this.cmbNetAdvantageVersion.ButtonAppearance = appearance7;
            this.cmbNetAdvantageVersion.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.cmbNetAdvantageVersion.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            appearance8.FontData.Name = resources.GetString("resource.Name6");
            appearance8.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints6")));
            appearance8.ForeColor = System.Drawing.Color.Black;
            this.cmbNetAdvantageVersion.ItemAppearance = appearance8;
            this.cmbNetAdvantageVersion.MaxDropDownItems = 5;
            this.cmbNetAdvantageVersion.Name = "cmbNetAdvantageVersion";
            this.cmbNetAdvantageVersion.SortStyle = Infragistics.Win.ValueListSortStyle.AscendingByValue;
            this.cmbNetAdvantageVersion.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.cmbNetAdvantageVersion.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.cmbNetAdvantageVersion.SelectionChanged += new System.EventHandler(this.cmbNetAdvantageVersion_SelectionChanged);
            this.cmbNetAdvantageVersion.MouseEnter += new System.EventHandler(this.pnlVolumeRoot_MouseEnter);
            this.cmbNetAdvantageVersion.MouseLeave += new System.EventHandler(this.pnlVolumeRoot_MouseLeave);
            // 
            // cmbCLRVersion
            // 
            appearance9.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            appearance9.BorderColor = System.Drawing.Color.FromArgb(223, 223, 223);
            appearance9.FontData.Name = resources.GetString("resource.Name7");
            appearance9.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints7")));
            appearance9.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.cmbCLRVersion.Appearance = appearance9;
            resources.ApplyResources(this.cmbCLRVersion, "cmbCLRVersion");
            this.cmbCLRVersion.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            appearance10.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            appearance10.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            appearance10.Image = strings.DropDown_Arrow;
            this.cmbCLRVersion.ButtonAppearance = appearance10;
            this.cmbCLRVersion.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.cmbCLRVersion.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            appearance11.FontData.Name = resources.GetString("resource.Name8");
            appearance11.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints8")));
            appearance11.ForeColor = System.Drawing.Color.Black;
            this.cmbCLRVersion.ItemAppearance = appearance11;
            this.cmbCLRVersion.MaxDropDownItems = 5;
            this.cmbCLRVersion.Name = "cmbCLRVersion";
            appearance12.FontData.BoldAsString = resources.GetString("resource.BoldAsString4");
            appearance12.FontData.Name = resources.GetString("resource.Name9");
            appearance12.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints9")));
            appearance12.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.cmbCLRVersion.NullTextAppearance = appearance12;
            this.cmbCLRVersion.SortStyle = Infragistics.Win.ValueListSortStyle.AscendingByValue;
            this.cmbCLRVersion.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.cmbCLRVersion.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.cmbCLRVersion.SelectionChanged += new System.EventHandler(this.cmbCLRVersion_SelectionChanged);
            this.cmbCLRVersion.MouseEnter += new System.EventHandler(this.pnlVolumeRoot_MouseEnter);
            this.cmbCLRVersion.MouseLeave += new System.EventHandler(this.pnlVolumeRoot_MouseLeave);
            // 
            // lblNetAdvantageVersion
            // 
            appearance13.FontData.Name = resources.GetString("resource.Name10");
            appearance13.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints10")));
            appearance13.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblNetAdvantageVersion.Appearance = appearance13;
            resources.ApplyResources(this.lblNetAdvantageVersion, "lblNetAdvantageVersion");
            this.lblNetAdvantageVersion.Name = "lblNetAdvantageVersion";
            // 
            // lblCLRVersion
            // 
            appearance14.FontData.Name = resources.GetString("resource.Name11");
            appearance14.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints11")));
            appearance14.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblCLRVersion.Appearance = appearance14;
            resources.ApplyResources(this.lblCLRVersion, "lblCLRVersion");
            this.lblCLRVersion.Name = "lblCLRVersion";
            // 
            // chkChangeEncoding
            // 
            appearance15.FontData.Name = resources.GetString("resource.Name12");
            appearance15.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints12")));
            appearance15.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.chkChangeEncoding.Appearance = appearance15;
            this.chkChangeEncoding.GlyphInfo = new Infragistics.Win.CheckBoxImageGlyphInfo(((System.Drawing.Bitmap)(resources.GetObject("chkChangeEncoding.GlyphInfo"))), "Custom checkbox glyphs");
            resources.ApplyResources(this.chkChangeEncoding, "chkChangeEncoding");
            this.chkChangeEncoding.Name = "chkChangeEncoding";
            this.chkChangeEncoding.CheckedChanged += new System.EventHandler(this.chkChangeEncoding_CheckedChanged);
            // 
            // grpbxAdvanceVersionOptions
            // 
            appearance16.FontData.BoldAsString = resources.GetString("resource.BoldAsString5");
            appearance16.FontData.Name = resources.GetString("resource.Name13");
            appearance16.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints13")));
            appearance16.ForeColor = System.Drawing.Color.DimGray;
            this.grpbxAdvanceVersionOptions.Appearance = appearance16;
            this.grpbxAdvanceVersionOptions.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangleSolid;
            appearance17.BorderColor = System.Drawing.Color.FromArgb(51, 51, 51);
            appearance17.FontData.BoldAsString = resources.GetString("resource.BoldAsString6");
            appearance17.FontData.Name = resources.GetString("resource.Name14");
            appearance17.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints14")));
            appearance17.ForeColor = System.Drawing.Color.DimGray;
            this.grpbxAdvanceVersionOptions.ContentAreaAppearance = appearance17;
            resources.ApplyResources(this.grpbxAdvanceVersionOptions, "grpbxAdvanceVersionOptions");
            this.grpbxAdvanceVersionOptions.ForeColor = System.Drawing.Color.DimGray;
            this.grpbxAdvanceVersionOptions.HeaderAppearance = appearance12;
            this.grpbxAdvanceVersionOptions.Name = "grpbxAdvanceVersionOptions";
            // 
            // btnCancel
            // 
            appearance18.BackColor = System.Drawing.Color.Transparent;
            appearance18.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance18.FontData.BoldAsString = resources.GetString("resource.BoldAsString7");
            appearance18.FontData.Name = resources.GetString("resource.Name15");
            appearance18.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints15")));
            appearance18.FontData.UnderlineAsString = resources.GetString("resource.UnderlineAsString1");
            appearance18.ForeColor = System.Drawing.Color.FromArgb(0, 153, 255);
            appearance18.ForeColorDisabled = System.Drawing.Color.FromArgb(194, 231, 255);
            this.btnCancel.Appearance = appearance18;
            this.btnCancel.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            appearance19.BackColor = System.Drawing.Color.Transparent;
            appearance19.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance19.FontData.BoldAsString = resources.GetString("resource.BoldAsString8");
            appearance19.FontData.Name = resources.GetString("resource.Name16");
            appearance19.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints16")));
            appearance19.FontData.UnderlineAsString = resources.GetString("resource.UnderlineAsString2");
            appearance19.ForeColor = System.Drawing.Color.FromArgb(0, 153, 255);
            appearance19.ForeColorDisabled = System.Drawing.Color.FromArgb(194, 231, 255);
            this.btnCancel.HotTrackAppearance = appearance19;
            this.btnCancel.Name = "btnCancel";
            appearance20.BackColor = System.Drawing.Color.Transparent;
            appearance20.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance20.FontData.BoldAsString = resources.GetString("resource.BoldAsString9");
            appearance20.FontData.Name = resources.GetString("resource.Name17");
            appearance20.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints17")));
            appearance20.FontData.UnderlineAsString = resources.GetString("resource.UnderlineAsString3");
            appearance20.ForeColor = System.Drawing.Color.FromArgb(0, 153, 255);
            appearance20.ForeColorDisabled = System.Drawing.Color.FromArgb(194, 231, 255);
            this.btnCancel.PressedAppearance = appearance20;
            this.btnCancel.ShowFocusRect = false;
            this.btnCancel.ShowOutline = false;
            this.btnCancel.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnCancel.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnRestart
            // 
            appearance21.BackColor = System.Drawing.Color.Transparent;
            appearance21.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance21.FontData.BoldAsString = resources.GetString("resource.BoldAsString10");
            appearance21.FontData.Name = resources.GetString("resource.Name18");
            appearance21.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints18")));
            appearance21.ForeColor = System.Drawing.Color.White;
            appearance21.ForeColorDisabled = System.Drawing.Color.FromArgb(194, 231, 255);
            appearance21.ImageBackground = strings.PrimaryButton_Large;
            appearance21.ImageBackgroundDisabled = strings.PrimaryButton_Disabled_Large;
            appearance21.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.btnRestart.Appearance = appearance21;
            this.btnRestart.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            resources.ApplyResources(this.btnRestart, "btnRestart");
            appearance22.BackColor = System.Drawing.Color.Transparent;
            appearance22.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance22.FontData.BoldAsString = resources.GetString("resource.BoldAsString11");
            appearance22.FontData.Name = resources.GetString("resource.Name19");
            appearance22.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints19")));
            appearance22.ForeColor = System.Drawing.Color.FromArgb(0, 153, 255);
            appearance22.ForeColorDisabled = System.Drawing.Color.FromArgb(194, 231, 255);
            appearance22.ImageBackground = strings.PrimaryButton_Hover_Large;
            appearance22.ImageBackgroundDisabled = strings.PrimaryButton_Disabled_Large;
            this.btnRestart.HotTrackAppearance = appearance22;
            this.btnRestart.Name = "btnRestart";
            appearance23.BackColor = System.Drawing.Color.Transparent;
            appearance23.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance23.FontData.BoldAsString = resources.GetString("resource.BoldAsString12");
            appearance23.FontData.Name = resources.GetString("resource.Name20");
            appearance23.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints20")));
            appearance23.ForeColor = System.Drawing.Color.FromArgb(0, 153, 255);
            appearance23.ForeColorDisabled = System.Drawing.Color.FromArgb(194, 231, 255);
            appearance23.ImageBackground = strings.PrimaryButton_Hover_Large;
            appearance23.ImageBackgroundDisabled = strings.PrimaryButton_Disabled_Large;
            this.btnRestart.PressedAppearance = appearance23;
            this.btnRestart.ShowFocusRect = false;
            this.btnRestart.ShowOutline = false;
            this.btnRestart.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnRestart.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnRestart.Click += new System.EventHandler(this.btnRestart_Click);
            // 
            // grpbxAdvanceASPNETOptions
            // 
            appearance24.FontData.Name = resources.GetString("resource.Name21");
            appearance24.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints21")));
            appearance24.ForeColor = System.Drawing.Color.DimGray;
            this.grpbxAdvanceASPNETOptions.Appearance = appearance24;
            this.grpbxAdvanceASPNETOptions.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangleSolid;
            appearance25.BorderColor = System.Drawing.Color.FromArgb(51, 51, 51);
            appearance25.ForeColor = System.Drawing.Color.DimGray;
            this.grpbxAdvanceASPNETOptions.ContentAreaAppearance = appearance25;
            this.grpbxAdvanceASPNETOptions.Controls.Add(this.chkASPNETControlAssemblies);
            this.grpbxAdvanceASPNETOptions.Controls.Add(this.chkASPNETControlPrefix);
            this.grpbxAdvanceASPNETOptions.ForeColor = System.Drawing.Color.Black;
            appearance26.FontData.BoldAsString = resources.GetString("resource.BoldAsString13");
            appearance26.FontData.Name = resources.GetString("resource.Name24");
            appearance26.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints24")));
            appearance26.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.grpbxAdvanceASPNETOptions.HeaderAppearance = appearance26;
            resources.ApplyResources(this.grpbxAdvanceASPNETOptions, "grpbxAdvanceASPNETOptions");
            this.grpbxAdvanceASPNETOptions.Name = "grpbxAdvanceASPNETOptions";
            // 
            // chkASPNETControlAssemblies
            // 
            appearance27.FontData.Name = resources.GetString("resource.Name22");
            appearance27.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints22")));
            appearance27.ForeColor = System.Drawing.Color.DimGray;
            this.chkASPNETControlAssemblies.Appearance = appearance27;
            this.chkASPNETControlAssemblies.GlyphInfo = new Infragistics.Win.CheckBoxImageGlyphInfo(((System.Drawing.Bitmap)(resources.GetObject("chkASPNETControlAssemblies.GlyphInfo"))), "Custom checkbox glyphs");
            resources.ApplyResources(this.chkASPNETControlAssemblies, "chkASPNETControlAssemblies");
            this.chkASPNETControlAssemblies.Name = "chkASPNETControlAssemblies";
            this.chkASPNETControlAssemblies.CheckedChanged += new System.EventHandler(this.chkASPNETControlAssemblies_CheckedChanged);
            // 
            // chkASPNETControlPrefix
            // 
            appearance28.FontData.Name = resources.GetString("resource.Name23");
            appearance28.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints23")));
            appearance28.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.chkASPNETControlPrefix.Appearance = appearance28;
            this.chkASPNETControlPrefix.GlyphInfo = new Infragistics.Win.CheckBoxImageGlyphInfo(((System.Drawing.Bitmap)(resources.GetObject("chkASPNETControlPrefix.GlyphInfo"))), "Custom checkbox glyphs");
            resources.ApplyResources(this.chkASPNETControlPrefix, "chkASPNETControlPrefix");
            this.chkASPNETControlPrefix.Name = "chkASPNETControlPrefix";
            this.chkASPNETControlPrefix.CheckedChanged += new System.EventHandler(this.chkASPNETControlPrefix_CheckedChanged);
            // 
            // chkBackup
            // 
            appearance29.FontData.Name = resources.GetString("resource.Name25");
            appearance29.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints25")));
            appearance29.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.chkBackup.Appearance = appearance29;
            this.chkBackup.Checked = true;
            this.chkBackup.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBackup.GlyphInfo = new Infragistics.Win.CheckBoxImageGlyphInfo(((System.Drawing.Bitmap)(resources.GetObject("chkBackup.GlyphInfo"))), "Custom checkbox glyphs");
            resources.ApplyResources(this.chkBackup, "chkBackup");
            this.chkBackup.Name = "chkBackup";
            this.chkBackup.CheckedChanged += new System.EventHandler(this.chkBackup_CheckedChanged);
            // 
            // chkHintPaths
            // 
            appearance30.FontData.Name = resources.GetString("resource.Name26");
            appearance30.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints26")));
            appearance30.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.chkHintPaths.Appearance = appearance30;
            this.chkHintPaths.Checked = true;
            this.chkHintPaths.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHintPaths.GlyphInfo = new Infragistics.Win.CheckBoxImageGlyphInfo(((System.Drawing.Bitmap)(resources.GetObject("chkHintPaths.GlyphInfo"))), "Custom checkbox glyphs");
            resources.ApplyResources(this.chkHintPaths, "chkHintPaths");
            this.chkHintPaths.Name = "chkHintPaths";
            this.chkHintPaths.CheckedChanged += new System.EventHandler(this.chkHintPaths_CheckedChanged);
            // 
            // ultraFormManager1
            // 
            this.ultraFormManager1.Form = this;
            appearance31.BackColor = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance31.BackColor2 = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance31.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance31.BorderColor = System.Drawing.Color.White;
            appearance31.BorderColor2 = System.Drawing.Color.White;
            appearance31.BorderColor3DBase = System.Drawing.Color.White;
            appearance31.FontData.BoldAsString = resources.GetString("resource.BoldAsString14");
            appearance31.FontData.Name = resources.GetString("resource.Name29");
            appearance31.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints29")));
            appearance31.ForeColor = System.Drawing.Color.White;
            this.ultraFormManager1.FormStyleSettings.CaptionAreaActiveAppearance = appearance31;
            appearance32.BackColor = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance32.BackColor2 = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance32.BorderColor = System.Drawing.Color.White;
            appearance32.BorderColor2 = System.Drawing.Color.White;
            appearance32.BorderColor3DBase = System.Drawing.Color.White;
            appearance32.FontData.Name = resources.GetString("resource.Name30");
            appearance32.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints30")));
            appearance32.ForeColor = System.Drawing.Color.White;
            this.ultraFormManager1.FormStyleSettings.CaptionAreaAppearance = appearance32;
            appearance33.BackColor = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance33.BackColor2 = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance33.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
            appearance33.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance33.BorderColor = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance33.BorderColor2 = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance33.Image = strings.close_norm;
            this.ultraFormManager1.FormStyleSettings.CaptionButtonsAppearances.CloseButtonAppearances.Appearance = appearance33;
            appearance34.BackColor = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance34.BackColor2 = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance34.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance34.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
            appearance34.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance34.BorderColor = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance34.BorderColor2 = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance34.Image = strings.close_up;
            this.ultraFormManager1.FormStyleSettings.CaptionButtonsAppearances.CloseButtonAppearances.HotTrackAppearance = appearance34;
            appearance35.BackColor = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance35.BackColor2 = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance35.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance35.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
            appearance35.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance35.BorderColor = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance35.BorderColor2 = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance35.Image = strings.close_up;
            this.ultraFormManager1.FormStyleSettings.CaptionButtonsAppearances.CloseButtonAppearances.PressedAppearance = appearance35;
            appearance36.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance36.BorderColor = System.Drawing.Color.Black;
            appearance36.BorderColor2 = System.Drawing.Color.Black;
            this.ultraFormManager1.FormStyleSettings.FormBorderAppearance = appearance36;
            this.ultraFormManager1.FormStyleSettings.FormDisplayStyle = Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Office2013;
            this.ultraFormManager1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.ultraFormManager1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // _SettingsForm_UltraFormManager_Dock_Area_Left
            // 
            this._SettingsForm_UltraFormManager_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SettingsForm_UltraFormManager_Dock_Area_Left.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this._SettingsForm_UltraFormManager_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Left;
            this._SettingsForm_UltraFormManager_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SettingsForm_UltraFormManager_Dock_Area_Left.FormManager = this.ultraFormManager1;
            this._SettingsForm_UltraFormManager_Dock_Area_Left.InitialResizeAreaExtent = 8;
            resources.ApplyResources(this._SettingsForm_UltraFormManager_Dock_Area_Left, "_SettingsForm_UltraFormManager_Dock_Area_Left");
            this._SettingsForm_UltraFormManager_Dock_Area_Left.Name = "_SettingsForm_UltraFormManager_Dock_Area_Left";
            // 
            // _SettingsForm_UltraFormManager_Dock_Area_Right
            // 
            this._SettingsForm_UltraFormManager_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SettingsForm_UltraFormManager_Dock_Area_Right.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this._SettingsForm_UltraFormManager_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Right;
            this._SettingsForm_UltraFormManager_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SettingsForm_UltraFormManager_Dock_Area_Right.FormManager = this.ultraFormManager1;
            this._SettingsForm_UltraFormManager_Dock_Area_Right.InitialResizeAreaExtent = 8;
            resources.ApplyResources(this._SettingsForm_UltraFormManager_Dock_Area_Right, "_SettingsForm_UltraFormManager_Dock_Area_Right");
            this._SettingsForm_UltraFormManager_Dock_Area_Right.Name = "_SettingsForm_UltraFormManager_Dock_Area_Right";
            // 
            // _SettingsForm_UltraFormManager_Dock_Area_Top
            // 
            this._SettingsForm_UltraFormManager_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SettingsForm_UltraFormManager_Dock_Area_Top.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this._SettingsForm_UltraFormManager_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Top;
            this._SettingsForm_UltraFormManager_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SettingsForm_UltraFormManager_Dock_Area_Top.FormManager = this.ultraFormManager1;
            resources.ApplyResources(this._SettingsForm_UltraFormManager_Dock_Area_Top, "_SettingsForm_UltraFormManager_Dock_Area_Top");
            this._SettingsForm_UltraFormManager_Dock_Area_Top.Name = "_SettingsForm_UltraFormManager_Dock_Area_Top";
            // 
            // _SettingsForm_UltraFormManager_Dock_Area_Bottom
            // 
            this._SettingsForm_UltraFormManager_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SettingsForm_UltraFormManager_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this._SettingsForm_UltraFormManager_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Bottom;
            this._SettingsForm_UltraFormManager_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SettingsForm_UltraFormManager_Dock_Area_Bottom.FormManager = this.ultraFormManager1;
            this._SettingsForm_UltraFormManager_Dock_Area_Bottom.InitialResizeAreaExtent = 8;
            resources.ApplyResources(this._SettingsForm_UltraFormManager_Dock_Area_Bottom, "_SettingsForm_UltraFormManager_Dock_Area_Bottom");
            this._SettingsForm_UltraFormManager_Dock_Area_Bottom.Name = "_SettingsForm_UltraFormManager_Dock_Area_Bottom";
            // 
            // ultraToolTipManager1
            // 
            this.ultraToolTipManager1.ContainingControl = this;
            // 
            // ultraPictureBox1
            // 
            this.ultraPictureBox1.BorderShadowColor = System.Drawing.Color.Empty;
            this.ultraPictureBox1.Image = ((object)(resources.GetObject("ultraPictureBox1.Image")));
            resources.ApplyResources(this.ultraPictureBox1, "ultraPictureBox1");
            this.ultraPictureBox1.Name = "ultraPictureBox1";
            this.ultraPictureBox1.ScaleImage = Infragistics.Win.ScaleImage.Never;
            // 
            // ultraPictureBox2
            // 
            this.ultraPictureBox2.BorderShadowColor = System.Drawing.Color.Empty;
            this.ultraPictureBox2.Image = ((object)(resources.GetObject("ultraPictureBox2.Image")));
            resources.ApplyResources(this.ultraPictureBox2, "ultraPictureBox2");
            this.ultraPictureBox2.Name = "ultraPictureBox2";
            this.ultraPictureBox2.ScaleImage = Infragistics.Win.ScaleImage.Never;
            // 
            // ultraPictureBox3
            // 
            this.ultraPictureBox3.BorderShadowColor = System.Drawing.Color.Empty;
            this.ultraPictureBox3.Image = ((object)(resources.GetObject("ultraPictureBox3.Image")));
            resources.ApplyResources(this.ultraPictureBox3, "ultraPictureBox3");
            this.ultraPictureBox3.Name = "ultraPictureBox3";
            this.ultraPictureBox3.ScaleImage = Infragistics.Win.ScaleImage.Never;
            // 
            // ultraPanel1
            // 
            appearance37.BackColor = System.Drawing.Color.Transparent;
            appearance37.BackColor2 = System.Drawing.Color.Transparent;
            appearance37.FontData.Name = resources.GetString("resource.Name27");
            appearance37.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints27")));
            appearance37.ForeColor = System.Drawing.Color.Black;
            appearance37.ForeColorDisabled = System.Drawing.Color.Black;
            appearance37.ImageBackground = strings.Caption;
            this.ultraPanel1.Appearance = appearance37;
            this.ultraPanel1.ClientArea.Controls.Add(this.pictureBox2);
            this.ultraPanel1.ClientArea.Controls.Add(this.ultraLabelMainTitle);
            this.ultraPanel1.ClientArea.Controls.Add(this.ultraPanelCloseButton);
            resources.ApplyResources(this.ultraPanel1, "ultraPanel1");
            this.ultraPanel1.Name = "ultraPanel1";
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // ultraLabelMainTitle
            // 
            appearance38.BackColor = System.Drawing.Color.Transparent;
            appearance38.BackColor2 = System.Drawing.Color.Transparent;
            appearance38.ForeColor = System.Drawing.Color.White;
            this.ultraLabelMainTitle.Appearance = appearance38;
            resources.ApplyResources(this.ultraLabelMainTitle, "ultraLabelMainTitle");
            this.ultraLabelMainTitle.Name = "ultraLabelMainTitle";
            this.ultraLabelMainTitle.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDIPlus;
            // 
            // ultraPanelCloseButton
            // 
            appearance39.BackColor = System.Drawing.Color.Transparent;
            appearance39.BackColor2 = System.Drawing.Color.Transparent;
            this.ultraPanelCloseButton.Appearance = appearance39;
            this.ultraPanelCloseButton.ClientArea.Controls.Add(this.ultraButtonClose);
            resources.ApplyResources(this.ultraPanelCloseButton, "ultraPanelCloseButton");
            this.ultraPanelCloseButton.Name = "ultraPanelCloseButton";
            // 
            // ultraButtonClose
            // 
            appearance40.BackColor = System.Drawing.Color.Transparent;
            appearance40.BackColor2 = System.Drawing.Color.Transparent;
            appearance40.BorderColor = System.Drawing.Color.Transparent;
            appearance40.FontData.Name = resources.GetString("resource.Name28");
            appearance40.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints28")));
            appearance40.ForeColor = System.Drawing.Color.White;
            appearance40.Image = strings.close_norm;
            appearance40.ImageHAlign = Infragistics.Win.HAlign.Right;
            appearance40.ImageVAlign = Infragistics.Win.VAlign.Top;
            resources.ApplyResources(appearance40, "appearance34");
            this.ultraButtonClose.Appearance = appearance40;
            this.ultraButtonClose.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            resources.ApplyResources(this.ultraButtonClose, "ultraButtonClose");
            appearance41.BackColor = System.Drawing.Color.Transparent;
            appearance41.BorderColor = System.Drawing.Color.Transparent;
            appearance41.Image = strings.close_up;
            this.ultraButtonClose.HotTrackAppearance = appearance41;
            this.ultraButtonClose.ImageSize = new System.Drawing.Size(12, 13);
            this.ultraButtonClose.Name = "ultraButtonClose";
            this.ultraButtonClose.Padding = new System.Drawing.Size(5, 5);
            appearance42.BackColor = System.Drawing.Color.Transparent;
            appearance42.BorderColor = System.Drawing.Color.Transparent;
            appearance42.Image = strings.close_up;
            this.ultraButtonClose.PressedAppearance = appearance42;
            this.ultraButtonClose.ShowFocusRect = false;
            this.ultraButtonClose.ShowOutline = false;
            this.ultraButtonClose.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButtonClose.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButtonClose.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraButtonClose.Click += new System.EventHandler(this.ultraButtonClose_Click);
            // 
            // SettingsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ultraPanel1);
            this.Controls.Add(this.ultraPictureBox3);
            this.Controls.Add(this.ultraPictureBox2);
            this.Controls.Add(this.ultraPictureBox1);
            this.Controls.Add(this.SettingsForm_Fill_Panel);
            this.Controls.Add(this._SettingsForm_UltraFormManager_Dock_Area_Left);
            this.Controls.Add(this._SettingsForm_UltraFormManager_Dock_Area_Right);
            this.Controls.Add(this._SettingsForm_UltraFormManager_Dock_Area_Top);
            this.Controls.Add(this._SettingsForm_UltraFormManager_Dock_Area_Bottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SettingsForm_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.SettingsForm_Fill_Panel.ClientArea.ResumeLayout(false);
            this.SettingsForm_Fill_Panel.ResumeLayout(false);
            this.pnlControlPathRoot.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radPath)).EndInit();
            this.pnlControlPath.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtbxAssembliesPath)).EndInit();
            this.pnlVolumeRoot.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radVolume)).EndInit();
            this.pnlVolume.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbNetAdvantageVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCLRVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkChangeEncoding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpbxAdvanceVersionOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpbxAdvanceASPNETOptions)).EndInit();
            this.grpbxAdvanceASPNETOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkASPNETControlAssemblies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkASPNETControlPrefix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBackup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHintPaths)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraFormManager1)).EndInit();
            this.ultraPanel1.ClientArea.ResumeLayout(false);
            this.ultraPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ultraPanelCloseButton.ClientArea.ResumeLayout(false);
            this.ultraPanelCloseButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code

        #region Fields
        /* Variable and constants ******************************************************/
        private UpgradeHelper _helper;
        /* Hold settings that we did not change */
        private bool _shouldNotBackup;
        /// <summary>
        /// These flags, with _shouldNotBackup, _customCLR and _changeEncoding, hold the Options
        /// values read in the constructor. They are written back only when _reset is true at close.
        /// </summary>
        private bool _noUpdateHintPaths;
        private bool _addRegisterTag;
        private bool _addAssemblies;
        private bool _reset; // Set to true unless the upgrade button was clicked.
        private bool _customCLR;
        private bool _changeEncoding;
        /// <summary>
        /// A private copy, never the Options collection itself, until the restore assigns it back.
        /// </summary>
        private StringCollection _assemblyPaths;
        /// <summary>
        /// Raw CLR and product version strings as they were at open, compared at close to decide
        /// whether products are reloaded.
        /// </summary>
        private string _clrVersion;
        private string _version;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Folder picker for btnBrowse_Click; its SelectedPath reaches the path box only if it
        /// holds matching assemblies.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog FBDWebsite;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkHintPaths;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkBackup;
        /// <summary>
        /// Draws the custom caption and border; the four dock areas below belong to it and get
        /// their own drag wiring in Form_Load.
        /// </summary>
        private Infragistics.Win.UltraWinForm.UltraFormManager ultraFormManager1;
        private UltraPanel SettingsForm_Fill_Panel;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _SettingsForm_UltraFormManager_Dock_Area_Left;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _SettingsForm_UltraFormManager_Dock_Area_Right;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _SettingsForm_UltraFormManager_Dock_Area_Top;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _SettingsForm_UltraFormManager_Dock_Area_Bottom;
        private Infragistics.Win.Misc.UltraGroupBox grpbxAdvanceASPNETOptions;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkASPNETControlAssemblies;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkASPNETControlPrefix;
        private Infragistics.Win.Misc.UltraButton btnRestart;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private Infragistics.Win.Misc.UltraGroupBox grpbxAdvanceVersionOptions;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkChangeEncoding;
        /// <summary>
        /// Supplies the tooltips set in the constructor, where GetUltraToolTip returns the
        /// per-control info object that receives the text.
        /// </summary>
        private UltraToolTipManager ultraToolTipManager1;
        private Infragistics.Win.Misc.UltraPanel ultraPanel1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private Infragistics.Win.Misc.UltraLabel ultraLabelMainTitle;
        private Infragistics.Win.Misc.UltraPanel ultraPanelCloseButton;
        private Infragistics.Win.Misc.UltraButton ultraButtonClose;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox ultraPictureBox3;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox ultraPictureBox2;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox ultraPictureBox1;
        /// <summary>
        /// Plain Panels, so HandleMouseMoveRecursive gives them the drag handler but does not walk
        /// into their children.
        /// </summary>
        private Panel pnlControlPathRoot;
        private Panel pnlControlPath;
        private Infragistics.Win.Misc.UltraButton btnBrowse;
        private Infragistics.Win.Misc.UltraLabel lblControlAssembliesPath;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtbxAssembliesPath;
        private Panel pnlVolumeRoot;
        private Panel pnlVolume;
        /// <summary>
        /// Holds plain strings from PopulateNetAdvantageVersionDropDown, sorted ascending by value.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbNetAdvantageVersion;
        /// <summary>
        /// Items carry the raw CLR as DataValue and the fixed-up text for display, also sorted
        /// ascending by value.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbCLRVersion;
        private Infragistics.Win.Misc.UltraLabel lblNetAdvantageVersion;
        private Infragistics.Win.Misc.UltraLabel lblCLRVersion;
        /// <summary>
        /// radVolume and radPath are check editors kept mutually exclusive by ApplyRadioButtonLogic
        /// rather than real radio buttons.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor radVolume;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor radPath;
        #endregion Fields
    }
}
