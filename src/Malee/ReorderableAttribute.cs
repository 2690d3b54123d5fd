/*
 * Marks a serialized array field for a reorderable inspector list. It carries switches for adding,
 * removing and dragging entries, plus an optional header property name.
 */
using UnityEngine;

namespace Malee
{
	public class ReorderableAttribute : PropertyAttribute
	{
		public bool add;
		public bool remove;
		public bool draggable;

		public string headerNameProperty;
		
		/// <summary>
		/// The parameterless form chains through the string form, so a bare [Reorderable] sets add,
		/// remove and draggable to true with no header property.
		/// </summary>
		public ReorderableAttribute() : this(null)
		{
		}
		
		public ReorderableAttribute(string headerNameProperty) : this(true, true, true, headerNameProperty)
		{
		}
		
		public ReorderableAttribute(bool add, bool remove, bool draggable, string headerNameProperty = null)
		{
			this.add = add;
			this.remove = remove;
			this.draggable = draggable;
			this.headerNameProperty = headerNameProperty;
		}
	}
}
