using Infragistics.Win.Description;
using Xunit;

namespace Core.Tests
{
	public class DocumentsDescriptionTests
	{
		[Fact]
		public void RegisterFillsTheContextSoDescriptionsAreCreatedByTypeName()
		{
			var context = new TypeDescriptionContext();
			// Each Register call adds its own type names to this shared context, and the checks
			// below expect the names from all five calls.
			LiveGridDescriptionMetadata.Register(context);
			LiveGridFilterDialogDescriptionMetadata.Register(context);
			LiteralFilterExpressionDescriptionMetadata.Register(context);
			PieChartBaseDescriptionMetadata.Register(context);
			DoughnutChartDescriptionModule.Register(context);

			Assert.IsType<LiveGridDescription>(context.CreateDescription("LiveGrid"));
			Assert.IsType<SectionHeaderDescription>(context.CreateDescription("SectionHeader"));
			Assert.IsType<GridCellEventArgsDescription>(context.CreateDescription("GridCellEventArgs"));
			Assert.IsType<LiveGridFilterDialogDescription>(context.CreateDescription("LiveGridFilterDialog"));
			Assert.IsType<LiteralFilterExpressionDescription>(context.CreateDescription("LiteralFilterExpression"));
			Assert.IsType<RingSeriesDescription>(context.CreateDescription("RingSeries"));
			Assert.IsType<SliceClickEventArgsDescription>(context.CreateDescription("SliceClickEventArgs"));

			Assert.Equal("Number:int", context.GetMetadata("LiveGrid")["RowHeight"]);
			Assert.Equal("(w:LiteralValue,wf:LiteralValue)DataRef", context.GetMetadata("LiteralFilterExpression")["LiteralValueRef"]);
			Assert.Equal("EventRef::sliceClick", context.GetMetadata("PieChartBase")["SliceClickRef"]);
			// the abstract pie chart base registers metadata only, no constructor
			Assert.Null(context.CreateDescription("PieChartBase"));
		}

		[Fact]
		public void SettersMarkTheirPropertyDirtyButAutoPropertiesDoNot()
		{
			var grid = new LiveGridDescription();
			// Only assignment through the property setter marks RowHeight dirty, and HeaderHeight
			// is never assigned, so it stays clean.
			grid.RowHeight = 30;
			Assert.True(grid.IsDirty("RowHeight"));
			Assert.False(grid.IsDirty("HeaderHeight"));

			// LeaveUnquoted is set in the initializer, but as an auto-property it has no setter
			// logic, so no dirty flag is recorded.
			var literal = new LiteralFilterExpressionDescription { LeaveUnquoted = true };
			Assert.False(literal.IsDirty("LeaveUnquoted"));
		}
	}
}
