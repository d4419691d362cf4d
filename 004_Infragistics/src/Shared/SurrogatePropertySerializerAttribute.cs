using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// Names the property that is serialized in place of the property it marks: the marked property counts
	/// as changed when that property would be serialized.
	/// </summary>
	[AttributeUsage( AttributeTargets.Property )]
	public sealed class SurrogatePropertySerializerAttribute : Attribute
	{
		private string propertyName;

		/// <summary>Names the surrogate property.</summary>
		public SurrogatePropertySerializerAttribute( string propertyName )
		{
			this.propertyName = propertyName;
		}

		/// <summary>The name of the property serialized in place of the marked one.</summary>
		public string PropertyName
		{
			get { return this.propertyName; }
		}
	}
}
