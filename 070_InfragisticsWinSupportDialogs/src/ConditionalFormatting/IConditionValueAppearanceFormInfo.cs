using System.ComponentModel;
using System.Drawing;

namespace Infragistics.Win.SupportDialogs.ConditionalFormatting
{
	/// <summary>
	/// What the conditions dialog edits: the condition value appearance and the settings of the
	/// column (or other owner) it is for. The dialog serves as its own when given none.
	/// </summary>
	internal interface IConditionValueAppearanceFormInfo
	{
		/// <summary>The condition value appearance being edited.</summary>
		ConditionValueAppearance ConditionValueAppearance { get; }

		/// <summary>Makes the appearance to edit (a copy of the owner's, or a new one).</summary>
		void InitializeConditionValueAppearance();

		/// <summary>The object that stands for the appearance.</summary>
		object GetConditionValueAppearanceProxy();

		/// <summary>The owner's font, for previews.</summary>
		Font GetResolvedFont();

		/// <summary>The grid the owner belongs to.</summary>
		IComponent Grid { get; }

		/// <summary>Whether a calc manager evaluates formula conditions.</summary>
		bool IsCalcManagerPresent { get; }

		/// <summary>Empties the appearance (or makes a new empty one).</summary>
		void ResetConditionValueAppearance();
	}
}
