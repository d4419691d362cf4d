using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.Misc.UltraWinNavigationBar;

namespace Infragistics.Win.Misc
{
	/// <summary>A button at the right end of an <see cref="UltraNavigationBar"/>, raising ActionButtonClicked.</summary>
	public class UltraNavigationBarActionButton : KeyedSubObjectBase
	{
		private UltraNavigationBar navigationBar;
		private string toolTipText = string.Empty;
		private bool visible = true;
		private Image image;

		public UltraNavigationBarActionButton()
		{
		}

		internal void InitNavigationBar( UltraNavigationBar navigationBar )
		{
			this.navigationBar = navigationBar;
		}

		/// <summary>The tool tip shown over the button.</summary>
		public string ToolTipText
		{
			get { return this.toolTipText; }
			// A null value is stored as an empty string, so ToolTipText never returns null.
			set { this.toolTipText = value ?? string.Empty; }
		}

		/// <summary>Whether the button is shown.</summary>
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				this.visible = value;
				// A button not yet added to a bar only stores the value; once added, each change
				// makes the bar rebuild its elements.
				if ( null != this.navigationBar )
					this.navigationBar.DirtyElements();
			}
		}

		/// <summary>The image drawn on the button.</summary>
		public Image Image
		{
			get { return this.image; }
			set
			{
				this.image = value;
				if ( null != this.navigationBar )
					this.navigationBar.DirtyElements();
			}
		}

		/// <summary>Whether a divider is drawn on the button's right (another button follows it).</summary>
		internal bool HasInnerRightBorder
		{
			get
			{
				if ( null == this.navigationBar )
					return false;

				// Hidden buttons are left out, so the divider follows the visible order.
				List<UltraNavigationBarActionButton> visibleButtons = this.navigationBar.ActionButtons.VisibleButtons;
				int index = visibleButtons.IndexOf( this );
				// A hidden or detached button (index -1) and the last visible one get no divider.
				// With three visible buttons, indexes 0 and 1 get one and 2 does not.
				return index >= 0 && index < visibleButtons.Count - 1;
			}
		}

		internal void DisplayToolTip( Point screenLocation )
		{
			if ( null != this.navigationBar )
				this.navigationBar.ShowToolTip( this.toolTipText, screenLocation );
		}
	}

	/// <summary>The action buttons of a navigation bar.</summary>
	public class UltraNavigationBarActionButtonsCollection : IEnumerable
	{
		private UltraNavigationBar navigationBar;
		private List<UltraNavigationBarActionButton> list = new List<UltraNavigationBarActionButton>();

		internal UltraNavigationBarActionButtonsCollection( UltraNavigationBar navigationBar )
		{
			this.navigationBar = navigationBar;
		}

		public int Count { get { return this.list.Count; } }

		public UltraNavigationBarActionButton this[int index] { get { return this.list[index]; } }

		public void Add( UltraNavigationBarActionButton button )
		{
			// The button is tied to the bar before it is listed. A null button throws here, before
			// the list changes.
			button.InitNavigationBar( this.navigationBar );
			this.list.Add( button );
			this.navigationBar.DirtyElements();
		}

		public void AddRange( UltraNavigationBarActionButton[] buttons )
		{
			// Each button is added on its own, so the bar rebuilds its elements once per button.
			foreach ( UltraNavigationBarActionButton button in buttons )
				this.Add( button );
		}

		internal List<UltraNavigationBarActionButton> VisibleButtons
		{
			// A new list is built on each call. Changes to it do not reach the collection.
			get { return this.list.FindAll( delegate( UltraNavigationBarActionButton b ) { return b.Visible; } ); }
		}

		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}

	/// <summary>The paths the bar navigated to before, latest first.</summary>
	public class NavigationBarPreviousLocationsCollection : IEnumerable
	{
		private List<string> paths = new List<string>();

		public int Count { get { return this.paths.Count; } }

		public string this[int index] { get { return this.paths[index]; } }

		/// <summary>Puts the path first (once).</summary>
		public void Add( string path )
		{
			// Removing first keeps each path listed at most once. For example, adding "a" to [b,
			// a] gives [a, b].
			this.paths.Remove( path );
			this.paths.Insert( 0, path );
		}

		public IEnumerator GetEnumerator()
		{
			return this.paths.GetEnumerator();
		}
	}
}
