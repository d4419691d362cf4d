// Stand-in for the .NET Framework's UIAutomationProvider assembly (UI Automation's provider side),
// which Mono does not ship. The controls' classes have fields and methods typed from its
// provider interfaces, so Mono needs an assembly of that name to load them. It holds only the
// types the program uses. No UI Automation client runs on this machine: ClientsAreListening is
// false, so the controls raise no events, and a window asked for its provider answers none.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Automation;

[assembly: AssemblyVersion( "4.0.0.0" )]
[assembly: AssemblyTitle( "UIAutomationProvider (stand-in)" )]

namespace System.Windows.Automation.Provider
{
	[Flags]
	public enum ProviderOptions
	{
		ClientSideProvider = 0x1,
		ServerSideProvider = 0x2,
		NonClientAreaProvider = 0x4,
		OverrideProvider = 0x8,
		ProviderOwnsSetFocus = 0x10,
		UseComThreading = 0x20,
	}

	public enum NavigateDirection
	{
		Parent = 0,
		NextSibling = 1,
		PreviousSibling = 2,
		FirstChild = 3,
		LastChild = 4,
	}

	[ComVisible( true )]
	public interface IRawElementProviderSimple
	{
		ProviderOptions ProviderOptions { get; }
		object GetPatternProvider( int patternId );
		object GetPropertyValue( int propertyId );
		IRawElementProviderSimple HostRawElementProvider { get; }
	}

	[ComVisible( true )]
	public interface IRawElementProviderFragment : IRawElementProviderSimple
	{
		IRawElementProviderFragment Navigate( NavigateDirection direction );
		int[] GetRuntimeId();
		Rect BoundingRectangle { get; }
		IRawElementProviderSimple[] GetEmbeddedFragmentRoots();
		void SetFocus();
		IRawElementProviderFragmentRoot FragmentRoot { get; }
	}

	[ComVisible( true )]
	public interface IRawElementProviderFragmentRoot : IRawElementProviderFragment
	{
		IRawElementProviderFragment ElementProviderFromPoint( double x, double y );
		IRawElementProviderFragment GetFocus();
	}

	public static class AutomationInteropProvider
	{
		/// <summary>The object id (lParam of WM_GETOBJECT) with which UI Automation asks a window for its provider.</summary>
		public const int RootObjectId = -25;

		/// <summary>False: there is no UI Automation client on this machine.</summary>
		public static bool ClientsAreListening
		{
			get { return false; }
		}

		/// <summary>The answer to WM_GETOBJECT: none, as no client can take the provider.</summary>
		public static IntPtr ReturnRawElementProvider( IntPtr hwnd, IntPtr wParam, IntPtr lParam, IRawElementProviderSimple el )
		{
			if ( null == el )
				throw new ArgumentNullException( "el" );

			return IntPtr.Zero;
		}

		// With no client listening, there is no one to raise the events to.
		public static void RaiseAutomationEvent( AutomationEvent eventId, IRawElementProviderSimple provider, AutomationEventArgs e )
		{
		}

		public static void RaiseAutomationPropertyChangedEvent( IRawElementProviderSimple element, AutomationPropertyChangedEventArgs e )
		{
		}

		public static void RaiseStructureChangedEvent( IRawElementProviderSimple provider, StructureChangedEventArgs e )
		{
		}
	}
}
