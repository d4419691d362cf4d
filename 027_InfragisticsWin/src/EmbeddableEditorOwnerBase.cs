using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// What an embeddable editor asks of the object it is embedded in (a grid cell, a tree node, a control):
	/// the value to show, its type and format, appearances, the control and graphics to measure with.
	/// An ownerContext tells the owner which of its items (cell, node ...) is meant.
	/// </summary>
	public abstract partial class EmbeddableEditorOwnerBase
	{
		/// <summary>Raised for a key pressed down in the owner (editors that want the owner's key events listen).</summary>
		public event KeyEventHandler KeyDown;

		/// <summary>Raised for a character typed in the owner.</summary>
		public event KeyPressEventHandler KeyPress;

		/// <summary>Raised for a key released in the owner.</summary>
		public event KeyEventHandler KeyUp;

		/// <summary>Raises KeyDown.</summary>
		public void RaiseKeyDown( KeyEventArgs e )
		{
			if ( this.KeyDown != null )
				this.KeyDown( this, e );
		}

		/// <summary>Raises KeyPress.</summary>
		public void RaiseKeyPress( KeyPressEventArgs e )
		{
			if ( this.KeyPress != null )
				this.KeyPress( this, e );
		}

		/// <summary>Raises KeyUp.</summary>
		public void RaiseKeyUp( KeyEventArgs e )
		{
			if ( this.KeyUp != null )
				this.KeyUp( this, e );
		}

		/// <summary>The value the owner holds for the context.</summary>
		public abstract object GetValue( object ownerContext );

		/// <summary>The control the editor is shown in.</summary>
		public abstract Control GetControl( object ownerContext );

		/// <summary>The type of the owner's value; null when not known.</summary>
		public virtual Type GetDataType( object ownerContext )
		{
			object value = this.GetValue( ownerContext );
			return value != null && value != DBNull.Value ? value.GetType() : null;
		}

		/// <summary>The format string and format provider the owner's value is shown with.</summary>
		public virtual void GetFormatInfo( object ownerContext, out string format, out IFormatProvider provider )
		{
			format = null;
			provider = null;
		}

		/// <summary>Merges the owner's appearance for an area of the editor into appearance; returns whether the owner resolved it.</summary>
		public bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area )
		{
			return this.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, false, null );
		}

		/// <summary>
		/// Merges the owner's appearance for an area of the editor (hot-tracked or not; customArea names a
		/// Custom area) into appearance; returns whether the owner resolved it.
		/// </summary>
		public virtual bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			Control control = this.GetControl( ownerContext );
			if ( control == null )
				return false;

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
			{
				appearance.ForeColor = control.ForeColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = control.BackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			return true;
		}

		/// <summary>A graphics object to measure with; give it back through ReleaseCachedGraphics.</summary>
		public virtual Graphics GetCachedGraphics( object ownerContext )
		{
			return DrawUtility.GetCachedGraphics( this.GetControl( ownerContext ) );
		}

		/// <summary>Gives back a graphics object got through GetCachedGraphics.</summary>
		public virtual void ReleaseCachedGraphics( Graphics graphics )
		{
			DrawUtility.ReleaseCachedGraphics( graphics );
		}

		/// <summary>The image list that appearance image indexes refer to.</summary>
		public virtual ImageList GetImageList( object ownerContext )
		{
			return null;
		}

		/// <summary>Whether the editor draws a focus rectangle for the context.</summary>
		public virtual bool ShouldDrawFocus( object ownerContext )
		{
			Control control = this.GetControl( ownerContext );
			return control != null && control.Focused;
		}

		/// <summary>Whether the owner's value may not be changed.</summary>
		public virtual bool IsReadOnly( object ownerContext )
		{
			return false;
		}

		/// <summary>Whether the owner is enabled.</summary>
		public virtual bool IsEnabled( object ownerContext )
		{
			Control control = this.GetControl( ownerContext );
			return control == null || control.Enabled;
		}

		/// <summary>
		/// Answers an extended question (its name passed in info) with a value put in info; returns
		/// false when the owner does not answer it.
		/// </summary>
		public virtual bool GetExtendedInfo( object ownerContext, ref object info )
		{
			return false;
		}

		/// <summary>Whether the owner is being designed.</summary>
		public virtual bool DesignMode { get { return false; } }

		/// <summary>Whether a click on the owner's element starts editing it.</summary>
		public virtual bool EnterEditModeOnClick( object ownerContext )
		{
			return true;
		}

		/// <summary>The border style the editor draws with; false when the owner leaves it to the editor.</summary>
		public virtual bool GetBorderStyle( object ownerContext, out UIElementBorderStyle borderStyle )
		{
			borderStyle = UIElementBorderStyle.Default;
			return false;
		}

		/// <summary>The style of the editor's buttons; false when the owner leaves it to the editor.</summary>
		public virtual bool GetButtonStyle( object ownerContext, out UIElementButtonStyle buttonStyle )
		{
			buttonStyle = UIElementButtonStyle.Default;
			return false;
		}

		/// <summary>The look the editor's element is drawn with.</summary>
		public virtual EmbeddableElementDisplayStyle GetDisplayStyle( object ownerContext )
		{
			return EmbeddableElementDisplayStyle.Default;
		}

		/// <summary>The editor that shows the context's value.</summary>
		public virtual EmbeddableEditorBase GetEditor( object ownerContext )
		{
			return null;
		}

		/// <summary>What the editor keeps with the owner's context (see SetEditorContext).</summary>
		public virtual object GetEditorContext( object ownerContext )
		{
			return null;
		}

		/// <summary>Keeps something of the editor's with the owner's context.</summary>
		public virtual void SetEditorContext( object ownerContext, object editorContext )
		{
		}

		/// <summary>The colour drawn transparent in the editor's images.</summary>
		public virtual Color GetImageTransparentColor( object ownerContext )
		{
			return Color.Empty;
		}

		/// <summary>The text shown for a null value; false when the owner has none.</summary>
		public virtual bool GetNullText( object ownerContext, out string nullText )
		{
			nullText = string.Empty;
			return false;
		}

		/// <summary>Whether the editor wraps its text.</summary>
		public virtual bool WrapText( object ownerContext )
		{
			return false;
		}

		/// <summary>The element the editor shows for the context, when the owner has one.</summary>
		public virtual EmbeddableUIElementBase GetEditorElement( object ownerContext )
		{
			return null;
		}
	}
}
