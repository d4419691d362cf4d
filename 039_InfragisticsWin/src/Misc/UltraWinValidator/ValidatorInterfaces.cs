using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>What the editors ask of a validator about their values.</summary>
	public interface IUltraValidator
	{
		/// <summary>True when the value is valid for the control.</summary>
		bool IsValueValid( Control extendee, object value, bool isProvidedEditor );

		/// <summary>Merges the error appearance of the control.</summary>
		void ResolveErrorAppearance( Control extendee, bool isProvidedEditor, EmbeddableUIElementBase embeddableElement, ref AppearanceData appearance, ref AppearancePropFlags requestedProps );

		/// <summary>True when the editor's element belongs to a control the validator validates.</summary>
		bool ShouldValidate( EmbeddableUIElementBase embeddableElement, out Control extendee, out bool isProvidedEditor );
	}

	/// <summary>A control that validates itself: the validator offers it no settings.</summary>
	public interface IValidatorClient
	{
	}
}
