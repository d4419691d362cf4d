/*
 * Makes sure the page has a ScriptManager, then at render time writes that manager's registered
 * scripts straight into the response. OnInit reuses the page's current manager or creates one
 * inside a new form child, and RenderControl reads from the `scriptManager` field that OnInit
 * sets. Client script blocks and includes come first, then a setup script and
 * `Sys.Application.initialize()`, then the startup scripts.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web;
using System.Security.Permissions;
using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	[ToolboxBitmapAttribute("C:\\Users\\jdoe.EXAMPLE\\Projects\\IGFiles\\trunk\\IGMVC\\src\\Infragistics.Web.Mvc\\IGMvcScriptManager.bmp")]
	[ToolboxData("<{0}:IGMvcScriptManager ID=\"IGMvcScriptManager\" runat=\"server\" />")]
	public class IGMvcScriptManager: Control
	{
		private ScriptManager scriptManager = null;
		private HtmlForm htmlForm = new HtmlForm();

		protected override void  OnInit(EventArgs e)
		{
			scriptManager = ScriptManager.GetCurrent(this.Page);
			// A ScriptManager has to sit inside a server form in ASP.NET, so a newly created one
			// goes into an HtmlForm child.
			if (ScriptManager.GetCurrent(this.Page) == null)
			{
				scriptManager = new ScriptManager();
				scriptManager.ID = "igMvcScriptManager";
				scriptManager.EnablePartialRendering = true;
				this.Controls.Add(htmlForm);
				htmlForm.Controls.Add(scriptManager);
			}

			base.OnInit(e);
		}

		/// <summary>
		/// The base render is not called, so child controls are not rendered and `writer` goes
		/// unused; in design mode nothing is written at all.
		/// </summary>
		public override void RenderControl(HtmlTextWriter writer)
		{
			if (this.DesignMode == false)
			{
				// This holds the keys already written, so a block registered twice under one key
				// is emitted only once. Startup scripts are not checked this way.
				Hashtable tb = new Hashtable();
				foreach (RegisteredScript script in scriptManager.GetRegisteredClientScriptBlocks())
				{
					if (tb.ContainsKey(script.Key) == false)
					{
						if (script.ScriptType == RegisteredScriptType.ClientScriptBlock)
						{
							if (script.AddScriptTags)
								this.Page.Response.Write("<script type=\"text/javascript\">" + script.Script + " </script>" + Environment.NewLine);
							else
								this.Page.Response.Write(script.Script + Environment.NewLine);
						}
						else
							this.Page.Response.Write("<script src=\"" + script.Url + "\"></script>" + Environment.NewLine);
						tb.Add(script.Key, script.Key);
					}
				}

				this.Page.Response.Write("<script type=\"text/javascript\">var theForm=new Object();theForm.action=\"\";if (!(typeof($IG) === 'undefined')) $IG.ControlCallbackManager.prototype._getForm=function(){return document;}</script>" + Environment.NewLine);
				this.Page.Response.Write("<script type=\"text/javascript\">Sys.Application.initialize();</script>");

				foreach (RegisteredScript script in scriptManager.GetRegisteredStartupScripts())
				{
					// A startup script that already opens its own tag is written as is, with a
					// closing tag added if it lacks one: `<script>f()` becomes `<script>f()
					// </script>`.
					if (script.Script.Trim().StartsWith("<script"))
					{
						this.Page.Response.Write(script.Script);
						if (script.Script.Trim().EndsWith("</script>") == false)
							this.Page.Response.Write(" </script>");
					}
					else
					{
						this.Page.Response.Write("<script type=\"text/javascript\">");
						this.Page.Response.Write(script.Script);
						this.Page.Response.Write(" </script>");
					}
				}
			}
		}
	}
}
