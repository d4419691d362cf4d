/*
 * Holds the query options for one rows or columns axis: plain flags for hierarchize, distinct,
 * non-empty and dimension properties, plus a list of property names. VisualTotals and
 * AddCalculatedMembers are also written into the owned MdxSetSettings, so the set that renders
 * this axis sees them. MdxSettings drives these setters from its paired row and column properties.
 */
using System.Collections.Generic;
namespace Infragistics.Olap.Xmla
{
    public class MdxDimensionAxisSettings : MdxAxisSettings
    {
        bool _addVisualTotals;
        bool _addCalculatedMembers;
        public MdxDimensionAxisSettings()
        : base()
        {
            this.DimensionProperties = new List<string>();
            this.MdxSetSettings = new MdxSetSettings();
        }

        public MdxSetSettings MdxSetSettings
        {
            get;
            private set;
        }
        public bool Hierarchize
        {
            get;
            set;
        }
        public bool Distinct
        {
            get;
            set;
        }
        public bool NonEmpty
        {
            get;
            set;
        }       
        public bool AddDimensionProperties
        {
            get;
            set;
        }
        public bool VisualTotals
        {
          get
          {
            return this._addVisualTotals;
          }
          set
          {
            // The value is written through only when it changes. If MdxSetSettings.VisualTotals is
            // set directly, the two values can differ, and setting the same value here will not
            // bring them back in step.
            if (this._addVisualTotals != value)
            {
              this._addVisualTotals = value;
              this.MdxSetSettings.VisualTotals = value;
            }
          }
        }
        public bool AddCalculatedMembers
        {
          get
          {
            return this._addCalculatedMembers;
          }
          set
          {
            if (this._addCalculatedMembers != value)
            {
              this._addCalculatedMembers = value;
              this.MdxSetSettings.AddCalculatedMembers = value;
            }
          }
        }
        /// <summary>
        /// MdxSettings clears and refills this list whenever its own observable list changes, so
        /// items added here directly are lost on the next such change.
        /// </summary>
        public IList<string> DimensionProperties
        {
            get;
            private set;
        }
    }
}
