using System;
using System.IO.Ports;
using Bratelix.Algoritmic.v2;

namespace Bratelix.FlashMotors.v2
{
    /// <summary>
    /// The serial exchange of clsRTA with the drives: a packet built by CreaPacchetto (byte 1 its length,
    /// byte 2 the address, byte 3 the command, the last byte the checksum) is sent, and the drive answers
    /// with a frame of the same shape: length, address, command, data, status byte, checksum.
    /// </summary>
    public partial class clsRTA
    {
        private void InviaSuSerialeRTA(ref byte[] m_StrReceive)
        {
            m_StrReceive = null;
            byte[] packet = MainModule.m_strToSend as byte[];
            if (packet == null || packet.Length < 2 || SerialPortRTA == null || !SerialPortRTA.IsOpen)
            {
                return;
            }
            SerialPortRTA.DiscardInBuffer();
            SerialPortRTA.Write(packet, 1, packet[1]);
        }

        /// <summary>
        /// Reads the drive's answer, sending the packet again up to RetryCount times (PauseTime ms apart)
        /// while it is missing or wrong. A position read (cmdRDABSPOS) stores the axis quote in MxQuoteAx.
        /// </summary>
        private MainModule.comReturn ReadResponseFromSend(ref byte[] m_StrReceive, int SlaveRef, MainModule.RtaCommand cmd, int Pause = 0, int Retry = 0)
        {
            MainModule.comReturn ComRet = MainModule.comReturn.comNoresponse;
            for (int attempt = 0; attempt <= Retry; attempt++)
            {
                if (attempt > 0)
                {
                    MainModule.Sleep(Pause);
                    InviaSuSerialeRTA(ref m_StrReceive);
                }
                m_StrReceive = ReadFrame();
                ComRet = VerifyResponseFromSendOk(ref m_StrReceive, SlaveRef);
                if (ComRet == MainModule.comReturn.ComOk)
                {
                    break;
                }
            }
            // an alarm read answers the drive's alarm code (the comReturn values after ComOk)
            if (ComRet == MainModule.comReturn.ComOk && cmd == MainModule.RtaCommand.cmdRDALARMCODE
                && m_StrReceive != null && m_StrReceive.Length >= 5 && m_StrReceive[3] != 0)
            {
                return (MainModule.comReturn)m_StrReceive[3];
            }
            if (ComRet == MainModule.comReturn.ComOk && cmd == MainModule.RtaCommand.cmdRDABSPOS
                && m_StrReceive != null && m_StrReceive.Length >= 9 && MainModule.MxQuoteAx != null && SlaveRef < MainModule.MxQuoteAx.Length)
            {
                int impulses = BitConverter.ToInt32(m_StrReceive, 3);
                double resolution = SlaveRef <= MainModule.SARails + MainModule.TRRails - 1
                    ? MainModule.MainParameters.CupsResolution[SlaveRef] : MainModule.MainParameters.ResolutionRails;
                if (resolution != 0)
                {
                    MainModule.MxQuoteAx[SlaveRef] = impulses / resolution;
                }
            }
            return ComRet;
        }

        private byte[] ReadFrame()
        {
            if (SerialPortRTA == null || !SerialPortRTA.IsOpen)
            {
                return new byte[0];
            }
            SerialPortRTA.ReadTimeout = MainModule.MainParameters.ResponseTime > 0 ? MainModule.MainParameters.ResponseTime : 500;
            try
            {
                int length = SerialPortRTA.ReadByte();
                if (length < 2)
                {
                    return new byte[0];
                }
                byte[] frame = new byte[length];
                frame[0] = (byte)length;
                int read = 1;
                while (read < length)
                {
                    read += SerialPortRTA.Read(frame, read, length - read);
                }
                return frame;
            }
            catch (TimeoutException)
            {
                return new byte[0];
            }
        }

        /// <summary>
        /// Bit Bit of the status byte of the last answer (3: in position, 4: alarm). In simulation every
        /// axis is in position with no alarm.
        /// </summary>
        private bool ComunicationStatus(ref byte[] m_StrReceive, int Bit)
        {
            if (MainModule.MainParameters.SerialSimulation)
            {
                return Bit == 3;
            }
            if (m_StrReceive == null || m_StrReceive.Length < 5)
            {
                return false;
            }
            return ((m_StrReceive[m_StrReceive.Length - 2] >> Bit) & 1) != 0;
        }

        /// <summary>
        /// The amplifier status of a status read (cmdRDSTATUS): its first data byte masked with Mask.
        /// </summary>
        private bool AmplifierStatus(ref byte[] m_StrReceive, int Mask)
        {
            if (MainModule.MainParameters.SerialSimulation)
            {
                return true;
            }
            if (m_StrReceive == null || m_StrReceive.Length < 5)
            {
                return false;
            }
            return (m_StrReceive[3] & Mask) != 0;
        }

        /// <summary>
        /// Synchronized positioning of the cups: each enabled pod command is stored in its drive, one
        /// broadcast start moves them together, then every axis is waited for in position and the pods
        /// are released.
        /// </summary>
        private void InviaInfoRTABusSyncC(ref MatriciPiano MxPlains, ref bool Success, ref int TCerror)
        {
            InviaInfoRTABusSync(ref MxPlains, ref Success, ref TCerror, true);
            if (Success)
            {
                SBloccoVentoseSync();
            }
        }

        /// <summary>
        /// Synchronized positioning of the rails, as InviaInfoRTABusSyncC; the rails are released after.
        /// </summary>
        private void InviaInfoRTABusSyncR(ref MatriciPiano MxPlains, ref bool Success, ref int TCerror)
        {
            InviaInfoRTABusSync(ref MxPlains, ref Success, ref TCerror, false);
            if (Success)
            {
                SBloccoTraverseSync(ref MxPlains);
            }
        }

        private void InviaInfoRTABusSync(ref MatriciPiano MxPlains, ref bool Success, ref int TCerror, bool pods)
        {
            byte[] m_StrReceive = null;
            MainModule.comReturn ComRet;
            int Mask;
            MainModule.MaskSlave = 0;
            MainModule.MaskSlaveRapid = 0;
            if (!MainModule.CreaMatriciComandiMotori(ref MxPlains))
            {
                EmergencyStopSync(MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE);
                Success = false;
                TCerror = 0;
                return;
            }
            if (pods)
            {
                BloccoVentoseSync();
            }
            else
            {
                BloccoTraverseSync();
            }
            WaitTeleruttoriON((int)MainModule.MaskSlave);

            for (int i = MainModule.MxRTABusCommand.Count - 1; i >= 0; i += -1)
            {
                RTABusCommand command = MainModule.MxRTABusCommand[i];
                if (!command.AbilSend || command.IsPod != pods)
                {
                    command.AbilSend = false;
                    command.Done = true;
                    Mask = (int)MainModule.MaskSlave;
                    MainModule.GetBitMask(i, false, ref Mask);
                    MainModule.MaskSlave = Mask;
                    continue;
                }
                int SlaveCur = command.SlaveAddr;
                MainModule.MxQuoteTargetAx[SlaveCur] = command.FunctionId == MainModule.RtaCommand.cmdMOVINC
                    ? MainModule.MxQuoteAx[SlaveCur] + command.MovInc : command.MovAbs;
                MainModule.m_strToSend = CreaPacchettoSync(SlaveCur, MainModule.RtaCommand.cmd1STORESYNC, 0, MainModule.RtaCommand.cmdMOVABS, 0,
                    VelToRPM(pods ? MainModule.MainParameters.VelMovCups : MainModule.MainParameters.VelMovRail, SlaveCur),
                    AccToUnit((float)(pods ? MainModule.MainParameters.AccCups : MainModule.MainParameters.AccRail)),
                    AccToUnit((float)(pods ? MainModule.MainParameters.AccCups : MainModule.MainParameters.AccRail)),
                    MainModule.MxQuoteTargetAx[SlaveCur]);
                InviaSuSerialeRTA(ref m_StrReceive);
                ComRet = ReadResponseFromSend(ref m_StrReceive, SlaveCur, MainModule.RtaCommand.cmdMOVABS, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
                if (ComRet != MainModule.comReturn.ComOk)
                {
                    MainModule.SerialError = true;
                    Success = false;
                    TCerror = i;
                    return;
                }
                command.AbilSend = false;
                command.Done = false;
            }

            // one start for all the stored moves (address 255: broadcast)
            MainModule.m_strToSend = CreaPacchettoSync(255, MainModule.RtaCommand.cmdSTART, 0);
            InviaSuSerialeRTA(ref m_StrReceive);

            while (MainModule.MaskSlave != 0)
            {
                for (int i = MainModule.MxRTABusCommand.Count - 1; i >= 0; i += -1)
                {
                    RTABusCommand command = MainModule.MxRTABusCommand[i];
                    if (MainModule.EndAll)
                    {
                        EmergencyStopSync(MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE);
                        Success = false;
                        TCerror = 0;
                        return;
                    }
                    if (command.AbilSend | command.Done)
                    {
                        continue;
                    }
                    int SlaveCur = command.SlaveAddr;
                    MainModule.m_strToSend = CreaPacchetto(SlaveCur, MainModule.RtaCommand.cmdRDABSPOS);
                    InviaSuSerialeRTA(ref m_StrReceive);
                    ComRet = ReadResponseFromSend(ref m_StrReceive, SlaveCur, MainModule.RtaCommand.cmdRDABSPOS, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
                    if (ComRet != MainModule.comReturn.ComOk)
                    {
                        MainModule.SerialError = true;
                        Success = false;
                        TCerror = i;
                        return;
                    }
                    if (ComunicationStatus(ref m_StrReceive, 4) && ChkAlarm(SlaveCur + 1))
                    {
                        EmergencyStopSync(MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE);
                        Success = false;
                        TCerror = i;
                        return;
                    }
                    if (MainModule.MainParameters.SerialSimulation | (ComunicationStatus(ref m_StrReceive, 3) & (MainModule.MxQuoteAx[SlaveCur] <= (MainModule.MxQuoteTargetAx[SlaveCur] + TOLL)) & (MainModule.MxQuoteAx[SlaveCur] >= (MainModule.MxQuoteTargetAx[SlaveCur] - TOLL))) | MainModule.InPos)
                    {
                        MainModule.InPos = false;
                        command.Done = true;
                        Mask = (int)MainModule.MaskSlave;
                        MainModule.GetBitMask(i, false, ref Mask);
                        MainModule.MaskSlave = Mask;
                    }
                }
                System.Windows.Forms.Application.DoEvents();
            }
            MainModule.SaveAxesLog(MainModule.MotorsLog);
            Success = true;
        }
    }
}
