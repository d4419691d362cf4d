/*
 * Manages the chart's data-label entry, which is the ChartText item addressed by row -2 and column
 * -2 in the ChartText collection of the current chart type. TColl reaches that collection by
 * reflection, DataLabels searches it for the -2/-2 item, and UpdateCheckboxes copies the result
 * into checkBox9 and label4. UpdateChartText works the other way: it writes the checkbox state
 * back into the collection and then invalidates the chart.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Layout;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.UltraChart.Resources;


namespace Infragistics.UltraChart.Design
{
	public partial class ChartWizardPane : System.Windows.Forms.UserControl
	{

		private void InitLabelsSection()
		{
			// Each pattern matches a placeholder such as "<DATA_VALUE:00.00>", with optional
			// whitespace and an optional ":format" suffix captured in group 1. The percent pattern
			// also needs a literal "%" after the closing bracket.
			datValFormat = new Regex("<\\s*DATA_VALUE\\s*(:.+)?\\s*>");
			rowLabelFormat = new Regex("<\\s*ROW_LABEL\\s*(:.+)?\\s*>");
			colLabelFormat = new Regex("<\\s*COLUMN_LABEL\\s*(:.+)?\\s*>");
			percentFormat = new Regex("<\\s*PERCENT_VALUE\\s*(:.+)?\\s*>%");
			UpdateCheckboxes();
		}

		/// <summary>
		/// The enabled state of label4 and checkBox9 changes only when a data label exists, so with
		/// no label they keep their previous values.
		/// </summary>
		private void UpdateCheckboxes()
		{
			checkBox9.Checked = DataLabels != null;
			if (checkBox9.Checked)
			{
				FormatString = DataLabels.ItemFormatString;
				label4.Enabled = checkBox9.Enabled = TColl != null;
			}
			if (label4.Enabled)
				label4.Text = SR.GetString("DS_DataLabels_Text");
			else
				label4.Text = SR.GetString("DS_DataLabels_Text_NotApplicable");
		}

		private void UpdateChartText()
		{
			ChartTextCollection chartTextCollection = TColl;
			ChartTextAppearance dl = this.DataLabels;
			if (checkBox9.Checked)
			{
				// No -2/-2 entry exists yet, so a new one is created and bound to the chart with
				// the same row and column that DataLabels searches for.
				if (dl == null)
				{
					dl = new ChartTextAppearance();
					dl.SetComponent(ultraChart1);
					dl.Row = -2;
					dl.Column = -2;
				}
			}
			else
			{
				// A non-null dl means TColl was non-null when DataLabels ran, so the collection
				// can be used here.
				if (dl != null)
					chartTextCollection.Remove(dl);
				return;
			}

			dl.ItemFormatString = "<DATA_VALUE:00.00>";
			dl.Visible = true;
			if (chartTextCollection != null)
			{
				/* NOTE on implementation:
				 * It is not yet possible to remove items from a Collection while enumerating,
				 * so we gather them first into a new collection, then we remove that from chartTextCollection.
				 */
				ArrayList alist = new ArrayList();
				// Every -2/-2 entry is removed, including dl itself when it already existed, and
				// dl is then added once. This leaves exactly one data-label entry in the
				// collection.
				foreach (ChartTextAppearance i in chartTextCollection)
					if (i.Match(dl.Row, dl.Column))
						alist.Add(i);
				foreach (ChartTextAppearance i in alist)
					chartTextCollection.Remove(i);

				if (checkBox9.Checked)
					chartTextCollection.Add(dl);
			}
			((IChartComponent)ultraChart1).Invalidate(CacheLevel.Cache3D);
		}


		/// <summary>
		/// Only tabs 0 and 1 change the hint text; selecting any other tab leaves label5 as it was.
		/// </summary>
		void axisWizardTabControl_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
		{
			if (axisWizardTabControl.SelectedTab == axisWizardTabControl.Tabs[0])
				label5.Text = SR.GetString("DS_CorrectFormatString");
			else if (axisWizardTabControl.SelectedTab == axisWizardTabControl.Tabs[1])
				label5.Text = SR.GetString("DS_AdjustGrid");
		}



		/// <summary>
		/// Pairs display text with a property name. ToString returns the text so that list controls
		/// show it.
		/// </summary>
		public class AxisSettings
		{
			private string _Text;
			private string _Property;
			public AxisSettings(string text, string prop)
			{
				_Property = prop;
				_Text = text;
			}
			public string Text
			{
				get
				{
					return _Text;
				}
				set
				{
					_Text = value;
				}
			}
			public string Property
			{
				get
				{
					return _Property;
				}
				set
				{
					_Property = value;
				}
			}
			public override string ToString()
			{
				return _Text;
			}
		}


		#region Static

		private static Hashtable surrogateTableData = null;


		#endregion Static




		#region CHARTTEXT

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChartTextAppearance DataLabels
		{
			get
			{
				ChartTextAppearance rtn = null;
				ChartTextCollection tc = TColl;
				if (tc != null)
				{
					foreach (ChartTextAppearance ct in tc)
					{
						if (ct.Match(-2, -2))
						{
							rtn = ct;
							break;
						}
					}
					if (rtn != null)
						rtn.SetComponent(ultraChart1);
				}
				return rtn;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChartTextCollection TColl
		{
			// Returns null for gauge, cylinder gauge and 3D doughnut charts, when a property is
			// missing, and when the cast fails, because the empty catch turns every reflection
			// error into null.
			get
			{
				ChartTextCollection tc = null;
				try
				{
					ChartType ct = ChartType;
					switch (ct)
					{
						case ChartType.Gauge:
						case ChartType.CylinderGauge:
						case ChartType.DoughnutChart3D:
							return null;
					}
					// Reads the chart property whose name equals the enum name, so
					// ChartType.ColumnChart reads ultraChart1.ColumnChart.
					object oChartTypeData = ultraChart1.GetType().InvokeMember(ct.ToString(), System.Reflection.BindingFlags.GetProperty, null, ultraChart1, null);
					if (oChartTypeData != null)
					{
						object oChartText = oChartTypeData.GetType().InvokeMember("ChartText", System.Reflection.BindingFlags.GetProperty, null, oChartTypeData, null);
						if (oChartText != null)
						{
							tc = (ChartTextCollection)oChartText;
						}
					}
				}
				catch
				{
				}
				return tc;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChartType ChartType
		{
			get
			{
				return this.ultraChart1.ChartType;
			}
		}
		#endregion

	}
}
