using System.Globalization;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinMaskedEdit
{
    /// <summary>
    /// The collection of sections being used for a masked edit control
    /// </summary>
    public class SectionsCollection : SubObjectsCollectionBase
    {
        #region Private members

        private UltraMaskedEdit maskedEdit = null;
        private CultureInfo cultureInfo = null;
        
        #endregion Private members

        #region CONSTRUCTORS
        internal SectionsCollection(UltraMaskedEdit maskedEdit)
        {
            this.maskedEdit = maskedEdit;
        }

        #endregion CONSTRUCTORS

        internal void SetCultureInfo(CultureInfo ci)
        {
            cultureInfo = ci;
        }

        #region Protected/Private Props/methods

        internal CultureInfo CultureInfo
        {
            get 
            { 
                return this.cultureInfo; 
            }
        }

        internal UltraMaskedEdit MaskedEdit
        {
            get 
            { 
                return this.maskedEdit; 
            }
        }

        #endregion Protected/Private Props/methods

        #region Protected Overrides to DisposableObjectCollectoinBase

        /// <summary>
        /// Returns the initial capacity 
        /// </summary>
        protected override int InitialCapacity { get { return 5; } }

        /// <summary>
        /// Returns true if object is read only
        /// </summary>
        public override bool IsReadOnly { get { return true; } }
       
        #endregion Protected Overrides to DisposableObjectCollectoinBase

        #region Public Methods

       
        internal void InternalAdd(SectionBase section)
        {
            base.InternalAdd(section);

            // The owner is set after the base add, so the section is already in the collection
            // when it learns its owner.
            section.InitSections(this);
            
            // listen to prop changes in the section objects.
            section.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
        }

        #endregion Public Methods

        #region Indexers
        /// <summary>
        /// CLR Property
        /// </summary>
        public SectionBase this[int index]
        {
            get
			{
				return (SectionBase)this.GetItem(index);
			}
        }
        #endregion Indexers

        #region Overrides

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called when a the property of an indivdiual section has been changed
        /// </summary>
        /// <param name="info">Property change info</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo info)
        {
            // Notify only for the section objects and ignore
            // the sectionCollection objects since that list never changes.
            //
            if ( info.Source is SectionBase )
            {
                // Any section change is passed upward as a single Section change, with the
                // original change info attached.
                this.NotifyPropChange( PropertyIds.Section, info );
            }
        }

        #endregion

        #region InternalClear

		private void InternalClear()
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				// Every handler attached in InternalAdd is detached here, so disposed sections
				// keep no reference back to this collection.
				this[ i ].SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			}

			// Handlers are detached before the base clear, because the indexer can't reach the
			// sections once they are removed.
			base.InternalClear( );
		}

		#endregion
			
		#region OnDispose
		protected override void OnDispose() 
		{
			// first clear the collection
			this.InternalClear();

			// The collection is cleared first, so the base dispose runs with no section still
			// wired to this handler.
			base.OnDispose();
		}
		#endregion OnDispose

		#endregion Overrides
	}
}
