using System;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// The argument list of the client-side function that handles a client-side event; the
	/// designer writes it into the function it generates.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public sealed class ClientSideEventArgumentsAttribute : Attribute
	{
		private readonly string arguments;

		public ClientSideEventArgumentsAttribute(string arguments)
		{
			this.arguments = arguments;
		}

		public string Arguments { get { return arguments; } }
	}
}
