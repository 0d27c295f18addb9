/*
 * Declares a two-value bench enum and strongly typed collection contracts for int and IpcComm
 * elements. Each collection interface extends the non-generic ICollection: its GetEnumerator hides
 * the object-based one, and its typed CopyTo overloads ICollection.CopyTo(Array, int), so
 * implementers must supply both forms.
 */
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

using RalneVo.ClassLibraries;
using RalneVo.Elaborator.v2;
using RalneVo.Serial.v2;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;


namespace RalneVo.WSC.v2
{
	#region Enums

	/// <summary>
	/// The values 2 and 3 are not bit flags: combining them with | gives 3, which cannot be told
	/// apart from type3D.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags")]
	internal enum BenchType: int
	{
		type2D = 2,
		type3D = 3
	}

	#endregion

	#region Interfaces
	internal interface IintCollection : ICollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }

		void CopyTo(int[] array, int arrayIndex);
		IintEnumerator GetEnumerator();
	}

	internal interface IintEnumerator : IEnumerator
	{
		int Current { get; }

		bool MoveNext();
		void Reset();
	}

	internal interface IIpcCommCollection : ICollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }

		void CopyTo(IpcComm[] array, int arrayIndex);
		IIpcCommEnumerator GetEnumerator();
	}

	internal interface IIpcCommEnumerator : IEnumerator
	{
		IpcComm Current { get; }

		bool MoveNext();
		void Reset();
	}

	internal interface IintIpcCommCollection : ICollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }

		void CopyTo(intIpcCommEntry[] array, int arrayIndex);
		IintIpcCommEnumerator GetEnumerator();
	}

	/// <summary>
	/// Adds indexed list operations on top of the typed IpcComm collection.
	/// </summary>
	internal interface IIpcCommList: IIpcCommCollection
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		IpcComm this[int index] { get; set; }

		int Add(IpcComm value);
		void Clear();
		bool Contains(IpcComm value);
		int IndexOf(IpcComm value);
		void Insert(int index, IpcComm value);
		void Remove(IpcComm value);
		void RemoveAt(int index);
	}
	#endregion
}
