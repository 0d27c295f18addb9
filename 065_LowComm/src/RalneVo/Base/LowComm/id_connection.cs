/*
 * Field-only records of device type and address; one adds row/column counts and raw bytes.
 */
namespace RalneVo.Base.LowComm
{
	public class DeviceArg
	{
		public DeviceType type;
		public int address;
	};

	public class ContentOfVariable_Low
	{
		public DeviceType type;
		public int address;
		public int nRow;
		public int nCol;
		public byte[] valore;
	};
}
