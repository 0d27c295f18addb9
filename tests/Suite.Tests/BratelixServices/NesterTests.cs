using System.Collections.Generic;
using Bratelix.NesterInterface.v2;
using Bratelix.Services.v2;
using Xunit;

namespace Suite.Tests.BratelixServices
{
    [Collection("NestingCallBack")]
    public class NesterTests
    {
        /// <summary>
        /// A run of the engine (its stand-in) reaches the services' CallBack: preparation to its end,
        /// a search begun and ended with its progress steps; asked to stop, the run ends early and
        /// reports 0.
        /// </summary>
        [Fact]
        public void EngineRunRaisesTheServicesCallbacksAndStopsWhenAsked()
        {
            var seen = new List<string>();
            bool stop = false;
            CallBack.OnPreparationProgressCallbackEventHandler prep = (f, finished) => { if (finished) seen.Add("prepared"); };
            CallBack.OnBeginSearchCallbackEventHandler begin = () => seen.Add("begin");
            CallBack.OnNestingProgressCallbackEventHandler progress = (n, f, c, d) => seen.Add("step" + c);
            CallBack.OnEndSearchCallbackEventHandler end = () => seen.Add("end");
            CallBack.OnInterruptCallbackEventHandler interrupt = (ref bool t) => t = stop;
            CallBack.OnErrorCallbackEventHandler error = code => seen.Add("error" + code);
            CallBack.OnPreparationProgressCallback += prep;
            CallBack.OnBeginSearchCallback += begin;
            CallBack.OnNestingProgressCallback += progress;
            CallBack.OnEndSearchCallback += end;
            CallBack.OnInterruptCallback += interrupt;
            CallBack.OnErrorCallback += error;
            // the test host runs a shadow copy of the assemblies: the engine goes beside it
            string copy = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(Nester).Assembly.Location), "libnester_engine.so");
            if (!System.IO.File.Exists(copy))
                System.IO.File.Copy(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "libnester_engine.so"), copy);
            try
            {
                var nester = new Nester();
                Assert.Equal(1, nester.PlaintTest());
                Assert.Equal(new[] { "prepared", "begin", "step1", "step2", "step3", "step4", "end" }, seen);

                seen.Clear();
                stop = true;
                Assert.Equal(0, nester.PlaintTest());
                Assert.Equal(new[] { "prepared", "begin", "error0" }, seen);
                nester.CloseNester();
            }
            finally
            {
                CallBack.OnPreparationProgressCallback -= prep;
                CallBack.OnBeginSearchCallback -= begin;
                CallBack.OnNestingProgressCallback -= progress;
                CallBack.OnEndSearchCallback -= end;
                CallBack.OnInterruptCallback -= interrupt;
                CallBack.OnErrorCallback -= error;
            }
        }
    }
}
