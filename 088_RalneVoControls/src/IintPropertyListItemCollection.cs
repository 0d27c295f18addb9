/*
 * Collection contract over intPropertyListItemEntry elements: count, typed enumerator, array copy
 * and synchronization members.
 */
namespace RalneVo.Controls
{
	public interface IintPropertyListItemCollection 
	{
		int Count {get;}
		bool IsSynchronized {get;}
		IintPropertyListItemEnumerator GetEnumerator();
		void CopyTo(intPropertyListItemEntry[] array, int arrayIndex);
		object SyncRoot {get;}
	}
}
