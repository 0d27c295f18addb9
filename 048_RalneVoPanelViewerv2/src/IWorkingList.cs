/*
 * Typed list contract over Working items, adding indexed access and the IList-style mutation
 * members to the collection contract.
 */
namespace RalneVo.PanelViewer.v2 
{
	public interface IWorkingList : IWorkingCollection
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		Working this[int index] { get; set; }
		int Add(Working value);
		void Clear();
		bool Contains(Working value);
		int IndexOf(Working value);
		void Insert(int index, Working value);
		void Remove(Working value);
		void RemoveAt(int index);
	}
}
