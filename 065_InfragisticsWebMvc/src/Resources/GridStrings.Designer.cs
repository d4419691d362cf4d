namespace Infragistics.Web.Mvc.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class GridStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GridStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Infragistics.Web.Mvc.Resources.GridStrings", typeof(GridStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string DateColumn_ButDateFilterConditionInvalid {
            get {
                return ResourceManager.GetString("DateColumn_ButDateFilterConditionInvalid", resourceCulture);
            }
        }
        
        internal static string Grid_AmbiguousConstructorInvocation {
            get {
                return ResourceManager.GetString("Grid_AmbiguousConstructorInvocation", resourceCulture);
            }
        }
        
        internal static string Grid_AmbiguousIndexerInvocation {
            get {
                return ResourceManager.GetString("Grid_AmbiguousIndexerInvocation", resourceCulture);
            }
        }
        
        internal static string Grid_AmbiguousMethodInvocation {
            get {
                return ResourceManager.GetString("Grid_AmbiguousMethodInvocation", resourceCulture);
            }
        }
        
        internal static string Grid_ArgsIncompatibleWithLambda {
            get {
                return ResourceManager.GetString("Grid_ArgsIncompatibleWithLambda", resourceCulture);
            }
        }
        
        internal static string Grid_BothTypesConvertToOther {
            get {
                return ResourceManager.GetString("Grid_BothTypesConvertToOther", resourceCulture);
            }
        }
        
        internal static string Grid_CannotConvertValue {
            get {
                return ResourceManager.GetString("Grid_CannotConvertValue", resourceCulture);
            }
        }
        
        internal static string Grid_CannotIndexMultiDimArray {
            get {
                return ResourceManager.GetString("Grid_CannotIndexMultiDimArray", resourceCulture);
            }
        }
        
        internal static string Grid_CloseBracketOrCommaExpected {
            get {
                return ResourceManager.GetString("Grid_CloseBracketOrCommaExpected", resourceCulture);
            }
        }
        
        internal static string Grid_CloseParenOrCommaExpected {
            get {
                return ResourceManager.GetString("Grid_CloseParenOrCommaExpected", resourceCulture);
            }
        }
        
        internal static string Grid_CloseParenOrOperatorExpected {
            get {
                return ResourceManager.GetString("Grid_CloseParenOrOperatorExpected", resourceCulture);
            }
        }
        
        internal static string Grid_ColonExpected {
            get {
                return ResourceManager.GetString("Grid_ColonExpected", resourceCulture);
            }
        }
        
        internal static string Grid_DigitExpected {
            get {
                return ResourceManager.GetString("Grid_DigitExpected", resourceCulture);
            }
        }
        
        internal static string Grid_DotOrOpenParenExpected {
            get {
                return ResourceManager.GetString("Grid_DotOrOpenParenExpected", resourceCulture);
            }
        }
        
        internal static string Grid_DuplicateIdentifier {
            get {
                return ResourceManager.GetString("Grid_DuplicateIdentifier", resourceCulture);
            }
        }
        
        internal static string Grid_ExpressionExpected {
            get {
                return ResourceManager.GetString("Grid_ExpressionExpected", resourceCulture);
            }
        }
        
        internal static string Grid_ExpressionTypeMismatch {
            get {
                return ResourceManager.GetString("Grid_ExpressionTypeMismatch", resourceCulture);
            }
        }
        
        internal static string Grid_FirstExprMustBeBool {
            get {
                return ResourceManager.GetString("Grid_FirstExprMustBeBool", resourceCulture);
            }
        }
        
        internal static string Grid_IdentifierExpected {
            get {
                return ResourceManager.GetString("Grid_IdentifierExpected", resourceCulture);
            }
        }
        
        internal static string Grid_IifRequiresThreeArgs {
            get {
                return ResourceManager.GetString("Grid_IifRequiresThreeArgs", resourceCulture);
            }
        }
        
        internal static string Grid_IncompatibleOperand {
            get {
                return ResourceManager.GetString("Grid_IncompatibleOperand", resourceCulture);
            }
        }
        
        internal static string Grid_IncompatibleOperands {
            get {
                return ResourceManager.GetString("Grid_IncompatibleOperands", resourceCulture);
            }
        }
        
        internal static string Grid_InvalidCharacter {
            get {
                return ResourceManager.GetString("Grid_InvalidCharacter", resourceCulture);
            }
        }
        
        internal static string Grid_InvalidCharacterLiteral {
            get {
                return ResourceManager.GetString("Grid_InvalidCharacterLiteral", resourceCulture);
            }
        }
        
        internal static string Grid_InvalidIndex {
            get {
                return ResourceManager.GetString("Grid_InvalidIndex", resourceCulture);
            }
        }
        
        internal static string Grid_InvalidIntegerLiteral {
            get {
                return ResourceManager.GetString("Grid_InvalidIntegerLiteral", resourceCulture);
            }
        }
        
        internal static string Grid_InvalidRealLiteral {
            get {
                return ResourceManager.GetString("Grid_InvalidRealLiteral", resourceCulture);
            }
        }
        
        internal static string Grid_MethodIsVoid {
            get {
                return ResourceManager.GetString("Grid_MethodIsVoid", resourceCulture);
            }
        }
        
        internal static string Grid_MethodsAreInaccessible {
            get {
                return ResourceManager.GetString("Grid_MethodsAreInaccessible", resourceCulture);
            }
        }
        
        internal static string Grid_MissingAsClause {
            get {
                return ResourceManager.GetString("Grid_MissingAsClause", resourceCulture);
            }
        }
        
        internal static string Grid_MustImplementIQueryable {
            get {
                return ResourceManager.GetString("Grid_MustImplementIQueryable", resourceCulture);
            }
        }
        
        internal static string Grid_NeitherTypeConvertsToOther {
            get {
                return ResourceManager.GetString("Grid_NeitherTypeConvertsToOther", resourceCulture);
            }
        }
        
        internal static string Grid_NoApplicableAggregate {
            get {
                return ResourceManager.GetString("Grid_NoApplicableAggregate", resourceCulture);
            }
        }
        
        internal static string Grid_NoApplicableIndexer {
            get {
                return ResourceManager.GetString("Grid_NoApplicableIndexer", resourceCulture);
            }
        }
        
        internal static string Grid_NoApplicableMethod {
            get {
                return ResourceManager.GetString("Grid_NoApplicableMethod", resourceCulture);
            }
        }
        
        internal static string Grid_NoColumnNamed {
            get {
                return ResourceManager.GetString("Grid_NoColumnNamed", resourceCulture);
            }
        }
        
        internal static string Grid_NoItInScope {
            get {
                return ResourceManager.GetString("Grid_NoItInScope", resourceCulture);
            }
        }
        
        internal static string Grid_NoMatchingConstructor {
            get {
                return ResourceManager.GetString("Grid_NoMatchingConstructor", resourceCulture);
            }
        }
        
        internal static string Grid_OpenParenExpected {
            get {
                return ResourceManager.GetString("Grid_OpenParenExpected", resourceCulture);
            }
        }
        
        internal static string Grid_ParseExceptionFormat {
            get {
                return ResourceManager.GetString("Grid_ParseExceptionFormat", resourceCulture);
            }
        }
        
        internal static string Grid_SummaryFunctionNotRecognized {
            get {
                return ResourceManager.GetString("Grid_SummaryFunctionNotRecognized", resourceCulture);
            }
        }
        
        internal static string Grid_SyntaxError {
            get {
                return ResourceManager.GetString("Grid_SyntaxError", resourceCulture);
            }
        }
        
        internal static string Grid_TypeHasNoNullableForm {
            get {
                return ResourceManager.GetString("Grid_TypeHasNoNullableForm", resourceCulture);
            }
        }
        
        internal static string Grid_UnknownIdentifier {
            get {
                return ResourceManager.GetString("Grid_UnknownIdentifier", resourceCulture);
            }
        }
        
        internal static string Grid_UnknownPropertyOrField {
            get {
                return ResourceManager.GetString("Grid_UnknownPropertyOrField", resourceCulture);
            }
        }
        
        internal static string Grid_UnterminatedStringLiteral {
            get {
                return ResourceManager.GetString("Grid_UnterminatedStringLiteral", resourceCulture);
            }
        }
    }
}
