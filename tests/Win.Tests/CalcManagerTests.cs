using System;
using System.Windows.Forms;
using Infragistics.Win.CalcEngine;
using Infragistics.Win.UltraWinCalcManager;
using Xunit;

namespace Win.Tests
{
	// A user-defined function library: its assembly's UltraCalcFunction classes become callable.
	public class CalcTestLibrary : UltraCalcUserDefinedLibraryBase
	{
	}

	public class CalcTestDiscountFunction : UltraCalcFunction
	{
		public override string Name { get { return "discount"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }

		/// <summary>
		/// Arguments come off the stack last first, so the rate is popped before the price.
		/// discount(200, 0.25) gives 200 * 0.75 = 150.
		/// </summary>
		protected override void Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
		{
			double rate = numberStack.Pop().ToDouble();
			double price = numberStack.Pop().ToDouble();
			numberStack.Push(new UltraCalcValue(price * (1 - rate)));
		}
	}

	public class CalcManagerTests
	{
		private static DataGridView MakeGrid(params object[][] rows)
		{
			DataGridView grid = new DataGridView();
			// The whole-column references "//grid1/Price(*)" find the grid by this name.
			grid.Name = "grid1";
			// Rows then holds only the given rows, with no empty new-row at the end.
			grid.AllowUserToAddRows = false;
			grid.Columns.Add("Price", "Price");
			grid.Columns.Add("Quantity", "Quantity");
			grid.Columns.Add("Total", "Total");
			foreach (object[] row in rows)
				grid.Rows.Add(row);
			return grid;
		}

		private static object Cell(DataGridView grid, int row, string column)
		{
			return grid.Rows[row].Cells[column].Value;
		}

		[Fact]
		public void TotalIsCalculatedForEveryRowAndFollowsPriceChanges()
		{
			using (DataGridView grid = MakeGrid(new object[] { 10.0, 2 }, new object[] { 3.5, 4 }))
			using (UltraCalcManager manager = new UltraCalcManager())
			{
				manager.SetUseInCalcManager(grid, true);
				manager.GetColumnCalcSettings(grid.Columns["Total"]).Formula = "[Price] * [Quantity]";

				// Row 0 is 10 * 2 = 20 and row 1 is 3.5 * 4 = 14.
				Assert.Equal(20.0, Cell(grid, 0, "Total"));
				Assert.Equal(14.0, Cell(grid, 1, "Total"));

				grid.Rows[1].Cells["Price"].Value = 5.0;
				// Row 1 becomes 5 * 4 = 20, while row 0 keeps its 20.
				Assert.Equal(20.0, Cell(grid, 1, "Total"));
				Assert.Equal(20.0, Cell(grid, 0, "Total"));

				// A row added later is calculated too.
				grid.Rows.Add(1.5, 2);
				Assert.Equal(3.0, Cell(grid, 2, "Total"));
			}
		}

		[Theory]
		[InlineData("[Nope] * [Quantity]")]   // column that does not exist
		[InlineData("nofunction([Price])")]   // function that does not exist
		[InlineData("[Price] * ")]            // malformed
		[InlineData("([Price] * 2")]          // unbalanced parenthesis
		public void BadFormulaEndsInFormulaErrorState(string formula)
		{
			using (DataGridView grid = MakeGrid(new object[] { 10.0, 2 }))
			using (UltraCalcManager manager = new UltraCalcManager())
			{
				manager.SetUseInCalcManager(grid, true);
				DataGridViewColumnCalcSettings settings = manager.GetColumnCalcSettings(grid.Columns["Total"]);
				// The cell shows ErrorValue while the formula cannot be used.
				settings.ErrorValue = "error";
				settings.Formula = formula;

				IUltraCalcFormula compiled = settings.ColumnReference.Formula;
				Assert.True(compiled.HasSyntaxError);
				Assert.Equal("error", Cell(grid, 0, "Total"));
				Assert.NotEqual(string.Empty, grid.Rows[0].Cells["Total"].ErrorText);

				// The grid keeps working: a changed cell leaves the error in place, no exception.
				grid.Rows[0].Cells["Price"].Value = 1.0;
				Assert.Equal("error", Cell(grid, 0, "Total"));

				// Calculate throws on the same formula, where the column settings only record the
				// error.
				Assert.Throws<UltraCalcException>(() => manager.Calculate(formula));
			}
		}

		[Fact]
		public void UserDefinedLibraryFunctionIsCalledByFormula()
		{
			using (DataGridView grid = MakeGrid(new object[] { 200.0, 1 }))
			using (UltraCalcManager manager = new UltraCalcManager())
			using (CalcTestLibrary library = new CalcTestLibrary())
			{
				library.CalcManager = manager;
				manager.SetUseInCalcManager(grid, true);
				manager.GetColumnCalcSettings(grid.Columns["Total"]).Formula = "discount([Price], 0.25) * [Quantity]";

				// The discount here is 200 * (1 - 0.25) * 1 = 150.
				Assert.Equal(150.0, Cell(grid, 0, "Total"));
			}
		}

		/// <summary>
		/// sum is 10 + 3.5 = 13.5. In max the extra argument joins the column's values, so max(10,
		/// 3.5, 11) = 11.
		/// </summary>
		[Theory]
		[InlineData("sum([//grid1/Price(*)])", 13.5)]
		[InlineData("max([//grid1/Price(*)], 11)", 11.0)]
		public void WholeColumnReferencesFeedAggregates(string formula, double expected)
		{
			using (DataGridView grid = MakeGrid(new object[] { 10.0, 2 }, new object[] { 3.5, 4 }))
			using (UltraCalcManager manager = new UltraCalcManager())
			{
				manager.SetUseInCalcManager(grid, true);
				Assert.Equal(expected, manager.Calculate(formula).ToDouble(), 9);
			}
		}

		[Fact]
		public void DependentFormulasRelativeRowsAndDivisionByZero()
		{
			// Row 1 has Quantity 0, so its Total is 0 and its PerUnit divides by zero.
			using (DataGridView grid = MakeGrid(new object[] { 10.0, 2 }, new object[] { 3.0, 0 }))
			using (UltraCalcManager manager = new UltraCalcManager())
			{
				grid.Columns.Add("PerUnit", "PerUnit");
				grid.Columns.Add("Running", "Running");
				grid.Columns.Add("Share", "Share");
				manager.SetUseInCalcManager(grid, true);
				manager.GetColumnCalcSettings(grid.Columns["Total"]).Formula = "[Price] * [Quantity]";
				manager.GetColumnCalcSettings(grid.Columns["PerUnit"]).Formula = "[Total] / [Quantity]";
				// A row with Quantity 2 starts afresh; any other row adds the previous row's
				// Running. Row 1 gives 0 + 20 = 20.
				manager.GetColumnCalcSettings(grid.Columns["Running"]).Formula = "if([Quantity] = 2, [Total], [Total] + [Running(-1)])";

				// Price(0):Price(1) covers rows 0 and 1 for every row. After the change, row 1's
				// share is 3 / (4 + 3).
				manager.GetColumnCalcSettings(grid.Columns["Share"]).Formula = "[Price] / sum([Price(0)]:[Price(1)])";

				Assert.Equal(10.0, Cell(grid, 0, "PerUnit"));
				Assert.Equal(10.0 / 13.0, (double)Cell(grid, 0, "Share"), 9);
				// Division by zero leaves DBNull in the cell and #DIV/0! as its error text.
				Assert.Equal(DBNull.Value, Cell(grid, 1, "PerUnit"));
				Assert.Equal("#DIV/0!", grid.Rows[1].Cells["PerUnit"].ErrorText);
				Assert.Equal(20.0, Cell(grid, 1, "Running"));

				// Price -> Total -> PerUnit and Running follow through the chain.
				grid.Rows[0].Cells["Price"].Value = 4.0;
				// Total is 4 * 2 = 8, PerUnit is 8 / 2 = 4, and row 1's Running is 0 + 8.
				Assert.Equal(8.0, Cell(grid, 0, "Total"));
				Assert.Equal(4.0, Cell(grid, 0, "PerUnit"));
				Assert.Equal(8.0, Cell(grid, 1, "Running"));
				Assert.Equal(3.0 / 7.0, (double)Cell(grid, 1, "Share"), 9);

				// A formula reading itself stops instead of looping.
				manager.GetColumnCalcSettings(grid.Columns["Total"]).Formula = "[Total] + 1";
			}
		}
	
		[Fact]
		public void FormulaSetBeforeTheGridTakesPartIsCalculatedOnceItDoes()
		{
			using (DataGridView grid = MakeGrid(new object[] { 10.0, 2 }))
			using (UltraCalcManager manager = new UltraCalcManager())
			{
				grid.Columns.Add("PerUnit", "PerUnit");
				// This formula is set while the grid does not yet take part; nothing is calculated
				// until the SetUseInCalcManager call below.
				manager.GetColumnCalcSettings(grid.Columns["Total"]).Formula = "[Price] * [Quantity]";

				// Settings made elsewhere and handed over, as designer code does.
				DataGridViewColumnCalcSettings perUnit = new DataGridViewColumnCalcSettings();
				perUnit.Formula = "[Price] / [Quantity]";
				manager.SetColumnCalcSettings(grid.Columns["PerUnit"], perUnit);

				manager.SetUseInCalcManager(grid, true);
				Assert.Equal(20.0, Cell(grid, 0, "Total"));
				// Total is 10 * 2 = 20 and PerUnit is 10 / 2 = 5.
				Assert.Equal(5.0, Cell(grid, 0, "PerUnit"));
			}
		}
}
}
