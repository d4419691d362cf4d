using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// Implemented by the components whose look an application style set can give (they own a
	/// <see cref="ComponentRole"/>).
	/// </summary>
	public interface ISupportAppStyling
	{
		/// <summary>The role of the component.</summary>
		ComponentRole ComponentRole { get; }
	}

	/// <summary>
	/// Which of the style set's values and the control's own values wins.
	/// </summary>
	public enum ResolutionOrder
	{
		/// <summary>The style's values first, then the control's.</summary>
		Default = 0,
		/// <summary>The control's values first, then the style's.</summary>
		ControlThenStyle,
		/// <summary>The style's values first, then the control's.</summary>
		StyleThenControl,
		/// <summary>Only the style's values.</summary>
		StyleOnly,
		/// <summary>Only the control's values.</summary>
		ControlOnly,
	}

	/// <summary>
	/// A <see cref="ResolutionOrder"/> as the steps a resolve takes: the style's values before the
	/// control's, the control's, the style's after the control's.
	/// </summary>
	public struct ResolutionOrderInfo
	{
		private readonly ResolutionOrder order;

		/// <summary>Creates the steps of the given order.</summary>
		public ResolutionOrderInfo( ResolutionOrder order )
		{
			this.order = order;
		}

		/// <summary>The order.</summary>
		public ResolutionOrder ResolutionOrder { get { return this.order; } }

		/// <summary>Whether the style's values are taken before the control's.</summary>
		public bool UseStyleBefore
		{
			get { return this.order == ResolutionOrder.Default || this.order == ResolutionOrder.StyleThenControl || this.order == ResolutionOrder.StyleOnly; }
		}

		/// <summary>Whether the control's values are taken.</summary>
		public bool UseControlInfo
		{
			get { return this.order != ResolutionOrder.StyleOnly; }
		}

		/// <summary>Whether the style's values are taken after the control's.</summary>
		public bool UseStyleAfter
		{
			get { return this.order == ResolutionOrder.ControlThenStyle; }
		}
	}

	/// <summary>
	/// The role of a component in the application styling: the style set and library it takes
	/// its look from and the roles of its elements. With no style set loaded the roles give no
	/// values and the control's own appearances stand.
	/// </summary>
	public partial class ComponentRole : IDisposable
	{
		private readonly object component;
		private readonly string name;
		private string styleSetName = string.Empty;
		private string styleLibraryName = string.Empty;
		private bool enabled = true;
		private int version;
		private Dictionary<string, UIRole> roles;

		/// <summary>Creates the role of the given component under the given role name.</summary>
		public ComponentRole( object component, string name )
		{
			this.component = component;
			this.name = name;
		}

		/// <summary>The component the role belongs to.</summary>
		public object Component { get { return this.component; } }

		/// <summary>The role name.</summary>
		public string Name { get { return this.name; } }

		/// <summary>The style set the component takes its look from; empty for the default one.</summary>
		public string StyleSetName
		{
			get { return this.styleSetName; }
			set { this.styleSetName = value ?? string.Empty; this.OnSettingChanged(); }
		}

		/// <summary>The style library the component takes its look from; empty for the application's.</summary>
		public string StyleLibraryName
		{
			get { return this.styleLibraryName; }
			set { this.styleLibraryName = value ?? string.Empty; this.OnSettingChanged(); }
		}

		/// <summary>Whether app styling is used.</summary>
		public bool Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; this.OnSettingChanged(); }
		}

		/// <summary>The resolution order of the style set (its component role's first); Default with no style set loaded.</summary>
		public ResolutionOrder ResolutionOrder
		{
			get
			{
				StyleSet styleSet = this.StyleSet;
				ComponentRoleSettings settings = this.ComponentRoleSettings;
				if ( null != settings && settings.ResolutionOrder != ResolutionOrder.Default )
					return settings.ResolutionOrder;

				return null != styleSet ? styleSet.ResolutionOrder : ResolutionOrder.Default;
			}
		}

		/// <summary>The style set's UseFlatMode (its component role's first); Default with no style set loaded.</summary>
		public DefaultableBoolean UseFlatMode
		{
			get
			{
				StyleSet styleSet = this.StyleSet;
				ComponentRoleSettings settings = this.ComponentRoleSettings;
				if ( null != settings && settings.UseFlatMode != DefaultableBoolean.Default )
					return settings.UseFlatMode;

				return null != styleSet ? styleSet.UseFlatMode : DefaultableBoolean.Default;
			}
		}

		/// <summary>The style set's UseOsThemes (its component role's first); Default with no style set loaded.</summary>
		public DefaultableBoolean UseOsThemes
		{
			get
			{
				StyleSet styleSet = this.StyleSet;
				ComponentRoleSettings settings = this.ComponentRoleSettings;
				if ( null != settings && settings.UseOsThemes != DefaultableBoolean.Default )
					return settings.UseOsThemes;

				return null != styleSet ? styleSet.UseOsThemes : DefaultableBoolean.Default;
			}
		}

		/// <summary>Changes with every setting and every library change, so cached resolved values are known to be stale.</summary>
		public int Version { get { return this.version + StyleManager.Version; } }

		/// <summary>Marks the values resolved so far as stale.</summary>
		public void BumpVersion()
		{
			this.version++;
		}

		// A changed style set, library or UseAppStyling: the stale values are dropped and a shown
		// control redraws in its new look at once.
		private void OnSettingChanged()
		{
			this.BumpVersion();

			Control control = this.component as Control;
			if ( null != control && control.IsHandleCreated )
				StyleManager.RefreshControl( control );
		}

		/// <summary>The steps of the role's resolution order.</summary>
		public ResolutionOrderInfo GetResolutionOrderInfo()
		{
			return new ResolutionOrderInfo( this.ResolutionOrder );
		}

		/// <summary>The steps of the resolution order of a role, or the default steps for none.</summary>
		public static ResolutionOrderInfo GetResolutionOrderInfo( ComponentRole role )
		{
			return role != null ? role.GetResolutionOrderInfo() : new ResolutionOrderInfo( ResolutionOrder.Default );
		}

		/// <summary>The role of one of the component's elements.</summary>
		public UIRole GetRole( string roleName )
		{
			if ( this.roles == null )
				this.roles = new Dictionary<string, UIRole>();

			UIRole role;
			if ( !this.roles.TryGetValue( roleName, out role ) )
				this.roles[ roleName ] = role = new UIRole( this, roleName );

			return role;
		}

		/// <summary>Releases the role.</summary>
		public virtual void Dispose()
		{
			if ( this.roles != null )
				this.roles.Clear();
		}
	}

	/// <summary>
	/// The role of a control: a <see cref="ComponentRole"/> for a control.
	/// </summary>
	public class UltraControlRole : ComponentRole
	{
		/// <summary>Creates the role of the given control under the given role name.</summary>
		public UltraControlRole( Control control, string name )
			: base( control, name )
		{
		}
	}

	/// <summary>
	/// Registers the style information of the component types, and keeps the loaded style libraries.
	/// </summary>
	public static partial class StyleManager
	{
		private static readonly HashSet<Type> registered = new HashSet<Type>();

		/// <summary>Notes the component type; its roles are then known to the style manager.</summary>
		public static void VerifyStyleInformationRegistered( Type type )
		{
			lock ( registered )
				registered.Add( type );
		}
	}

	/// <summary>
	/// Resolves a value from a style set's value and a control's value.
	/// </summary>
	public static partial class StyleUtilities
	{
		/// <summary>
		/// The first of the style's and the control's values that is not <paramref name="defaultValue"/>,
		/// taken in the given order; <paramref name="fallback"/> when neither is set.
		/// </summary>
		public static object CalculateResolvedValue( ResolutionOrder order, object styleValue, object controlValue, object defaultValue, object fallback )
		{
			ResolutionOrderInfo info = new ResolutionOrderInfo( order );

			if ( info.UseStyleBefore && !object.Equals( styleValue, defaultValue ) )
				return styleValue;

			if ( info.UseControlInfo && !object.Equals( controlValue, defaultValue ) )
				return controlValue;

			if ( info.UseStyleAfter && !object.Equals( styleValue, defaultValue ) )
				return styleValue;

			return fallback;
		}

		/// <summary>Marks the resolved style values the control caches as stale.</summary>
		public static void DirtyCachedPropertyVals( Control control )
		{
			ISupportAppStyling styled = control as ISupportAppStyling;
			if ( styled != null && styled.ComponentRole != null )
				styled.ComponentRole.BumpVersion();
		}
	}
}
