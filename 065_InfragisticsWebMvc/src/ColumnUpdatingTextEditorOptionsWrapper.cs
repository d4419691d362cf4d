using System.Web.Mvc;



namespace Infragistics.Web.Mvc
{ 
    /// <summary>
	/// Provides a helper class for configuring the <see cref="TextEditorModel"/> properties in a strongly-typed manner within a Razor view.
	/// </summary>
	public class ColumnUpdatingTextEditorOptionsWrapper : TextEditorWrapperBase<TextEditorModel, ColumnUpdatingTextEditorOptionsWrapper>
    {
    
        #region Constructor

        

        /// <summary>
        /// Initializes a new <see cref="ColumnUpdatingTextEditorOptionsWrapper"/> object.
        /// </summary>
        public ColumnUpdatingTextEditorOptionsWrapper(TextEditorModel model)
            : base(null)
        {
            // The base is given null and the model is assigned afterwards. Code in the base
            // constructor therefore sees no model. Every later call edits the TextEditorModel
            // passed in, not a copy.
            this.Model = model;
        }

        #endregion // Constructor
    }
}
