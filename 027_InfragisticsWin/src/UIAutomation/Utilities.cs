using System;
using System.Drawing;
using System.Threading;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UIAutomation
{
	/// <summary>
	/// Helpers of the UI automation providers: the stub behind a provider, runtime ids, screen
	/// rectangles, raising events, and the translation between the clients' numeric ids and the
	/// stubs' own ids (matched by the identifiers' programmatic names, e.g.
	/// "ValuePatternIdentifiers.ValueProperty" is ValuePatternValuePropertyId).
	/// </summary>
	internal static partial class Utilities
	{
		private static int lastRuntimeId;

		/// <summary>The stub behind a provider made by the stubs; null for any other provider.</summary>
		internal static FragmentUIAProviderStub GetStub( IRawElementProviderFragment provider )
		{
			Proxies.FragmentUIAProviderProxy proxy = provider as Proxies.FragmentUIAProviderProxy;
			return null != proxy ? proxy.Stub : null;
		}

		/// <summary>A number unique in this process for the runtime id of an element.</summary>
		internal static int GenerateNextRuntimeId()
		{
			return Interlocked.Increment( ref lastRuntimeId );
		}

		/// <summary>The rectangle as UI automation takes it (an empty rectangle is Rect.Empty).</summary>
		internal static System.Windows.Rect RectFromRectangle( Rectangle rect )
		{
			if ( rect.IsEmpty )
				return System.Windows.Rect.Empty;

			return new System.Windows.Rect( rect.X, rect.Y, rect.Width, rect.Height );
		}

		/// <summary>Raises the event for the provider's element when a client is listening.</summary>
		internal static void RaiseUIAutomationEvent( AutomationEventIds eventId, IRawElementProviderFragment provider )
		{
			if ( null == provider || !AutomationInteropProvider.ClientsAreListening )
				return;

			if ( eventId == AutomationEventIds.StructureChangedEventId )
			{
				AutomationInteropProvider.RaiseStructureChangedEvent( provider,
					new StructureChangedEventArgs( StructureChangeType.ChildrenInvalidated, provider.GetRuntimeId() ?? new int[0] ) );
				return;
			}

			AutomationEvent automationEvent;
			switch ( eventId )
			{
				case AutomationEventIds.AutomationFocusChangedEventId: automationEvent = AutomationElementIdentifiers.AutomationFocusChangedEvent; break;
				case AutomationEventIds.InvokePatternOnInvokedEventId: automationEvent = InvokePatternIdentifiers.InvokedEvent; break;
				case AutomationEventIds.MenuOpenedEventId: automationEvent = AutomationElementIdentifiers.MenuOpenedEvent; break;
				case AutomationEventIds.MenuClosedEventId: automationEvent = AutomationElementIdentifiers.MenuClosedEvent; break;
				case AutomationEventIds.SelectionItemPatternOnElementSelectedEventId: automationEvent = SelectionItemPatternIdentifiers.ElementSelectedEvent; break;
				default: return;
			}

			AutomationInteropProvider.RaiseAutomationEvent( automationEvent, provider, new AutomationEventArgs( automationEvent ) );
		}

		/// <summary>The toggle state UI automation reports for a check state.</summary>
		internal static ToggleState ConvertCheckStateToToggleState( System.Windows.Forms.CheckState checkState )
		{
			switch ( checkState )
			{
				case System.Windows.Forms.CheckState.Checked:
					return ToggleState.On;
				case System.Windows.Forms.CheckState.Indeterminate:
					return ToggleState.Indeterminate;
				default:
					return ToggleState.Off;
			}
		}

		/// <summary>Raises the change of a property of the provider's element when a client is listening.</summary>
		internal static void RaiseAutomationPropertyChangedEvent( IRawElementProviderFragment provider, AutomationPropertyIds propertyId, object oldValue, object newValue )
		{
			if ( null == provider || !AutomationInteropProvider.ClientsAreListening )
				return;

			AutomationProperty property = LookupProperty( propertyId );
			if ( null == property )
				return;

			AutomationInteropProvider.RaiseAutomationPropertyChangedEvent( provider, new AutomationPropertyChangedEventArgs( property, oldValue, newValue ) );
		}

		/// <summary>The provider interface of a pattern (e.g. IValueProvider for ValuePatternId).</summary>
		internal static Type GetInterfaceType( AutomationPatternIds patternId )
		{
			string name = patternId.ToString();
			name = name.Substring( 0, name.Length - "PatternId".Length );
			return typeof( IRawElementProviderSimple ).Assembly.GetType( "System.Windows.Automation.Provider.I" + name + "Provider", false );
		}

		/// <summary>The stubs' id of a client's numeric property id.</summary>
		internal static bool TryGetPropertyId( int id, out AutomationPropertyIds propertyId )
		{
			AutomationProperty property = AutomationProperty.LookupById( id );
			propertyId = default( AutomationPropertyIds );
			return null != property && Enum.TryParse( IdName( property.ProgrammaticName ) + "Id", out propertyId );
		}

		/// <summary>The stubs' id of a client's numeric pattern id.</summary>
		internal static bool TryGetPatternId( int id, out AutomationPatternIds patternId )
		{
			AutomationPattern pattern = AutomationPattern.LookupById( id );
			patternId = default( AutomationPatternIds );
			return null != pattern && Enum.TryParse( IdName( pattern.ProgrammaticName ).Replace( "PatternPattern", "Pattern" ) + "Id", out patternId );
		}

		private static AutomationProperty LookupProperty( AutomationPropertyIds propertyId )
		{
			if ( propertyId == AutomationPropertyIds.Name )
				propertyId = AutomationPropertyIds.NamePropertyId;
			else if ( propertyId == AutomationPropertyIds.ToggleToggleState )
				propertyId = AutomationPropertyIds.TogglePatternToggleStatePropertyId;

			string name = propertyId.ToString();
			name = name.Substring( 0, name.Length - "Id".Length );

			foreach ( Type type in typeof( AutomationElementIdentifiers ).Assembly.GetTypes() )
			{
				if ( !type.Name.EndsWith( "Identifiers" ) )
					continue;

				string prefix = type.Name == "AutomationElementIdentifiers" ? string.Empty : type.Name.Substring( 0, type.Name.Length - "Identifiers".Length );
				if ( !name.StartsWith( prefix ) )
					continue;

				System.Reflection.FieldInfo field = type.GetField( name.Substring( prefix.Length ) );
				if ( null != field && field.GetValue( null ) is AutomationProperty )
					return (AutomationProperty)field.GetValue( null );
			}

			return null;
		}

		// "ValuePatternIdentifiers.ValueProperty" -> "ValuePatternValueProperty";
		// "AutomationElementIdentifiers.NameProperty" -> "NameProperty".
		private static string IdName( string programmaticName )
		{
			int dot = programmaticName.IndexOf( '.' );
			string owner = dot < 0 ? string.Empty : programmaticName.Substring( 0, dot ).Replace( "Identifiers", string.Empty );
			if ( owner == "AutomationElement" )
				owner = string.Empty;

			return owner + programmaticName.Substring( dot + 1 );
		}
	}

	/// <summary>
	/// Listens on a control's window for the UI automation clients' WM_GETOBJECT request and
	/// answers it with the control's provider.
	/// </summary>
	internal class UiaProviderControlNativeWindow : NativeWindow
	{
		private const int WM_GETOBJECT = 0x003D;

		private readonly UltraControlBase control;

		internal UiaProviderControlNativeWindow( UltraControlBase control )
		{
			this.control = control;
			this.AssignHandle( control.Handle );
			control.HandleDestroyed += new EventHandler( this.OnHandleDestroyed );
		}

		private void OnHandleDestroyed( object sender, EventArgs e )
		{
			this.control.HandleDestroyed -= new EventHandler( this.OnHandleDestroyed );
			this.ReleaseHandle();
		}

		protected override void WndProc( ref Message m )
		{
			if ( m.Msg == WM_GETOBJECT && (int)(long)m.LParam == AutomationInteropProvider.RootObjectId &&
				UltraControlBase.UIAutomationForCodedUITestingEnabled )
			{
				IRawElementProviderSimple provider = this.control.UIAutomationProvider;
				if ( null != provider )
				{
					m.Result = AutomationInteropProvider.ReturnRawElementProvider( m.HWnd, m.WParam, m.LParam, provider );
					return;
				}
			}

			base.WndProc( ref m );
		}
	}
}
