using System;

namespace Infragistics.Portable.Runtime
{
	/// <summary>
	/// The name a member has on the TypeScript side.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class TSClientNameAttribute : Attribute
	{
		public TSClientNameAttribute(string name)
		{
			this.Name = name;
		}

		public string Name { get; private set; }
	}
}
