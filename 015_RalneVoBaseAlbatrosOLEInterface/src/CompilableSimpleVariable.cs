/*
 * Specialises the compilable device for simple variables. The path must resolve to an
 * AlbySimpleVariable or the base constructor throws, and the inherited three-byte compiled form is
 * used unchanged.
 */
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.AlbatrosOLEInterface.Devices;
using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;
using RalneVo.Base.Compiler;
using RalneVo.Base.Diagnostics;

namespace RalneVo.Base.AlbatrosOLEInterface {
    public class CompilableSimpleVariable : CompilableAlbyConfigurationDevice<AlbySimpleVariable> {

        public CompilableSimpleVariable( AlbyConfigurationDevicePath simpleVariablePath, AlbyConfiguration albyConfiguration )
            : base( simpleVariablePath, albyConfiguration ) { }

    }
}
