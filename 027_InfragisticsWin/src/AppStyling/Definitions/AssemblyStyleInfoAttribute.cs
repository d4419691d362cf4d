using System;

namespace Infragistics.Win.AppStyling.Definitions
{
	/// <summary>
	/// Names an <see cref="AssemblyStyleInfo"/> class of the assembly, which the StyleManager
	/// asks for the definitions of the assembly's styled components and roles.
	/// </summary>
	[AttributeUsage( AttributeTargets.Assembly, AllowMultiple = true )]
	public sealed class AssemblyStyleInfoAttribute : Attribute
	{
		private readonly Type styleInfoType;

		/// <summary>Names the AssemblyStyleInfo class (it needs a constructor without parameters).</summary>
		public AssemblyStyleInfoAttribute( Type styleInfoType )
		{
			this.styleInfoType = styleInfoType;
		}

		/// <summary>The AssemblyStyleInfo class.</summary>
		public Type StyleInfoType { get { return this.styleInfoType; } }
	}
}
