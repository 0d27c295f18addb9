/*
 * Typed enumerator contract whose Current returns a Working rather than an object.
 */
namespace RalneVo.PanelViewer.v2 
{
	public interface IWorkingEnumerator
	{
		Working Current { get; }
		bool MoveNext();
		void Reset();
	}
}
