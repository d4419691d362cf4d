/*
 * Carries the previous and new text of a change, plus a Cancel flag that handlers may set and that
 * starts out false.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.WebHtmlEditor
{
	public class TextChangedEventArgs: System.EventArgs
	{
		internal TextChangedEventArgs(string oldT, string newT)
		{
			this.oldT = oldT;
			this.newT = newT;
		}
		private string oldT, newT;
		private bool cancel = false;
		public string OldText{get{return oldT;}}
		public string NewText{get{return newT;}}
		public bool Cancel{get{return cancel;}set{cancel=value;}}
	}
}
