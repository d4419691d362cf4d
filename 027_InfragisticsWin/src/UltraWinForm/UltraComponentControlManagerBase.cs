using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>
	/// Base of the components that manage controls of their own on a form (the form manager's dock
	/// areas): the update counter, Enabled/Visible, the app-styling role, the theme and flat-mode
	/// settings, and the property change notification.
	/// </summary>
	[ToolboxItem( false )]
	public abstract class UltraComponentControlManagerBase : UltraComponentBase
	{
		private const byte ResolvedValueUnset = 0xff;

		private int updateCount;
		private bool enabled = true;
		private bool visible = true;
		private ComponentRole componentRole;
		private DefaultableBoolean useOsThemes = DefaultableBoolean.Default;
		private DefaultableBoolean useFlatMode = DefaultableBoolean.Default;
		private byte useOsThemesResolved = ResolvedValueUnset;
		private AlphaBlendMode alphaBlendMode = AlphaBlendMode.Optimized;

		#region Update

		/// <summary>Suspends painting of the managed controls until <see cref="EndUpdate()"/>.</summary>
		public virtual void BeginUpdate()
		{
			this.updateCount++;
		}

		/// <summary>Resumes painting and invalidates the managed controls.</summary>
		public void EndUpdate()
		{
			this.EndUpdate( true );
		}

		/// <summary>Resumes painting; invalidates the managed controls if asked.</summary>
		public virtual void EndUpdate( bool invalidate )
		{
			if ( this.updateCount > 0 )
				this.updateCount--;

			if ( invalidate && this.updateCount == 0 )
				this.InvalidateControls();
		}

		/// <summary>True between <see cref="BeginUpdate"/> and the matching <see cref="EndUpdate()"/>.</summary>
		[Browsable( false )]
		public bool IsUpdating
		{
			get { return this.updateCount > 0; }
		}

		#endregion // Update

		#region Enabled / Visible

		/// <summary>Whether the managed controls are enabled.</summary>
		[DefaultValue( true )]
		public virtual bool Enabled
		{
			get { return this.enabled; }
			set
			{
				if ( value == this.enabled )
					return;

				this.enabled = value;
				this.ChangeControlsEnabledState();
			}
		}

		/// <summary>Whether the managed controls are shown.</summary>
		[DefaultValue( true )]
		public virtual bool Visible
		{
			get { return this.visible; }
			set
			{
				if ( value == this.visible )
					return;

				this.visible = value;
				this.ChangeControlsVisibleState();
			}
		}

		/// <summary>Invoked when <see cref="Enabled"/> has changed.</summary>
		protected abstract void ChangeControlsEnabledState();

		/// <summary>Invoked when <see cref="Visible"/> has changed.</summary>
		protected abstract void ChangeControlsVisibleState();

		/// <summary>Makes the managed controls recreate their elements.</summary>
		protected abstract void DirtyChildElements();

		/// <summary>Invalidates the managed controls.</summary>
		protected abstract void InvalidateControls();

		#endregion // Enabled / Visible

		#region App styling and themes

		/// <summary>The app-styling role of the component.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ComponentRole ComponentRole
		{
			get
			{
				if ( null == this.componentRole )
					this.componentRole = this.CreateComponentRole();

				return this.componentRole;
			}
		}

		/// <summary>Creates the app-styling role of the component.</summary>
		protected abstract ComponentRole CreateComponentRole();

		/// <summary>Whether the managed controls draw with the operating system's themes.</summary>
		public DefaultableBoolean UseOsThemes
		{
			get { return this.useOsThemes; }
			set
			{
				if ( value == this.useOsThemes )
					return;

				Utilities.VerifyEnumIsValid( value, "UseOsThemes" );
				this.useOsThemes = value;
				this.useOsThemesResolved = ResolvedValueUnset;
				this.NotifyPropChange( UltraControlPropIds.UseOsThemes );
				this.NotifyPropChange( UltraControlPropIds.SupportThemes );
			}
		}

		/// <summary>UseOsThemes resolved against the app style; true unless something says False.</summary>
		[Browsable( false )]
		public bool UseOsThemesResolved
		{
			get
			{
				if ( ResolvedValueUnset == this.useOsThemesResolved )
				{
					ComponentRole role = this.ComponentRole;
					this.useOsThemesResolved = (byte)(DefaultableBoolean)StyleUtilities.CalculateResolvedValue(
						role != null ? role.ResolutionOrder : ResolutionOrder.Default,
						role != null ? role.UseOsThemes : DefaultableBoolean.Default,
						this.useOsThemes, DefaultableBoolean.Default, DefaultableBoolean.True );
				}

				return this.useOsThemesResolved == (byte)DefaultableBoolean.True;
			}
		}

		/// <summary>Whether the managed controls draw flat.</summary>
		public DefaultableBoolean UseFlatMode
		{
			get { return this.useFlatMode; }
			set
			{
				if ( value == this.useFlatMode )
					return;

				Utilities.VerifyEnumIsValid( value, "UseFlatMode" );
				this.useFlatMode = value;
				this.NotifyPropChange( UltraControlPropIds.UseFlatMode );
			}
		}

		/// <summary>How the managed controls draw alpha blended parts.</summary>
		[DefaultValue( AlphaBlendMode.Optimized )]
		public AlphaBlendMode AlphaBlendMode
		{
			get { return this.alphaBlendMode; }
			set
			{
				if ( value == this.alphaBlendMode )
					return;

				this.alphaBlendMode = value;
				this.NotifyPropChange( UltraControlPropIds.AlphaBlendMode );
			}
		}

		#endregion // App styling and themes

		#region Property change notification

		/// <summary>Raises PropertyChanged for a property of this component.</summary>
		protected override void NotifyPropChange( Enum propId )
		{
			this.NotifyPropChange( propId, null );
		}

		/// <summary>Raises PropertyChanged for a property of this component, caused by the trigger given.</summary>
		protected void NotifyPropChange( Enum propId, PropChangeInfo trigger )
		{
			this.OnPropertyChanged( new PropertyChangedEventArgs( new PropChangeInfo( this, propId, trigger ) ) );
		}

		/// <summary>Tells the designer, if any, that this component has changed.</summary>
		protected void NotifyDesignEnvironmentOfChange()
		{
			IComponentChangeService changeService = this.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;
			if ( null == changeService )
				return;

			changeService.OnComponentChanging( this, null );
			changeService.OnComponentChanged( this, null, null, null );
		}

		#endregion // Property change notification

		/// <summary>Releases the app-styling role.</summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && null != this.componentRole )
			{
				this.componentRole.Dispose();
				this.componentRole = null;
			}

			base.Dispose( disposing );
		}
	}
}
