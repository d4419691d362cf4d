namespace Infragistics.Win.Misc
{
	/// <summary>The borders an <see cref="UltraGroupBox"/> draws.</summary>
	public enum GroupBoxBorderStyle
	{
		/// <summary>Resolved to <see cref="RectangularSolid"/>.</summary>
		Default = 0,
		/// <summary>No border.</summary>
		None,
		/// <summary>A solid line along the header side only.</summary>
		HeaderSolid,
		/// <summary>A solid rectangle around the content, broken by the header text (the same as <see cref="RectangularSolid"/>).</summary>
		RectangleSolid,
		/// <summary>A solid rectangle around the content, broken by the header text.</summary>
		RectangularSolid,
		/// <summary>An etched (3D) rectangle.</summary>
		Rectangular3D,
		/// <summary>A sunken rectangle.</summary>
		RectangularInset,
		/// <summary>A raised rectangle.</summary>
		RectangularRaised,
		/// <summary>A double solid rectangle.</summary>
		RectangularDoubleSolid,
		/// <summary>Solid lines along the header side and the side facing it.</summary>
		ParallelSolid,
		/// <summary>Double solid lines along the header side and the side facing it.</summary>
		ParallelDoubleSolid,
		/// <summary>Etched lines along the header side and the side facing it.</summary>
		Parallel3D,
		/// <summary>A double solid line along the header side.</summary>
		HeaderDoubleSolid,
		/// <summary>An etched line along the header side.</summary>
		Header3D,
		/// <summary>A solid rectangle with cut corners.</summary>
		Rounded,
		/// <summary>A rectangle with slightly rounded corners (drawn as <see cref="Rounded"/>).</summary>
		RoundedSquare,
		/// <summary>A raised rectangle like a form's frame.</summary>
		Form,
		/// <summary>A raised inner border all round.</summary>
		RaisedInner,
		/// <summary>A rectangle with corners rounded by 3 pixels (drawn as <see cref="Rounded"/>).</summary>
		Rounded3,
		/// <summary>A rectangle with corners rounded by 4 pixels (drawn as <see cref="Rounded"/>).</summary>
		Rounded4,
		/// <summary>A rounded rectangle like a control's (drawn as <see cref="Rounded"/>).</summary>
		RoundedControl,
		/// <summary>A line along the header side under the header's text (drawn as <see cref="HeaderSolid"/>).</summary>
		ShadowText = HeaderSolid,
	}

	/// <summary>The look of a group box's borders.</summary>
	public enum GroupBoxViewStyle
	{
		/// <summary>Resolved to <see cref="Standard"/>.</summary>
		Default = 0,
		/// <summary>The border color of the appearance (or the system's).</summary>
		Standard,
		/// <summary>Office 2003 blues.</summary>
		Office2003,
		/// <summary>Office 2007 blues.</summary>
		Office2007,
		/// <summary>Visual Studio 2005 greys.</summary>
		VisualStudio2005,
	}

	/// <summary>Whether an expandable group box shows its expansion indicator.</summary>
	public enum GroupBoxExpansionIndicator
	{
		/// <summary>Resolved to <see cref="Far"/>.</summary>
		Default = 0,
		/// <summary>No indicator: the box is expanded and collapsed from code only.</summary>
		None,
		/// <summary>At the far end of the header.</summary>
		Far,
	}
}
