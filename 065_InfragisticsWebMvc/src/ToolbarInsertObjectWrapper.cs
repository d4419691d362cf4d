namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Wraps the ToolbarInsertObjectModel class and exposes its full configuration options.
    /// </summary>
    public class ToolbarInsertObjectWrapper
    {
        /// <summary>
        /// The model that holds the configuration options.
        /// </summary>
        public ToolbarInsertObjectModel Model { get; set; }

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolbarInsertObjectWrapper"/> class.
        /// </summary>
        /// <param name="model">The model that holds the configuration options.</param>
        public ToolbarInsertObjectWrapper(ToolbarInsertObjectModel model)
        {
            // The wrapper holds the model instance that is already in the toolbar collection, so
            // each setter changes the registered toolbar. Size and collapse options are reached
            // only through Model.
            this.Model = model;
        }
        #endregion Construction

        /// <summary>
        /// Sets a value indicating whether to have isImage functionality in the toolbar.
        /// </summary>
        /// <param name="isImage">A value indicating whether to have isImage functionality in the toolbar.</param>
        /// <returns></returns>
        public ToolbarInsertObjectWrapper IsImage(bool isImage)
        {
            // Takes a plain bool, so the flag can be set to true or false but never cleared back
            // to unset through the wrapper.
            this.Model.IsImage = isImage;
            // Returns this so that calls can be chained.
            return this;
        }

        /// <summary>
        /// Sets the Image button tooltip in the object insert toolbar.
        /// </summary>
        /// <param name="imageButtonTooltip"></param>
        /// <returns></returns>
        public ToolbarInsertObjectWrapper ImageButtonTooltip(string imageButtonTooltip)
        {
            // The value is passed unchanged, including null. It is independent of the image flag.
            this.Model.ImageButtonTooltip = imageButtonTooltip;
            return this;
        }

        /// <summary>
        /// Sets the Image button icon in the object insert toolbar.
        /// </summary>
        /// <param name="imageButtonIcon"></param>
        /// <returns></returns>
        public ToolbarInsertObjectWrapper ImageButtonIcon(string imageButtonIcon)
        {
            this.Model.ImageButtonIcon = imageButtonIcon;
            return this;
        }

        /// <summary>
        /// Sets a value indicating whether to have IsLink functionality in the toolbar.
        /// </summary>
        /// <param name="isLink">A value indicating whether to have IsLink functionality in the toolbar.</param>
        /// <returns></returns>
        public ToolbarInsertObjectWrapper IsLink(bool isLink)
        {
            // Set on its own key, apart from the image flag.
            this.Model.IsLink = isLink;
            return this;
        }

        /// <summary>
        /// Sets the Link button tooltip in the object insert toolbar.
        /// </summary>
        /// <param name="linkButtonTooltip"></param>
        /// <returns></returns>
        public ToolbarInsertObjectWrapper LinkButtonTooltip(string linkButtonTooltip)
        {
            this.Model.LinkButtonTooltip = linkButtonTooltip;
            return this;
        }

        /// <summary>
        /// Sets the Link button icon in the object insert toolbar.
        /// </summary>
        /// <param name="linkButtonIcon"></param>
        /// <returns></returns>
        public ToolbarInsertObjectWrapper LinkButtonIcon(string linkButtonIcon)
        {
            this.Model.LinkButtonIcon = linkButtonIcon;
            return this;
        }

        /// <summary>
        /// Sets a value indicating whether to have IsTable functionality in the toolbar.
        /// </summary>
        /// <param name="isTable">A value indicating whether to have IsTable functionality in the toolbar.</param>
        /// <returns></returns>
        public ToolbarInsertObjectWrapper IsTable(bool isTable)
        {
            // Enabling the table button does not enable the row or column buttons. Each needs its
            // own call.
            this.Model.IsTable = isTable;
            return this;
        }

        /// <summary>
        /// Sets the Table button tooltip in the object insert toolbar.
        /// </summary>
        /// <param name="tableButtonTooltip"></param>
        /// <returns></returns>
        public ToolbarInsertObjectWrapper TableButtonTooltip(string tableButtonTooltip)
        {
            this.Model.TableButtonTooltip = tableButtonTooltip;
            return this;
        }

        /// <summary>
        /// Sets the Table button icon in the object insert toolbar.
        /// </summary>
        /// <param name="tableButtonIcon"></param>
        /// <returns></returns>
        public ToolbarInsertObjectWrapper TableButtonIcon(string tableButtonIcon)
        {
            this.Model.TableButtonIcon = tableButtonIcon;
            return this;
        }

        /// <summary>
        /// Sets a value indicating whether to have IsAddRow functionality in the toolbar.
        /// </summary>
        /// <param name="isAddRow">A value indicating whether to have IsAddRow functionality in the toolbar.</param>
        /// <returns></returns>
        public ToolbarInsertObjectWrapper IsAddRow(bool isAddRow)
        {
            // Has no effect on IsTable.
            this.Model.IsAddRow = isAddRow;
            return this;
        }

        /// <summary>
        /// Sets the AddRow button tooltip in the object insert toolbar.
        /// </summary>
        /// <param name="addRowButtonTooltip"></param>
        /// <returns></returns>
        public ToolbarInsertObjectWrapper AddRowButtonTooltip(string addRowButtonTooltip)
        {
            this.Model.AddRowButtonTooltip = addRowButtonTooltip;
            return this;
        }

        /// <summary>
        /// Sets the AddRow button icon in the object insert toolbar.
        /// </summary>
        /// <param name="addRowButtonIcon"></param>
        /// <returns></returns>
        public ToolbarInsertObjectWrapper AddRowButtonIcon(string addRowButtonIcon)
        {
            this.Model.AddRowButtonIcon = addRowButtonIcon;
            return this;
        }

        /// <summary>
        /// Sets a value indicating whether to have IsAddColumn functionality in the toolbar.
        /// </summary>
        /// <param name="isAddColumn">A value indicating whether to have IsAddColumn functionality in the toolbar.</param>
        /// <returns></returns>
        public ToolbarInsertObjectWrapper IsAddColumn(bool isAddColumn)
        {
            // Independent of IsAddRow.
            this.Model.IsAddColumn = isAddColumn;
            return this;
        }

        /// <summary>
        /// Sets the AddColumn button tooltip in the object insert toolbar.
        /// </summary>
        /// <param name="addColumnButtonTooltip"></param>
        /// <returns></returns>
        public ToolbarInsertObjectWrapper AddColumnButtonTooltip(string addColumnButtonTooltip)
        {
            this.Model.AddColumnButtonTooltip = addColumnButtonTooltip;
            return this;
        }

        /// <summary>
        /// Sets the AddColumn button icon in the object insert toolbar.
        /// </summary>
        /// <param name="addColumnButtonIcon"></param>
        /// <returns></returns>
        public ToolbarInsertObjectWrapper AddColumnButtonIcon(string addColumnButtonIcon)
        {
            this.Model.AddColumnButtonIcon = addColumnButtonIcon;
            return this;
        }

        /// <summary>
        /// Sets a value indicating whether to have IsRemoveRow functionality in the toolbar.
        /// </summary>
        /// <param name="isRemoveRow">A value indicating whether to have IsRemoveRow functionality in the toolbar.</param>
        /// <returns></returns>
        public ToolbarInsertObjectWrapper IsRemoveRow(bool isRemoveRow)
        {
            // Can be set without the matching add button.
            this.Model.IsRemoveRow = isRemoveRow;
            return this;
        }

        /// <summary>
        /// Sets the RemoveRow button tooltip in the object insert toolbar.
        /// </summary>
        /// <param name="removeRowButtonTooltip"></param>
        /// <returns></returns>
        public ToolbarInsertObjectWrapper RemoveRowButtonTooltip(string removeRowButtonTooltip)
        {
            this.Model.RemoveRowButtonTooltip = removeRowButtonTooltip;
            return this;
        }

        /// <summary>
        /// Sets the RemoveRow button icon in the object insert toolbar.
        /// </summary>
        /// <param name="removeRowButtonIcon"></param>
        /// <returns></returns>
        public ToolbarInsertObjectWrapper RemoveRowButtonIcon(string removeRowButtonIcon)
        {
            this.Model.RemoveRowButtonIcon = removeRowButtonIcon;
            return this;
        }

        /// <summary>
        /// Sets a value indicating whether to have IsRemoveColumn functionality in the toolbar.
        /// </summary>
        /// <param name="isRemoveColumn">A value indicating whether to have IsRemoveColumn functionality in the toolbar.</param>
        /// <returns></returns>
        public ToolbarInsertObjectWrapper IsRemoveColumn(bool isRemoveColumn)
        {
            // Independent of IsAddColumn.
            this.Model.IsRemoveColumn = isRemoveColumn;
            return this;
        }

        /// <summary>
        /// Sets the RemoveColumn button tooltip in the object insert toolbar.
        /// </summary>
        /// <param name="removeColumnButtonTooltip"></param>
        /// <returns></returns>
        public ToolbarInsertObjectWrapper RemoveColumnButtonTooltip(string removeColumnButtonTooltip)
        {
            this.Model.RemoveColumnButtonTooltip = removeColumnButtonTooltip;
            return this;
        }

        /// <summary>
        /// Sets the RemoveColumn button icon in the object insert toolbar.
        /// </summary>
        /// <param name="removeColumnButtonIcon"></param>
        /// <returns></returns>
        public ToolbarInsertObjectWrapper RemoveColumnButtonIcon(string removeColumnButtonIcon)
        {
            // A later call overwrites the earlier value.
            this.Model.RemoveColumnButtonIcon = removeColumnButtonIcon;
            return this;
        }
    }
}
