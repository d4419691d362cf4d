using System;

namespace Infragistics.Documents.Reports.PDF
{
    #region Object

    /// <summary>
    /// A PDF Object with the required fields used only by the PDF object.
    /// </summary>
	internal class Object : IObject, Atoms.IAtom
	{
		#region Object fields.

        /// <summary>
        /// The document object whichs the current object is part of.
        /// </summary>
		protected PdfDocument _document;

        /// <summary>
        /// The identification number.
        /// </summary>
		protected int _id;
        
        /// <summary>
        /// An atom object representing the content of the PDF object.
        /// </summary>
		protected Atoms.IAtom _value;

		#endregion

		#region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Object"/> class.
		/// </summary>
        public Object()
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="Object"/> class.
		/// </summary>
		/// <param name="value">The value.</param>
		public Object( Atoms.IAtom value )
		{
			_value = value;
		}

		#endregion

		#region Properties

        /// <summary>
        /// Gets or sets the <seealso cref="PdfDocument"/> that contains the current object.
        /// </summary>
        /// <value>The <seealso cref="PdfDocument"/> object.</value>
		public PdfDocument Document
		{
			get
			{
				return _document;
			}

			set
			{
				_document = value;
			}
		}

        /// <summary>
        /// Gets or sets the identification number.
        /// </summary>
        /// <value>The identification number.</value>
		public int Id
		{
			get
			{
				return _id;
			}

			set
			{
				_id = value;
			}
		}

		#endregion

		#region Methods

		#region AddNotify

        /// <summary>
        /// Sends a notification that the current object is being added to the document.
        /// </summary>
		public virtual void AddNotify()
		{
		}

    	#endregion
	
	    #region Write

        /// <summary>
        /// Writes the object to the specified file.
        /// </summary>
        /// <param name="writer">The <see cref="global::Infragistics.Documents.Reports.PDF.Writer"/> which will write the data.</param>
		public virtual void Write( Writer writer )
		{
			// The header is the id, a generation of 0 and the keyword, so an id of 7 gives "7 0
			// obj". The generation is always 0 here.
			writer.Write( _id );
			writer.Write( " 0 obj" );
			writer.Write( (byte) '\n' );

			// With no value, the object is still written, with an empty body between the header
			// and endobj.
			if ( _value != null )
			{
				_value.Write( writer );
			}

			// This newline keeps the last token of the content from running into the endobj
			// keyword.
			writer.Write( (byte) '\n' );
			writer.Write( "endobj" );
			writer.Write( (byte) '\n' );
		}

		#endregion

		#endregion
	}

	#endregion
} // namespace Infragistics.Documents.Reports.PDF
