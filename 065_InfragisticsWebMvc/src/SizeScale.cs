#region Using directives

using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Script.Serialization;

#endregion

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Serializable fluent wrapper over a SizeScaleModel. Each setter writes one value into Model
    /// and returns this, so calls can be chained.
    /// </summary>
    [Serializable]
    public class SizeScale
    {
        #region Public properties

        /// <summary>
        /// Gets the model
        /// </summary>		
        public SizeScaleModel Model
        {
            get
            {
                return this._model;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Sets the <see cref="SizeScaleModel.MinimumValue"/> property of the <see cref="SizeScaleModel"/>.
        /// </summary>
        /// <param name="minimumValue">The <see cref="SizeScaleModel.MinimumValue"/>.</param>
        /// <returns>The current <see cref="SizeScale"/></returns>
        public SizeScale MinimumValue(double minimumValue)
        {
            // Values are stored as given. Nothing here compares the minimum with the maximum.
            Model.MinimumValue = minimumValue;
            return this;
        }
        
        /// <summary>
        /// Sets the <see cref="SizeScaleModel.MaximumValue"/> property of the <see cref="SizeScaleModel"/>.
        /// </summary>
        /// <param name="maximumValue">The <see cref="SizeScaleModel.MaximumValue"/>.</param>
        /// <returns>The current <see cref="SizeScale"/></returns>
        public SizeScale MaximumValue(double maximumValue)
        {
            Model.MaximumValue = maximumValue;
            return this;
        }
        
        /// <summary>
        /// Sets the <see cref="SizeScaleModel.IsLogarithmic"/> property of the <see cref="SizeScaleModel"/>.
        /// </summary>
        /// <param name="isLogarithmic">The <see cref="SizeScaleModel.IsLogarithmic"/>.</param>
        /// <returns>The current <see cref="SizeScale"/></returns>
        public SizeScale IsLogarithmic(bool isLogarithmic)
        {
            Model.IsLogarithmic = isLogarithmic;
            return this;
        }
        
        /// <summary>
        /// Sets the <see cref="SizeScaleModel.LogarithmBase"/> property of the <see cref="SizeScaleModel"/>.
        /// </summary>
        /// <param name="logarithmBase">The <see cref="SizeScaleModel.LogarithmBase"/>.</param>
        /// <returns>The current <see cref="SizeScale"/></returns>
        public SizeScale LogarithmBase(int logarithmBase)
        {
            // Stored as given, including zero or negative bases.
            Model.LogarithmBase = logarithmBase;
            return this;
        }

        #endregion

        /// <summary>
        /// Created with the wrapper, so Model is never null and the setters need no check.
        /// </summary>
        private SizeScaleModel _model = new SizeScaleModel();
    }
}
