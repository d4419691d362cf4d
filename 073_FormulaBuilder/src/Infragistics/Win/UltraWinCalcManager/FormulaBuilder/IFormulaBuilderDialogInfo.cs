using Infragistics.Win.CalcEngine;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;

namespace Infragistics.Win.UltraWinCalcManager.FormulaBuilder
{
	/// <summary>
	/// What the formula builder and function builder dialogs ask of the formula they edit and of
	/// its calculation manager: the formula, its reference, the operands and functions offered
	/// (as trees and menus) and the compiling of the text.
	/// </summary>
	internal interface IFormulaBuilderDialogInfo
	{
		AliasManager AliasManager { get; }
		string CompileFormula( string formula, bool suppressSyntaxErrorEvent );
		string Formula { get; }
		object FormulaDialogReferenceNode { get; }
		IFormulaProvider FormulaProvider { get; }
		object FormulaProviderReference { get; }
		string GetAbsoluteName( object reference );
		object[] GetAllFunctions();
		string[] GetFunctionArgList( object function );
		string[] GetFunctionArgDescriptors( object function );
		string GetFunctionDescription( object function );
		string GetFunctionHelpUrl( object function );
		int GetFunctionMaxArgs( object function );
		int GetFunctionMinArgs( object function );
		string GetFunctionName( object function );
		object[] GetFunctions( string category );
		string GetReferenceDisplayName( object refNode );
		object[] GetReferenceTree();
		object[] GetUnassignedFunctions();
		string[] GetUniqueFunctionCategories();
		void InitializeAliasManager();
		void PopulateFunctionsMenu( PopupMenuTool menu );
		void PopulateFunctionsTree( UltraTree tree );
		void PopulateOperandsMenu( PopupMenuTool menu );
		void PopulateOperandsTree( UltraTree tree );
		bool ShowHelpLinks { get; }
	}
}
