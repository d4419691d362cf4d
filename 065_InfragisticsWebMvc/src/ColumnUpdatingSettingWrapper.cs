/*
 * Builds column updating settings through chained calls in a view. Each method either writes one
 * value onto s or passes a nested editor-options object from s, with a caller-supplied action, to
 * ExecuteWrapperAction. Each method then returns the wrapper so the next call can follow. All four
 * DefaultValue overloads write the same property, so when several are called the last one wins.
 */
#region Using Directives
using System;
using System.Web.Mvc;
#endregion // Using Directives


namespace Infragistics.Web.Mvc
{
    /// <summary>
	/// Provides a helper class for configuring the <see cref="ColumnUpdatingSetting"/> properties in a strongly-typed manner within a Razor view.
	/// </summary>
	public class ColumnUpdatingSettingWrapper : ColumnEditingSettingWrapperBase<ColumnUpdatingSetting, ColumnUpdatingSettingWrapper>
    {
    
        #region Public Methods





        
    
            /// <summary>
            /// Null is stored as is, so DefaultValue((int?)null) leaves s.DefaultValue null rather
            /// than zero.
            /// </summary>
            public ColumnUpdatingSettingWrapper DefaultValue(System.Nullable<int> value) { this.s.DefaultValue = value; return this; }
        
    
    
        
    
            /// <summary>
            /// A string overwrites any earlier number, bool or date default, because every overload
            /// writes the one DefaultValue property.
            /// </summary>
            public ColumnUpdatingSettingWrapper DefaultValue(string value) { this.s.DefaultValue = value; return this; }
        
    
    
        
    
            public ColumnUpdatingSettingWrapper DefaultValue(System.Nullable<bool> value) { this.s.DefaultValue = value; return this; }
        
    
    
        
    
            /// <summary>
            /// DateTime is not nullable here, so this overload cannot clear a date default.
            /// </summary>
            public ColumnUpdatingSettingWrapper DefaultValue(System.DateTime value) { this.s.DefaultValue = value; return this; }
        
    
    
        
            /// <summary>
            /// Passing null stores null, not false.
            /// </summary>
            public ColumnUpdatingSettingWrapper Validation(System.Nullable<bool> enable) {
                s.Validation = enable;
                return this;
            }
            
        

    
        
            /// <summary>
            /// Follows the same nullable pattern as Validation: null is kept as null.
            /// </summary>
            public ColumnUpdatingSettingWrapper Required(System.Nullable<bool> enable) {
                s.Required = enable;
                return this;
            }
            
        

    
        
            /// <summary>
            /// Returning this lets a chain such as .Required(true).ReadOnly(false) apply its
            /// settings left to right.
            /// </summary>
            public ColumnUpdatingSettingWrapper ReadOnly(System.Nullable<bool> enable) {
                s.ReadOnly = enable;
                return this;
            }
            
        

    
        
            /// <summary>
            /// Passes the caller's action with s.RatingEditorOptions to ExecuteWrapperAction and
            /// returns its result, so the chain continues after the nested configuration.
            /// </summary>
            public ColumnUpdatingSettingWrapper RatingEditorOptions(Action<ColumnUpdatingRatingEditorOptionsWrapper> wrapperAction) {
                return this.ExecuteWrapperAction(wrapperAction, s.RatingEditorOptions);
            }
            
        

    
        
            public ColumnUpdatingSettingWrapper TextEditorOptions(Action<ColumnUpdatingTextEditorOptionsWrapper> wrapperAction) {
                return this.ExecuteWrapperAction(wrapperAction, s.TextEditorOptions);
            }
            
        

    
        
            public ColumnUpdatingSettingWrapper MaskEditorOptions(Action<ColumnUpdatingMaskEditorOptionsWrapper> wrapperAction) {
                return this.ExecuteWrapperAction(wrapperAction, s.MaskEditorOptions);
            }
            
        

    
        
            public ColumnUpdatingSettingWrapper DateEditorOptions(Action<ColumnUpdatingDateEditorOptionsWrapper> wrapperAction) {
                return this.ExecuteWrapperAction(wrapperAction, s.DateEditorOptions);
            }
            
        

    
        
            public ColumnUpdatingSettingWrapper TimePickerOptions(Action<ColumnUpdatingTimePickerOptionsWrapper> wrapperAction) {
                return this.ExecuteWrapperAction(wrapperAction, s.TimePickerOptions);
            }
            
        

    
        
            public ColumnUpdatingSettingWrapper NumericEditorOptions(Action<ColumnUpdatingNumericEditorOptionsWrapper> wrapperAction) {
                return this.ExecuteWrapperAction(wrapperAction, s.NumericEditorOptions);
            }
            
        

    
        
            public ColumnUpdatingSettingWrapper CheckBoxEditorOptions(Action<ColumnUpdatingCheckBoxEditorOptionsWrapper> wrapperAction) {
                return this.ExecuteWrapperAction(wrapperAction, s.CheckBoxEditorOptions);
            }
            
        

    
        
            /// <summary>
            /// Each editor-options method pairs its wrapper type with the matching sub-object of s,
            /// so changing one pairing affects only that editor.
            /// </summary>
            public ColumnUpdatingSettingWrapper ComboEditorOptions(Action<ColumnUpdatingComboEditorOptionsWrapper> wrapperAction) {
                return this.ExecuteWrapperAction(wrapperAction, s.ComboEditorOptions);
            }
            
        

        #endregion
    }
}
