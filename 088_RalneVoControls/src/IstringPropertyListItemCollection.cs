/*
 * Collection contract over stringPropertyListItemEntry elements: count, typed enumerator, array
 * copy and synchronization members.
 */
namespace RalneVo.Controls
{
	public interface IstringPropertyListItemCollection 
	{
		int Count {get;}
		bool IsSynchronized {get;}
		IstringPropertyListItemEnumerator GetEnumerator();
		void CopyTo(stringPropertyListItemEntry[] array, int arrayIndex);
		object SyncRoot {get;}
	}
}
