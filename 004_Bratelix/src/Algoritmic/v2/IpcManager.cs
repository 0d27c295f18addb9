using System;
using System.Collections;
using System.Collections.Generic;
using RalneVo.GplIpc.v2;

namespace Bratelix.Algoritmic.v2
{
	public delegate void IpcEventHandler();
	public delegate void IpcPositionsEventHandler(clBenchPositions[] BenchPositions);
	public delegate void IpcMaskEventHandler(long CupsNumber);

	/// <summary>
	/// Message link between the flash-motor program and the GPL side, on a RalneVo.GplIpc.v2 channel.
	/// Each message carries its command word; Check raises the event of each message waiting.
	/// Values travel as ints, each in two shorts (low first); positions per rail as PositionX,
	/// PodsNumber and the four PosYPod, the lengths in hundredths. AutoDetectPositions carries 32 positions:
	/// 064 reads rail r's command, pod Y and rotation from position r + 16.
	/// </summary>
	public class IpcManager
	{
		public enum Command
		{
			AutoDetectPositions = 1, HoldFlashMotor, GoToSetPointFM, SetMask, EndServoFlashMotor, ResetMorotsFM,
			OpenFlashMotors, SetMatrix, SetPointFM, EndFlashMotor, AutoDetectBeltPrecision, StartFromHoldFlashMotor,
			StateWord = 100, MotionCommand = 101
		}

		private const int ValuesPerRail = 6;

		private readonly GplIpc toGpl = new GplIpc(false);
		private readonly GplIpc fromGpl = new GplIpc(false);

		public BitArray arrStateWord = new BitArray(32);

		public event IpcPositionsEventHandler AutoDetectPositions;
		public event IpcEventHandler HoldFlashMotor;
		public event IpcEventHandler GoToSetPointFM;
		public event IpcMaskEventHandler SetMask;
		public event IpcEventHandler EndServoFlashMotor;
		public event IpcEventHandler ResetMorotsFM;
		public event IpcEventHandler OpenFlashMotors;
		public event IpcEventHandler SetMatrix;
		public event IpcEventHandler SetPointFM;
		public event IpcEventHandler EndFlashMotor;
		public event IpcEventHandler AutoDetectBeltPrecision;
		public event IpcEventHandler StartFromHoldFlashMotor;

		/// <summary>channel: the name of the link; the GPL side sends on channel + ".in" and reads channel + ".out".</summary>
		public IpcManager(string channel)
		{
			toGpl.SetName(channel + ".out");
			fromGpl.SetName(channel + ".in");
		}

		/// <summary>Sends a motion command with the bench positions and the four device masks.</summary>
		public void SendToGplMotionCommand(clBenchPositions[] positions, int cmd, int dispEVSBLV, int dispEVHOOK, int dispEVSBLT, int dispEVBLTC)
		{
			List<int> values = new List<int> { cmd, dispEVSBLV, dispEVHOOK, dispEVSBLT, dispEVBLTC };
			foreach (clBenchPositions rail in positions)
			{
				clBenchPositions r = rail ?? new clBenchPositions();
				values.Add((int)Math.Round(r.PositionX * 100));
				values.Add(r.PodsNumber);
				foreach (double y in r.PosYPod)
					values.Add((int)Math.Round(y * 100));
			}
			short[] data = new short[values.Count * 2];
			for (int i = 0; i < values.Count; i++)
			{
				data[2 * i] = (short)(values[i] & 0xFFFF);
				data[2 * i + 1] = (short)(values[i] >> 16);
			}
			toGpl.SendData((int)Command.MotionCommand, ref data[0], data.Length);
		}

		/// <summary>Sends the 32 bits of arrStateWord as one integer.</summary>
		public void SendToGplStateWord()
		{
			int[] word = new int[1];
			arrStateWord.CopyTo(word, 0);
			toGpl.Send((int)Command.StateWord, word[0]);
		}

		/// <summary>Reads every message the GPL side sent and raises its event; returns how many.</summary>
		public int Check()
		{
			int count = 0;
			short[] data = new short[2 + 32 * ValuesPerRail * 2];
			while (fromGpl.TestData(ref data[0], data.Length))
			{
				count++;
				Func<int, int> value = i => (data[2 * i] & 0xFFFF) | (data[2 * i + 1] << 16);
				switch ((Command)fromGpl.LastCommand)
				{
					case Command.AutoDetectPositions:
						clBenchPositions[] positions = new clBenchPositions[32];
						for (int r = 0; r < positions.Length; r++)
						{
							positions[r] = new clBenchPositions();
							positions[r].PositionX = value(r * ValuesPerRail) / 100.0;
							positions[r].PodsNumber = value(r * ValuesPerRail + 1);
							for (int p = 0; p < 4; p++)
								positions[r].PosYPod[p] = value(r * ValuesPerRail + 2 + p) / 100.0;
						}
						AutoDetectPositions?.Invoke(positions);
						break;
					case Command.SetMask: SetMask?.Invoke(value(0)); break;
					case Command.HoldFlashMotor: HoldFlashMotor?.Invoke(); break;
					case Command.GoToSetPointFM: GoToSetPointFM?.Invoke(); break;
					case Command.EndServoFlashMotor: EndServoFlashMotor?.Invoke(); break;
					case Command.ResetMorotsFM: ResetMorotsFM?.Invoke(); break;
					case Command.OpenFlashMotors: OpenFlashMotors?.Invoke(); break;
					case Command.SetMatrix: SetMatrix?.Invoke(); break;
					case Command.SetPointFM: SetPointFM?.Invoke(); break;
					case Command.EndFlashMotor: EndFlashMotor?.Invoke(); break;
					case Command.AutoDetectBeltPrecision: AutoDetectBeltPrecision?.Invoke(); break;
					case Command.StartFromHoldFlashMotor: StartFromHoldFlashMotor?.Invoke(); break;
				}
				Array.Clear(data, 0, data.Length);
			}
			return count;
		}
	}
}

namespace Bratelix.Algoritmic.v2
{
	/// <summary>The device masks sent with a motion command (see IpcManager.SendToGplMotionCommand).</summary>
	public class IpcDispMasks
	{
		public int _DispEVSBLV;
		public int _DispEVHOOK;
		public int _DispEVSBLT;
		public int _DispEVBLTC;

		// Device bits by number (rail or pod, from 1): bit number-1 of each mask.
		public bool this[int pod]
		{
			get { return GetBit(_DispEVSBLV, pod); }
			set { _DispEVSBLV = SetBit(_DispEVSBLV, pod, value); }
		}
		public void set_EVHOOK(int rail, bool value) { _DispEVHOOK = SetBit(_DispEVHOOK, rail, value); }
		public void set_EVSBLT(int rail, bool value) { _DispEVSBLT = SetBit(_DispEVSBLT, rail, value); }
		public void set_EVBLTC(int rail, bool value) { _DispEVBLTC = SetBit(_DispEVBLTC, rail, value); }
		public int EVSBLVVal { get { return _DispEVSBLV; } }
		public int EVSBLTVal { get { return _DispEVSBLT; } }

		private static bool GetBit(int mask, int number) { return (mask & (1 << (number - 1))) != 0; }
		private static int SetBit(int mask, int number, bool value) { return value ? mask | (1 << (number - 1)) : mask & ~(1 << (number - 1)); }
	}
}
