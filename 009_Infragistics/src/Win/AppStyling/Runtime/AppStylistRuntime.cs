using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Styles a running application: shows an editor of the style library loaded under
	/// <see cref="StyleLibraryName"/> beside the application's form. Each change made in it is
	/// loaded under that name at once, so the controls styled from that library redraw with it.
	/// The AppStylist starts it for itself with the command line's EnableStylingAppStylist.
	/// </summary>
	[ToolboxItem( false )]
	public class AppStylistRuntime : Component
	{
		private string styleLibraryName = string.Empty;
		private AppStylistSupport support;
		private Form editorForm;

		/// <summary>Creates the runtime styling component.</summary>
		public AppStylistRuntime()
		{
		}

		/// <summary>Creates the component and adds it to the container, which disposes it.</summary>
		public AppStylistRuntime( IContainer container )
			: this()
		{
			if ( null != container )
				container.Add( this );
		}

		/// <summary>The name of the style library edited (empty for the application's library).</summary>
		[DefaultValue( "" )]
		public string StyleLibraryName
		{
			get { return this.styleLibraryName; }
			set { this.styleLibraryName = value ?? string.Empty; }
		}

		/// <summary>The editor's style engine while the editor is open, else null.</summary>
		[Browsable( false )]
		public AppStylistSupport AppStylistSupport
		{
			get { return null != this.editorForm ? this.support : null; }
		}

		/// <summary>
		/// Shows the editor, owned by the form and titled as given: the style sets, the roles and
		/// the property editor of a copy of the library loaded under <see cref="StyleLibraryName"/>
		/// (a new library with one style set when none is loaded). An editor already open is
		/// brought to the front.
		/// </summary>
		public void ShowRuntimeApplicationStylingEditor( Form owner, string title )
		{
			if ( null != this.editorForm )
			{
				this.editorForm.Activate();
				return;
			}

			this.support = new AppStylistSupport();
			this.support.OwningWindow = owner;
			this.support.StyleManagerLibraryName = this.styleLibraryName;

			ApplicationStyleLibrary loaded = StyleManager.GetLibrary( this.styleLibraryName );
			if ( null != loaded )
				this.support.EditLibrary( Copy( loaded ) );
			else
				this.support.NewStyleLibrary();

			Form form = new Form();
			form.Text = title;
			form.ShowInTaskbar = false;
			form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			form.Size = new Size( 320, 560 );

			Control propertyEditor = this.support.PropertyEditor;
			propertyEditor.Dock = DockStyle.Fill;
			Control roleExplorer = this.support.RoleExplorer;
			roleExplorer.Dock = DockStyle.Top;
			roleExplorer.Height = 220;
			Control styleSets = this.support.StyleSetListDropDown;
			styleSets.Dock = DockStyle.Top;

			// Fill first, then the top ones from the inside out: the style set list on top.
			form.Controls.Add( propertyEditor );
			form.Controls.Add( roleExplorer );
			form.Controls.Add( styleSets );

			form.FormClosed += new FormClosedEventHandler( this.OnEditorClosed );
			this.editorForm = form;

			if ( null != owner )
				form.Show( owner );
			else
				form.Show();
		}

		private void OnEditorClosed( object sender, FormClosedEventArgs e )
		{
			this.editorForm = null;
			if ( null != this.support )
				this.support.Dispose();
			this.support = null;
		}

		// A copy through the file format, so the edits reach the loaded library only as they are loaded again.
		private static ApplicationStyleLibrary Copy( ApplicationStyleLibrary source )
		{
			using ( MemoryStream stream = new MemoryStream() )
			{
				source.Save( stream );
				stream.Position = 0;
				return ApplicationStyleLibrary.Load( stream );
			}
		}

		/// <summary>Closes the editor.</summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && null != this.editorForm )
				this.editorForm.Close();

			base.Dispose( disposing );
		}
	}
}
