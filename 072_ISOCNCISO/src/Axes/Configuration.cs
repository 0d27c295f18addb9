using System.Collections.Generic;
using RalneVo.Base;
using RalneVo.Base.Exceptions;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.AlbatrosOLEInterface.Devices;
using ISOCNC.ConfigXML;
using ISOCNC.ISO.GPLMacros;
using AlbyConfigurationData = ISOCNC.ConfigXML.ISOCNCConfigFile.AlbyConfigurationData;
using AppConfigurationData = ISOCNC.ConfigXML.ISOCNCConfigFile.AppConfigurationData;
using ExplicitKinematicsDefinitions = ISOCNC.ConfigXML.ISOCNCConfigFile.AlbyConfigurationData.ExplicitKinematicsDefinitions;


namespace ISOCNC.ISO.Axes {
  /// <summary>
  /// Configuración de la correspondecia de las direcciones de los ejes de la línea
  /// ISO con las direcciones lineales y rotatorias del albatros del PC.
  /// Las configuraciónes de un objeto de esta clase muestra la correspondecia entre
  /// dirección del servidor y el tipo de eje de la línea de comando. Hay dos tipos de 
  /// correspondencias, el normal y el virtual.
  /// </summary>
  public class Configuration {
    private ModuleIndex moduleIndex;
    private List<ISOAxesRecord> axesRecord;
    private List<ISOAxesRecord> virtualAxesRecord;
    private List<ExplicitKinematicsDefinitions> kinDef;
    public ModuleIndex ModuleIndex { get { return moduleIndex; } }
    public List<ISOAxesRecord> AxesRecord { get { return axesRecord; } }
    public List<ISOAxesRecord> VirtualAxesRecord { get { return virtualAxesRecord; } }
    public List<ExplicitKinematicsDefinitions> ExplKineDef { get { return kinDef; } }

    /// <summary>
    /// Constructor
    /// </summary>
    public Configuration(AlbyConfigurationData acd, AlbyConfiguration cfg, AppConfigurationData appCfgData) {
      // The three lists below stay index-aligned with HeadsConfigData, so a head index reads the
      // same position in all of them.
      moduleIndex = acd.ModuleIndex;
      try {
        axesRecord = new List<ISOAxesRecord>();
        virtualAxesRecord = new List<ISOAxesRecord>();
        kinDef = new List<ExplicitKinematicsDefinitions>();
        // Heads are processed in order and the first failing axis aborts the whole configuration,
        // leaving no partial object.
        for (int idx=0; idx<acd.HeadsConfigData.Count; idx++) {
          if (acd.HeadsConfigData[idx] != null) {
            // The real relationship is always built for a present head, with real set to true so
            // errors name X, Y, Z, C or B.
            ISOAxesRecord ac = new ISOAxesRecord(acd.HeadsConfigData[idx].Relationship, cfg, true,appCfgData);
            this.axesRecord.Add(ac);
            if (acd.HeadsConfigData[idx].VirtualAxisRelationship != null) {
              // The virtual relationship is built with real set to false so errors name VX, VY,
              // VZ, VC or VB.
              ac = new ISOAxesRecord(acd.HeadsConfigData[idx].VirtualAxisRelationship, cfg, false, appCfgData);
              this.virtualAxesRecord.Add(ac);
            } else {
              // A null entry keeps index alignment when a head has no virtual axes.
              this.virtualAxesRecord.Add(null);
            }
            if (acd.HeadsConfigData[idx].ExplicitKinematics != null) {
              this.kinDef.Add(acd.HeadsConfigData[idx].ExplicitKinematics);
            } else {
              // A null entry keeps index alignment when a head has no explicit kinematics.
              this.kinDef.Add(null);
            }
          } else {
            // A missing head still takes one null slot in every list, so indices of later heads do
            // not shift.
            axesRecord.Add(null);
            virtualAxesRecord.Add(null);
            kinDef.Add(null);
          }
        }
      } catch (ISOAxesRecord.AxesConfigurationException ace) {
        throw ace;
      }
    }

    public override string ToString() {
      string r = "ModuleIndex=" + this.moduleIndex;
      // Each record is listed in order; an absent head shows as an empty entry.
      string r1 = "Reales: " + string.Join(", ", this.axesRecord)+"\n";
      string r2 = "Virtuales: " + string.Join(", ", this.virtualAxesRecord) + "\n";
      return r + "\n" + r1 + "\n" + r2;
    }
  }
}
