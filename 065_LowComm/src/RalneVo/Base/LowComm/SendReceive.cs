/*
 * Holds one send/receive record as public fields, with an untyped value.
 */
namespace RalneVo.Base.LowComm
{
	public class SendReceive
	{
		public int module;
		public int destination;
		public int identifier;
		public int flags;
		public object value;
	}
}
