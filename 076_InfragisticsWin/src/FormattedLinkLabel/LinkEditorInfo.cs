using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.FormattedLinkLabel
{
	#region LinkEditorInfo

	/// <summary>
	/// Object encapsulating the current state of a particular editor object.
	/// </summary>
	internal class LinkEditorInfo : IFormattedLinkLabelOwner
	{
		#region Private Vars

		FormattedLinkEditor				linkEditor;
		EmbeddableEditorOwnerBase		owner;
		object							ownerContext;

		/// <summary>
		/// lastValue is compared by reference in SyncOwnerInfo, so a new object equal in content to
		/// the old one still triggers a reparse.
		/// </summary>
		object							lastValue;
		ParsedFormattedTextValue		lastParsedValue;
		TreatValueAs					lastTreatValueAs;

		#endregion //Private Vars

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the LinkEditorInfo class.
		/// </summary>
		/// <param name="linkEditor">The <see cref="FormattedLinkEditor"/> from the <see cref="Editor"/> property.</param>
		/// <param name="owner">The <see cref="EmbeddableEditorOwnerBase"/> object from the <see cref="Owner"/> property.</param>
		/// <param name="ownerContext">The owner context for the cell associated of the editor.</param>
		internal LinkEditorInfo(FormattedLinkEditor linkEditor, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			// Starting from FormattedText means a first sync with FormattedText and a null owner
			// value looks unchanged and returns false, leaving the parsed value null.
			this.lastTreatValueAs = TreatValueAs.FormattedText;
			this.Initialize(linkEditor, owner, ownerContext);
		}
		#endregion //Constructor

		#region Initialize
		/// <summary>
		/// Reinitializes the LinkEditorInfo object.
		/// </summary>
		/// <param name="linkEditor">The <see cref="FormattedLinkEditor"/> from the <see cref="Editor"/> property.</param>
		/// <param name="owner">The <see cref="EmbeddableEditorOwnerBase"/> object from the <see cref="Owner"/> property.</param>
		/// <param name="ownerContext">The owner context for the cell associated of the editor.</param>
		internal void Initialize(FormattedLinkEditor linkEditor, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			this.linkEditor		= linkEditor;
			this.owner			= owner;
			this.ownerContext	= ownerContext;
		}
		#endregion //Initialize

		#region Editor
		/// <summary>
		/// Returns the corresponding <see cref="FormattedLinkEditor"/> for which this object is storing state.
		/// </summary>
		internal FormattedLinkEditor Editor
		{
			get { return this.linkEditor;}
		}
		#endregion //Editor

		#region Owner
		/// <summary>
		/// Returns the <see cref="EmbeddableEditorOwnerBase"/> which owns the 
		/// associated <see cref="Editor"/>.
		/// </summary>
		internal EmbeddableEditorOwnerBase Owner
		{
			get { return this.owner;}
		}
		#endregion //Owner

		#region OwnerContext
		/// <summary>
		/// Returns an object (typically the corresponding <see cref="UltraGridCell"/>) which owns the 
		/// associated <see cref="Editor"/>.
		/// </summary>
		internal object OwnerContext
		{
			get { return this.ownerContext; }
		}
		#endregion //OwnerContext

		#region ResolveAppearance

		internal void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			this.ResolveAppearance(ref appData, ref requestedProps, EmbeddableEditorArea.Text, null, null, AppStyling.RoleState.Normal);
		}

		internal void ResolveAppearance(
			ref AppearanceData appData,
			ref AppearancePropFlags requestedProps,
			EmbeddableEditorArea area,
			string customArea,
			string roleName,
			Infragistics.Win.AppStyling.RoleState roleState)
		{
			EmbeddableEditorOwnerBase owner = this.Owner;
			object context = this.OwnerContext;

			// With no role name, only the owner's appearance applies. With a role, the resolution
			// order decides whether the style goes before the owner, after it, or both.
			if (roleName == null)
				owner.ResolveAppearance(context, ref appData, ref requestedProps, area, false, customArea);
			else
			{
				Infragistics.Win.AppStyling.ResolutionOrderInfo resTypeInfo;
				Infragistics.Win.AppStyling.UIRole role;

				role = Infragistics.Win.AppStyling.StyleUtilities.GetRole(owner, context, roleName, out resTypeInfo);

				// only use the role if we are not only using the control's appearance
				//
				if (resTypeInfo.UseStyleBefore && role != null)
					role.ResolveAppearance(ref appData, ref requestedProps, roleState);

				if (resTypeInfo.UseControlInfo)
					owner.ResolveAppearance(context, ref appData, ref requestedProps, area, false, customArea);

				if (resTypeInfo.UseStyleAfter && role != null)
					role.ResolveAppearance(ref appData, ref requestedProps, roleState);
			}


			// we can't overriden the cursor so explicitly reset it to IBeam if
			// we are editing

			if (((ulong)AppearancePropFlags.Cursor & (ulong)requestedProps) != 0 && this.IsBeingEdited)
			{
				appData.Cursor = Cursors.IBeam;
				requestedProps = requestedProps ^ AppearancePropFlags.Cursor;
			}
		}
		#endregion //ResolveAppearance

		#region Value
		/// <summary>
		/// Returns the current 'parsed' value being edited by the associated <see cref="Editor"/>
		/// </summary>
		internal ParsedFormattedTextValue Value
		{
			get
			{
				return this.lastParsedValue;
			}
		}
		#endregion //Value

		#region SyncOwnerInfo
		internal bool SyncOwnerInfo(bool forceRegetValueFromOwner)
		{
			FormattedLinkEditor linkEditor = this.Editor;

			// While editing, the owner's value is not reread unless forced, so the editor's
			// in-progress text is not overwritten by the stored cell value.
			if (forceRegetValueFromOwner || !linkEditor.IsInEditMode)
			{
				object currentValue		= this.Owner.GetValue(this.OwnerContext);

				// A change to TreatValueAs alone also forces a reparse, because the same raw value
				// can parse differently.
				if (currentValue != this.lastValue || linkEditor.TreatValueAs != this.lastTreatValueAs)
				{
					// Parse to the FormattedTextValue object and sync the FGLL
					ParsedFormattedTextValue newValue = linkEditor.ParseValue(currentValue, this.Owner, this.OwnerContext);

					this.lastValue = currentValue;
					this.lastParsedValue = newValue;

					this.lastTreatValueAs = linkEditor.TreatValueAs;
					// The return value reports whether the parsed value changed, so callers can
					// skip work when it did not.
					return true;
				}
			}
			return false;
		}
		#endregion //SyncOwnerInfo

		#region IsBeingEdited
		/// <summary>
		/// Returns a boolean indicating if the associated element is currently being edited.
		/// </summary>
		internal bool IsBeingEdited
		{
			get
			{
				FormattedLinkEmbeddableUIElement elementBeingEdited = this.Editor.ElementBeingEdited;

				// This is a reference comparison, so only this exact info instance counts as
				// edited, not another one for the same cell.
				if (elementBeingEdited != null && this == elementBeingEdited.LinkEditorInfo)
					return true;
				else
					return false;
			}
		}
		#endregion //IsBeingEdited

		#region IsBeingEditedAndFocused
		/// <summary>
		/// Returns a boolean indicating if the associated element is currently being edited and has focus.
		/// </summary>
		internal bool IsBeingEditedAndFocused
		{
			get
			{
				if (this.IsBeingEdited)
				{
					Control control = this.Owner.GetControl(this.OwnerContext);

					if (control != null && control.Focused)
						return true;
				}

				return false;
			}
		}
		#endregion //IsBeingEditedAndFocused

		#region IFormattedLinkLabelOwner Members

		void IFormattedLinkLabelOwner.ResolveAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info)
		{
			// The context-specific role names defined below are used to retrieve the necessary
			// appearance settings for this UIElement. It is defining a mapping between relevant 
			// contextual information and the role name that it should use when resolving and
			// retrieving the ResultingAppearance.
			//
			string					role		= null;
			string					customArea	= null;
			Infragistics.Win.AppStyling.RoleState	roleState	= Infragistics.Win.AppStyling.RoleState.Normal;

			// Contexts other than the four link states keep role null and use the Other area with
			// no custom area, which takes the owner-only path.
			switch (info.context)
			{
				case ResolveAppearanceContext.Context.Link:
					role		= "Link";
					customArea	= "Link";
					break;

				case ResolveAppearanceContext.Context.LinkActive:
					role		= "ActiveLink";
					customArea	= "Link";
					roleState	= Infragistics.Win.AppStyling.RoleState.Pressed;
					break;

				case ResolveAppearanceContext.Context.LinkHovered:
					role		= "HotTrackedLink";
					customArea	= "Link";
					roleState	= Infragistics.Win.AppStyling.RoleState.HotTracked;
					break;

				case ResolveAppearanceContext.Context.LinkVisited:
					role		= "VisitedLink";
					customArea	= "Link";
					roleState	= Infragistics.Win.AppStyling.RoleState.VisitedLink;
					break;
			}

			// customArea and role are passed in that order to parameters named customArea and
			// roleName, so the context-specific link role name reaches the roleName parameter.
			this.ResolveAppearance(ref appData, ref info.flags, role == null ? EmbeddableEditorArea.Other : EmbeddableEditorArea.CustomElement, customArea, role, roleState);
		}

		void IFormattedLinkLabelOwner.OnLinkClicked(NodeAnchor node)
		{
			string			hyperLink		= node.HRef;
			string			text			= node.GetText(true);
			object			clientObj		= this.Owner.GetExternalContext(this.OwnerContext);

			// Handlers may change AddToVisitedLinks and OpenLink, and those values are read only
			// after the event has been raised.
			LinkClickedEventArgs e = new LinkClickedEventArgs(hyperLink, text, clientObj);

			// Raise event that this link has been clicked so that the user has a chance
			// to add to visited links
			this.Editor.OnLinkClicked(e);

			// When we are styling the FormattedLinkLabel, we want to ensure that the link is clicked before it's added to
			// the VisitedLinks collection. That way the new link still looks like an unvisited link.
			if (e.AddToVisitedLinks)
			{
				// The link is added to the visited list only after the click event, so handlers
				// still see it styled as an unvisited link.
				this.Editor.VisitedLinksManager.AddToVisitedList(hyperLink, text, clientObj);
			}

			if (e.OpenLink)
			{
				// Call process to open the link in a browser
				try 
				{
					// UseShellExecute lets the shell resolve the href, whether it is a URL, a file
					// or another protocol, with its default handler. Any failure to start is
					// swallowed, so a bad href does nothing.
					Process process = new Process();
					ProcessStartInfo startInfo = process.StartInfo;
					startInfo.UseShellExecute = true;
					startInfo.FileName = hyperLink;
					process.Start();
				} 
				catch (Exception)
				{
				}
			}
		}

		bool IFormattedLinkLabelOwner.IsLinkVisited(NodeAnchor node)
		{
			return this.Editor.VisitedLinksManager.IsLinkVisited(node.HRef, node.GetText(true), this.Owner.GetExternalContext(this.OwnerContext));
		}

		Font IFormattedLinkLabelOwner.BaseFont
		{
			get
			{
				// This assumes the owner returns a control for this context. A null control throws
				// here.
				Control control = this.owner.GetControl(this.ownerContext);
				return control.Font;
			}
		}

		bool IFormattedLinkLabelOwner.IsEnabled
		{
			get
			{
				return this.owner.IsEnabled(this.ownerContext);
			}
		}

		bool IFormattedLinkLabelOwner.AreLinksSupported
		{
			get
			{
				// The owner decides whether links are actionable, so a host can show anchors as
				// text without enabling clicks.
				return this.owner.IsActionableAreaSupported(this.ownerContext, EmbeddableEditorOwnerBase.ActionableArea.Link);
			}
		}

		#endregion
	}
	#endregion //LinkEditorInfo
}
