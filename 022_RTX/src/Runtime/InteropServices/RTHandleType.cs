/*
 * Handle kinds numbered 0, 1 and 2 in declaration order.
 */
namespace RTX.Runtime.InteropServices {
	public enum RTHandleType {
		Contiguous = 0,
		Local,
		Locked,
	}
}
