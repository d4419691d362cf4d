namespace Infragistics.UltraChart.Design
{
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Win.UltraWinTabControl;

	// The pane's designer part (its InitializeComponent) did not come with the code: this is the
	// plainest layout of the controls the pane's code reads, a page of the tab control per step,
	// each page a column of settings on the left and a host panel (filled) on the right that the
	// preview (panel6, holding the chart in panel7) moves into when its page is selected.
	public partial class ChartWizardPane
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.newLabelControl1 = new NewLabelControl();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.charttype = new TabPage();
			this.chartdata = new TabPage();
			this.charttitle = new TabPage();
			this.legend = new TabPage();
			this.axes = new TabPage();
			this.colormodel = new TabPage();
			this.datalabels = new TabPage();
			this.panel6 = new Panel();
			this.panel7 = new Panel();

			this.SuspendLayout();
			this.newLabelControl1.Dock = DockStyle.Top;
			this.newLabelControl1.Height = 48;
			this.newLabelControl1.Name = "newLabelControl1";
			this.panel6.Dock = DockStyle.Fill;
			this.panel6.Name = "panel6";
			this.panel7.Dock = DockStyle.Fill;
			this.panel7.Name = "panel7";
			this.panel6.Controls.Add( this.panel7 );
			this.ultraChart1.Dock = DockStyle.Fill;

			// Chart type: the list of types.
			this.charttype.Name = "charttype";
			this.listBox1 = new RoundBorderListBox();
			this.listBox1.Dock = DockStyle.Left;
			this.listBox1.Width = 230;
			this.pictureBox14 = new PictureBox();
			// The strip of chart-type pictures (12 x 9 tiles of 40 pixels) did not come with the
			// code: a blank strip.
			this.pictureBox14.Image = new Bitmap( 480, 360 );
			this.pictureBox14.Visible = false;
			this.panel20 = this.Host( this.charttype, this.listBox1, this.pictureBox14 );
			this.panel20.Controls.Add( this.panel6 );

			// Data: the data source (a property grid of the chart's binding), its reading and the preview's source.
			this.chartdata.Name = "chartdata";
			this.panel37 = new Panel();
			this.label1 = this.NewLabel( 8, 8, 240, 40 );
			this.propertyGrid1 = new PropertyGrid();
			this.propertyGrid1.SetBounds( 8, 50, 240, 150 );
			this.propertyGrid1.ToolbarVisible = false;
			this.propertyGrid1.HelpVisible = false;
			this.cmdUnbindFromDataSource2 = new Infragistics.Win.Misc.UltraButton();
			this.cmdUnbindFromDataSource2.SetBounds( 8, 204, 240, 24 );
			this.cmdUnbindFromDataSource2.Click += new System.EventHandler( this.cmdUnbindFromDataSource2_Click );
			this.panel37.Controls.AddRange( new Control[] { this.label1, this.propertyGrid1, this.cmdUnbindFromDataSource2 } );
			this.panel37.SetBounds( 0, 0, 260, 232 );
			this.checkBox2 = this.NewCheckBox( 8, 236, this.checkBox2_CheckedChanged );
			this.checkBox1 = this.NewCheckBox( 8, 260, this.checkBox1_CheckedChanged );
			this.checkBox4 = this.NewCheckBox( 8, 284, this.checkBox4_CheckedChanged );
			this.label2 = this.NewLabel( 8, 310, 140, 20 );
			this.numericUpDown1 = new NumericUpDown();
			this.numericUpDown1.Minimum = -1;
			this.numericUpDown1.SetBounds( 150, 308, 60, 20 );
			this.numericUpDown1.ValueChanged += new System.EventHandler( this.numericUpDown1_ValueChanged );
			this.pictureBox9 = this.NewHelpBox( 236, 8 );
			this.pictureBox8 = this.NewHelpBox( 236, 236 );
			this.panel15 = this.Host( this.chartdata, this.Column( this.panel37, this.checkBox2, this.checkBox1, this.checkBox4, this.label2, this.numericUpDown1, this.pictureBox9, this.pictureBox8 ) );

			// Titles: a title editor per side.
			this.charttitle.Name = "charttitle";
			this.label6 = this.NewLabel( 8, 8, 240, 36 );
			this.newLabelControl2 = this.NewHeading( 8, 46 );
			this.titleWithFont1 = this.NewTitle( 8, 66 );
			this.newLabelControl3 = this.NewHeading( 8, 110 );
			this.titleWithFont2 = this.NewTitle( 8, 130 );
			this.newLabelControl4 = this.NewHeading( 8, 174 );
			this.titleWithFont3 = this.NewTitle( 8, 194 );
			this.newLabelControl5 = this.NewHeading( 8, 238 );
			this.titleWithFont4 = this.NewTitle( 8, 258 );
			this.pictureBox16 = this.NewHelpBox( 236, 8 );
			this.panel23 = this.Host( this.charttitle, this.Column( this.label6, this.newLabelControl2, this.titleWithFont1, this.newLabelControl3, this.titleWithFont2,
				this.newLabelControl4, this.titleWithFont3, this.newLabelControl5, this.titleWithFont4, this.pictureBox16 ) );

			// Legend: shown or not, and its side.
			this.legend.Name = "legend";
			this.label3 = this.NewLabel( 8, 8, 240, 36 );
			this.showLegend = this.NewCheckBox( 8, 46, this.showLegend_CheckedChanged );
			this.newLabelControl14 = this.NewHeading( 8, 72 );
			this.newLabelControl14.Height = 40;
			this.panel61 = new Panel();
			this.panel61.SetBounds( 8, 116, 240, 110 );
			// Each button is joined to the handler setting the side its text names (Left, Right, Top, Bottom).
			this.radioButton1 = this.NewRadioButton( 0, this.radioButton4_CheckedChanged );
			this.radioButton2 = this.NewRadioButton( 1, this.radioButton1_CheckedChanged );
			this.radioButton3 = this.NewRadioButton( 2, this.radioButton3_CheckedChanged );
			this.radioButton4 = this.NewRadioButton( 3, this.radioButton2_CheckedChanged );
			this.panel61.Controls.AddRange( new Control[] { this.radioButton1, this.radioButton2, this.radioButton3, this.radioButton4 } );
			this.pictureBox10 = this.NewHelpBox( 236, 46 );
			this.pictureBox3 = this.NewHelpBox( 236, 116 );
			this.panel59 = this.Host( this.legend, this.Column( this.label3, this.showLegend, this.newLabelControl14, this.panel61, this.pictureBox10, this.pictureBox3 ) );

			// Axes: the axes of the chart type, and per axis its label format (first tab) and visibility and grid lines (second tab).
			this.axes.Name = "axes";
			this.listBox4 = new RoundBorderListBox();
			this.listBox4.SetBounds( 8, 8, 240, 90 );
			this.newLabelControl12 = this.NewHeading( 8, 102 );
			this.newLabelControl12.Height = 36;
			this.panel47 = new Panel();
			this.panel47.SetBounds( 8, 140, 244, 200 );
			this.axisWizardTabControl = new UltraTabControl();
			this.ultraTabSharedControlsPage1 = new UltraTabSharedControlsPage();
			this.ultraTabPageControl1 = new UltraTabPageControl();
			this.ultraTabPageControl2 = new UltraTabPageControl();
			this.axisWizardTabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.axisWizardTabControl.Dock = DockStyle.Fill;
			this.label5 = this.NewLabel( 4, 4, 230, 32 );
			this.roundRectGroupBox2 = new RoundRectGroupBox();
			this.roundRectGroupBox2.SetBounds( 4, 40, 230, 64 );
			this.roundRectTextBox1 = new RoundRectTextBox();
			this.roundRectTextBox1.SetBounds( 6, 6, 218, 24 );
			this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
			this.ultraButton1.SetBounds( 6, 34, 80, 24 );
			this.ultraButton1.Click += new System.EventHandler( this.ultraButton1_Click_1 );
			this.pictureBox4 = new PictureBox();
			this.pictureBox4.SetBounds( 200, 34, 24, 24 );
			this.roundRectGroupBox2.Controls.AddRange( new Control[] { this.roundRectTextBox1, this.ultraButton1, this.pictureBox4 } );
			this.pictureBox12 = this.NewHelpBox( 210, 108 );
			this.ultraTabPageControl1.Controls.AddRange( new Control[] { this.label5, this.roundRectGroupBox2, this.pictureBox12 } );
			this.newLabelControl13 = this.NewHeading( 4, 4 );
			this.roundRectGroupBox3 = new RoundRectGroupBox();
			this.roundRectGroupBox3.SetBounds( 4, 26, 150, 104 );
			this.checkBox5 = this.NewCheckBox( 6, 4, this.checkBox5_CheckedChanged );
			this.checkBox6 = this.NewCheckBox( 6, 28, null );
			this.checkBox7 = this.NewCheckBox( 6, 52, this.checkBox7_CheckedChanged );
			this.checkBox8 = this.NewCheckBox( 6, 76, this.checkBox8_CheckedChanged );
			foreach ( CheckBox box in new CheckBox[] { this.checkBox5, this.checkBox6, this.checkBox7, this.checkBox8 } )
				box.Width = 140;
			this.roundRectGroupBox3.Controls.AddRange( new Control[] { this.checkBox5, this.checkBox6, this.checkBox7, this.checkBox8 } );
			this.gridControl1 = new Infragistics.UltraChart.Resources.Editor.GridControl();
			this.gridControl1.SetBounds( 158, 26, 76, 104 );
			this.pictureBox13 = this.NewHelpBox( 210, 134 );
			this.ultraTabPageControl2.Controls.AddRange( new Control[] { this.newLabelControl13, this.roundRectGroupBox3, this.gridControl1, this.pictureBox13 } );
			UltraTab primary = new UltraTab( "primary", "Labels" );
			primary.TabPage = this.ultraTabPageControl1;
			UltraTab grid = new UltraTab( "grid", "Grid" );
			grid.TabPage = this.ultraTabPageControl2;
			this.axisWizardTabControl.Tabs.AddRange( new UltraTab[] { primary, grid } );
			this.axisWizardTabControl.SelectedTabChanged += new SelectedTabChangedEventHandler( this.axisWizardTabControl_SelectedTabChanged );
			this.panel44 = this.Host( this.axes, this.Column( this.listBox4, this.newLabelControl12, this.panel47 ) );

			// Colours: the colour model, its scaling and its two colours.
			this.colormodel.Name = "colormodel";
			this.newLabelControl6 = this.NewHeading( 8, 4 );
			this.newLabelControl6.Height = 36;
			this.listBox2 = new RoundBorderListBox();
			this.listBox2.SetBounds( 8, 42, 118, 120 );
			this.listBox3 = new RoundBorderListBox();
			this.listBox3.SetBounds( 130, 42, 118, 120 );
			this.newLabelControl7 = this.NewHeading( 8, 166 );
			this.newLabelControl7.Height = 40;
			this.newLabelControl8 = this.NewHeading( 8, 208 );
			this.newLabelControl8.Height = 36;
			this.ultraColorPicker1 = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
			this.ultraColorPicker1.SetBounds( 8, 246, 150, 22 );
			this.ultraColorPicker1.ColorChanged += new System.EventHandler( this.ultraColorPicker1_ColorChanged );
			this.roundRectGroupBox4 = new RoundRectGroupBox();
			this.roundRectGroupBox4.SetBounds( 4, 272, 248, 72 );
			this.newLabelControl9 = this.NewHeading( 4, 4 );
			this.newLabelControl9.Height = 36;
			this.ultraColorPicker2 = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
			this.ultraColorPicker2.SetBounds( 4, 42, 150, 22 );
			this.ultraColorPicker2.ColorChanged += new System.EventHandler( this.ultraColorPicker2_ColorChanged );
			this.roundRectGroupBox4.Controls.AddRange( new Control[] { this.newLabelControl9, this.ultraColorPicker2 } );
			this.pictureBox5 = this.NewHelpBox( 236, 4 );
			this.pictureBox2 = new PictureBox();
			this.pictureBox2.SetBounds( 160, 246, 24, 22 );
			this.panel36 = this.Host( this.colormodel, this.Column( this.newLabelControl6, this.listBox2, this.listBox3, this.newLabelControl7,
				this.newLabelControl8, this.ultraColorPicker1, this.roundRectGroupBox4, this.pictureBox5, this.pictureBox2 ) );

			// Data labels: the values shown on the chart's items.
			this.datalabels.Name = "datalabels";
			this.label4 = this.NewLabel( 8, 8, 240, 48 );
			this.checkBox9 = this.NewCheckBox( 8, 60, this.checkBox9_CheckedChanged );
			this.checkBox9.Width = 240;
			this.pictureBox7 = this.NewHelpBox( 236, 60 );
			this.panel65 = this.Host( this.datalabels, this.Column( this.label4, this.checkBox9, this.pictureBox7 ) );

			this.tabControl1.Dock = DockStyle.Fill;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.TabPages.AddRange( new TabPage[] { this.charttype, this.chartdata, this.charttitle, this.legend, this.axes, this.colormodel, this.datalabels } );
			this.tabControl1.SelectedIndexChanged += new System.EventHandler( this.tabControl1_SelectedIndexChanged );

			this.Controls.Add( this.tabControl1 );
			this.Controls.Add( this.newLabelControl1 );
			this.Name = "ChartWizardPane";
			this.Size = new Size( 720, 460 );
			this.Load += new System.EventHandler( this.ChartWizardPane_Load );
			this.ResumeLayout( false );
		}

		/// <summary>The number of the wizard's pages.</summary>
		public int PageCount
		{
			get { return this.tabControl1.TabPages.Count; }
		}

		// The page's left column of settings and the filled host panel returned.
		private Panel Host( TabPage page, Control column, params Control[] others )
		{
			Panel host = new Panel();
			host.Dock = DockStyle.Fill;
			column.Dock = DockStyle.Left;
			if ( column.Width < 230 )
				column.Width = 260;
			page.Controls.Add( host );
			page.Controls.Add( column );
			page.Controls.AddRange( others );
			return host;
		}

		private Panel Column( params Control[] controls )
		{
			Panel column = new Panel();
			column.Width = 260;
			column.Controls.AddRange( controls );
			return column;
		}

		private Label NewLabel( int x, int y, int width, int height )
		{
			Label label = new Label();
			label.SetBounds( x, y, width, height );
			return label;
		}

		private NewLabelControl NewHeading( int x, int y )
		{
			NewLabelControl heading = new NewLabelControl();
			heading.SetBounds( x, y, 240, 20 );
			return heading;
		}

		private TitleWithFont NewTitle( int x, int y )
		{
			TitleWithFont title = new TitleWithFont();
			title.SetBounds( x, y, 240, 40 );
			return title;
		}

		private CheckBox NewCheckBox( int x, int y, System.EventHandler checkedChanged )
		{
			CheckBox box = new CheckBox();
			box.SetBounds( x, y, 220, 22 );
			if ( null != checkedChanged )
				box.CheckedChanged += checkedChanged;
			return box;
		}

		private RadioButton NewRadioButton( int index, System.EventHandler checkedChanged )
		{
			RadioButton button = new RadioButton();
			button.SetBounds( 0, index * 26, 200, 22 );
			button.CheckedChanged += checkedChanged;
			return button;
		}

		private PictureBox NewHelpBox( int x, int y )
		{
			PictureBox box = new PictureBox();
			box.SetBounds( x, y, 16, 16 );
			box.Cursor = Cursors.Hand;
			return box;
		}
	}
}
