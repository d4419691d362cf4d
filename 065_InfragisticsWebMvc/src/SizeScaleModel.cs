#region Using directives

using System.Web;

#endregion

namespace Infragistics.Web.Mvc
{
    using System.Web.Mvc;

    /// <summary>
    /// Each property is stored under the lowercase option name shown, through ModelBase's typed
    /// getters and setters. The getters read .Value, so they fail if the option was never set.
    /// </summary>
    public class SizeScaleModel : ModelBase
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the Minimum Value of the Size Scale
        /// </summary>
        public double MinimumValue
        {
            get
            {
                // Fails if minimumValue has not been set, so set it before reading.
                return this.GetDouble("minimumValue").Value;
            }
            set
            {
                this.SetDouble("minimumValue", value);
            }
        }

        /// <summary>
        /// Gets or sets the Maximum value of the size Scale
        /// </summary>
        public double MaximumValue
        {
            get
            {
                return this.GetDouble("maximumValue").Value;
            }
            set
            {
                this.SetDouble("maximumValue", value);
            }
        }

        /// <summary>
        /// Gets or sets whether the size Scale is logarithmic
        /// </summary>
        public bool IsLogarithmic
        {
            get
            {
                // GetBool yields a nullable bool, so .Value throws InvalidOperationException while
                // the option is unset.
                return this.GetBool("isLogarithmic").Value;
            }
            set
            {
                this.SetBool("isLogarithmic", value);
            }
        }

        /// <summary>
        /// Gets or sets the base of a logarithmic Size Scale
        /// </summary>
        public int LogarithmBase
        {
            get
            {
                // GetInt yields a nullable int, so .Value throws InvalidOperationException while
                // the option is unset.
                return this.GetInt("logarithmBase").Value;
            }
            set
            {
                this.SetInt("logarithmBase", value);
            }
        }

        #endregion

    }
}
