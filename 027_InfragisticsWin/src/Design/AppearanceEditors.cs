using System;
using System.Drawing.Design;

namespace Infragistics.Win.Design
{
	/// <summary>
	/// Edits an appearance property in the property grid. (027's AppearanceUITypeEditor.cs, the
	/// drop-down list of a collection's appearances in the Infragistics.Win namespace, stays out
	/// of the build with the repeat of 004's DropDownListBox it holds.)
	/// </summary>
	public class AppearanceUITypeEditor : UITypeEditor
	{
	}

	/// <summary>
	/// Edits an appearance's Image setting in the property grid: picks an image file.
	/// </summary>
	public class AppearanceImageEditor : ImageEditor
	{
	}

	/// <summary>
	/// Edits an appearance's BackGradientStyle setting; the value is picked from the enum's list.
	/// </summary>
	public class GradientStyleEditor : UITypeEditor
	{
	}

	/// <summary>
	/// Edits an appearance's BackHatchStyle setting; the value is picked from the enum's list.
	/// </summary>
	public class BackHatchStyleEditor : UITypeEditor
	{
	}

	/// <summary>
	/// Edits an appearance's AlphaLevel setting; the value is typed in.
	/// </summary>
	public class AlphaLevelEditor : UITypeEditor
	{
	}
}
