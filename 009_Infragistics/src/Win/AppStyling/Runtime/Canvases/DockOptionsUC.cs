/*
 * Lets the user choose a dock close-button location as a set of bit flags in a checked list, one
 * item per CloseButtonLocation value. Each click runs through OnItemChecked. It adjusts the other
 * items and makes every check state agree with the OR of all checked items. It then writes that
 * combined value to the assigned dock manager's default group settings and to the shared canvas
 * options. Assigning DockManager or resetting reloads the check states from the stored options.
 * The reset button first raises ResetDockManagerCanvas and then clears the DockCanvas options
 * section.
 */
namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Collections;
    using System.Windows.Forms;
    using System.ComponentModel;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinDock;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Shared;
    using Infragistics.Win.UltraWinExplorerBar;
    using Infragistics.Win.UltraWinTree;
    using Infragistics.Win.UltraWinStatusBar;

    [ToolboxItem(false)]
    public class DockOptionsUC : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.Misc.UltraButton btnReset;
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.CheckedListBox clbCloseButtonLocation;
        /// <summary>
        /// Section key passed to the canvas options reset, so the reset button clears only this
        /// section.
        /// </summary>
        private const string DOCK_SECTION_NAME = "DockCanvas";
        private System.Windows.Forms.Label lblCloseButtonLocation;
        /// <summary>
        /// Every change writes to this manager's default group settings, so one must be assigned
        /// before the user changes the list.
        /// </summary>
        private UltraDockManager dockManager = null;

        public DockOptionsUC()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            this.BuildDockOptions();
            this.LocalizeStrings();
        }

        public UltraDockManager DockManager
        {
            get
            {
                return this.dockManager;
            }
            set
            {
                // Reloading only on an actual change keeps the check states untouched when the
                // same manager is assigned again.
                if (value != this.dockManager)
                {
                    this.dockManager = value;
                    this.ReloadCloseButtonLocation();
                }
            }
        }

        private void OnItemChecked(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            // SetItemChecked inside UpdateCheckBoxes raises ItemCheck again, so the handler
            // detaches itself until the states are settled.
            CheckedListBox checkList = sender as CheckedListBox;

            // don't recurse this event
            checkList.ItemCheck -= new System.Windows.Forms.ItemCheckEventHandler(this.OnItemChecked);

            // flip all of the other flags as well
            CloseButtonLocation x = (CloseButtonLocation)checkList.Items[e.Index];
            // The clicked item's value as a long, so its bits can be compared with the other
            // items' values.
            long xAsLong = Convert.ToInt64(x);
            // This also sets the clicked item itself. The NewValue assigned next then overrides
            // the pending change, so the item stays checked only when all its bits are in the
            // combined checked value.
            this.UpdateCheckBoxes(typeof(CloseButtonLocation), xAsLong, e.NewValue == CheckState.Checked);

            // flip the checkstate of the thing just been checked
            e.NewValue = (((xAsLong & GetBitValue(checkList, true)) == xAsLong) ? CheckState.Checked : CheckState.Unchecked);

            // listen to the event again
            checkList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.OnItemChecked);

            // The list is settled, so the combined bits are pushed to the dock manager and options
            // through the same handler the SelectedValueChanged event uses.
            this.clbCloseButtonLocation_SelectedValueChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// Sets the items that share the clicked item's bits, then lets UpdateCheckItemState make
        /// every state agree with the OR of the checked items.
        /// </summary>
        private void UpdateCheckBoxes(System.Type enumType, long bitsToCheck, bool add)
        {
            // clean up other flags appropriately
            for (int i = 0, count = this.clbCloseButtonLocation.Items.Count; i < count; i++)
            {
                long itemVal = Convert.ToInt64(this.clbCloseButtonLocation.Items[i]);

                // if no bits are toggling then we're looking to sync up our values
                if (bitsToCheck == 0)
                {
                    // A zero-valued item was clicked. Checking it leaves only zero-valued items
                    // checked, and unchecking it clears everything.
                    this.clbCloseButtonLocation.SetItemChecked(i, add && itemVal == 0);
                }
                // if the item we're checking doesnt have any bits, then we don't care
                else if (itemVal != 0)
                {
                    // Items whose bits all lie in the clicked value follow it. With values 1 and
                    // 3, checking 3 also checks 1.
                    if ((itemVal & bitsToCheck) == itemVal)
                    {
                        this.clbCloseButtonLocation.SetItemChecked(i, add);
                    }
                    else if (!add && (itemVal & bitsToCheck) != 0)
                    {
                        // When unchecking, items that share only some bits are cleared too, so
                        // unchecking 1 also clears 3.
                        this.clbCloseButtonLocation.SetItemChecked(i, false);
                    }
                }
            }

            // sync the check states with the combined checked bits
            this.UpdateCheckItemState(GetBitValue(this.clbCloseButtonLocation, true));
        }

        /// <summary>
        /// Checks a nonzero item only when every one of its bits is in bitValue, and checks
        /// zero-valued items only when bitValue is 0. For example, a bitValue of 3 checks items 1,
        /// 2 and 3 and unchecks 4 and any zero item.
        /// </summary>
        private void UpdateCheckItemState(long bitValue)
        {
            for (int i = 0, count = this.clbCloseButtonLocation.Items.Count; i < count; i++)
            {
                long itemVal = Convert.ToInt64(this.clbCloseButtonLocation.Items[i]);

                if (itemVal == 0)
                {
                    this.clbCloseButtonLocation.SetItemChecked(i, bitValue == 0);
                }
                else
                {
                    if ((bitValue != 0) &&
                        ((itemVal & bitValue) == itemVal))
                    {
                        this.clbCloseButtonLocation.SetItemChecked(i, true);
                    }
                    else
                    {
                        this.clbCloseButtonLocation.SetItemChecked(i, false);
                    }
                }
            }
        }

        /// <summary>
        /// ORs the item values, taken from the checked items only or from all items. An empty
        /// collection yields 0.
        /// </summary>
        private static long GetBitValue(CheckedListBox list, bool checkedOnly)
        {
            long val = 0;
            IList items = (checkedOnly ? list.CheckedItems : list.Items);

            for (int i = 0; i < items.Count; i++)
            {
                val |= Convert.ToInt64(items[i]);
            }

            return val;
        }

        private void BuildDockOptions()
        {
            // Adds one list item per enum value, in the order Enum.GetValues returns them.
            Array enumVals = Enum.GetValues(typeof(Infragistics.Win.UltraWinDock.CloseButtonLocation));

            foreach (Infragistics.Win.UltraWinDock.CloseButtonLocation enumVal in enumVals)
            {
                this.clbCloseButtonLocation.Items.Add(enumVal);
            }

            this.clbCloseButtonLocation.CheckOnClick = true;
            // Every click goes through OnItemChecked, which detaches and reattaches this handler
            // around its own changes.
            this.clbCloseButtonLocation.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.OnItemChecked);

        }

        private void LocalizeStrings()
        {
            this.btnReset.Text = SR.GetString("Canvases_ResetButton");

            this.lblCloseButtonLocation.Text = SR.GetString("CanvasOptions_Tabs_CloseButtonLocationGroup_Caption");
        }

        public void ResetLayout()
        {
            // Clears the stored DockCanvas values before the reload reads DockCloseButtonLocation
            // back from the options.
            CanvasBase.CanvasOptions.ResetSection(DockOptionsUC.DOCK_SECTION_NAME);
            this.ReloadCloseButtonLocation();
            this.clbCloseButtonLocation.SelectedItem = null;
        }

        private void ReloadCloseButtonLocation()
        {
            // The list shows the stored options value, not the value read from the dock manager.
            CloseButtonLocation defLoc = CanvasBase.CanvasOptions.DockCloseButtonLocation;
            // The enum is cast to int and widened to long for the bit comparisons.
            this.UpdateCheckItemState((int)defLoc);
        }

        public event EventHandler ResetDockManagerCanvas;

        /// <summary>
        /// Listeners get ResetDockManagerCanvas before the options section is cleared and the list
        /// reloaded.
        /// </summary>
        private void btnReset_Click(object sender, System.EventArgs e)
        {
            if (this.ResetDockManagerCanvas != null)
            {
                this.ResetDockManagerCanvas(sender, e);
            }

            this.ResetLayout();
        }

        private void clbCloseButtonLocation_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // The OR of all checked items becomes one flags value. With nothing checked it is 0.
            CloseButtonLocation newCloseLoc = (CloseButtonLocation)GetBitValue(this.clbCloseButtonLocation, true);

            // The value is stored in the canvas options as well, so ReloadCloseButtonLocation
            // later reads the same value back.
            this.DockManager.DefaultGroupSettings.CloseButtonLocation = newCloseLoc;
            CanvasBase.CanvasOptions.DockCloseButtonLocation = newCloseLoc;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DockOptionsUC));
            this.panel1 = new System.Windows.Forms.Panel();
            this.clbCloseButtonLocation = new System.Windows.Forms.CheckedListBox();
            this.btnReset = new Infragistics.Win.Misc.UltraButton();
            this.lblCloseButtonLocation = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lblCloseButtonLocation);
            this.panel1.Controls.Add(this.clbCloseButtonLocation);
            this.panel1.Controls.Add(this.btnReset);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // clbCloseButtonLocation
            // 
            this.clbCloseButtonLocation.BackColor = System.Drawing.SystemColors.Control;
            this.clbCloseButtonLocation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clbCloseButtonLocation.CheckOnClick = true;
            resources.ApplyResources(this.clbCloseButtonLocation, "clbCloseButtonLocation");
            this.clbCloseButtonLocation.FormattingEnabled = true;
            this.clbCloseButtonLocation.MultiColumn = true;
            this.clbCloseButtonLocation.Name = "clbCloseButtonLocation";
            this.clbCloseButtonLocation.SelectedValueChanged += new System.EventHandler(this.clbCloseButtonLocation_SelectedValueChanged);
            // 
            // btnReset
            // 
            resources.ApplyResources(this.btnReset, "btnReset");
            appearance1.BorderColor = System.Drawing.Color.Transparent;
            appearance1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(28)))), ((int)(((byte)(85)))));
            appearance1.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance1.ImageBackground")));
            appearance1.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance1.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.btnReset.Appearance = appearance1;
            this.btnReset.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            appearance2.BorderColor = System.Drawing.Color.Transparent;
            appearance2.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance2.ImageBackground")));
            appearance2.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance2.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.btnReset.HotTrackAppearance = appearance2;
            this.btnReset.Name = "btnReset";
            appearance3.BorderColor = System.Drawing.Color.Transparent;
            this.btnReset.PressedAppearance = appearance3;
            this.btnReset.ShowFocusRect = false;
            this.btnReset.ShowOutline = false;
            this.btnReset.UseAppStyling = false;
            this.btnReset.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.btnReset.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnReset.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // lblCloseButtonLocation
            // 
            resources.ApplyResources(this.lblCloseButtonLocation, "lblCloseButtonLocation");
            this.lblCloseButtonLocation.Name = "lblCloseButtonLocation";
            // 
            // DockOptionsUC
            // 
            this.Controls.Add(this.panel1);
            this.Name = "DockOptionsUC";
            resources.ApplyResources(this, "$this");
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
