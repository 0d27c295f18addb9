/*
 * Pairs a path element with a discarded flag that starts false and can be changed later. Its text
 * is the element's text followed by "||D|True" or "||D|False".
 */
using System.Runtime.CompilerServices;

namespace ISOCNC.TRC
{
	public sealed class UPlaneElement
	{
		private PlaneElement element;

		private bool discarded;

		public PlaneElement Element
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return this.element;
			}
		}

		public bool Discarded
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return this.discarded;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				this.discarded = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UPlaneElement(PlaneElement element)
		{
			this.element = element;
			this.discarded = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			string text = "D|" + this.discarded.ToString();
			return this.element.ToString() + "||" + text;
		}
	}
}
