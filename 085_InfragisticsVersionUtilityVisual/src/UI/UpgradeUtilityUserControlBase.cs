using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

namespace Infragistics.VersionUtility.VisualStudio.UI
{
    /// <summary>
    /// A base class of a user control for the <see cref="PrimaryForm"/>
    /// </summary>
    public class UpgradeUtilityUserControlBase : UserControl
    {
        private IContainer components;

        /// <summary>
        /// Initializes a new <see cref="UpgradeUtilityUserControlBase"/>.
        /// </summary>
        public UpgradeUtilityUserControlBase()
        {
            // This applies the localized resources for "$this", so it has to run before subclasses
            // adjust layout.
            this.InitializeComponent();
        }

        /// <summary>
        /// Returns the <see cref="UpgradeHelper"/> from the parent <see cref="PrimaryForm"/>.
        /// </summary>
        public UpgradeHelper UpgradeHelper
        {
            get
            {
                // The cast throws if the control is hosted on any other kind of form. ParentForm
                // is null until the control is added to a form, and the check below covers that
                // case.
                PrimaryForm form = (PrimaryForm)this.ParentForm;
                if (null != form)
                    return form.UpgradeHelper;

                return null;
            }
        }

        /// <summary>
        /// Makes the control visible and updates the header.
        /// </summary>
        public virtual void BeginWork()
        {
            this.Visible = true;
            // The control must already sit on a PrimaryForm before this is called, because
            // UpgradeHelper is null otherwise and this line would throw.
            this.UpdateHeader(this.UpgradeHelper.SourceTypeString);
        }

        /// <summary>
        /// Hides the control from view.
        /// </summary>
        public virtual void EndWork()
        {
            this.Visible = false;
        }

        /// <summary>
        /// An overridable method to handle updating the descriptive label of the control.
        /// </summary>
        protected virtual void UpdateHeader(string typeString)
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only dispose managed components on an explicit Dispose, not from the finalizer. The
            // field can be null because the designer code never assigns it.
            if (disposing && (components != null))
            {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpgradeUtilityUserControlBase));
            this.SuspendLayout();
            // 
            // UpgradeUtilityUserControlBase
            // 

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UpgradeUtilityUserControlBase";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
