/*
 * Lists the kinds of argument an instruction can take, with values grouped into ranges starting at
 * 0x01, 0x20, 0x40 and 0x60.
 */
namespace RalneVo.Base.Compiler
{
	public enum ArgumentCompileType: int
	{
		/// <summary>
		/// Gets 0 because it is first and has no initializer, so it stays distinct from
		/// DigitalInput at 0x01.
		/// </summary>
		Unassigned,

		DigitalInput = 0x01,
		DigitalOutput = 0x02,
		AnalogInput = 0x03,
		AnalogOutput = 0x04,
		Axis = 0x05,
		Timer = 0x06,
		Counter = 0x07,
		FlagBit = 0x08,
		FlagSwitch = 0x09,
		FlagPort = 0x0A,
		Function = 0x0B,
		InputPort = 0x0C,
		OutputPort = 0x0D,
		InputNibble = 0x0E,
		OutputNibble = 0x0F,

		DeviceVariable = 0x20,
		Variable = 0x21,
		VectorElement = 0x22,
		Vector = 0x23,
		MatrixElement = 0x24,
		MatrixRow = 0x25,
		Matrix = 0x26,

		Char = 0x40,
		Integer = 0x41,
		Float = 0x42,
		Double = 0x43,
		ConstString = 0x44,

		Comparison = 0x60,
		GotoLabel = 0x61,
		CallLabel = 0x62,
		Operand = 0x63
	} // enum ArgumentCompileType
}
