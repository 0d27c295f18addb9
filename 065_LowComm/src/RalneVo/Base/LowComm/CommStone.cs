/*
 * Wraps one NumericalControl instance behind a bool-returning API. The constructor creates it,
 * every public operation forwards its arguments to the matching NumericalControl call and returns
 * that call's result, and Dispose releases it. That single field is the only state, so all calls
 * go through the same object. No call may follow Dispose: the field is then null and any forwarded
 * call throws NullReferenceException. A few methods adapt arguments on the way through (narrowing
 * casts, a fixed extra argument, pre-nulled out parameters); the rest pass values unchanged.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;

namespace RalneVo.Base.LowComm
{
	/// <summary>
	/// Each [return: MarshalAs(UnmanagedType.U1)] below asks the interop marshaller to pass the
	/// bool result as a single byte when the method is reached from unmanaged code; managed callers
	/// see an ordinary bool.
	/// </summary>
	public class CommStone : IDisposable
	{

		/// <summary>
		/// Created in the constructor, never handed out, and disposed and nulled in
		/// NCObjectsRelease; every forwarding method dereferences it with no null check.
		/// </summary>
		private NumericalControl m_pPrinefenComm;

		/// <summary>
		/// The NumericalControl is built immediately, so any exception from its constructor
		/// surfaces from this constructor, before Open is ever called.
		/// </summary>
		public CommStone()
		{
			m_pPrinefenComm = new NumericalControl();
		}

		/// <summary>
		/// Releases the control through the disposing path and tells the GC that no finalization is
		/// needed for this object.
		/// </summary>
		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		/// <summary>
		/// With disposing false nothing is touched, because during finalization the managed
		/// NumericalControl may already have been finalized itself.
		/// </summary>
		protected virtual void Dispose( Boolean disposing )
		{
			if (disposing)
				NCObjectsRelease();
		}

		private void NCObjectsRelease()
		{

			// A repeated Dispose finds the field already null and does nothing further.
			if( m_pPrinefenComm != null )
			{
				m_pPrinefenComm.Dispose();
			}
			// Nulling the field after disposal makes later forwarding calls fail with
			// NullReferenceException instead of reaching a disposed object.
			m_pPrinefenComm = null;
		}

		#region IComm Members
		/// <summary>
		/// In the default unchecked context the uint mask is reinterpreted as int, so all 32 bits
		/// reach NumericalControl.Open unchanged; for example 0x80000001 arrives as -2147483647.
		/// </summary>
		[return : MarshalAs(UnmanagedType.U1)]
		public bool Open( uint mskEnabling)
		{
			return m_pPrinefenComm.Open((int)mskEnabling);
		}

		/// <summary>
		/// Returns true whenever NumericalControl.Close returns without throwing, so callers never
		/// see a false result from this method.
		/// </summary>
		[return : MarshalAs(UnmanagedType.U1)]
		public bool Close(  )
		{
			m_pPrinefenComm.Close();
			return true;
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool IsConnected( )
		{
			return m_pPrinefenComm.IsConnected();
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool Start( int module, int nTask)
		{
			return m_pPrinefenComm.Start( module, nTask);
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool Stop( int module, int nTask)
		{
			return m_pPrinefenComm.Stop( module, nTask );
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool End( int module, int nTask)
		{
			return m_pPrinefenComm.End( module, nTask );
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool StartAutoRun( int module)
		{
			return m_pPrinefenComm.StartAutoRun(module);
		}

		/// <summary>
		/// All counts, lengths and the code bytes are forwarded unchanged; nAutoFun receives
		/// whatever NumericalControl writes to it.
		/// </summary>
		[return : MarshalAs(UnmanagedType.U1)]
		public bool Autostart( int module, out int nAutoFun, int lenCode, int nJumps, int nStr, int lenStr, int nLocals, int lenLocals, [In]byte[] code)
		{
			return m_pPrinefenComm.Autostart( module, out nAutoFun, lenCode, nJumps, nStr, lenStr, nLocals, lenLocals, code );
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool GetAutostartStatus( int module, int nAutoFun, out bool pbExist)
		{
			return m_pPrinefenComm.GetAutostartStatus( module, nAutoFun, out pbExist );
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool EndAutostart( int module, int nAutoFun)
		{
			return m_pPrinefenComm.EndAutostart( module, nAutoFun );
		}

		/// <summary>
		/// ReadDataSize, ReadDataElement and ReadDataBlock address data by the same module, nKind
		/// and nVar triple; the byte arrays in the two reads below are out parameters, so
		/// NumericalControl supplies them rather than the caller.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool ReadDataSize(int module, int nKind, int nVar, out uint size)
		{
			return m_pPrinefenComm.ReadDataSize(module, nKind, nVar, out size);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool ReadDataElement(int module, int nKind, int nVar, out byte[] data, int nRow, int nCol)
		{
			return m_pPrinefenComm.ReadDataElement(module, nKind, nVar, out data, nRow, nCol);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool ReadDataBlock(int module, int nKind, int nVar, out byte[] data, uint dwOffset, uint dwSize)
		{
			return m_pPrinefenComm.ReadDataBlock(module, nKind, nVar, out data, dwOffset, dwSize);
		}

		/// <summary>
		/// Unlike the reads, this inserts a fixed -1 as the second argument to
		/// NumericalControl.WriteDataBlock, so callers of this wrapper cannot choose that argument;
		/// wSizeElem is passed on as given.
		/// </summary>
		[return : MarshalAs(UnmanagedType.U1)]
		public bool WriteDataBlock( int module, int nKind, int nVar, [In]byte[] data, uint dwOffset, uint wSizeElem)
		{
			return m_pPrinefenComm.WriteDataBlock( module, -1, nKind, nVar, data, dwOffset, wSizeElem );
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool GetChecksumStatus( int module, out bool pbCkFuns, out bool pbCkGlobs, out bool pbCkConfig)
		{
			return m_pPrinefenComm.GetChecksumStatus( module, out pbCkFuns, out pbCkGlobs, out pbCkConfig );
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool ForceInputs( int module, int bEnable)
		{
			return m_pPrinefenComm.ForceInputs( module, bEnable );
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool IsForceInputsEnabled( int module, out int pbEnable)
		{
			return m_pPrinefenComm.IsForceInputsEnabled( module, out pbEnable );
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool UnforceInput( int module, int kind, int nAddress)
		{
			return m_pPrinefenComm.UnforceInput( module, kind, nAddress );
		}

		/// <summary>
		/// Both arrays are references to the caller's own instances, so anything NumericalControl
		/// writes into them is visible to the caller after return.
		/// </summary>
		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadCardsStatus( int module, int[] schede, int nGreenBus, int[] nodi)
		{
			return m_pPrinefenComm.ReadCardsStatus( module, schede, nGreenBus, nodi );
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadFwVersion(  int module, out uint pVersion)
		{
			return m_pPrinefenComm.ReadFwVersion( module, out pVersion );
		}

		/// <summary>
		/// The uint is narrowed to ushort, keeping only the low 16 bits: 0x00010003 arrives as
		/// 0x0003, so any bit above bit 15 never reaches NumericalControl.
		/// </summary>
		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReloadConfiguration( uint wModules)
		{
			return m_pPrinefenComm.ReloadConfiguration( (ushort)wModules );
		}

		/// <summary>
		/// The mask is filled by NumericalControl; IsModuleConnected below asks about one module
		/// number instead.
		/// </summary>
		[return : MarshalAs(UnmanagedType.U1)]
		public bool GetConnectedModules( out uint maskModules)
		{
			return m_pPrinefenComm.GetConnectedModules( out maskModules );
		}
		[return : MarshalAs(UnmanagedType.U1)]
		public bool IsModuleConnected( int nMod )
		{
			return m_pPrinefenComm.IsModuleConnected(nMod);
		}
		#region Axis
		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadQuotaReal( int module, int nAsse, out double posizione)
		{
			return m_pPrinefenComm.ReadQuotaReal( module, nAsse, out posizione );
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadQuotaTarget( int module, int nAsse, out double posizione)
		{
			return m_pPrinefenComm.ReadQuotaTarget( module, nAsse, out posizione );
		}

		#endregion
		#region Timer

		/// <summary>
		/// Batch form used throughout the read regions: ids go in the [In] array, results are
		/// written into an [Out] array the caller allocates, and bCache is forwarded unchanged as a
		/// one-byte bool. The single-item overload that follows returns one value through an out
		/// parameter instead.
		/// </summary>
		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadTimer( int module, [In]int[] timers, [Out]float[] values, [MarshalAs(UnmanagedType.U1) ] bool bCache )
		{
			return m_pPrinefenComm.ReadTimer( module, timers, values, bCache );
		}
		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadTimer( int module, int nTimer, out float valore)
		{
			return m_pPrinefenComm.ReadTimer( module, nTimer, out valore );
		}

		#endregion
		#region Counter

		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadCounter( int module, [In]int[] counters, [Out]int[] values, [MarshalAs(UnmanagedType.U1) ] bool bCache )
		{
			return m_pPrinefenComm.ReadCounter( module, counters, values, bCache );
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadCounter( int module, int nCounter, out int valore)
		{
			return m_pPrinefenComm.ReadCounter( module, nCounter, out valore );
		}

		#endregion Counter
		#region ReadSingleData DigInput

		/// <summary>
		/// Same batch-or-single pattern as the timer and counter reads, with bool results.
		/// </summary>
		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadDigitalInput( int module, [In]int[] digitalInputs, [Out]bool[] values, [MarshalAs(UnmanagedType.U1) ] bool bCache )
		{
			return m_pPrinefenComm.ReadDigitalInput( module, digitalInputs, values, bCache );
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadDigitalInput( int module, int nAddress, out bool binaryValue)
		{
			return m_pPrinefenComm.ReadDigitalInput( module, nAddress, out binaryValue);
		}

		#endregion
		#region ReadSingleData Digital Output

		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadDigitalOutput( int module, [In]int[] digitalOutputs, [Out]bool[] values, [MarshalAs(UnmanagedType.U1) ] bool bCache )
		{
			return m_pPrinefenComm.ReadDigitalOutput( module, digitalOutputs, values, bCache );
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadDigitalOutput( int module, int nAddress, out bool binaryValue)
		{
			return m_pPrinefenComm.ReadDigitalOutput( module, nAddress, out binaryValue);
		}

		#endregion
		#region ReadSingleData Analog Input

		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadAnalogInput( int module, [In]int[] analogInputs, [Out]float[] values, [MarshalAs(UnmanagedType.U1) ] bool bCache )
		{
			return m_pPrinefenComm.ReadAnalogInput( module, analogInputs, values, bCache );
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadAnalogInput( int module, int nAddress, out float value)
		{
			return m_pPrinefenComm.ReadAnalogInput( module, nAddress, out value);
		}

		#endregion
		#region ReadSingleData Analog Output

		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadAnalogOutput( int module, [In]int[] analogOutput, [Out]float[] values, [MarshalAs(UnmanagedType.U1) ] bool bCache )
		{
			return m_pPrinefenComm.ReadAnalogOutput( module, analogOutput, values, bCache );
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadAnalogOutput( int module, int nAddress, out float value)
		{
			return m_pPrinefenComm.ReadAnalogOutput( module, nAddress, out value);
		}

		#endregion
		#region ReadSingleData FlagBit

		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadFlagBit( int module, [In]int[] flagBits, [Out]bool[] values, [MarshalAs(UnmanagedType.U1) ] bool bCache )
		{
			return m_pPrinefenComm.ReadFlagBit( module, flagBits, values, bCache );
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadFlagBit( int module, int nAddress, out bool binaryValue)
		{
			return m_pPrinefenComm.ReadFlagBit( module, nAddress, out binaryValue);
		}

		#endregion
		#region ReadSingleData FlagSwitch

		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadFlagSwitch( int module, [In]int[] flagSwitches, [Out]bool[] values, [MarshalAs(UnmanagedType.U1) ] bool bCache )
		{
			return m_pPrinefenComm.ReadFlagSwitch( module, flagSwitches, values, bCache );
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadFlagSwitch( int module, int nAddress, out bool binaryValue)
		{
			return m_pPrinefenComm.ReadFlagSwitch( module, nAddress, out binaryValue);
		}

		#endregion
		#region ReadSingleData FlagPort

		/// <summary>
		/// Port and nibble reads return their values as ushort, both in the batch array and in the
		/// single out parameter.
		/// </summary>
		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadFlagPort( int module, [In]int[] flagPorts, [Out]ushort[] values, [MarshalAs(UnmanagedType.U1) ] bool bCache )
		{
			return m_pPrinefenComm.ReadFlagPort( module, flagPorts, values, bCache );
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadFlagPort( int module, int nAddress, out ushort byteValue)
		{
			return m_pPrinefenComm.ReadFlagPort( module, nAddress, out byteValue);
		}

		#endregion
		#region ReadSingleData InputPort

		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadPortInput( int module, [In]int[] inputPorts, [Out]ushort[] values, [MarshalAs(UnmanagedType.U1) ] bool bCache )
		{
			return m_pPrinefenComm.ReadPortInput( module, inputPorts, values, bCache );
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadPortInput( int module, int nAddress, out ushort byteValue)
		{
			return m_pPrinefenComm.ReadPortInput( module, nAddress, out byteValue);
		}

		#endregion
		#region ReadSingleData OutputPort

		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadPortOutput( int module, [In]int[] outputPorts, [Out]ushort[] values, [MarshalAs(UnmanagedType.U1) ] bool bCache )
		{
			return m_pPrinefenComm.ReadPortOutput( module, outputPorts, values, bCache );
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadPortOutput( int module, int nAddress, out ushort byteValue)
		{
			return m_pPrinefenComm.ReadPortOutput( module, nAddress, out byteValue);
		}

		#endregion
		#region ReadSingleData InputNibble

		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadNibbleInput( int module, [In]int[] inputNibbles, [Out]ushort[] values, [MarshalAs(UnmanagedType.U1) ] bool bCache )
		{
			return m_pPrinefenComm.ReadNibbleInput( module, inputNibbles, values, bCache );
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadNibbleInput( int module, int nAddress, out ushort byteValue)
		{
			return m_pPrinefenComm.ReadNibbleInput( module, nAddress, out byteValue);
		}

		#endregion
		#region ReadSingleData OutputNibble

		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadNibbleOutput( int module, [In]int[] outputNibbles, [Out]ushort[] values, [MarshalAs(UnmanagedType.U1) ] bool bCache )
		{
			return m_pPrinefenComm.ReadNibbleOutput( module, outputNibbles, values, bCache );
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadNibbleOutput( int module, int nAddress, out ushort byteValue)
		{
			return m_pPrinefenComm.ReadNibbleOutput( module, nAddress, out byteValue);
		}

		#endregion
		#region Write

		#region WriteData Timer

		/// <summary>
		/// Unlike the read regions, each write below takes a single address and value; there is no
		/// batch form among them.
		/// </summary>
		[return : MarshalAs(UnmanagedType.U1)]
		public bool WriteTimer( int module, int nTimer, float valore)
		{
			return m_pPrinefenComm.WriteTimer( module, nTimer, valore );
		}

		#endregion

		#region WriteData Counter

		[return : MarshalAs(UnmanagedType.U1)]
		public bool WriteCounter( int module, int nCounter, int valore)
		{
			return m_pPrinefenComm.WriteCounter( module, nCounter, valore );
		}

		#endregion Counter

		#region WriteSingleData DigitalOutput

		[return : MarshalAs(UnmanagedType.U1)]
		public bool WriteDigitalOutput( int module, int nAddress, [MarshalAs(UnmanagedType.U1)] bool binaryValue)
		{
			return m_pPrinefenComm.WriteDigitalOutput( module, nAddress, binaryValue);
		}

		#endregion
		#region WriteSingleData AnalogOutput

		[return : MarshalAs(UnmanagedType.U1)]
		public bool WriteAnalogOutput( int module, int nAddress, float value)
		{
			return m_pPrinefenComm.WriteAnalogOutput( module, nAddress, value);
		}

		#endregion WriteSingleData AnalogOutput
		#region WriteSingleData FlagBit

		[return : MarshalAs(UnmanagedType.U1)]
		public bool WriteFlagBit( int module, int nAddress, [MarshalAs(UnmanagedType.U1)] bool binaryValue)
		{
			return m_pPrinefenComm.WriteFlagBit( module, nAddress, binaryValue);
		}

		#endregion
		#region WriteSingleData FlagSwitch

		[return : MarshalAs(UnmanagedType.U1)]
		public bool WriteFlagSwitch( int module, int nAddress, [MarshalAs(UnmanagedType.U1)] bool binaryValue)
		{
			return m_pPrinefenComm.WriteFlagSwitch( module, nAddress, binaryValue);
		}

		#endregion
		#region WriteSingleData FlagPort

		[return : MarshalAs(UnmanagedType.U1)]
		public bool WriteFlagPort( int module, int nAddress, ushort byteValue)
		{
			return m_pPrinefenComm.WriteFlagPort( module, nAddress, byteValue);
		}

		#endregion
		#region WriteSingleData OutputPort

		[return : MarshalAs(UnmanagedType.U1)]
		public bool WritePortOutput( int module, int nAddress, ushort byteValue)
		{
			return m_pPrinefenComm.WritePortOutput( module, nAddress, byteValue);
		}

		#endregion
		#region WriteSingleData OutputNibble

		[return : MarshalAs(UnmanagedType.U1)]
		public bool WriteNibbleOutput( int module, int nAddress, ushort byteValue)
		{
			return m_pPrinefenComm.WriteNibbleOutput( module, nAddress, byteValue);
		}

		#endregion WriteSingleData OutputNibble
		#endregion Singles

		#region List Notification
		[return : MarshalAs(UnmanagedType.U1)]
		public bool EmptyNotificationList(  )
		{
			return m_pPrinefenComm.EmptyNotificationList();
		}

		#endregion

		#region Browse for Remote Modules

		/// <summary>
		/// modules is an out array supplied by NumericalControl; bFreeModules is forwarded as a
		/// one-byte bool.
		/// </summary>
		[return : MarshalAs( UnmanagedType.U1 )]
		public bool BrowseForRemoteModules( out string[] modules, [MarshalAs(UnmanagedType.U1)] bool bFreeModules )
		{
			return m_pPrinefenComm.BrowseForRemoteModules( out modules, bFreeModules );
		}
		#endregion
		#endregion IComm Members

		#region Lettura Scrittura quote

		/// <summary>
		/// Batch axis reads go to the array overloads of ReadQuotaReal and ReadQuotaTarget on
		/// NumericalControl, the same method names the single-axis reads above call with one axis.
		/// </summary>
		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadPositionReal( int module, [In] int[] axes, [Out] double[] positions, [MarshalAs(UnmanagedType.U1)] bool bCache )
		{
			return m_pPrinefenComm.ReadQuotaReal(module,axes, positions, bCache);
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadPositionTarget( int module, [In] int[] axes, [Out] double[] positions, [MarshalAs(UnmanagedType.U1)] bool bCache )
		{
			return m_pPrinefenComm.ReadQuotaTarget(module,axes, positions, bCache);
		}

		#endregion Lettura Scrittura quote

		#region Stimolo Input
		[return : MarshalAs(UnmanagedType.U1)]
		public bool ForceDigitalInput( int module, int nAddress, [MarshalAs(UnmanagedType.U1)] bool binaryValue)
		{
			return m_pPrinefenComm.ForceDigitalInput(module,  nAddress, binaryValue);
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool ForceAnalogInput( int module, int nAddress, float value)
		{
			return m_pPrinefenComm.ForceAnalogInput(module,  nAddress, value);
		}

		/// <summary>
		/// The int is narrowed to ushort, keeping the low 16 bits: 65535 stays 65535, -1 becomes
		/// 65535 and 70000 becomes 4464.
		/// </summary>
		[return : MarshalAs(UnmanagedType.U1)]
		public bool ForcePortInput( int module, int nAddress, int byteValue)
		{
			return m_pPrinefenComm.ForcePortInput(module,  nAddress, (ushort) byteValue);
		}

		/// <summary>
		/// Same narrowing as ForcePortInput: only the low 16 bits of byteValue are sent, so 65537
		/// arrives as 1.
		/// </summary>
		[return : MarshalAs(UnmanagedType.U1)]
		public bool ForceNibbleInput( int module, int nAddress, int byteValue)
		{
			return m_pPrinefenComm.ForceNibbleInput(module,  nAddress, (ushort) byteValue);
		}
		#endregion Stimolo Input

		[return : MarshalAs(UnmanagedType.U1)]
		public bool EnableAlarmState( [MarshalAs(UnmanagedType.U1)] bool bEnable)
		{
			return m_pPrinefenComm.EnableAlarmState( bEnable);
		}
		/// <summary>
		/// value is typed object, so a value type passed here is boxed; result is filled by
		/// NumericalControl.
		/// </summary>
		[return : MarshalAs(UnmanagedType.U1 )]
		public bool WriteSend( int module, int destination, int identifier, int flags, [In] object value, out int result )
		{
			return m_pPrinefenComm.WriteSend( module,  destination,  identifier,  flags,  value, out result );
		}

		/// <summary>
		/// The Iso methods forward every argument unchanged; pCountSent, mpc and rpc are filled by
		/// NumericalControl.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsoStart( int module, int nTask, int lastInstruction)
		{
			return m_pPrinefenComm.IsoStart( module, nTask, lastInstruction);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsoFunction( int module, int nFun, int firstInstruction, [In] byte[] data, out int pCountSent )
		{
			return m_pPrinefenComm.IsoFunction( module, nFun, firstInstruction, data, out pCountSent );
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsoRemove( int module, int nFun, int firstInstruction, int count)
		{
			return m_pPrinefenComm.IsoRemove( module, nFun, firstInstruction, count);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsoGetInfo( int module, int nTask, out int mpc, out int rpc)
		{
			return m_pPrinefenComm.IsoGetInfo( module, nTask, out mpc, out rpc);
		}

		/// <summary>
		/// value is set to null first because C# requires an out parameter to be definitely
		/// assigned before it can be passed on by ref; if NumericalControl leaves it untouched the
		/// caller receives null.
		/// </summary>
		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadAxParam( int module, int axis, int attribute, out ValueType value )
		{
			value = null;
			return m_pPrinefenComm.ReadAxParam( module, axis, attribute, ref value );
		}

		/// <summary>
		/// With params, callers list attributes inline: ReadAxParam(m, ax, out v, 3, 4) arrives
		/// here with attributes = {3, 4}. values is pre-nulled for the same ref-passing reason as
		/// the single-attribute overload.
		/// </summary>
		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadAxParam( int module, int axis, out ValueType[] values, params int[] attributes )
		{
			values = null;
			return m_pPrinefenComm.ReadAxParam( module, axis, attributes, ref values );
		}

		/// <summary>
		/// Same forwarding as the params overload, with attributes placed before values; a call
		/// passing an int[] as the third argument binds here.
		/// </summary>
		[return : MarshalAs(UnmanagedType.U1)]
		public bool ReadAxParam( int module, int axis, int[] attributes, out ValueType[] values )
		{
			values = null;
			return m_pPrinefenComm.ReadAxParam( module, axis, attributes, ref values );
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public bool WriteAxParam( int module, int axis, int attribute, ValueType value )
		{
			return m_pPrinefenComm.WriteAxParam( module, axis, attribute, value );
		}

		/// <summary>
		/// Both arrays are forwarded as given; this wrapper checks neither their lengths nor their
		/// contents.
		/// </summary>
		[return : MarshalAs(UnmanagedType.U1)]
		public bool WriteAxParam( int module, int axis, int[] attributes, ValueType[] values )
		{
			return m_pPrinefenComm.WriteAxParam( module, axis, attributes, values );
		}
	}

	/// <summary>
	/// Each member pins an explicit code, so reordering members changes no value. No member has 0,
	/// so default(DeviceType) is unnamed, and the codes 16 to 32, 34, 36 and 37 have no member
	/// either.
	/// </summary>
	public enum DeviceType
	{
		enMatrix = 38,
		enArray = 35,
		enVariable = 33,
		enOutputNib = 15,
		enInputNib = 14,
		enOutputPort = 13,
		enInputPort = 12,
		enFunction = 11,
		enFlagPorto = 10,
		enFlagSwitch = 9,
		enFlagBit = 8,
		enCont = 7,
		enTimer = 6,
		enAx = 5,
		enOutputAnag = 4,
		enInputAnag = 3,
		enOutputDig = 2,
		enInputDig = 1
	}
}
