/*
 * Specialises the compilable device for functions. The path must resolve to an AlbyFunction or the
 * base constructor throws, and the inherited three-byte form is used.
 */
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.AlbatrosOLEInterface.Devices;
using RalneVo.Base.Compiler;
using RalneVo.Base.Diagnostics;

namespace RalneVo.Base.AlbatrosOLEInterface {
    public class CompilableFunction : CompilableAlbyConfigurationDevice<AlbyFunction> {

		public CompilableFunction( AlbyConfigurationDevicePath functionPath, AlbyConfiguration albyConfiguration )
            : base( functionPath, albyConfiguration ) { }

    }
}
