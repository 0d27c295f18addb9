using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CNCTPA;
using ISOCNC.ConfigXML;
using ISOCNC.ISO;
using ISOCNC.ISO.Errors;
using MessagesCodes = ISOCNC.ISO.MessagesCodes;
using MessagesResourceManager = ISOCNC.ISO.MessagesResourceManager;
using RalneVo.Base.ScintillaNET;
using Xunit;

namespace Suite.Tests.IsoInterpreter
{
    /// <summary>
    /// 072's NC processor (FWManagedISOProcessor) on module 1 of the stand-in NC (IsoMachineTests) with the
    /// CNCTPA stand-in function, the test playing the operator program 029: it answers UpdateOutfit as 029
    /// does. The processor runs on a thread of its own that pumps window messages, as the host's window
    /// thread does (the processor's timers are WinForms timers).
    /// </summary>
    [Collection("Albatros32")]
    public class IsoRunTests
    {
        static SimpleLinesCollection Lines(params string[] lines)
        {
            return IsoMachineTests.Lines(lines);
        }

        sealed class Host
        {
            internal FWManagedISOProcessor Processor;
            internal readonly NeverEndingGPLFunction Function = new NeverEndingGPLFunction(1);
            internal readonly List<ISOException> Errors = new List<ISOException>();
            internal readonly List<uint> Lines = new List<uint>();
            internal readonly List<ISOCNC.Param.ISOOutfitPar> Outfits = new List<ISOCNC.Param.ISOOutfitPar>();

            internal Host(SimpleLinesCollection program, bool tracking)
            {
                ISOCNCConfigFile config;
                GPLISOVariablesAndFuctions vf = IsoMachineTests.Bind(out config);
                ISOCNC.Param.ISOOutfitPar outfit = IsoMachineTests.Outfit();
                string gpl = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "gpl");
                Processor = new FWManagedISOProcessor(program, outfit, vf, new MachineStatus(outfit), gpl, Function, 0, 0, false, tracking);
                Processor.UpdateOutfit += (s, e) => { Outfits.Add(e.Outfit); Processor.OutfitUpdated = true; };
                Processor.ISOErrorComeAcross += (s, e) => Errors.Add(e.ISOException);
                Processor.ExecISOLineID += (s, e) => Lines.Add(e.ExecISOLineIndex);
            }
        }

        /// <summary>Lets the thread's window messages (the processor's timers) run until the condition holds, at most 10 s.</summary>
        static bool PumpUntil(Func<bool> condition)
        {
            DateTime until = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return condition();
        }

        /// <summary>Runs the body on a thread of its own that can pump messages, at most 60 s.</summary>
        static void OnNcThread(Action body)
        {
            Exception failure = null;
            // Mono starts a WinForms timer only on a thread that has its message queue: the first
            // DoEvents makes it, as the host's window thread has one.
            var thread = new Thread(() => { try { Application.DoEvents(); body(); } catch (Exception e) { failure = e; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(thread.Join(60000), "the NC thread did not end");
            if (failure != null)
                throw new Exception("on the NC thread", failure);
        }

        [Fact]
        public void TheNcProcessorValidatesAProgramAndRefusesABadLineWithItsCode()
        {
            OnNcThread(() =>
            {
                var host = new Host(Lines("G90 G17 G71", "G0 X10 Y0 Z5", "G1 X20 F1000", "M2"), false);
                string err;
                Assert.True(host.Processor.ValidateISOProgram(out err));
                Assert.Equal("", err);
                Assert.Single(host.Outfits);
                Assert.Equal(0u, host.Function.MacrosCount);

                var bad = new Host(Lines("G90 G17", "G2 Z4 I1 J0", "M2"), false);
                Assert.False(bad.Processor.ValidateISOProgram(out err));
                Assert.Equal(MessagesResourceManager.GetMessageOf(MessagesCodes.isoValidationError), err);
                Assert.Equal(ISOExceptionCode.ISO027, Assert.Single(bad.Errors).Code);
            });
        }

        [Fact]
        public void ARunSendsTheProgramsMacrosToTheFunctionAndRunsIt()
        {
            OnNcThread(() =>
            {
                var host = new Host(Lines("G90 G17 G71", "G0 X10 Y0 Z5", "G1 X20 F1000", "M2"), false);
                host.Processor.Start();
                Assert.Equal(OperatingState.Running, host.Processor.OperatingState);
                Assert.Equal(host.Function.TailMacroIndex, host.Function.ExecutionMacroIndex);
                string macros = string.Join(",", host.Function.Macros.Select(m => m.ToString()));
                Assert.Contains("ISOG0;", macros);
                Assert.Contains("LINEARABS;", macros);
                // the function runs the macros; the processor follows it to the last line (index 3)
                Assert.True(PumpUntil(() => host.Lines.Contains(3u)), "lines followed: " + string.Join(",", host.Lines));
                Assert.Empty(host.Errors);

                // validation is refused once the processor has run
                string err;
                Assert.False(host.Processor.ValidateISOProgram(out err));
                Assert.Equal(MessagesResourceManager.GetMessageOf(MessagesCodes.isoValidationOpStateError), err);

                host.Processor.End();
                Assert.Equal(OperatingState.Arrested, host.Processor.OperatingState);
            });
        }

        [Fact]
        public void ARunWithTrackingWritesTheMacrosSentIntoTheModulesTrackingFile()
        {
            string file = null;
            OnNcThread(() =>
            {
                var host = new Host(Lines("G90 G17 G71", "G0 X10 Y0 Z5", "M2"), true);
                file = Path.Combine(RalneVo.ClassLibraries.TpaIni.GetDirTmp(), "MacroTrackingDebugIst1.txt");
                host.Processor.Start();
                host.Processor.End();
                host.Processor.Dispose();
            });
            string text = File.ReadAllText(file);
            Assert.Contains("ISOG0;", text);
        }

        [Fact]
        public void MdiLinesAreCompiledIntoTheRunningFunctionAtItsHeadOrAtAnIndex()
        {
            OnNcThread(() =>
            {
                var host = new Host(Lines("G90 G17 G71", "G0 X10 Y0 Z5", "M2"), false);
                host.Processor.Start();
                FWManagedISOProcessor.MDIManager mdi = host.Processor.MDI;
                uint count = host.Function.MacrosCount, put;
                List<CompiledMacro> added;
                mdi.AddToIsoFunctionHead("G1 X50 F500", host.Function, host.Processor.CurrentExecutionISOInstructionEndFrontMS,
                    host.Processor.ActionsPipe.LatestExecutedDisplacement, host.Function.HeadMacroIndex, out put, out added);
                Assert.Equal((uint)added.Count, put);
                Assert.Equal(count + put, host.Function.MacrosCount);
                Assert.Same(added.Last(), host.Function.Macros.Last());
                Assert.Equal("LINEARABS;", added.Last().ToString().Split(' ').Last());

                // before the macro of overall index 3
                mdi.AddToIsoFunctionAtIndex("G0 Z20", host.Function, host.Processor.CurrentExecutionISOInstructionEndFrontMS,
                    host.Processor.ActionsPipe.LatestExecutedDisplacement, 3, out put, out added);
                Assert.True(put > 0);
                Assert.Equal(added, host.Function.Macros.Skip(3).Take((int)put));

                var e = Assert.Throws<FWManagedISOProcessor.MDIManager.MDILineExecutionFailureException>(() =>
                    mdi.AddToIsoFunctionHead("G1 X((", host.Function, host.Processor.CurrentExecutionISOInstructionEndFrontMS,
                        host.Processor.ActionsPipe.LatestExecutedDisplacement, host.Function.HeadMacroIndex, out put, out added));
                Assert.Equal(FWManagedISOProcessor.MDIManager.MDILineExecutionFailureExceptionCode.MDILEFEC01, e.Code);
            });
        }

        [Fact]
        public void AHeldRunResumesWhereItStopped()
        {
            OnNcThread(() =>
            {
                var host = new Host(Lines("G90 G17 G71", "G0 X10 Y0 Z5", "G1 X20 F1000", "G1 X30", "G1 X40", "M2"), false);
                host.Processor.Start();
                Assert.True(PumpUntil(() => host.Lines.Count > 0));
                host.Processor.Stop();
                Assert.Equal(OperatingState.Hold, host.Processor.OperatingState);
                Assert.True(host.Function.MacrosCount > 0);

                host.Processor.Start();
                Assert.Equal(OperatingState.Running, host.Processor.OperatingState);
                Assert.True(PumpUntil(() => host.Lines.Contains(5u)), "lines followed: " + string.Join(",", host.Lines));
                Assert.Empty(host.Errors);
                host.Processor.End();
                Assert.Equal(OperatingState.Arrested, host.Processor.OperatingState);
            });
        }
    }
}
