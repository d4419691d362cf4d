/*
 * Builds a table that maps each LiveGridFilterDialogDescription property name to a type tag, and
 * registers it with a TypeDescriptionContext under "LiveGridFilterDialog" along with a constructor
 * for new descriptions. Register calls EnsureMetadata first. The table is filled once and reused
 * on later calls.
 */
namespace Infragistics.Win.Description
{
    using System;
    using System.Collections.Generic;

    
    
    public class LiveGridFilterDialogDescriptionMetadata
    {
        #region Fields

        /// <summary>
        /// Static and shared by every context; stays null until the first Register call fills it.
        /// </summary>
        static Dictionary<string, string> _metadata;

        #endregion

        #region Static Methods

        static void EnsureMetadata(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(context, _metadata);
                // The two event-args description types are registered only on the first fill,
                // alongside the table.
                GridFilterDialogOpeningEventArgsDescriptionMetadata.Register(context);
                GridFilterDialogFilterChangeEventArgsDescriptionMetadata.Register(context);
            }
        }

        internal static void FillMetadata(TypeDescriptionContext context, Dictionary<string, string> metadata)
        {
            metadata["IsAnimationEnabled"] = "Boolean";
            metadata["PixelScalingRatio"] = "Number:double";
            metadata["ActualPixelScalingRatio"] = "Number:double";
            // Each event ref tag names its client event after the double colon, such as
            // dialogOpening.
            metadata["DialogOpeningRef"] = "EventRef::dialogOpening";
            metadata["FilterChangingRef"] = "EventRef::filterChanging";
            metadata["FilterChangedRef"] = "EventRef::filterChanged";
        }

        /// <summary>
        /// Registers the type and its descriptions with the context.
        /// </summary>
        /// <param name="context">The context in which the type is being registered.</param>
        public static void Register(TypeDescriptionContext context)
        {
            EnsureMetadata(context);
            context.RegisterDescriptionConstructor("LiveGridFilterDialog", () => { return new LiveGridFilterDialogDescription(); });
            // _metadata is non-null here because EnsureMetadata ran first.
            context.Register("LiveGridFilterDialog", _metadata);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new instance of <see cref="LiveGridFilterDialogDescriptionMetadata"/>.
        /// </summary>
        public LiveGridFilterDialogDescriptionMetadata()
        {
        }

        #endregion
    }
}
