using System;
using System.Collections.Generic;
using System.Text;


namespace RalneVo.Base.Collections {
	/// <summary>
	/// Uniqueness means CompareTo returning 0, not Equals. Two items that compare equal count as
	/// duplicates even if they are different objects.
	/// </summary>
	public class UniqueElementsList<T>: List<T> where T: IComparable<T> {


		public UniqueElementsList () { }
		public UniqueElementsList(IEnumerable<T> collection) : base(collection) { }
		public UniqueElementsList(int capacity) : base(capacity) { }

		

		// richiede che la classe T implementi IComparable



		public sealed class NonUniqueElementException: Exception {
			private T repeatedElement;
			public T RepeatedElement { get { return this.repeatedElement; } }
			internal NonUniqueElementException (T repeatedElement) {
				this.repeatedElement = repeatedElement;
			}
		}



		/// <summary>
		/// This is a linear scan, so each Add costs O(n) and filling the list costs O(n²). The
		/// exception carries the rejected item.
		/// </summary>
		private void VerifyUniqueness (T newItem) {
			foreach (T oldItem in this)
				if (oldItem.CompareTo(newItem) == 0)
					throw new NonUniqueElementException(newItem);
		}



		// metodi pubblici ----------------
		// ridefinisco le due funzioni per garantire l'univocità degli elementi nella lista

		public new void Add (T newItem) {
			// The check runs before insertion, so a rejected item leaves the list unchanged. This
			// hides List<T>.Add, so calls made through a List<T> reference skip the check.
			this.VerifyUniqueness(newItem);
			base.Add(newItem);
		}
		/// <summary>
		/// Items are added one at a time. If a duplicate throws, the items before it stay in the
		/// list. Duplicates inside newItems are also rejected.
		/// </summary>
		public void Add (params T[] newItems) {
			foreach (T item in newItems)
				this.Add(item);
		}



		// ToString (override)
		// I seguenti overload ritornano una rappresentazione (a scopi di riepilogo) dell'elenco e del numero di elementi in esso, nella
		// forma
		//		[NN elements] = { item1, item2, ecc. }

		public override string ToString () {
			StringBuilder z = new StringBuilder("[" + this.Count + " elements] = {");
			for (int i = 0; i < this.Count; i++) {
				// String elements are shown in quotes so that empty or space-padded strings stay
				// visible.
				if (typeof(T) == typeof(string))
					z.Append("\"" + this[i].ToString() + "\"");
				else
					z.Append(this[i].ToString());
				if (i < this.Count - 1)
					z.Append(", ");
			}
			z.Append("}");

			return z.ToString();
		}

	}
}
