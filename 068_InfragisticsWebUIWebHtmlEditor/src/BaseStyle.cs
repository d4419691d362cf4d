using System;
using System.ComponentModel;

namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	/// Represents a style whose properties can be cleared.
	/// </summary>
	public class BaseStyle : System.Web.UI.WebControls.Style
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BaseStyle"/> class.
		/// </summary>
		/// <param name="bag">View state</param>
		internal BaseStyle(System.Web.UI.StateBag bag)
			: base(bag)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseStyle"/> class.
		/// </summary>
		internal BaseStyle(bool trackViewState) 
		{
			// Called only on this constructor path, not the one that takes a state bag.
			GC.SuppressFinalize(this);
			// Tracking starts at construction, so later changes are recorded as dirty in view
			// state.
			if (trackViewState)
				TrackViewState();
		}

		#region Clear()
		/// <summary>
		/// Clears properties
		/// </summary>
		public virtual void Clear()
		{
			this.BackColor = System.Drawing.Color.Empty;
			this.BorderColor = System.Drawing.Color.Empty;
			this.BorderStyle = System.Web.UI.WebControls.BorderStyle.NotSet;
			this.BorderWidth = System.Web.UI.WebControls.Unit.Empty;
			this.CssClass = string.Empty;
			this.ForeColor =  System.Drawing.Color.Empty;
			this.Height = System.Web.UI.WebControls.Unit.Empty;
			this.Width = System.Web.UI.WebControls.Unit.Empty;
			// Font size and foreground color handling differ: size is not reset here, so it
			// survives Clear.
			this.Font.Bold = false;
			this.Font.Italic = false;
			this.Font.Overline = false;
			this.Font.Strikeout = false;
			this.Font.Underline = false;
			this.Font.Name = "";
		}
		#endregion //Clear()

		#region IsEmpty
		/// <summary>
		/// Returns true, if no properties are set
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsEmpty
		{
			get
			{
				return base.IsEmpty;
			}
		}
		#endregion //IsEmpty

		#region ToString
		public override string ToString()
		{
			// An empty style shows as an empty string; otherwise a localized marker is shown
			// rather than the property values.
			if (this.IsEmpty)
				return string.Empty;
			return SR.GetString("LD_HasData");
		}
		#endregion //ToString
	}
}
