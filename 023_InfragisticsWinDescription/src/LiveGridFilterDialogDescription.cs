namespace Infragistics.Win.Description
{
    using System;
    using Infragistics.Portable.Runtime;

    
    
    /// <summary>
    /// Description of the grid's filter dialog; its metadata is registered through
    /// LiveGridFilterDialogDescriptionMetadata.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public class LiveGridFilterDialogDescription : Description
    {
        #region Fields

          
        /// <summary>
        /// Backing field for <see cref="IsAnimationEnabled"/>.
        /// </summary>
        private bool _isAnimationEnabled;

          
        /// <summary>
        /// Backing field for <see cref="PixelScalingRatio"/>.
        /// </summary>
        private double _pixelScalingRatio;

          
        /// <summary>
        /// Backing field for <see cref="ActualPixelScalingRatio"/>.
        /// </summary>
        private double _actualPixelScalingRatio;

        #endregion

        #region Properties

          
        /// <summary>
        /// Description type.
        /// </summary>
        public virtual string Type
        {
            get
            {
                // Must equal the key "LiveGridFilterDialog" used when the metadata is registered.
                return "LiveGridFilterDialog";
            }
        }

          
        /// <summary>
        /// Whether a grid's filter dialog is animated.
        /// </summary>
        [ClientName("isAnimationEnabled")]
        public bool IsAnimationEnabled
        {
            get
            {
                return _isAnimationEnabled;
            }
            set
            {
                _isAnimationEnabled = value;
                MarkDirty("IsAnimationEnabled");
            }
        }

          
        /// <summary>
        /// A ratio between device pixels and css pixels
        /// </summary>
        [ClientName("pixelScalingRatio")]
        public double PixelScalingRatio
        {
            get
            {
                return _pixelScalingRatio;
            }
            set
            {
                _pixelScalingRatio = value;
                // No check that the ratio is positive; zero is stored as it is.
                MarkDirty("PixelScalingRatio");
            }
        }

          
        /// <summary>
        /// The actual ratio between device pixels and css pixels.
        /// </summary>
        [ClientName("actualPixelScalingRatio")]
        public double ActualPixelScalingRatio
        {
            get
            {
                return _actualPixelScalingRatio;
            }
            set
            {
                _actualPixelScalingRatio = value;
                // Stored and tracked separately from PixelScalingRatio; setting one never changes
                // the other.
                MarkDirty("ActualPixelScalingRatio");
            }
        }

          
        /// <summary>
        /// Reference to the handler of the dialog opening event.
        /// </summary>
        [NativeProperty]
        [ClientName("DialogOpeningRef")]
        public string DialogOpeningRef
        {
            // Handler refs are plain strings with no dirty tracking. The metadata maps this one to
            // the client event dialogOpening.
            get;
            set;
        }

          
        /// <summary>
        /// Reference to the handler of the filter changing event.
        /// </summary>
        [NativeProperty]
        [ClientName("FilterChangingRef")]
        public string FilterChangingRef
        {
            get;
            set;
        }

          
        /// <summary>
        /// Reference to the handler of the filter changed event.
        /// </summary>
        [NativeProperty]
        [ClientName("FilterChangedRef")]
        public string FilterChangedRef
        {
            get;
            set;
        }

        #endregion
    }
}
