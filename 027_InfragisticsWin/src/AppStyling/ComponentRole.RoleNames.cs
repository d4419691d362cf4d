namespace Infragistics.Win.AppStyling
{
	public partial class ComponentRole
	{
		private int propertiesCacheCount = 1;

		/// <summary>The number of the component's roles whose resolved style values are cached (one per role name).</summary>
		protected int PropertiesCacheCount
		{
			get { return this.propertiesCacheCount; }
			set { this.propertiesCacheCount = value; }
		}

		/// <summary>The names of the roles of the component's elements; none by default.</summary>
		protected virtual string[] GetRoleNames()
		{
			return new string[ 0 ];
		}
	}
}
