using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>The frames a live tile shows in turn at one size.</summary>
	public class LiveTileFramesCollection<T> : IEnumerable where T : LiveTileFrameBase, new()
	{
		private List<T> frames = new List<T>();
		private LiveTile tile;

		internal LiveTileFramesCollection( LiveTile tile )
		{
			this.tile = tile;
		}

		/// <summary>The number of frames.</summary>
		public int Count
		{
			get { return this.frames.Count; }
		}

		/// <summary>The frame at the index.</summary>
		public T this[ int index ]
		{
			get { return this.frames[ index ]; }
		}

		/// <summary>Adds a new frame and returns it.</summary>
		public T Add()
		{
			T frame = new T();
			frame.tile = this.tile;
			this.frames.Add( frame );
			this.tile.OnChanged();
			return frame;
		}

		/// <summary>Enumerates the frames.</summary>
		public IEnumerator GetEnumerator()
		{
			return this.frames.GetEnumerator();
		}
	}
}
