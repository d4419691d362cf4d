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

	// The control patterns' provider interfaces: the members the controls implement or call.
	[ComVisible( true )]
	public interface IInvokeProvider
	{
		void Invoke();
	}

	[ComVisible( true )]
	public interface IToggleProvider
	{
		void Toggle();
		ToggleState ToggleState { get; }
	}

	[ComVisible( true )]
	public interface IExpandCollapseProvider
	{
		void Expand();
		void Collapse();
		ExpandCollapseState ExpandCollapseState { get; }
	}

	[ComVisible( true )]
	public interface IDockProvider
	{
		DockPosition DockPosition { get; }
	}

	[ComVisible( true )]
	public interface IGridItemProvider
	{
		int Row { get; }
		int Column { get; }
		int RowSpan { get; }
		int ColumnSpan { get; }
		IRawElementProviderSimple ContainingGrid { get; }
	}

	[ComVisible( true )]
	public interface IGridProvider
	{
		int RowCount { get; }
		int ColumnCount { get; }
	}

	[ComVisible( true )]
	public interface IMultipleViewProvider
	{
		int CurrentView { get; }
		int[] GetSupportedViews();
	}

	[ComVisible( true )]
	public interface IRangeValueProvider
	{
		double Value { get; }
		bool IsReadOnly { get; }
		double Maximum { get; }
		double Minimum { get; }
		double LargeChange { get; }
		double SmallChange { get; }
	}

	[ComVisible( true )]
	public interface IScrollProvider
	{
		double HorizontalScrollPercent { get; }
		double VerticalScrollPercent { get; }
		double HorizontalViewSize { get; }
		double VerticalViewSize { get; }
		bool HorizontallyScrollable { get; }
		bool VerticallyScrollable { get; }
	}

	[ComVisible( true )]
	public interface ISelectionItemProvider
	{
		bool IsSelected { get; }
		IRawElementProviderSimple SelectionContainer { get; }
	}

	[ComVisible( true )]
	public interface ISelectionProvider
	{
		IRawElementProviderSimple[] GetSelection();
		bool CanSelectMultiple { get; }
		bool IsSelectionRequired { get; }
	}

	[ComVisible( true )]
	public interface ITableItemProvider : IGridItemProvider
	{
		IRawElementProviderSimple[] GetRowHeaderItems();
		IRawElementProviderSimple[] GetColumnHeaderItems();
	}

	[ComVisible( true )]
	public interface ITableProvider : IGridProvider
	{
		IRawElementProviderSimple[] GetRowHeaders();
		IRawElementProviderSimple[] GetColumnHeaders();
	}

	[ComVisible( true )]
	public interface ITransformProvider
	{
		bool CanMove { get; }
		bool CanResize { get; }
		bool CanRotate { get; }
	}

	[ComVisible( true )]
	public interface IValueProvider
	{
		bool IsReadOnly { get; }
		string Value { get; }
	}

	[ComVisible( true )]
	public interface IWindowProvider
	{
		bool Maximizable { get; }
		bool Minimizable { get; }
		bool IsModal { get; }
		WindowVisualState VisualState { get; }
		WindowInteractionState InteractionState { get; }
		bool IsTopmost { get; }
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

		/// <summary>The host provider of a window: none, as no UI Automation core runs here.</summary>
		public static IRawElementProviderSimple HostProviderFromHandle( IntPtr hwnd )
		{
			return null;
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
