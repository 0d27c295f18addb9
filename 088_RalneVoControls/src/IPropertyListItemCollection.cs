/*
 * Collection contract for PropertyListItem values: count, typed enumerator, array copy and
 * synchronization members.
 */
namespace RalneVo.Controls
{
	public interface IPropertyListItemCollection 
	{
		int Count {get;}
		bool IsSynchronized {get;}
		IPropertyListItemEnumerator GetEnumerator();
		void CopyTo(PropertyListItem[] array, int arrayIndex);
		object SyncRoot {get;}
	}
}
