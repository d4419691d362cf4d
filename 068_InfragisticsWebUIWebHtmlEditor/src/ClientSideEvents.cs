using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	/// Defines a casting class that allows clients to supply settings for client-side events on the grid or its objects.
	/// </summary>
	/// <remarks>
	/// Each client-side event is set by setting the value of a string property in the <b>ClientSideEvents</b> collection.
	/// The value is the name of the javascript function, without parentheses or parameter information.  For example,
	/// to handle the <b>Initialize</b> event, set the property to MyHandlerFunction (not MyHandlerFunction() ) or
	/// use the Infragistics.WebUI.Design.ClientSideEventEditor to select the function from a dropdown list and
	/// generate the &lt;script&gt; element.
	/// The next step is to create these handlers in a &lt;script&gt; section on the HTML page.  They must be global
	/// functions (not part of an object) and must have exactly the same name as listed above.
	/// </remarks>
	/// <example>
	/// <para class="body">In this example, set the handler for the AfterColResizeEvent. 
	/// Regardless of the number of cells involved, the AfterColResize event is assigned to a Resizable 
	/// column only once.</para>
	/// <p align="left" class="body">
	/// <img src="img/clientside_events_cs01.gif" border="0"> 
	/// </p>
	/// <p align="left" class="body">A JavaScript function is placed in 
	/// the cell region area of the HTML page, as shown below. In this example, the keyword <b>event</b> is 
	/// used because this is a user-defined event and <b>event</b> is sent as one of the parameters. See the 
	/// <a href="clientscripting_overview.html" target="_blank">Client-Side Scripting Information</a> for more details.</p>
	/// <p align="left" class="body"> 
	/// <img src="img/clientside_events_cs02.gif" border="0"> 
	/// </p>
	/// <p align="left" class="body"> 
	/// <img src="img/clientside_events_cs03.gif" border="0"> 
	/// </p>
	/// <p align="left" class="body">
	/// Results in the following browser display:
	/// </p>
	/// <p align="left" class="body"> 
	/// <img src="img/clientside_events_cs04.gif" width="338" height="283"> 
	/// </p>
	/// </example>
	public class ClientSideEvents
	{
		/// <summary>
		/// The editor type is bound by its full assembly-qualified name, so the design-time
		/// dropdown works only if that exact assembly can be loaded.
		/// </summary>
		const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v7.1, Version=7.1.20071.1055, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
		
		/// <summary>
		/// These short keys are what go into the shared state bag; changing one makes previously
		/// saved handler names unreadable.
		/// </summary>
		const string InitializeID = "CSE_I";
		const string AfterActionID = "CSE_AA";
		const string BeforeActionID = "CSE_BA";
		const string KeyDownID = "CSE_KD";
		const string KeyPressID = "CSE_KP";
		const string FocusID = "CSE_F";
		const string BlurID = "CSE_B";

		/// <summary>
		/// The state bag is supplied by the owner and shared, not copied, so every read and write
		/// here goes straight into the owner's view state.
		/// </summary>
		StateBag viewState;

		internal ClientSideEvents(StateBag viewState)
		{
			this.viewState = viewState;
		}

		/// <summary>
		/// Gets/Sets the name of client-side function that fires when gets fired.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor))]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oEditor")]
		[LocalizedDescription("LD_ClientSideEvents_P_Initialize")]
		public string Initialize
		{
			get
			{
				// With no bag, reads return an empty string and the setter silently drops values,
				// so an instance built with null is always empty.
				object str = this.viewState == null ? null : this.viewState[InitializeID];
				// A null or non-string entry also reads as an empty string, so callers never see
				// null.
				return str is string ? ((string)str) : "";
			}
			set
			{
				if ( null != this.viewState )
					this.viewState[InitializeID] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of client-side function that fires when gets fired.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor))]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oEditor, actID, oEvent, p4, p5, p6, p7, p8")]
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeAction")]
		public string BeforeAction
		{
			get
			{
				object str = this.viewState == null ? null : this.viewState[BeforeActionID];
				return str is string ? ((string)str) : "";
			}
			set
			{
				if ( null != this.viewState )
					this.viewState[BeforeActionID] = value;
			}
		}


		/// <summary>
		/// Gets/Sets the name of client-side function that fires when gets fired.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor))]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oEditor, actID, oEvent, p4, p5, p6, p7, p8")]
		[LocalizedDescription("LD_ClientSideEvents_P_AfterAction")]
		public string AfterAction
		{
			get
			{
				object str = this.viewState == null ? null : this.viewState[AfterActionID];
				return str is string ? ((string)str) : "";
			}
			set
			{
				if ( null != this.viewState )
					this.viewState[AfterActionID] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of client-side function that fires when gets fired.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor))]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oEditor, keyCode, oEvent")]
		[LocalizedDescription("LD_ClientSideEvents_P_KeyDown")]
		public string KeyDown
		{
			get
			{
				object str = this.viewState == null ? null : this.viewState[KeyDownID];
				return str is string ? ((string)str) : "";
			}
			set
			{
				if ( null != this.viewState )
					this.viewState[KeyDownID] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of client-side function that fires when gets fired.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor))]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oEditor, keyCode, oEvent")]
		[LocalizedDescription("LD_ClientSideEvents_P_KeyPress")]
		public string KeyPress
		{
			get
			{
				object str = this.viewState == null ? null : this.viewState[KeyPressID];
				return str is string ? ((string)str) : "";
			}
			set
			{
				if ( null != this.viewState )
					this.viewState[KeyPressID] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of client-side function that fires when gets fired.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor))]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oEditor")]
		[LocalizedDescription("LD_ClientSideEvents_P_Focus")]
		public string Focus
		{
			get
			{
				object str = this.viewState == null ? null : this.viewState[FocusID];
				return str is string ? ((string)str) : "";
			}
			set
			{
				if ( null != this.viewState )
					this.viewState[FocusID] = value;
			}
		}
		/// <summary>
		/// Gets/Sets the name of client-side function that fires when gets fired.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor))]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oEditor")]
		[LocalizedDescription("LD_ClientSideEvents_P_Blur")]
		public string Blur
		{
			get
			{
				object str = this.viewState == null ? null : this.viewState[BlurID];
				return str is string ? ((string)str) : "";
			}
			set
			{
				if ( null != this.viewState )
					this.viewState[BlurID] = value;
			}
		}


		/// <summary>
		/// Returns whether the Collection is empty.
		/// </summary>
		/// <returns></returns>
		public bool IsEmpty()
		{
			// No bag means nothing can be stored, so the collection counts as empty.
			if ( null == this.viewState )
				return true;

			return this.Initialize.Length == 0 &&
				this.BeforeAction.Length == 0 &&
				this.AfterAction.Length == 0 &&
				this.KeyDown.Length == 0 &&
				this.KeyPress.Length == 0 &&
				this.Focus.Length == 0 &&
				this.Blur.Length == 0;
		}

		/// <summary>
		/// Resets the properties back to their defaults.  This actually deletes the corresponding items from the UIElement collection.
		/// </summary>
		public void Reset()
		{
			if ( null == this.viewState )
				return;

			// Keys are removed instead of set to empty strings, so a later read falls back to the
			// default and the entry is not carried in saved state.
			this.viewState.Remove(InitializeID);
			this.viewState.Remove(AfterActionID);
			this.viewState.Remove(BeforeActionID);
			this.viewState.Remove(KeyDownID);
			this.viewState.Remove(KeyPressID);
			this.viewState.Remove(FocusID);
			this.viewState.Remove(BlurID);
		}

		/// <summary>
		/// Returns an empty string if no client-side event is set; otherwise a localized text indicating that data is present.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// SR.GetString supplies the localized marker that tells the designer some handler is
			// set.
			return IsEmpty() ? string.Empty : SR.GetString("LD_HasData");
		}
	}
}
