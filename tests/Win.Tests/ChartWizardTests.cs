using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.UltraChart.Design;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win;
using Infragistics.Win.UltraWinChart;
using Xunit;

namespace Win.Tests
{
	public class ChartWizardTests
	{
		static List<T> Elements<T>(UIElement element) where T : UIElement
		{
			var found = new List<T>();
			element.VerifyChildElements(true);
			if (element is T)
				found.Add((T)element);
			foreach (UIElement child in element.ChildElements)
				found.AddRange(Elements<T>(child));
			return found;
		}

		static T Field<T>(object owner, string name)
		{
			// The wizard's controls are private fields, so they are read by reflection.
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		static IEnumerable<Control> Descendants(Control control)
		{
			foreach (Control child in control.Controls)
			{
				yield return child;
				foreach (Control c in Descendants(child))
					yield return c;
			}
		}

		static Button WizardButton(ChartWizard wizard, string text)
		{
			// Single throws if the text matches no button or more than one.
			return wizard.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<Button>()).Single(b => b.Text == text);
		}

		// Runs the wizard on the chart: picks the chart type, gives the data source and the top title, puts the legend at the left, shows the data labels or not, and finishes.
		static void RunWizard(UltraChart chart, ChartType type, DataTable data, string title, bool dataLabels)
		{
			using (var wizard = new ChartWizard(chart))
			{
				ChartWizardPane pane = wizard.Pane;
				wizard.Show();
				// The wizard opens on its first page, where Back is disabled.
				Assert.Equal(0, pane.SelectedTab);
				Assert.False(WizardButton(wizard, "< Back").Enabled);
				// The list's index is taken to be the ChartType's numeric value.
				Field<RoundBorderListBox>(pane, "listBox1").L.SelectedIndex = (int)type;
				Assert.Equal(type, pane.ultraChart1.ChartType);                            // the preview shows the type chosen

				WizardButton(wizard, "Next >").PerformClick();
				Assert.Equal("Data", pane.SelectedTabTitle);
				((IPropPack)Field<PropertyGrid>(pane, "propertyGrid1").SelectedObject).DataSource = data;

				WizardButton(wizard, "Next >").PerformClick();
				Assert.Equal("Titles", pane.SelectedTabTitle);
				Field<TitleWithFont>(pane, "titleWithFont1").Controls.OfType<TextBox>().Single().Text = title;
				Assert.Equal(title, pane.ultraChart1.TitleTop.Text);

				WizardButton(wizard, "Next >").PerformClick();                            // the legend page: shown, at the side its button names
				var legend = pane.Controls.OfType<TabControl>().Single().SelectedTab;
				Field<CheckBox>(pane, "showLegend").Checked = true;
				// The radio buttons sit inside nested controls, so the whole tree is searched.
				Descendants(legend).OfType<RadioButton>().Single(r => r.Text == "Left").PerformClick();
				Assert.Equal(LegendLocation.Left, pane.ultraChart1.Legend.Location);
				WizardButton(wizard, "Next >").PerformClick();                            // axes, colours, data labels
				WizardButton(wizard, "Next >").PerformClick();
				WizardButton(wizard, "Next >").PerformClick();
				// Three pages past the legend is the last page, where Next is disabled.
				Assert.False(WizardButton(wizard, "Next >").Enabled);
				// This is on the last page; its checked state decides the data labels.
				Field<CheckBox>(pane, "checkBox9").Checked = dataLabels;
				WizardButton(wizard, "Finish").PerformClick();
				Assert.Equal(DialogResult.OK, wizard.DialogResult);
			}
		}

		[Fact]
		public void WizardSetsTheChartTypeTitleDataLegendAndDataLabelsChosenAndAnEmptySourceShowsTheEmptyMessage()
		{
			var table = new DataTable();
			table.Columns.Add("Region", typeof(string));
			table.Columns.Add("Sales", typeof(double));
			table.Rows.Add("North", 10.0);
			table.Rows.Add("South", 30.0);
			table.Rows.Add("East", 20.0);
			table.Rows.Add("West", 40.0);

			using (var form = new Form { ClientSize = new Size(420, 320) })
			using (var chart = new UltraChart { Dock = DockStyle.Fill })
			{
				form.Controls.Add(chart);
				form.Show();
				UIElement main = ((IUltraControlElement)chart).MainUIElement;

				RunWizard(chart, ChartType.PieChart, table, "Sales by region", true);
				Assert.Equal(ChartType.PieChart, chart.ChartType);
				Assert.Equal("Sales by region", Elements<ChartTitleUIElement>(main).Single().Title.Text);
				Assert.Equal(4, Elements<ChartDataItemUIElement>(main).Count(s => s.IsSlice));
				Assert.Equal(LegendLocation.Left, chart.Legend.Location);
				// A legend at the left ends before the first slice begins.
				Assert.True(Elements<ChartLegendUIElement>(main).Single().Rect.Right <= Elements<ChartDataItemUIElement>(main)[0].Rect.Left);
				// The labels follow the row order and use two decimals.
				Assert.Equal(new[] { "10.00", "30.00", "20.00", "40.00" }, Elements<TextUIElement>(main).Select(t => t.Text).ToArray());     // the data labels

				// Clone copies the columns but no rows, so the source is empty.
				RunWizard(chart, ChartType.BarChart, table.Clone(), "No sales", false);
				Assert.Equal(ChartType.BarChart, chart.ChartType);
				Assert.Equal("No sales", chart.TitleTop.Text);
				Assert.Empty(Elements<ChartDataItemUIElement>(main));
				Assert.Contains(Elements<TextUIElement>(main), t => t.Text == chart.EmptyChartText);
			}
		}
	}
}
