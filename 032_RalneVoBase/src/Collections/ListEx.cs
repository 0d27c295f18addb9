/*
 * A List<T> that stores a singular element name for readable counts and adds Head and Tail
 * accessors that return default(T) instead of throwing on an empty list.
 */
using System.Collections.Generic;


namespace RalneVo.Base.Collections {
	public class ListEx<T>: List<T> {


		private string elementName;			// descrizione del singolo element della lista (es. "step")


		public ListEx (string elementName)								: base()		{ this.elementName = elementName; }
		public ListEx (string elementName, IEnumerable<T> collection)	: base(collection)	{ this.elementName = elementName; }
		public ListEx (string elementName, int capacity)				: base(capacity)	{ this.elementName = elementName; }
		// lists whose elements have no name (072)
		public ListEx ()												: base()			{ this.elementName = ""; }
		public ListEx (int capacity)									: base(capacity)	{ this.elementName = ""; }



		// -------------
		// proprietà

		public T Head {
			// Head is the element at the highest index (Count - 1); an empty list yields
			// default(T).
			get {
				if (this.Count == 0)
					return default(T);
				else
					return this[this.Count - 1];
			}
		}

		public T Tail {
			get {
				if (this.Count == 0)
					return default(T);
				else
					return this[0];
			}
		}

		/// <summary>
		/// A count of 1 gives "1 step"; any other count, including 0, appends "s", as in "0 steps".
		/// </summary>
		public string CountStr { get {
			if (this.Count == 1)
				return "1 " + this.elementName;
			else
				return this.Count + " " + this.elementName + "s";
		} }
		


		public override string ToString () {
			return this.elementName + "s' list: " + this.CountStr;
		}
	}
}
