/*
 * Enums naming the bits of the 16-bit PCI command and status registers and the values of the
 * header type byte.
 */
using System;

namespace RTX.IO {
    [Flags()]
    public enum PCICommand : ushort {
        EnableIOSpace = 0x0001,
        EnableMemorySpace = 0x0002,
        EnableBusMaster = 0x0004,
        EnableSpecialCycles = 0x0008,
        EnableWriteAndValidate = 0x0010,
        EnableVGACompatiblePalette = 0x0020,
        EnableParity = 0x0040,
        EnableWaitCycle = 0x0080,
        EnableSErr = 0x0100,
        EnableFastBackToBack = 0x0200
    }

    [Flags()]
    public enum PCIStatus : ushort {
        FastBackToBack = 0x0080,
        DataPartiyDetected = 0x0100,
        /// <summary>
        /// A two-bit field (bits 9–10) for device-select timing, not a single flag, so mask and
        /// shift to read it.
        /// </summary>
        DevSel = 0x0600,
        SignaledTargetAbort = 0x0800,
        ReceivedTargetAbort = 0x1000,
        ReceivedMasterAbort = 0x2000,
        SignaledSystemError = 0x4000,
        DetectedParityError = 0x8000
    }

	public enum PCIHeaderType : byte {
		Device = 0x00,
		Bridge = 0x01,
		/// <summary>
		/// Bit 7, set together with a layout value in the low bits.
		/// </summary>
		Multifunction = 0x80
	}
}
