using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>What changed in the ribbon, so its metrics are worked out again.</summary>
	[Flags]
	public enum RibbonMetricsFlags
	{
		None = 0,
		DockWithinContainer = 1,
		QatBottomAreaWidthAvailable = 2,
		RibbonCaptionChanged = 4,
		All = DockWithinContainer | QatBottomAreaWidthAvailable | RibbonCaptionChanged,
	}

	/// <summary>The ribbon's cached metrics: what must be worked out again.</summary>
	public class RibbonMetrics
	{
		private readonly Ribbon ribbon;
		private RibbonMetricsFlags dirty = RibbonMetricsFlags.All;

		internal RibbonMetrics( Ribbon ribbon )
		{
			this.ribbon = ribbon;
		}

		/// <summary>Marks the metrics of the flags to be worked out again and lays the ribbon out.</summary>
		public void Dirty( RibbonMetricsFlags flags )
		{
			this.dirty |= flags;
			this.ribbon.ToolbarsManager.DirtyToolbars();
		}

		internal bool IsDirty( RibbonMetricsFlags flags )
		{
			return 0 != ( this.dirty & flags );
		}
	}

	/// <summary>
	/// The ribbon of an <see cref="UltraToolbarsManager"/>.
	/// </summary>
	public partial class Ribbon : IRibbonDesignerInfo
	{
		private readonly UltraToolbarsManager manager;
		private readonly RibbonMetrics metrics;
		private string caption;
		private string captionInactive;
		private AccessibleObject accessibilityObject;
		private AccessibleObject groupAreaAccessibilityObject;

		internal Ribbon( UltraToolbarsManager manager )
		{
			this.manager = manager;
			this.metrics = new RibbonMetrics( this );
		}

		/// <summary>The manager the ribbon belongs to.</summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.manager; }
		}

		internal RibbonMetrics Metrics
		{
			get { return this.metrics; }
		}

		/// <summary>The caption shown over the ribbon (null: the form's text).</summary>
		public string Caption
		{
			get { return this.caption; }
			set
			{
				this.caption = value;
				this.metrics.Dirty( RibbonMetricsFlags.RibbonCaptionChanged );
			}
		}

		/// <summary>The caption shown while the form is inactive (null: <see cref="Caption"/>).</summary>
		public string CaptionInactive
		{
			get { return this.captionInactive; }
			set
			{
				this.captionInactive = value;
				this.metrics.Dirty( RibbonMetricsFlags.RibbonCaptionChanged );
			}
		}

		internal AccessibleObject AccessibilityObject
		{
			get
			{
				if ( null == this.accessibilityObject )
					this.accessibilityObject = new RibbonAccessibleObject( "Ribbon", AccessibleRole.ToolBar );
				return this.accessibilityObject;
			}
		}

		internal AccessibleObject RibbonGroupAreaAccessibilityObject
		{
			get
			{
				if ( null == this.groupAreaAccessibilityObject )
					this.groupAreaAccessibilityObject = new RibbonAccessibleObject( "Ribbon groups", AccessibleRole.Grouping );
				return this.groupAreaAccessibilityObject;
			}
		}

		/// <summary>A key down for the key tips: none are shown, so the key is not taken.</summary>
		internal bool ProcessKeyTipKey( Keys keyCode, Keys keyData )
		{
			return false;
		}

		/// <summary>A key up for the key tips: none are shown, so the key is not taken.</summary>
		internal bool ProcessKeyTipKeyUp( Keys keyCode )
		{
			return false;
		}

		internal class RibbonAccessibleObject : AccessibleObject
		{
			private readonly string name;
			private readonly AccessibleRole role;

			internal RibbonAccessibleObject( string name, AccessibleRole role )
			{
				this.name = name;
				this.role = role;
			}

			public override string Name
			{
				get { return this.name; }
				set { }
			}

			public override AccessibleRole Role
			{
				get { return this.role; }
			}
		}
	}

	/// <summary>Shows tools in a drop-down (a menu, the application menu, a ribbon group).</summary>
	public abstract class MenuAgentBase
	{
	}

	/// <summary>A menu agent of the ribbon.</summary>
	public abstract class RibbonMenuAgentBase : MenuAgentBase
	{
	}

	/// <summary>Shows a ribbon tab's groups in a drop-down while the ribbon is minimized.</summary>
	public class RibbonTabMenuAgent : RibbonMenuAgentBase
	{
	}

	/// <summary>Shows a collapsed ribbon group's tools in a drop-down.</summary>
	public class RibbonGroupMenuAgent : RibbonMenuAgentBase
	{
		private readonly RibbonGroup group;

		public RibbonGroupMenuAgent( RibbonGroup group )
		{
			this.group = group;
		}

		public RibbonGroup Group
		{
			get { return this.group; }
		}
	}

	/// <summary>A group of tools on a ribbon tab.</summary>
	public partial class RibbonGroup
	{
		private readonly string key;
		private AccessibleObject accessibleObject;

		public RibbonGroup( string key )
		{
			this.key = key;
		}

		public string Key
		{
			get { return this.key; }
		}

		internal AccessibleObject RibbonGroupAccessiblilityObject
		{
			get
			{
				if ( null == this.accessibleObject )
					this.accessibleObject = new Ribbon.RibbonAccessibleObject( this.key, AccessibleRole.Grouping );
				return this.accessibleObject;
			}
		}
	}
}
