/*
 * Specialises the compilable device for axes. The path must resolve to an AlbyAxis or the base
 * constructor throws, and compiling uses the inherited three-byte form.
 */
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.AlbatrosOLEInterface.Devices;
using RalneVo.Base.Compiler;
using RalneVo.Base.Diagnostics;

namespace RalneVo.Base.AlbatrosOLEInterface {
    public class CompilableAxis : CompilableAlbyConfigurationDevice<AlbyAxis> {

		public CompilableAxis( AlbyConfigurationDevicePath axisPath, AlbyConfiguration albyConfiguration )
            : base( axisPath, albyConfiguration ) { }

    }
}
