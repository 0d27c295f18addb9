/*
 * Clock identifiers stored as int values, and a callback delegate that takes one object context.
 */
namespace RTX.Threading {
	public enum Clock : int {
		System = 1,
		RealTimeHAL = 2,
		Clock3 = 3,
		Clock4 = 4,
		Fastest = 0xffff
	};

	public delegate void RTTimerCallback(object context);
}
