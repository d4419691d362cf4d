/*
 * Builds a preview canvas that shows an explorer bar, tree, list view, navigation bar and office
 * nav bar filled with sample data. The constructor runs the designer setup first, then fills the
 * list view, tree and office nav bar, then moves the navigation bar to a location path, and
 * finally sets localized group captions. LoadUserControls creates an options control on first use
 * and hands it the controls it adjusts. When the tree's ViewStyle changes, the tree switches
 * between hand-built nodes and binding to a DataSet that is built on first use. The navigation bar
 * gets each location's children on demand from InitializeLocations, which chooses them by the
 * parent location's key.
 */
using System;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinEditors.UltraWinCalc;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.Misc;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinOfficeNavBar;
using System.Collections.Generic;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	public class NavigationCanvas : CanvasBase
	{
		private UltraExplorerBar ultraExplorerBar1;
		private UltraTree ultraTree1;
		private UltraListView ultraListView1;
		private System.ComponentModel.IContainer components;
		private UltraExplorerBarContainerControl ultraExplorerBarContainerControl1;
		private Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculator ultraCalculator1;
		/// <summary>
		/// Number of items BuildListViewData adds; item indices run from 0 to 14.
		/// </summary>
		private const int NUM_LISTVIEW_ITEMS = 15;
		private System.Windows.Forms.ImageList imageList1;
		private NavigationOptionsUC navUC;
		private System.Data.DataSet dsOutlookExpress;
		/// <summary>
		/// The tree view style recorded by the last handled ViewStyle change. The constructor does
		/// not set it, so the first change is compared against the enum's default value.
		/// </summary>
		private Infragistics.Win.UltraWinTree.ViewStyle currentVS;
		private bool isPropertyChanging = false;
		/// <summary>
		/// Shared sample data: BuildTreeData makes one node per name, and DSOutlookExpress splits
		/// the names into parent and child rows by whether the index is even or odd.
		/// </summary>
		private string[] names = { "Aslan", "Biff", "Cecilia", "Destiny", "Edalene", "Flynn", "Gustavo", "Habib", "Ishmael", "Julie", "Kratos", "Lucy", "Maxwell", "Nikita", "Orestes" };
		private const string NAVIGATION_SECTION_NAME = "NavigationCanvas";
		private UltraNavigationBar ultraNavigationBar1;
		private System.Windows.Forms.Panel panel1;
		private UltraGridBagLayoutManager ultraGridBagLayoutManager1;
		private UltraOfficeNavBar ultraOfficeNavBar1;

		/// <summary>
		/// Does nothing until LoadUserControls has created the options control.
		/// </summary>
		public void ResetLayout()
		{
			if (this.navUC != null )
				this.navUC.ResetLayout();
		}

		public NavigationCanvas()
		{


			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.Text = Shared.SR.GetString("Canvases_Navigation_Title");

			// load data into list view and tree controls
			BuildListViewData();
			BuildTreeData();
			this.BuildOfficeNavBar();

			((KeyedSubObjectBase)this.ultraNavigationBar1.RootLocation).Key = "C:";
			this.ultraNavigationBar1.NavigateTo(@"C:\Answer\To\Life\Universe\Everything", true);
			ultraNavigationBar1.PreviousLocations.Add(@"C:\Program Files\Infragistics");
            this.InitializeUI();
        }

        /// <summary>
        /// Indexes explorer bar groups 0 to 2 and list view groups 0 to 1, which
        /// InitializeComponent creates, so this must run after it.
        /// </summary>
        private void InitializeUI()
        {
            this.ultraExplorerBar1.Groups[0].Text = Shared.SR.GetString("Canvases_Navigation_ExplorerBar_Group1");
            this.ultraExplorerBar1.Groups[1].Text = Shared.SR.GetString("Canvases_Navigation_ExplorerBar_Group2");
            this.ultraExplorerBar1.Groups[2].Text = Shared.SR.GetString("Canvases_Navigation_ExplorerBar_Group3");

            this.ultraListView1.Groups[0].Text = string.Format(Shared.SR.GetString("Canvases_Navigation_ListViewGroup_Text"), 0);
            this.ultraListView1.Groups[1].Text = string.Format(Shared.SR.GetString("Canvases_Navigation_ListViewGroup_Text"), 1);
        }

		/// <summary>
		/// Built once and cached. Even indices go to Parent with Number = i, and odd indices go to
		/// the child table with Case = i - 1, so each child row links to the parent row just before
		/// it. For example, index 1 gets Case 0 and links to index 0. The 15 names give 8 parent
		/// rows and 7 child rows, and the last parent (index 14) has no child.
		/// </summary>
		public System.Data.DataSet DSOutlookExpress
		{
			get
			{
				if (this.dsOutlookExpress == null)
				{
					System.Data.DataTable dtParent = new System.Data.DataTable("Parent");
					dtParent.Columns.Add("Agent", typeof(string));
					dtParent.Columns.Add("Number", typeof(Int32));
				
					System.Data.DataTable dtChild = new System.Data.DataTable();
					dtChild.Columns.Add("Rep", typeof(string));
					dtChild.Columns.Add("Case", typeof(Int32));
									
					for (int i = 0; i < names.Length; i++)
					{
						if (i % 2 == 0)
						{
							dtParent.Rows.Add(new object[] { names[i], i });
						}
						else
						{
							dtChild.Rows.Add(new object[] { names[i], i - 1 });
						}
					}

					this.dsOutlookExpress = new System.Data.DataSet("OutlookExpress");
					dsOutlookExpress.Tables.Add(dtParent);					
					dsOutlookExpress.Tables.Add(dtChild);

					// Relates Parent.Number to the child's Case column. Every Case value (i - 1
					// for odd i) is an even index that exists in Parent.
					dsOutlookExpress.Relations.Add(dtParent.Columns[1], dtChild.Columns[1]);
				}
				
				return this.dsOutlookExpress;
			}
		}

		/// <summary>
		/// Group 0 carries a badge, items alternate between group 0 and group 1 by parity, and
		/// every fifth item (0, 5, 10) also gets a badge.
		/// </summary>
		private void BuildListViewData()
		{
			this.ultraListView1.Groups[0].NotificationBadgeText = Shared.SR.GetString("Canvases_Navigation_Badge");

			for (int i = 0; i < NUM_LISTVIEW_ITEMS; i++)
			{
                string s = Shared.SR.GetString("Canvases_Navigation_ListViewItem_Text");
				UltraListViewItem item = this.ultraListView1.Items.Add(string.Format( s, i));
				item.Value = item.Key;
				if (i % 2 == 0)
				{
					item.Group = this.ultraListView1.Groups[0];
				}
				else
				{
					item.Group = this.ultraListView1.Groups[1];
				}

				if (i % 5 == 0)
				{
					item.NotificationBadgeText = Shared.SR.GetString("Canvases_Navigation_Badge");
				}
				
				this.ultraListView1.ItemSettings.LassoSelectMode = LassoSelectMode.MultiItem;
				this.ultraListView1.ForceShowLassoSelectionRectangle = true;
			}
		}

		/// <summary>
		/// Adds three items numbered 1 to 3. Each has a 200x200 empty group box as its peek content
		/// and an editor button on the peek caption. BeginUpdate and EndUpdate wrap the additions.
		/// </summary>
		private void BuildOfficeNavBar()
		{
			this.ultraOfficeNavBar1.BeginUpdate();

			for (int i = 1; i < 4; i++)
			{
				NavBarItem item = new NavBarItem();
                item.Text = string.Format(Infragistics.Shared.SR.GetString("Canvases_Navigation_OfficeNavBar_Text"), i);
                item.PeekCaption = string.Format(Infragistics.Shared.SR.GetString("Canvases_Navigation_OfficeNavBar_PeekCaption"), i);
                item.PeekContent = new UltraGroupBox { Size = new System.Drawing.Size(200, 200) };
                item.Settings.PeekCaptionButtonsRight.Add(new Peek.PeekCaptionEditorButton());

				this.ultraOfficeNavBar1.Items.Add(item);
			}

			this.ultraOfficeNavBar1.EndUpdate();
		}

		/// <summary>
		/// Creates two column sets: index 0 is cs, and index 1 is csAlt, whose Name column has the
		/// caption "AltName". The three top-level nodes are added first, so later child additions
		/// go straight into the tree. The method is also called again from the ViewStyle handler
		/// after ColumnSettings.Reset.
		/// </summary>
		private void BuildTreeData()
		{
			this.ultraTree1.BeginUpdate();

			// setup columns
			Infragistics.Win.UltraWinTree.UltraTreeColumnSet cs = this.ultraTree1.ColumnSettings.ColumnSets.Add("ServiceRepresentatives");
			Infragistics.Win.UltraWinTree.UltraTreeColumnSet csAlt = this.ultraTree1.ColumnSettings.ColumnSets.Add("ServiceRepresentativesAlternate");

			Infragistics.Win.UltraWinTree.UltraTreeNodeColumn cNameAlt = csAlt.Columns.Add("Name");
			cNameAlt.Text = "AltName";
			csAlt.Columns.Add("EmployeeID");

			cs.Columns.Add("Name");
			cs.Columns.Add("EmployeeID");

			// nodes
			Infragistics.Win.UltraWinTree.UltraTreeNode nManagers = new UltraTreeNode("Managers");
			Infragistics.Win.UltraWinTree.UltraTreeNode nAgents = new UltraTreeNode("Agents");
			nAgents.Nodes.Override.ColumnSet = cs;
			Infragistics.Win.UltraWinTree.UltraTreeNode nServiceReps = new UltraTreeNode("Service Representatives");
			// set badge
			nServiceReps.NotificationBadgeText = Shared.SR.GetString("Canvases_Navigation_Badge");
			nServiceReps.Nodes.Override.ColumnSet = cs;
			this.ultraTree1.Nodes.AddRange
				(
				new Infragistics.Win.UltraWinTree.UltraTreeNode[]{
																									 nAgents,
																									 nManagers,
																									 nServiceReps});
			// Unseeded, so child counts and ID texts differ on every build.
			Random r = new Random();

			for (int i = 0; i < names.Length; i++)
			{
				UltraTreeNode nRep = new UltraTreeNode(names[i]);
				// Next(1, 10) excludes 10, so each name gets 1 to 9 children, each with a random
				// five-digit number as text.
				int lastName = r.Next(1, 10);
				for (int l = 0; l < lastName; l++)
				{
					UltraTreeNode nEmployee = nRep.Nodes.Add();
					// set the text of the node
					nEmployee.Text = r.Next(10000, 99999).ToString();
				}

				// add to one of the sets of nodes
				if (i % 5 == 0)
				{
					nManagers.Nodes.Add(nRep);
				}
				else
				{
					// Indices 3, 6, 9 and 12 go to Agents; indices 1, 2, 4, 7, 8, 11, 13 and 14 go
					// to Service Representatives.
					if (i % 3 == 0)
					{
						nAgents.Nodes.Add(nRep);
					}
					else
					{
						nServiceReps.Nodes.Add(nRep);
					}

					// set the column set and data
					if (i % 2 == 0)
					{
						// Even indices use cs and odd indices use csAlt. The cells are filled only
						// after a column set is assigned.
						nRep.Override.ColumnSet = this.ultraTree1.ColumnSettings.ColumnSets[0];
					}
					else
					{
						nRep.Override.ColumnSet = this.ultraTree1.ColumnSettings.ColumnSets[1];
					}
					nRep.Cells[0].Value = nRep.Key;
					nRep.Cells[1].Value = i;
				}
			}

			// expand nodes
			nAgents.Expanded = true;
			nManagers.Expanded = true;
			nServiceReps.Expanded = true;
			this.ultraTree1.EndUpdate();
		}


		/// <summary>
		/// components owns imageList1 and the grid bag layout manager, because both were
		/// constructed with it.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer setup. Group 3 hosts the calculator through the container control. The explorer
		/// bar, tree and list view sit in panel1 under the grid bag layout, each filling its cell
		/// with weight 1. The tree starts in OutlookExpress view style, and the three event
		/// handlers are attached here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigationCanvas));
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint1 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem3 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem4 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem5 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem6 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup3 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint2 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.UltraWinTree.Override override1 = new Infragistics.Win.UltraWinTree.Override();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint3 = new Infragistics.Win.Layout.GridBagConstraint();
			Infragistics.Win.UltraWinListView.UltraListViewGroup ultraListViewGroup1 = new Infragistics.Win.UltraWinListView.UltraListViewGroup();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinListView.UltraListViewGroup ultraListViewGroup2 = new Infragistics.Win.UltraWinListView.UltraListViewGroup();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Misc.UltraNavigationBarActionButton ultraNavigationBarActionButton1 = new Infragistics.Win.Misc.UltraNavigationBarActionButton();
			this.ultraExplorerBarContainerControl1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl();
			this.ultraCalculator1 = new Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculator();
			this.ultraExplorerBar1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
			this.ultraTree1 = new Infragistics.Win.UltraWinTree.UltraTree();
			this.ultraListView1 = new Infragistics.Win.UltraWinListView.UltraListView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.ultraNavigationBar1 = new Infragistics.Win.Misc.UltraNavigationBar();
			this.panel1 = new System.Windows.Forms.Panel();
			this.ultraGridBagLayoutManager1 = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
			this.ultraOfficeNavBar1 = new Infragistics.Win.UltraWinOfficeNavBar.UltraOfficeNavBar();
			((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.ultraExplorerBarContainerControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraCalculator1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraExplorerBar1)).BeginInit();
			this.ultraExplorerBar1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraListView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraNavigationBar1)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraOfficeNavBar1)).BeginInit();
			this.SuspendLayout();
			//
			// pnlMain
			//
			this.pnlMain.Controls.Add(this.panel1);
			this.pnlMain.Controls.Add(this.ultraOfficeNavBar1);
			this.pnlMain.Controls.Add(this.ultraNavigationBar1);
			resources.ApplyResources(this.pnlMain, "pnlMain");
			//
			// ultraExplorerBarContainerControl1
			//
			this.ultraExplorerBarContainerControl1.Controls.Add(this.ultraCalculator1);
			resources.ApplyResources(this.ultraExplorerBarContainerControl1, "ultraExplorerBarContainerControl1");
			this.ultraExplorerBarContainerControl1.Name = "ultraExplorerBarContainerControl1";
			//
			// ultraCalculator1
			//
			resources.ApplyResources(this.ultraCalculator1, "ultraCalculator1");
			this.ultraCalculator1.Name = "ultraCalculator1";
			//
			// ultraExplorerBar1
			//
			this.ultraExplorerBar1.Controls.Add(this.ultraExplorerBarContainerControl1);
			gridBagConstraint1.Fill = Infragistics.Win.Layout.FillType.Both;
			gridBagConstraint1.WeightX = 1F;
			gridBagConstraint1.WeightY = 1F;
			this.ultraGridBagLayoutManager1.SetGridBagConstraint(this.ultraExplorerBar1, gridBagConstraint1);
			resources.ApplyResources(ultraExplorerBarItem1, "ultraExplorerBarItem1");
			((Infragistics.Shared.SubObjectBase)(ultraExplorerBarItem1)).ForceApplyResources = "";
			resources.ApplyResources(ultraExplorerBarItem2, "ultraExplorerBarItem2");
			((Infragistics.Shared.SubObjectBase)(ultraExplorerBarItem2)).ForceApplyResources = "";
			resources.ApplyResources(ultraExplorerBarItem3, "ultraExplorerBarItem3");
			((Infragistics.Shared.SubObjectBase)(ultraExplorerBarItem3)).ForceApplyResources = "";
			ultraExplorerBarGroup1.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
																													   ultraExplorerBarItem1,
																													   ultraExplorerBarItem2,
																													   ultraExplorerBarItem3});
			resources.ApplyResources(ultraExplorerBarGroup1, "ultraExplorerBarGroup1");
			((Infragistics.Shared.SubObjectBase)(ultraExplorerBarGroup1)).ForceApplyResources = "";
			ultraExplorerBarGroup2.Expanded = false;
			resources.ApplyResources(ultraExplorerBarItem4, "ultraExplorerBarItem4");
			((Infragistics.Shared.SubObjectBase)(ultraExplorerBarItem4)).ForceApplyResources = "";
			resources.ApplyResources(ultraExplorerBarItem5, "ultraExplorerBarItem5");
			((Infragistics.Shared.SubObjectBase)(ultraExplorerBarItem5)).ForceApplyResources = "";
			resources.ApplyResources(ultraExplorerBarItem6, "ultraExplorerBarItem6");
			((Infragistics.Shared.SubObjectBase)(ultraExplorerBarItem6)).ForceApplyResources = "";
			ultraExplorerBarGroup2.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
																													   ultraExplorerBarItem4,
																													   ultraExplorerBarItem5,
																													   ultraExplorerBarItem6});
			resources.ApplyResources(ultraExplorerBarGroup2, "ultraExplorerBarGroup2");
			((Infragistics.Shared.SubObjectBase)(ultraExplorerBarGroup2)).ForceApplyResources = "";
			ultraExplorerBarGroup3.Container = this.ultraExplorerBarContainerControl1;
			ultraExplorerBarGroup3.Settings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.Calculator;
			resources.ApplyResources(ultraExplorerBarGroup3, "ultraExplorerBarGroup3");
			((Infragistics.Shared.SubObjectBase)(ultraExplorerBarGroup3)).ForceApplyResources = "";
			this.ultraExplorerBar1.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
																														ultraExplorerBarGroup1,
																														ultraExplorerBarGroup2,
																														ultraExplorerBarGroup3});
			resources.ApplyResources(this.ultraExplorerBar1, "ultraExplorerBar1");
			this.ultraExplorerBar1.Name = "ultraExplorerBar1";
			this.ultraExplorerBar1.NavigationPaneExpansionMode = Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpansionMode.SelectedGroupOnly;
			this.ultraGridBagLayoutManager1.SetPreferredSize(this.ultraExplorerBar1, new System.Drawing.Size(226, 451));
			this.ultraExplorerBar1.ContextMenuInitializing += new Infragistics.Win.UltraWinExplorerBar.ContextMenuInitializingEventHandler(this.ultraExplorerBar1_ContextMenuInitializing);
			//
			// ultraTree1
			//
			this.ultraTree1.ColumnSettings.AutoFitColumns = Infragistics.Win.UltraWinTree.AutoFitColumns.ResizeAllColumns;
			this.ultraTree1.ColumnSettings.ColumnAutoSizeMode = Infragistics.Win.UltraWinTree.ColumnAutoSizeMode.AllNodes;
			gridBagConstraint2.Fill = Infragistics.Win.Layout.FillType.Both;
			gridBagConstraint2.WeightX = 1F;
			gridBagConstraint2.WeightY = 1F;
			this.ultraGridBagLayoutManager1.SetGridBagConstraint(this.ultraTree1, gridBagConstraint2);
			this.ultraTree1.ImageTransparentColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.ultraTree1, "ultraTree1");
			this.ultraTree1.Name = "ultraTree1";
			this.ultraTree1.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
			override1.HotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.ultraTree1.Override = override1;
			this.ultraGridBagLayoutManager1.SetPreferredSize(this.ultraTree1, new System.Drawing.Size(203, 451));
			this.ultraTree1.ViewStyle = Infragistics.Win.UltraWinTree.ViewStyle.OutlookExpress;
			this.ultraTree1.PropertyChanged += new Infragistics.Win.PropertyChangedEventHandler(this.ultraTree1_PropertyChanged);
			//
			// ultraListView1
			//
			gridBagConstraint3.Fill = Infragistics.Win.Layout.FillType.Both;
			gridBagConstraint3.WeightX = 1F;
			gridBagConstraint3.WeightY = 1F;
			this.ultraGridBagLayoutManager1.SetGridBagConstraint(this.ultraListView1, gridBagConstraint3);
			appearance1.BorderColor = System.Drawing.Color.Black;
			ultraListViewGroup1.Appearance = appearance1;
			((Infragistics.Shared.KeyedSubObjectBase)(ultraListViewGroup1)).Key = "Group 1";
			appearance2.BorderColor = System.Drawing.Color.Blue;
			ultraListViewGroup2.Appearance = appearance2;
			((Infragistics.Shared.KeyedSubObjectBase)(ultraListViewGroup2)).Key = "Group 2";
			this.ultraListView1.Groups.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewGroup[] {
																											  ultraListViewGroup1,
																											  ultraListViewGroup2});
			this.ultraListView1.ItemSettings.HotTracking = true;
			resources.ApplyResources(this.ultraListView1, "ultraListView1");
			this.ultraListView1.Name = "ultraListView1";
			this.ultraGridBagLayoutManager1.SetPreferredSize(this.ultraListView1, new System.Drawing.Size(175, 451));
			//
			// imageList1
			//
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			//
			// ultraNavigationBar1
			//
			((Infragistics.Shared.KeyedSubObjectBase)(ultraNavigationBarActionButton1)).Key = "ActionButton";
			ultraNavigationBarActionButton1.ToolTipText = "ActionButton";
			this.ultraNavigationBar1.ActionButtons.AddRange(new Infragistics.Win.Misc.UltraNavigationBarActionButton[] {
																														   ultraNavigationBarActionButton1});
			resources.ApplyResources(this.ultraNavigationBar1, "ultraNavigationBar1");
			this.ultraNavigationBar1.Name = "ultraNavigationBar1";
			this.ultraNavigationBar1.NonAutoSizeHeight = 24;
			this.ultraNavigationBar1.InitializeLocations += new Infragistics.Win.Misc.UltraWinNavigationBar.InitializeLocationsHandler(this.ultraNavigationBar1_InitializeLocations);
			//
			// panel1
			//
			this.panel1.Controls.Add(this.ultraExplorerBar1);
			this.panel1.Controls.Add(this.ultraListView1);
			this.panel1.Controls.Add(this.ultraTree1);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.ultraGridBagLayoutManager1.ContainerControl = this.panel1;
			//
			// ultraOfficeNavBar1
			//
			resources.ApplyResources(this.ultraOfficeNavBar1, "ultraOfficeNavBar1");
			this.ultraOfficeNavBar1.Name = "ultraOfficeNavBar1";
			//
			// NavigationCanvas
			//
			resources.ApplyResources(this, "$this");
			this.Name = NAVIGATION_SECTION_NAME;
			((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			this.ultraExplorerBarContainerControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraCalculator1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraExplorerBar1)).EndInit();
			this.ultraExplorerBar1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraListView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraNavigationBar1)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraOfficeNavBar1)).EndInit();
			this.ResumeLayout(false);

		}
		#region UserControl Overrides
		/// <summary>
		/// Returns false when the base load fails. The options control is created only on the first
		/// successful call; later calls just return true. Saved settings for this section are reset
		/// only when ShouldUseDefaults is true, and that reset happens before the control is given
		/// the four controls.
		/// </summary>
		public override bool LoadUserControls()
		{
			// call base
			bool loadSuccess = base.LoadUserControls();

			if (loadSuccess)
			{
				// create the UC if it doesn't exist
				if (this.navUC == null)
				{
					this.navUC = new NavigationOptionsUC();

					if (ShouldUseDefaults)
					{
						// reset ui appearance if applicable to default
						CanvasOptions.ResetSection(NAVIGATION_SECTION_NAME);
					}
					this.navUC.ExplorerBar = this.ultraExplorerBar1;
					this.navUC.ListView = this.ultraListView1;
					this.navUC.Tree = this.ultraTree1;
					this.navUC.OfficeNavBar = this.ultraOfficeNavBar1;
					OptionsControl = this.navUC;
				}

				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion

		/// <summary>
		/// Acts only when ViewStyle is among the changed properties. Leaving OutlookExpress unbinds
		/// the tree and rebuilds it from nodes, whatever the new style is. Entering OutlookExpress
		/// from another style binds the tree to the Parent table. A change between two other styles
		/// keeps the current data.
		/// </summary>
		private void ultraTree1_PropertyChanged(object sender, Infragistics.Win.PropertyChangedEventArgs e)
		{
			if (!isPropertyChanging)
			{
				PropChangeInfo changeProp = e.ChangeInfo.FindPropId(Infragistics.Win.UltraWinTree.PropertyIds.ViewStyle);

				if (changeProp != null)
				{
					ViewStyle newViewStyle = this.ultraTree1.ViewStyle;

					if (currentVS == ViewStyle.OutlookExpress)
					{
                        this.ultraTree1.BeginUpdate();
                        
                        // Unbinding and resetting the columns clear the previous layout, so
                        // BuildTreeData can add its column sets again.
                        this.ultraTree1.SetDataBinding(null, null);
						this.ultraTree1.ColumnSettings.Reset();

						this.BuildTreeData();

                        this.ultraTree1.EndUpdate();
					}
					else
					{
						if (newViewStyle == ViewStyle.OutlookExpress)
						{
                            this.ultraTree1.BeginUpdate();

                            this.ultraTree1.SetDataBinding(null, null);
                            this.ultraTree1.ColumnSettings.Reset();
                            this.ultraTree1.SetDataBinding(DSOutlookExpress, "Parent");
                            
                            this.ultraTree1.EndUpdate();
						}
					}

					// Recorded after the rebuild, so the next change is compared with this style.
					currentVS = newViewStyle;
				}
			}
		}

		/// <summary>
		/// Always cancels, so the explorer bar never shows its context menu.
		/// </summary>
		private void ultraExplorerBar1_ContextMenuInitializing( object sender, CancelableContextMenuInitializingEventArgs e )
		{
			e.Cancel = true;
		}

		/// <summary>
		/// Supplies the children for each known key as a fixed chain from "C:". Keys not listed get
		/// no child locations.
		/// </summary>
		private void ultraNavigationBar1_InitializeLocations( object sender, Infragistics.Win.Misc.UltraWinNavigationBar.InitializeLocationsEventArgs e )
		{
			string key = ( (KeyedSubObjectBase)e.ParentLocation ).Key;

			switch ( key )
			{
				case "C:":
					e.ParentLocation.Locations.Add( "Program Files" );
					e.ParentLocation.Locations.Add( "Answer" );
					break;
				case "Program Files":
					e.ParentLocation.Locations.Add( "Infragistics" );
					break;
				case "Answer":
					e.ParentLocation.Locations.Add( "To" );
					break;
				case "To":
					e.ParentLocation.Locations.Add( "Life" );
					break;
				case "Life":
					e.ParentLocation.Locations.Add( "Universe" );
					break;
				case "Universe":
					e.ParentLocation.Locations.Add( "Everything" );
					break;
				case "Everything":
					e.ParentLocation.Locations.Add( "42" );
					break;
			}
		}

	}
}
