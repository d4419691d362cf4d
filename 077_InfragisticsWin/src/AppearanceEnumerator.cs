using System.Collections;

namespace Infragistics.Win
{
	/// <summary>Enumerates the appearances of an <see cref="AppearancesCollection"/>.</summary>
	public class AppearanceEnumerator : IEnumerator
	{
		private AppearancesCollection appearances;
		private int index = -1;

		/// <summary>Enumerates the collection's appearances, from before the first.</summary>
		public AppearanceEnumerator( AppearancesCollection appearances )
		{
			this.appearances = appearances;
		}

		/// <summary>The appearance at the enumerator's place.</summary>
		public object Current
		{
			get { return this.appearances[ this.index ]; }
		}

		/// <summary>Moves to the next appearance; false past the last.</summary>
		public bool MoveNext()
		{
			if ( this.index < this.appearances.Count )
				this.index++;
			return this.index < this.appearances.Count;
		}

		/// <summary>Moves back to before the first appearance.</summary>
		public void Reset()
		{
			this.index = -1;
		}
	}
}
