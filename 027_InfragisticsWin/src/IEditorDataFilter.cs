using System;

namespace Infragistics.Win
{
	/// <summary>Converts values between an editor, its owner and the display.</summary>
	public interface IEditorDataFilter
	{
		/// <summary>Converts args.Value; sets args.Handled when it did, and args.IsValid.</summary>
		object Convert( EditorDataFilterConvertArgs args );
	}

	/// <summary>What a data filter is asked to convert.</summary>
	public class EditorDataFilterConvertArgs
	{
		private EmbeddableEditorBase editor;
		private EmbeddableEditorOwnerBase owner;
		private object ownerContext;
		private ConversionDirection direction;
		private object value;
		private Type destinationType;
		private bool handled;
		private bool isValid = true;

		/// <summary>Creates the arguments.</summary>
		public EditorDataFilterConvertArgs( EmbeddableEditorBase editor, EmbeddableEditorOwnerBase owner, object ownerContext, ConversionDirection direction, object value, Type destinationType )
		{
			this.editor = editor;
			this.owner = owner;
			this.ownerContext = ownerContext;
			this.direction = direction;
			this.value = value;
			this.destinationType = destinationType;
		}

		/// <summary>The editor.</summary>
		public EmbeddableEditorBase Editor { get { return this.editor; } }
		/// <summary>The owner.</summary>
		public EmbeddableEditorOwnerBase Owner { get { return this.owner; } }
		/// <summary>The owner's context.</summary>
		public object OwnerContext { get { return this.ownerContext; } }
		/// <summary>The direction of the conversion.</summary>
		public ConversionDirection Direction { get { return this.direction; } }
		/// <summary>The value to convert.</summary>
		public object Value { get { return this.value; } }
		/// <summary>The type asked for, when known.</summary>
		public Type DestinationType { get { return this.destinationType; } }
		/// <summary>Set by the filter when it converted the value.</summary>
		public bool Handled { get { return this.handled; } set { this.handled = value; } }
		/// <summary>Set to false by the filter when the value can't be converted.</summary>
		public bool IsValid { get { return this.isValid; } set { this.isValid = value; } }
	}
}
