using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The ribbon's key tips. Alt pressed and let go alone shows them on the quick access
	/// toolbar's tools and the tabs; typing a key tip's letters picks it: a tab's selects the tab
	/// and shows the key tips of its tools, a tool's clicks the tool and hides them. Escape goes
	/// back a level; Alt again, or any other key, hides them.
	/// </summary>
	internal class KeyTipManager
	{
		private readonly Ribbon ribbon;
		private List<KeyTip> keyTips;
		private string typed = string.Empty;
		private RibbonTab tabLevel;
		private bool altAlone;

		internal KeyTipManager( Ribbon ribbon )
		{
			this.ribbon = ribbon;
		}

		/// <summary>True while key tips are shown.</summary>
		internal bool IsShown
		{
			get { return null != this.keyTips; }
		}

		/// <summary>The key tips shown (empty while none are).</summary>
		internal IList<KeyTip> KeyTips
		{
			get { return null != this.keyTips ? this.keyTips.AsReadOnly() : new List<KeyTip>().AsReadOnly(); }
		}

		/// <summary>Shows the key tips of the quick access toolbar's tools (1, 2 ...) and of the tabs.</summary>
		internal void ShowTopLevel()
		{
			List<KeyTip> list = new List<KeyTip>();
			int number = 1;
			if ( this.ribbon.QuickAccessToolbar.Visible )
			{
				foreach ( ToolBase tool in this.ribbon.QuickAccessToolbar.Tools )
				{
					if ( !tool.SharedProps.Visible )
						continue;

					string value = tool.SharedProps.KeyTip ?? ( number++ ).ToString();
					list.Add( new KeyTip( new ToolKeyTipProvider( this, tool, value ), tool ) );
				}
			}

			List<string> used = new List<string>();
			foreach ( RibbonTab tab in this.ribbon.Tabs )
			{
				if ( !tab.Visible )
					continue;

				string value = tab.KeyTip ?? NextLetter( tab.Caption, used );
				used.Add( value );
				list.Add( new KeyTip( new TabKeyTipProvider( this, tab, value ), tab ) );
			}

			this.SetKeyTips( list, null );
		}

		/// <summary>Shows the key tips of the tools on the tab's groups.</summary>
		internal void ShowTab( RibbonTab tab )
		{
			List<KeyTip> list = new List<KeyTip>();
			List<string> used = new List<string>();
			foreach ( RibbonGroup group in tab.Groups )
			{
				foreach ( ToolBase tool in group.Tools )
				{
					if ( !tool.SharedProps.Visible )
						continue;

					string value = tool.SharedProps.KeyTip ?? NextLetter( tool.SharedProps.Caption ?? tool.Key, used );
					used.Add( value );
					list.Add( new KeyTip( new ToolKeyTipProvider( this, tool, value ), tool ) );
				}
			}

			this.SetKeyTips( list, tab );
		}

		internal void Hide()
		{
			this.SetKeyTips( null, null );
		}

		private void SetKeyTips( List<KeyTip> list, RibbonTab tab )
		{
			this.keyTips = list;
			this.tabLevel = tab;
			this.typed = string.Empty;
			this.ribbon.ToolbarsManager.DirtyToolbars();
		}

		/// <summary>The first letter of the caption no other key tip has, else the first free letter.</summary>
		private static string NextLetter( string caption, List<string> used )
		{
			foreach ( char c in ( caption ?? string.Empty ).Replace( "&", string.Empty ) )
			{
				string value = char.ToUpperInvariant( c ).ToString();
				if ( char.IsLetterOrDigit( c ) && !used.Contains( value ) )
					return value;
			}

			for ( char c = 'A'; c <= 'Z'; c++ )
			{
				if ( !used.Contains( c.ToString() ) )
					return c.ToString();
			}

			return "Z" + used.Count;
		}

		/// <summary>A key down: true when the key tips took it.</summary>
		internal bool ProcessKeyDown( Keys keyCode, Keys keyData )
		{
			if ( keyCode == Keys.Menu )
			{
				this.altAlone = true;
				return false;
			}

			this.altAlone = false;
			if ( !this.IsShown )
				return false;

			if ( keyCode == Keys.Escape )
			{
				if ( null != this.tabLevel )
					this.ShowTopLevel();
				else
					this.Hide();
				return true;
			}

			char c = KeyChar( keyCode );
			if ( c == '\0' )
			{
				this.Hide();
				return false;
			}

			string typed = this.typed + c;
			foreach ( KeyTip keyTip in this.keyTips )
			{
				if ( string.Equals( keyTip.Value, typed, StringComparison.OrdinalIgnoreCase ) )
				{
					this.typed = string.Empty;
					if ( !keyTip.Provider.Activate() )
						this.Hide();
					return true;
				}
			}

			foreach ( KeyTip keyTip in this.keyTips )
			{
				if ( keyTip.Value.StartsWith( typed, StringComparison.OrdinalIgnoreCase ) )
				{
					this.typed = typed;
					return true;
				}
			}

			// A key no key tip starts with is swallowed; the key tips stay.
			return true;
		}

		/// <summary>A key up: Alt let go with no key pressed since it went down shows or hides the key tips.</summary>
		internal bool ProcessKeyUp( Keys keyCode )
		{
			if ( keyCode != Keys.Menu || !this.altAlone )
				return false;

			this.altAlone = false;
			if ( this.IsShown )
				this.Hide();
			else
				this.ShowTopLevel();
			return true;
		}

		private static char KeyChar( Keys keyCode )
		{
			if ( keyCode >= Keys.A && keyCode <= Keys.Z )
				return (char)( 'A' + ( keyCode - Keys.A ) );
			if ( keyCode >= Keys.D0 && keyCode <= Keys.D9 )
				return (char)( '0' + ( keyCode - Keys.D0 ) );
			if ( keyCode >= Keys.NumPad0 && keyCode <= Keys.NumPad9 )
				return (char)( '0' + ( keyCode - Keys.NumPad0 ) );
			return '\0';
		}

		/// <summary>A tab's key tip: selects the tab and shows its tools' key tips.</summary>
		private class TabKeyTipProvider : IKeyTipProvider
		{
			private readonly KeyTipManager manager;
			private readonly RibbonTab tab;
			private readonly string value;

			internal TabKeyTipProvider( KeyTipManager manager, RibbonTab tab, string value )
			{
				this.manager = manager;
				this.tab = tab;
				this.value = value;
			}

			public string KeyTipValue
			{
				get { return this.value; }
			}

			public bool Activate()
			{
				this.tab.Ribbon.SelectedTab = this.tab;
				this.manager.ShowTab( this.tab );
				return true;
			}
		}

		/// <summary>A tool's key tip: clicks the tool (a menu drops down).</summary>
		private class ToolKeyTipProvider : IKeyTipProvider
		{
			private readonly KeyTipManager manager;
			private readonly ToolBase tool;
			private readonly string value;

			internal ToolKeyTipProvider( KeyTipManager manager, ToolBase tool, string value )
			{
				this.manager = manager;
				this.tool = tool;
				this.value = value;
			}

			public string KeyTipValue
			{
				get { return this.value; }
			}

			public bool Activate()
			{
				this.manager.ribbon.ClickTool( this.tool );
				return false;
			}
		}
	}

	/// <summary>A key tip shown: what it picks, and the tool or tab it shows beside.</summary>
	internal class KeyTip
	{
		private readonly IKeyTipProvider provider;
		private readonly object target;

		internal KeyTip( IKeyTipProvider provider, object target )
		{
			this.provider = provider;
			this.target = target;
		}

		internal IKeyTipProvider Provider
		{
			get { return this.provider; }
		}

		internal string Value
		{
			get { return this.provider.KeyTipValue; }
		}

		/// <summary>The tool instance or ribbon tab the key tip shows beside.</summary>
		internal object Target
		{
			get { return this.target; }
		}
	}
}
