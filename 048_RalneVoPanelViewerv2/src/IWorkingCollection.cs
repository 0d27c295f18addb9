/*
 * Typed counterpart of ICollection for Working items, with a Working-specific enumerator.
 */
namespace RalneVo.PanelViewer.v2 
{
	public interface IWorkingCollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }
		void CopyTo(Working[] array, int arrayIndex);
		IWorkingEnumerator GetEnumerator();
	}
}
