using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The settings a <see cref="DefaultEditorOwner"/> gives its editor.</summary>
	public class DefaultEditorOwnerSettings
	{
		private Type dataType = typeof( string );
		private object value;

		/// <summary>The type of the edited value.</summary>
		public Type DataType { get { return this.dataType; } set { this.dataType = value; } }

		/// <summary>The value the owner gives the editor.</summary>
		public object Value { get { return this.value; } set { this.value = value; } }
	}

	/// <summary>An editor owner that answers from its settings, for an editor with no other owner.</summary>
	public class DefaultEditorOwner : EmbeddableEditorOwnerBase
	{
		private DefaultEditorOwnerSettings settings;

		/// <summary>Creates the owner with the settings.</summary>
		public DefaultEditorOwner( DefaultEditorOwnerSettings settings )
		{
			this.settings = null == settings ? new DefaultEditorOwnerSettings() : settings;
		}

		/// <summary>The settings.</summary>
		public DefaultEditorOwnerSettings Settings { get { return this.settings; } }

		/// <summary>The settings' value.</summary>
		public override object GetValue( object ownerContext ) { return this.settings.Value; }

		/// <summary>None: the owner has no control.</summary>
		public override Control GetControl( object ownerContext ) { return null; }

		/// <summary>The settings' data type.</summary>
		public override Type GetDataType( object ownerContext ) { return this.settings.DataType; }
	}
}
