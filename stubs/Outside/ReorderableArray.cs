// Stand-in for Malee.ReorderableArray<T> (the runtime base class of an outside reorderable-list
// package): a serializable list of items that the game's subclasses fill in the Inspector.
using System;
using System.Collections.Generic;

namespace Malee {

	[Serializable]
	public abstract class ReorderableArray<T> {

		public List<T> Array = new List<T>();

		public T this[int index] {
			get { return Array[index]; }
			set { Array[index] = value; }
		}

		public int Length {
			get { return Array.Count; }
		}

		public void Add(T item) {
			Array.Add(item);
		}
	}
}
