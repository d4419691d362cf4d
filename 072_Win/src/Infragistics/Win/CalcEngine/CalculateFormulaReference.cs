/*
 * Wraps a bare formula string as a calc reference so the engine can parse and evaluate it without
 * any real element behind it. The formula object is built lazily from the string on first access.
 * Name lookups for references and ranges inside the formula are passed to the calc manager. Most
 * other members return fixed values, so this reference has no parent, children, relative indices
 * or stored value.
 */
using Infragistics.Shared;

namespace Infragistics.Win.CalcEngine
{
    internal class CalculateFormulaReference : IUltraCalcReference
    {
        UltraCalcEngine calcEngine;
        string formulaString;
        UltraCalcFormula formula;

        internal CalculateFormulaReference(IUltraCalcManager calcManager, UltraCalcEngine calcEngine, string formulaString)
        {
            this.calcManager = calcManager;
            this.calcEngine = calcEngine;
            this.formulaString = formulaString;
        }

        /// <summary>
        /// Used by CreateReference and CreateRange to turn reference text in the formula into
        /// references.
        /// </summary>
        IUltraCalcManager calcManager;

        public IUltraCalcFormula Formula
        {
            get 
            {
                // The formula is built once and cached, so every later call returns the same
                // object. When no engine is given, the formula gets a null function factory.
                if (this.formula == null)
                    this.formula = new UltraCalcFormula(this, this.formulaString, this.calcEngine != null ? this.calcEngine.FunctionFactory : null);

                return this.formula;
            }
        }

        #region Not Implemented
        public bool IsSiblingReference(IUltraCalcReference reference)
        {
            return false;
        }

        public void MarkRelativeIndices(IUltraCalcReference inReference)
        {
        }

        public IUltraCalcReference ResolveReference(IUltraCalcReference reference, ResolveReferenceType referenceType)
        {
            return reference;
        }

        public bool ContainsReference(IUltraCalcReference inReference)
        {
            return false;
        }

        public bool IsSubsetReference(IUltraCalcReference inReference)
        {
            return false;
        }
        #endregion //Not Implemented

        public IUltraCalcReference CreateRange(string fromReference, string toReference)
        {
            // Only the "from" text is looked up. If the lookup fails, the error reference's own
            // CreateRange is asked for the range. Otherwise the single resolved reference is
            // returned, and toReference is not used.
            IUltraCalcReference resolvedRef = this.calcManager.GetReference(fromReference);

            if (resolvedRef is UltraCalcReferenceError)
                resolvedRef = resolvedRef.CreateRange(fromReference, toReference);

            return resolvedRef;
        }

        public IUltraCalcReference[] GetChildReferences(ChildReferenceType referenceType)
        {
            return null;
        }

        public IUltraCalcReference CreateReference(string referenceString)
        {
            return this.calcManager.GetReference(referenceString);
        }

        public bool IsDisposedReference
        {
            get { return false; }
        }

        public bool HasRelativeIndex
        {
            get { return false; }
        }

        public object Context
        {
            // The context is the raw formula text passed to the constructor.
            get { return this.formulaString; }
        }

        public bool HasAbsoluteIndex
        {
            get { return false; }
        }

        public UltraCalcValue Value
        {
            // Each get returns a new value wrapping null, and assignments are discarded.
            get { return new UltraCalcValue(null); }
            set {  }
        }

        public string AbsoluteName
        {
            // With ElementName being the runtime type name, this gives
            // "//CalculateFormulaReference" for this class, and NormalizedAbsoluteName lowercases
            // that.
            get { return "//" + this.ElementName; }
        }

        public bool HasScopeAll
        {
            get { return false; }
        }

        public bool RecalcDeferred
        {
            get { return false; }
            set {  }
        }

        public IUltraCalcReferenceCollection References
        {
            get { return null; }
        }

        public bool IsDataReference
        {
            get { return true; }
        }

        public string NormalizedAbsoluteName
        {
            get { return this.AbsoluteName.ToLower(); }
        }

        public string ElementName
        {
            get { return this.GetType().Name; }
        }

        public bool RecalcVisible
        {
            get { return true; }
            set { }
        }

        public bool IsEnumerable
        {
            get { return false; }
        }

        public IUltraCalcReference Parent
        {
            get { return null; }
        }
    }
}
