namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// What the formula builder asks of a calculation manager: the functions it can call, grouped
	/// by category, and the tree of references a formula can name.
	/// </summary>
	public interface IFormulaBuilderInfo
	{
		/// <summary>Every function a formula can call (<see cref="Infragistics.Win.CalcEngine.UltraCalcFunction"/>s).</summary>
		object[] GetAllFunctions();

		/// <summary>The functions of the category.</summary>
		object[] GetFunctions(string category);

		/// <summary>The functions that belong to no category.</summary>
		object[] GetUnassignedFunctions();

		/// <summary>The names of the functions' categories, each once.</summary>
		string[] GetUniqueFunctionCategories();

		/// <summary>The top <see cref="ReferenceNode"/>s of the references a formula can name.</summary>
		object[] GetReferenceTree();
	}
}
