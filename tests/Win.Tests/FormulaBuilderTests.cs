using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinCalcManager;
using Infragistics.Win.UltraWinCalcManager.FormulaBuilder;
using Infragistics.Win.UltraWinTree;
using Xunit;

namespace Win.Tests
{
	public class FormulaBuilderTests
	{
		// What a property grid gives a type editor: the object edited and the dialog service.
		class EditorHost : ITypeDescriptorContext, IServiceProvider, IWindowsFormsEditorService
		{
			readonly object instance;
			readonly PropertyDescriptor property;
			readonly Action<Form> drive;
			public Exception Failure;

			public EditorHost(object instance, PropertyDescriptor property, Action<Form> drive)
			{
				this.instance = instance;
				this.property = property;
				this.drive = drive;
			}

			/// <summary>
			/// No container. OnComponentChanging returning true lets the edit go ahead.
			/// </summary>
			public IContainer Container { get { return null; } }
			public object Instance { get { return this.instance; } }
			public PropertyDescriptor PropertyDescriptor { get { return this.property; } }
			public void OnComponentChanged() { }
			public bool OnComponentChanging() { return true; }
			/// <summary>
			/// Only the editor service is offered. Any other service request gets null.
			/// </summary>
			public object GetService(Type serviceType) { return serviceType == typeof(IWindowsFormsEditorService) ? this : null; }
			public void CloseDropDown() { }
			public void DropDownControl(Control control) { }

			// The dialog is driven once shown, as a user would; it is closed whatever happens.
			public DialogResult ShowDialog(Form dialog)
			{
				// Attached before ShowDialog, which blocks until the dialog closes, so drive runs
				// inside the modal loop. On a throw, the exception is kept in Failure and the
				// dialog closed so ShowDialog returns and the test can assert.
				dialog.Shown += delegate
				{
					try { this.drive(dialog); }
					catch (Exception e) { this.Failure = e; dialog.Close(); }
				};
				return dialog.ShowDialog();
			}
		}

		static T Field<T>(Form dialog, string name)
		{
			// Reads a private field by name. If the field is renamed, GetField returns null and
			// this throws.
			return (T)dialog.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
		}

		// The node alone selected, the Enter key inserts it, as the dialog's key handler does.
		static void InsertOperand(UltraTree tree, UltraTreeNode node)
		{
			// A copy is taken first, since clearing Selected changes SelectedNodes.
			foreach (UltraTreeNode selected in tree.SelectedNodes.ToArray())
				selected.Selected = false;
			node.Selected = true;
			// Enter is sent through the non-public OnKeyDown with only the node selected.
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { new KeyEventArgs(Keys.Enter) });
		}

		[Fact]
		public void DialogOpensForAGridColumnListsOperandsAndFunctionsBuildsAndValidatesTheFormulaAndTheColumnCalculatesIt()
		{
			using (var form = new Form())
			using (var grid = new DataGridView { Name = "Orders", AllowUserToAddRows = false })
			using (var manager = new UltraCalcManager())
			{
				grid.Columns.Add("Price", "Price");
				grid.Columns.Add("Quantity", "Quantity");
				grid.Columns.Add("Total", "Total");
				// The products give the totals asserted below: 2.5 * 4 = 10 and 10 * 3 = 30.
				grid.Rows.Add(2.5, 4);
				grid.Rows.Add(10.0, 3);
				form.Controls.Add(grid);
				form.Show();
				manager.SetUseInCalcManager(grid, true);
				DataGridViewColumnCalcSettings settings = manager.GetColumnCalcSettings(grid.Columns["Total"]);

				// The property grid's editor for the column's formula.
				PropertyDescriptor property = TypeDescriptor.GetProperties(settings)["Formula"];
				var editor = Assert.IsType<FormulaUITypeEditor>(property.GetEditor(typeof(UITypeEditor)));

				string operands = null, functions = null, built = null, validStatus = null, bracketStatus = null;
				bool bracketError = false;
				var host = new EditorHost(settings, property, dialog =>
				{
					var builder = (FormulaBuilderDialog)dialog;
					var operandsTree = Field<UltraTree>(dialog, "operandsTree");
					var functionsTree = Field<UltraTree>(dialog, "functionsTree");
					var text = Field<RichTextBox>(dialog, "formulaRichTextBox");
					var status = Field<TextBox>(dialog, "formulaStatusTextBox");

					// Nodes[0] is the grid. Total, the column whose formula is edited, is expected
					// disabled and listed as "(off)".
					UltraTreeNode gridNode = operandsTree.Nodes[0];
					operands = gridNode.Text + ":";
					foreach (UltraTreeNode node in gridNode.Nodes)
						operands += " " + node.Text + (node.Enabled ? "" : "(off)");
					UltraTreeNode all = functionsTree.Nodes[0];
					functions = all.Text + ":";
					foreach (UltraTreeNode node in all.Nodes)
						functions += " " + node.Text;

					// Cleared first so the formula holds only the inserted pieces.
					text.Clear();
					InsertOperand(operandsTree, FindNode(gridNode, "Price"));
					Field<UltraButton>(dialog, "OperatorButtonMultiply").PerformClick();
					InsertOperand(operandsTree, FindNode(gridNode, "Quantity"));
					built = builder.Formula;
					Assert.False(builder.HasSyntaxError);
					validStatus = status.Text;

					// An unbalanced bracket. HasSyntaxError is read right after setting Text, so
					// validation must already have run.
					text.Text = "[Price] * ([Quantity]";
					bracketError = builder.HasSyntaxError;
					bracketStatus = status.Text;

					// The valid formula is restored before OK, so the value returned is the built
					// one.
					text.Text = built;
					Assert.False(builder.HasSyntaxError);
					Field<UltraButton>(dialog, "OKButton").PerformClick();
				});

				// Blocks until the dialog closes. The host is both the context and the service
				// provider.
				object result = editor.EditValue(host, host, settings.Formula);
				Assert.Null(host.Failure);

				Assert.Equal("Orders: Price Quantity Total(off)", operands);
				Assert.StartsWith("All: abs and average concatenate if", functions);
				// Runs of spaces are collapsed, since the spacing the builder inserts is not fixed
				// here.
				Assert.Equal("[Price] * [Quantity]", Regex.Replace(built, " +", " "));
				Assert.Equal("The formula is valid.", validStatus);
				Assert.True(bracketError);
				// The unbalanced bracket is reported as the engine reports it.
				string engineError = manager.CompileFormula(((Infragistics.Win.CalcEngine.IFormulaProvider)settings).Reference, "[Price] * ([Quantity]").SyntaxError;
				Assert.False(string.IsNullOrEmpty(engineError));
				Assert.Equal(engineError, bracketStatus);

				// On OK the property grid takes the dialog's formula, and the column calculates.
				Assert.Equal(built, result);
				// Written through the descriptor as a property grid would, after which the totals
				// are recalculated.
				property.SetValue(settings, result);
				Assert.Equal(built, settings.Formula);
				Assert.Equal(10.0, grid.Rows[0].Cells["Total"].Value);
				Assert.Equal(30.0, grid.Rows[1].Cells["Total"].Value);
			}
		}

		[Fact]
		public void OperandsAndFunctionsCancelledByTheInitializingEventsAreLeftOut()
		{
			using (var form = new Form())
			using (var grid = new DataGridView { Name = "Orders", AllowUserToAddRows = false })
			using (var manager = new UltraCalcManager())
			{
				grid.Columns.Add("Price", "Price");
				grid.Columns.Add("Cost", "Cost");
				grid.Columns.Add("Total", "Total");
				form.Controls.Add(grid);
				manager.SetUseInCalcManager(grid, true);
				var settings = manager.GetColumnCalcSettings(grid.Columns["Total"]);

				using (var dialog = new FormulaBuilderDialog(settings))
				{
					// Cost is cancelled, and every function except sum is cancelled.
					dialog.OperandInitializing += (s, e) => e.Cancel = e.OperandName == "Cost";
					dialog.FunctionInitializing += (s, e) => e.Cancel = e.Function.Name != "sum";
					// Show, not ShowDialog, so the test goes on while the dialog is open. The
					// trees must already be filled.
					dialog.Show();

					UltraTreeNode gridNode = Field<UltraTree>(dialog, "operandsTree").Nodes[0];
					Assert.NotNull(FindNode(gridNode, "Price"));
					Assert.Null(FindNode(gridNode, "Cost"));
					UltraTreeNode all = Field<UltraTree>(dialog, "functionsTree").Nodes[0];
					Assert.Equal("sum", ((UltraTreeNode)Assert.Single(all.Nodes)).Text);
					dialog.Close();
				}
			}
		}

		static UltraTreeNode FindNode(UltraTreeNode parent, string text)
		{
			foreach (UltraTreeNode node in parent.Nodes)
				if (node.Text == text)
					return node;
			return null;
		}
	}
}
