using System;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UIAutomation.Proxies
{
	/// <summary>
	/// The provider that UI automation clients talk to for a UI fragment: it hands every call to
	/// the fragment's stub, translating the clients' numeric property and pattern ids into the
	/// stub's own ids.
	/// </summary>
	public class FragmentUIAProviderProxy : IRawElementProviderFragment, IRawElementProviderSimple
	{
		private readonly FragmentUIAProviderStub stub;

		/// <summary>Creates the provider of the stub.</summary>
		public FragmentUIAProviderProxy( FragmentUIAProviderStub stub )
		{
			if ( null == stub )
				throw new ArgumentNullException( "stub" );

			this.stub = stub;
		}

		/// <summary>The stub the calls go to.</summary>
		public FragmentUIAProviderStub Stub
		{
			get { return this.stub; }
		}

		/// <summary>
		/// False: this provider answers for its fragment itself rather than passing the calls on to
		/// the provider of another element.
		/// </summary>
		public virtual bool IsDelegatingProvider
		{
			get { return false; }
		}

		#region IRawElementProviderSimple

		public ProviderOptions ProviderOptions
		{
			get { return this.stub.GetProviderOptions(); }
		}

		public object GetPatternProvider( int patternId )
		{
			AutomationPatternIds id;
			if ( !Utilities.TryGetPatternId( patternId, out id ) )
				return null;

			return this.stub.GetPatternProvider( id );
		}

		public object GetPropertyValue( int propertyId )
		{
			AutomationPropertyIds id;
			if ( !Utilities.TryGetPropertyId( propertyId, out id ) )
				return null;

			return this.stub.GetPropertyValue( id );
		}

		public IRawElementProviderSimple HostRawElementProvider
		{
			get { return this.stub.GetHostRawElementProvider(); }
		}

		#endregion IRawElementProviderSimple

		#region IRawElementProviderFragment

		public System.Windows.Rect BoundingRectangle
		{
			get { return this.stub.GetBoundingRect(); }
		}

		public IRawElementProviderFragmentRoot FragmentRoot
		{
			get { return this.stub.GetFragmentRoot(); }
		}

		public IRawElementProviderSimple[] GetEmbeddedFragmentRoots()
		{
			return this.stub.GetEmbeddedFragmentRoots();
		}

		public int[] GetRuntimeId()
		{
			return this.stub.GetRuntimeId();
		}

		public IRawElementProviderFragment Navigate( NavigateDirection direction )
		{
			return this.stub.Navigate( direction );
		}

		public void SetFocus()
		{
			this.stub.SetFocus();
		}

		#endregion IRawElementProviderFragment
	}

	/// <summary>The provider of the root of a fragment (a control): also finds elements by point and the focus.</summary>
	public class FragmentRootUIAProviderProxy : FragmentUIAProviderProxy, IRawElementProviderFragmentRoot
	{
		private readonly FragmentRootUIAProviderStub rootStub;

		/// <summary>Creates the provider of the root stub.</summary>
		public FragmentRootUIAProviderProxy( FragmentRootUIAProviderStub stub )
			: base( stub )
		{
			this.rootStub = stub;
		}

		public IRawElementProviderFragment ElementProviderFromPoint( double x, double y )
		{
			return this.rootStub.ElementProviderFromPointInternal( x, y );
		}

		public IRawElementProviderFragment GetFocus()
		{
			return this.rootStub.GetFocus();
		}
	}
}
