using System.Runtime.Serialization;
using System.ServiceModel;
using System.Web;
using Infragistics.Web.Mvc.Grid;
using Infragistics.Web.Mvc.Grid.Updating;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Represents a single transaction of a batch update.
	/// </summary>
	/// <typeparam name="T">The type of the row object.</typeparam>
	[DataContract]
	public class Transaction<T> 
		where T : class
	{
		/// <summary>
		/// Gets or sets the unique ID of the transaction.
		/// </summary>
		[DataMember]
		public string tid;
		
		/// <summary>
		/// Gets or sets the type of the transaction's operation.
		/// </summary>
		[DataMember]
		public string type;
		
		/// <summary>
		/// Gets and sets the row object of the transaction.
		/// </summary>
		[DataMember]
		public T row;

		/// <summary>
		/// Gets and sets the cell value.
		/// </summary>
		[DataMember]
		public string value;
		
		/// <summary>
		/// Gets and sets the row ID.
		/// </summary>
		[DataMember]
		public string rowId;
		
		/// <summary>
		/// Gets or sets the column key.
		/// </summary>
		[DataMember]
		public string col;

		/// <summary>
		/// Gets or sets the layout key.
		/// </summary>
		[DataMember]
		public string layoutKey;

		/// <summary>
		/// Gets or sets the parent row id.
		/// </summary>
		[DataMember]
		public string parentRowId;
	}
}
