using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.UltraChart.Design
{
	/// <summary>
	/// The chart wizard: steps through the pages of its <see cref="ChartWizardPane"/> (chart type,
	/// data, titles, legend, axes, colours, data labels) with Back and Next, previewing the chart as
	/// it is set; Finish copies the settings onto the chart being designed.
	/// </summary>
	public class ChartWizard : Form
	{
		private static DesignerSettings settings;

		private readonly ChartWizardPane pane;
		private readonly Button backButton, nextButton, finishButton, cancelButton;

		/// <param name="component">The chart being designed.</param>
		public ChartWizard( object component )
		{
			this.Text = "Chart Wizard";
			this.ClientSize = new Size( 720, 500 );
			this.StartPosition = FormStartPosition.CenterParent;

			Panel buttons = new Panel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 40;
			this.backButton = this.AddButton( buttons, "< Back", 400, this.OnBack );
			this.nextButton = this.AddButton( buttons, "Next >", 480, this.OnNext );
			this.finishButton = this.AddButton( buttons, "Finish", 560, this.OnFinish );
			this.cancelButton = this.AddButton( buttons, "Cancel", 640, null );
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.CancelButton = this.cancelButton;

			this.pane = new ChartWizardPane();
			this.pane.Dock = DockStyle.Fill;
			this.pane.WizardForm = this;
			this.pane.Component = component;
			this.Controls.Add( this.pane );
			this.Controls.Add( buttons );
			this.UpdateStatus();
		}

		/// <summary>The designer's preferences (loaded by the preferences form).</summary>
		public static DesignerSettings Settings
		{
			get { return settings; }
			set { settings = value; }
		}

		/// <summary>The pane of the wizard's pages.</summary>
		public ChartWizardPane Pane
		{
			get { return this.pane; }
		}

		/// <summary>Shows the selected page in the caption and enables Back and Next where there is a page to go to.</summary>
		public void UpdateStatus()
		{
			int page = this.pane.SelectedTab;
			this.backButton.Enabled = page > 0;
			this.nextButton.Enabled = page < this.pane.PageCount - 1;
			this.Text = "Chart Wizard - " + this.pane.SelectedTabTitle;
		}

		private Button AddButton( Panel panel, string text, int x, EventHandler click )
		{
			Button button = new Button();
			button.Text = text;
			button.SetBounds( x, 8, 72, 24 );
			if ( null != click )
				button.Click += click;
			panel.Controls.Add( button );
			return button;
		}

		private void OnBack( object sender, EventArgs e )
		{
			this.pane.SelectedTab--;
		}

		private void OnNext( object sender, EventArgs e )
		{
			this.pane.SelectedTab++;
		}

		private void OnFinish( object sender, EventArgs e )
		{
			this.pane.ApplySettings();
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
