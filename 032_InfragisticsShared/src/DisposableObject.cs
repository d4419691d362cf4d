using System;
using System.ComponentModel;
using System.Reflection;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base class of the objects of the shared object model that own resources or listeners and
	/// are released through <see cref="Dispose"/>.
	/// </summary>
	public abstract class DisposableObject : IDisposable
	{
		private bool disposed;

		/// <summary>
		/// True once <see cref="Dispose"/> has run.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool Disposed
		{
			get { return this.disposed; }
		}

		/// <summary>
		/// Releases the object. A second call does nothing; <see cref="OnDispose"/> runs once.
		/// </summary>
		public virtual void Dispose()
		{
			if (this.disposed)
				return;

			this.disposed = true;
			this.OnDispose();
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Called once by <see cref="Dispose"/>; derived classes release what they hold here.
		/// </summary>
		protected virtual void OnDispose()
		{
		}

		/// <summary>
		/// True when the assembly that declares <paramref name="type"/> carries the same public key
		/// as the assembly of the shared object model (both unsigned counts as the same).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static bool HasSamePublicKey(Type type)
		{
			if (type == null)
				return false;

			byte[] own = typeof(DisposableObject).Assembly.GetName().GetPublicKey();
			byte[] other = type.Assembly.GetName().GetPublicKey();

			int ownLength = own == null ? 0 : own.Length;
			int otherLength = other == null ? 0 : other.Length;
			if (ownLength != otherLength)
				return false;

			for (int i = 0; i < ownLength; i++)
			{
				if (own[i] != other[i])
					return false;
			}
			return true;
		}
	}
}
