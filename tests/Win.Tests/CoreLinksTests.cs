using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraActivityIndicator;
using Infragistics.Win.FormattedLinkLabel;
using Xunit;

namespace Win.Tests
{
	public class CoreLinksTests
	{
		[Fact]
		public void VisitedLinksAreRememberedAndSurviveSaveAndLoad()
		{
			VisitedLinksCollection links = new VisitedLinksCollection();
			IVisitedLinksManager manager = links;
			manager.AddToVisitedList("http://127.0.0.1/a", "a", null);
			links.Add(null);

			Assert.True(manager.IsLinkVisited("http://127.0.0.1/a", "a", null));
			Assert.False(manager.IsLinkVisited("http://127.0.0.1/b", "b", null));

			MemoryStream stream = new MemoryStream();
			links.SaveAsBinary(stream);

			VisitedLinksCollection loaded = new VisitedLinksCollection();
			loaded.Add("http://127.0.0.1/old");
			stream.Position = 0;
			loaded.LoadFromBinary(stream);

			Assert.Equal(2, loaded.Count);
			Assert.True(loaded.Contains("http://127.0.0.1/a"));
			Assert.True(loaded.Contains(null));
			Assert.False(loaded.Contains("http://127.0.0.1/old"));
		}

		// An UltraControlBase filled by a marquee activity indicator element.
		class MarqueeHost : UltraControlBase
		{
			HostElement root;
			public MarqueeIndicatorUIElement Marquee;

			public MarqueeHost() { this.Size = new Size(200, 20); }

			public HostElement Root { get { return this.root ?? (this.root = new HostElement(this)); } }

			protected override ControlUIElementBase ControlUIElement { get { return this.Root; } }

			protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole() { return new Infragistics.Win.AppStyling.UltraControlRole(this, "UltraActivityIndicator"); }
		}

		class HostElement : ControlUIElementBase
		{
			public HostElement(MarqueeHost host) : base(host, host) { }

			protected override void PositionChildElements()
			{
				MarqueeHost host = (MarqueeHost)this.Control;
				var old = this.ChildElements;
				this.childElementsCollection = null;
				if (host.Marquee == null)
					host.Marquee = new MarqueeIndicatorUIElement(this);
				UIElement.ExtractExistingElement(old, typeof(MarqueeIndicatorUIElement), true);
				host.Marquee.Rect = this.RectInsideBorders;
				this.ChildElements.Add(host.Marquee);
			}
		}

		[Fact]
		public void MarqueeIsAnimatedByTheIndicatorManagersTimerAndBouncesBack()
		{
			using (Form form = new Form())
			{
				MarqueeHost host = new MarqueeHost();
				form.Controls.Add(host);
				form.Show();
				host.Root.VerifyChildElements(true);

				MarqueeActivityIndicatorInfo info = (MarqueeActivityIndicatorInfo)host.Marquee.ActivityIndicatorInfo;
				info.MarqueeAnimationStyle = MarqueeAnimationStyle.BounceBack;
				info.AnimationSpeed = 10;
				info.Enabled = true;
				Assert.True(info.EnabledResolved);

				// 200 wide plus the standard marker: the marker turns back at the far end.
				int max = info.MaxValue;
				int highest = 0;
				bool cameBack = false;
				DateTime end = DateTime.Now.AddSeconds(10);
				while (DateTime.Now < end && !cameBack)
				{
					Application.DoEvents();
					highest = Math.Max(highest, info.CurrentValue);
					cameBack = highest > max && info.CurrentValue < highest;
				}

				Assert.True(cameBack, "highest " + highest + ", max " + max);

				info.Enabled = false;
				ActivityIndicatorManager.UnRegister(info);
			}
		}

		[Fact]
		public void DisposingTheIndicatorsInfoLeavesTheControlsRoleInUse()
		{
			using (UltraActivityIndicator indicator = new UltraActivityIndicator())
			{
				var element = (ActivityIndicatorControlUIElement)((IUltraControlElement)indicator).MainUIElement;
				var role = indicator.ComponentRole;
				var uiRole = role.GetRole("ActivityIndicator");
				Assert.Same(role, element.ActivityIndicatorInfo.ComponentRole);

				element.ActivityIndicatorInfo.Dispose();

				Assert.Same(uiRole, role.GetRole("ActivityIndicator"));
			}
		}
	}
}
