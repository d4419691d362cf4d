/*
 * Binds one FormattedLinkEditor to one embeddable-editor owner and owner context, answering
 * IFormattedLinkLabelOwner queries by forwarding them to that owner or editor. SyncOwnerInfo pulls
 * the owner's value, text rendering mode and resolved font, and re-parses the value only when one
 * of them differs from its cache; Value returns that cached parse, null until the first re-parse.
 * ResolveAppearance combines owner appearance with UIRole styling. A link click raises the
 * editor's event, then resolves the href against the base URL, records it as visited and may open
 * it through the shell.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.AppStyling;
using System.Diagnostics;
namespace Infragistics.Win.FormattedLinkLabel
{
	internal class LinkEditorInfo : IFormattedLinkLabelOwner
	{
		private FormattedLinkEditor		linkEditor;
		private EmbeddableEditorOwnerBase			owner;
		private object									ownerContext;

		#region Caching Fields
		/// <summary>
		/// Sentinel instance: object.Equals against it is false for null and ordinary values, so
		/// the first SyncOwnerInfo treats the value as changed.
		/// </summary>
		private static object INITIAL_VALUE = new object();
		private object lastValue = INITIAL_VALUE;		
		private ParsedFormattedTextValue				lastParsedValue;
		/// <summary>
		/// Starts at int.MinValue cast to the enum so the first sync differs from the owner's mode
		/// and reports a size change.
		/// </summary>
		private TextRenderingMode							lastTextRenderingMode = (TextRenderingMode)int.MinValue;
		private TreatValueAs							lastTreatValueAs;
		/// <summary>
		/// Held weakly so the cache does not keep the font alive; it is only compared against,
		/// never drawn with.
		/// </summary>
		private WeakReference							lastCachedFont;
		#endregion //Caching Fields

		internal LinkEditorInfo(FormattedLinkEditor linkEditor, EmbeddableEditorOwnerBase owner,  object ownerContext)
		{
			this.Initialize(linkEditor, owner, ownerContext);
		}

		/// <summary>
		/// Rebinding leaves the cached value, font and rendering mode untouched; call
		/// ResetCachedValue if the next sync must re-parse.
		/// </summary>
		internal void Initialize(FormattedLinkEditor linkEditor, EmbeddableEditorOwnerBase owner,  object ownerContext)
		{
			this.linkEditor = linkEditor;
			this.owner = owner;
			this.ownerContext = ownerContext;
		}

		internal FormattedLinkEditor Editor
		{
			get { return this.linkEditor; }
		}

		internal EmbeddableEditorOwnerBase Owner
		{
			get { return this.owner; }
		}

		internal object OwnerContext
		{
			get { return this.ownerContext; }
		}

		internal void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			this.ResolveAppearance(ref appData, ref requestedProps, EmbeddableEditorArea.Text, null, null, RoleState.Normal);
		}

		internal void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, 
			EmbeddableEditorArea area, string customArea, 
			string roleName, RoleState roleState )
		{
			EmbeddableEditorOwnerBase owner = this.Owner;
			object ownerContext = this.OwnerContext;

			if ( roleName == null )
			{
				owner.ResolveAppearance( ownerContext, ref appData, ref requestedProps, area, false, customArea );
				return;
			}
			
			// resolutionInfo picks which of the three steps below run: style before the owner, the
			// owner itself, style after. Each step receives the same appData and requestedProps,
			// so later steps see what earlier ones left in them.
			ResolutionOrderInfo resolutionInfo;
			UIRole uiRole = StyleUtilities.GetRole( owner, ownerContext, roleName, out resolutionInfo );

			// use UIRole info
			if ( resolutionInfo.UseStyleBefore && uiRole != null )
				uiRole.ResolveAppearance( ref appData, ref requestedProps, roleState );

			// use Appearance info
			if ( resolutionInfo.UseControlInfo )
				owner.ResolveAppearance( ownerContext, ref appData, ref requestedProps, area, false, customArea );
			
			// Use the UIRole info second.
			if ( resolutionInfo.UseStyleAfter && uiRole != null )
				uiRole.ResolveAppearance( ref appData, ref requestedProps, roleState );
		}

		internal ParsedFormattedTextValue Value
		{
			get
			{
				return this.lastParsedValue;
			}
		}

		/// <summary>
		/// Returns true only when the value was re-parsed; a rendering-mode or font change sets
		/// affectsSize, forcing a re-parse even for an unchanged value.
		/// </summary>
		internal bool SyncOwnerInfo(bool forceRegetValueFromOwner)
		{
			bool affectsSize = false;

			TextRenderingMode trm = this.owner.GetTextRenderingMode( this.ownerContext);
			if ( this.lastTextRenderingMode != trm )
			{
				this.lastTextRenderingMode = trm;
				affectsSize = true;
			}

			// We must cache the font for two reasons:
			// 1) Any time the font of the editor is requested the 
			//    LinkEditorInfo must be synced.  By synching it we end
			//    up recreating the font and disposing it. In most cases
			//    this isn't a problem but if someone is caching the GDI
			//    font object they end up with a disposed font and sometimes
			//    we throw an InvalidOperationException when trying to gain
			//    access to the font familiy.
			// 2) It's more efficient and appropriately handages the cases 
			//    when the font changes on the owner.
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
			this.owner.ResolveAppearance( this.ownerContext, ref appData, ref requestedProps );
			Font f = null;
			Font baseFont = this.owner.GetControl(ownerContext).Font;

			if ( appData.HasFontData )
			{	
				f = appData.CreateFont(baseFont);
				
				if ( null != f )
					baseFont = f;
			}
			// Compared with Font.Equals, so a newly created but equal font is not a change and
			// keeps the old weak reference.
			Font cachedFont = Utilities.GetWeakReferenceTarget( lastCachedFont ) as Font;
			if ( false == object.Equals( cachedFont, baseFont ) )
			{	
				affectsSize = true;
				lastCachedFont = new WeakReference( baseFont );
			}
			// The font created from appearance data is needed only for the comparison and is
			// disposed here; the control's own font is not.
			if ( null != f )
				f.Dispose();

			FormattedLinkEditor editor = this.linkEditor;
			
			object val = this.owner.GetValue( this.ownerContext );
			// The owner value is passed through the editor's data filter before comparison, so the
			// cache holds the filtered value.
			val = editor.GetDataFilteredDestinationValue( val, ConversionDirection.OwnerToEditor, this.owner, this.ownerContext );
			// While this instance is the one being edited, the owner value is re-read only if
			// forceRegetValueFromOwner is true. The rendering-mode and font caches above are
			// updated even when this branch is skipped.
			if ( ( false == object.Equals( val, this.lastValue ) ||
				 editor.TreatValueAs != this.lastTreatValueAs ) ||
				affectsSize )
                if(forceRegetValueFromOwner || !this.IsBeingEdited)
                {
                    ParsedFormattedTextValue ftValue = editor.ParseValue(val, owner,ownerContext);

                    this.lastValue = val;
                    this.lastParsedValue = ftValue;
                    this.lastTreatValueAs = editor.TreatValueAs;
                    return true;
                }
            
			return false;
		}

		internal void ResetCachedValue()
		{
			// A fresh object equals no owner value, so the next SyncOwnerInfo re-parses, subject
			// to the editing check above.
			this.lastValue = new object();
			this.lastParsedValue = null;
		}

		internal bool IsBeingEdited
		{
			get 
			{ 
				FormattedLinkEmbeddableUIElement elementBeingEdited = this.Editor.ElementBeingEdited;
				// Reference comparison: true only when the element being edited uses this exact
				// instance.
				return null != elementBeingEdited && this == elementBeingEdited.LinkEditorInfo;

			}
		}

		internal bool IsBeingEditedAndFocused
		{
			get { return this.IsBeingEdited && this.IsFocused; }
		}

		internal bool IsFocused
		{
			get
			{
				Control c = this.owner.GetControl( this.ownerContext );
				
				return null != c && c.Focused;
			}
		}
			
				#region IFormattedLinkLabelOwner Members

		void IFormattedLinkLabelOwner.ResolveAppearance(ref AppearanceData appData, 
														ref ResolveAppearanceContext info )
		{
			string roleName;
			string subRoleName;
			RoleState roleState;

			info.GetResolveInfo( out roleName, out subRoleName, out roleState );
			// roleName becomes the custom area and subRoleName the role name; for example roleName
			// "X" with a null subRoleName resolves the owner's Custom area "X" without any UIRole.
			this.ResolveAppearance( ref appData, ref info.flags, 
									roleName == null ? EmbeddableEditorArea.Text : EmbeddableEditorArea.Custom, 
									roleName,
									subRoleName,
									roleState );
		}

		void IFormattedLinkLabelOwner.OnLinkClicked( NodeAnchor node, MouseButtons mouseButtons )
		{
			string linkRef = node.HRef;
			string linkText = node.GetText( true );
			object context = this.Owner.GetExternalContext( this.OwnerContext );

			LinkClickedEventArgs e = new LinkClickedEventArgs( linkRef, linkText, context, mouseButtons );
			this.Editor.OnLinkClicked( e );
			// Runs after the event, so it sees e as the handlers left it.
			ProcessLinkClickedEvent( e, this.Editor.VisitedLinksManager, this );
		}

		internal static void ProcessLinkClickedEvent( LinkClickedEventArgs e, IVisitedLinksManager linksManager, IFormattedLinkLabelOwner owner )
		{
			string linkRef = e.LinkRef;
			if ( owner != null )
			{
				string baseURL = owner.BaseURL;
				if ( null != baseURL && baseURL.Length > 0 )
				{   
					Exception ex;
					Uri uri = FormattedTextUtils.CreateURI( baseURL, linkRef, out ex );

					// When CreateURI reports an exception, processing stops: the link is neither
					// recorded as visited nor opened.
					if ( null != ex )
						// Baseurl is malformed - no need to go farther
						return;

					if ( null != uri )
						linkRef = uri.IsFile ? uri.LocalPath : uri.AbsoluteUri;
				}
			}
			
			if ( e.AddToVisitedLinks && null != linksManager )
				linksManager.AddToVisitedList( linkRef, e.LinkText, e.Context );

			if ( e.OpenLink )
			{
				// Any exception from starting the shell process is caught and dropped, so a link
				// that cannot be opened raises nothing.
				try
				{
					System.Diagnostics.Process proc = new System.Diagnostics.Process();
					System.Diagnostics.ProcessStartInfo psi = proc.StartInfo;
					psi.UseShellExecute = true;
					psi.FileName = linkRef;
					proc.Start();
				}
				catch ( System.Exception )
				{
				}
			}
		}

		bool IFormattedLinkLabelOwner.IsLinkVisited( NodeAnchor node )
		{
			return this.Editor.VisitedLinksManager.IsLinkVisited( node.HRef, 
				node.GetText(true), this.Owner.GetExternalContext(this.OwnerContext ));
		}

		System.Drawing.Font IFormattedLinkLabelOwner.BaseFont
		{
			get 
			{ 
				Control c = this.owner.GetControl(this.ownerContext);
				// Returns the control's font, not the appearance-resolved font SyncOwnerInfo
				// compares.
				return c.Font; 
			}
		}

		bool IFormattedLinkLabelOwner.IsEnabled
		{
			get { return this.owner.IsEnabled(this.ownerContext); }
		}

		bool IFormattedLinkLabelOwner.AreLinksSupported
		{
			get { return this.owner.IsActionableAreaSupported( this.ownerContext, EmbeddableEditorOwnerBase.ActionableArea.Link );	}
		}

		GdiDrawStringFlags IFormattedLinkLabelOwner.GdiDrawStringFlags
		{
			get { return DrawUtility.GetGdiDrawStringFlags( this.Owner, this.OwnerContext ); }
		}

		ImageCache IFormattedLinkLabelOwner.ImageCache
		{
			get 
			{ 
				return this.Editor.GetImageCache(this);
			}
		}

		DefaultableBoolean IFormattedLinkLabelOwner.WrapText
		{
			get 
			{ 
				// Never returns DefaultableBoolean.Default.
				return this.owner.WrapText(this.ownerContext) ? DefaultableBoolean.True : DefaultableBoolean.False;
			}
		}

		string IFormattedLinkLabelOwner.BaseURL
		{
			get 
			{ 
				string url = this.Editor.BaseURL;
				// A null or empty editor BaseURL falls back to FormattedLinkEditor.BaseURLDefault,
				// which ProcessLinkClickedEvent then resolves against.
				if ( null == url || url.Length == 0 )
					url = FormattedLinkEditor.BaseURLDefault;
				return url;
			}
		}

		bool IFormattedLinkLabelOwner.ShouldIncludeSpaceAfterParagraph
		{
			get
			{
				return this.Editor.ShouldIncludeSpaceAfterParagraph;
			}
		}
		#endregion IFormattedLinkLabelOwner Members
	}
}
