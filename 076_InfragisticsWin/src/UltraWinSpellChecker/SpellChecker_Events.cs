using System;
using System.ComponentModel;
using Microsoft.Win32;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSpellChecker;

namespace Infragistics.Win.UltraWinSpellChecker
{
    #region ScrolledEventArgs
    /// <summary>
    /// Provides data for AfterSugggestionsScroll event.
    /// </summary>
    public class ScrolledEventArgs : EventArgs
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ScrolledEventArgs"/> class.
        /// </summary>
        /// <param name="scrollOrientation">The orientation of the scroll.</param>
        /// <param name="isScrollEnd">True if the scroll reached its end.</param>
        public ScrolledEventArgs(Orientation scrollOrientation, bool isScrollEnd)
        {
            // The values are fixed at construction; the class exposes no setters, so handlers can
            // only read them.
            this.scrollOrientation = scrollOrientation;
            this.isScrollEnd = isScrollEnd;
        }

        #endregion //Constructor

        #region Properties

        /// <summary>
        /// Returns the indication of user scroll end in the scroll orientation
        /// </summary> 
        public bool IsScrollEnd
        {
            // Reports whether the scroll reached its end along ScrollOrientation, so read it
            // together with that property.
            get
            {
                return this.isScrollEnd;
            }
        }

        /// <summary>
        /// Returns the scroll orientation
        /// </summary> 
        public Orientation ScrollOrientation
        {
            get
            {
                return this.scrollOrientation;
            }
        }

        #endregion //Properties

        #region Private Members
        /// <summary>
        /// Both fields are assigned only in the constructor.
        /// </summary>
        private bool isScrollEnd;
        private Orientation scrollOrientation;
        #endregion //Private Members
    }
    #endregion //ScrolledEventArgs

    #region ConverterDefinition
    /// <summary>
    /// Reference converter for objects implementing <see cref="IUltraSpellChecker"/>.
    /// </summary>
    public class IUltraSpellCheckerConverter : ReferenceConverter
    {
        /// <summary>
        /// Constructs an instance of the IUltraSpellCheckerConverter.
        /// </summary>
        public IUltraSpellCheckerConverter()
            : base(typeof(IUltraSpellChecker))
        {
        }
    }
    #endregion //ConverterDefinition


}
