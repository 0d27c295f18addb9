using System.Reflection;
using RalneVo.Tecno.v2;
using RalneVo.WorkBed.v2;

namespace Bratelix.Services.v2
{
    /// <summary>
    /// The machine configuration the model generators of the other SimulatorManager files read: machine type,
    /// the devices present and their positions, the machine zero, the rails.
    /// </summary>
    public partial class SimulatorManager
    {
        public int Aligner_Model;
        public int Array10Left_Model;
        public int Array10Right_Model;
        public int Array10_5XPositions;
        public bool Array10_toolsetterExist;
        public bool Array12Exist;
        public bool Array12_BLHExist;
        public bool Array12_BRHExist;
        public bool Array12_YExist;
        public bool Array16_2Exist;
        public bool Array16_3Exist;
        public bool Array16_3Long;
        public bool Array18Exist;
        public bool Array1Exist;
        public bool Array24BackExist;
        public bool Array24LatExist;
        public bool Array2Exist;
        public bool Array4Exist;
        public bool Array8Exist;
        public bool Array8_chiptoolExist;
        public bool Array9_chipExist;
        public bool ArrayCuffiaExist;
        public double ArrayCuffiaPosition;
        public bool ArrayH10_Exist;
        public bool ArrayLamaExist;
        public bool Bumper;
        public int CarriagesNumber;
        public int ChipConveyer;
        public bool DH12_4;
        public bool DH14_3;
        public bool DH17;
        public bool DH18_Aggregates;
        public bool DH22;
        public bool DH24;
        public bool DH25;
        public bool DH34;
        public bool DH35;
        public bool DoublePinsir;
        public bool DownloaderExists;
        public bool DustDeflectorBack;
        public bool FictivePosition;
        public int FullHood;
        public int H10Type;
        public bool H350Mirror;
        public bool HorMillExist;
        public bool IndexerExist;
        public bool LoaderExists;
        public int MT;
        public int MachineType;
        public int MagH10LeftModel;
        public int MagH10RightModel;
        public bool PianiFX;
        public bool PianoAlu;
        public bool Pickup;
        public double PosXArray10_5X;
        public double PosXArray10_Left;
        public double PosXArray10_Right;
        public double PosXArray12;
        public double PosXArray12_BLH;
        public double PosXArray12_BRH;
        public double PosXArray12_Multi;
        public double PosXArray16_2;
        public double PosXArray2;
        public double PosXArray24Lat;
        public double PosXArrayCuffia;
        public double PosXFictivePosition;
        public double PosYArray1;
        public double PosYArray10_5X;
        public double PosYArray10_Left;
        public double PosYArray10_Right;
        public double PosYArray12;
        public double PosYArray12_BLH;
        public double PosYArray12_BRH;
        public double PosYArray12_Multi;
        public double PosYArray16_2;
        public double PosYArray18;
        public double PosYArray2;
        public double PosYArray24Back;
        public double PosYArray24Lat;
        public double PosYArray4;
        public double PosYArray8;
        public double PosYArrayCuffia;
        public double PosYArrayLama;
        public double PosYFictivePosition;
        public double PosYIndexer;
        public double PosZArray1;
        public double PosZArray10_5X;
        public double PosZArray10_Left;
        public double PosZArray10_Right;
        public double PosZArray12;
        public double PosZArray12_BLH;
        public double PosZArray12_BRH;
        public double PosZArray12_Multi;
        public double PosZArray16_2;
        public double PosZArray18;
        public double PosZArray2;
        public double PosZArray24Back;
        public double PosZArray24Lat;
        public double PosZArray4;
        public double PosZArray8;
        public double PosZArrayCuffia;
        public double PosZArrayLama;
        public double PosZFictivePosition;
        public double PosZIndexer;
        public int Presser;
        public bool SelettoriSuPiani;
        public bool SpecialLifter;
        public bool Thorn;
        public bool XBLADE;
        public bool YBLADE;
        public double ZeroX;
        public double ZeroXRailsH20H22H24;
        public double ZeroY;
        public double ZeroYH20;
        public double ZeroZ;
        public BenchData gRailsPar;
        public string sRailUsed;

        /// <summary>
        /// Generates the simulation model of the configured machine under &lt;sysFolder&gt;\SIMULMODEL (only into the
        /// folders that exist there): the configuration is read from the INI's "3D Configurator" section, each
        /// field of this class under its own name (the configurator's switches MainHood and Pressers fill
        /// MainHoodEnabled and Presser); then the machine type's builder runs and the collision file is written.
        /// Machine types: 8 H08, 10 H10, 20 and 22 H20/H22 rails, 24 H24, 30 H30, 50 H50, 80 H80, 200 H20MT,
        /// 300 and 350 H350, 500 H500, 9999 CXP, MT (when set) H500MT.
        /// </summary>
        public void CreateSimulationModel(string sysFolder, string iniFile, TecParameter woodTech, BenchData rails)
        {
            Main.gSysFolder = sysFolder;
            gWoodTech = woodTech;
            gRailsPar = rails;
            foreach (FieldInfo field in typeof(SimulatorManager).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                string key = field.Name == "MainHoodEnabled" ? "MainHood" : field.Name == "Presser" ? "Pressers" : field.Name;
                string value = IniValue(iniFile, key);
                if (value == null)
                    continue;
                if (field.FieldType == typeof(int))
                    field.SetValue(this, (int)Microsoft.VisualBasic.Conversion.Val(value));
                else if (field.FieldType == typeof(double))
                    field.SetValue(this, Microsoft.VisualBasic.Conversion.Val(value));
                else if (field.FieldType == typeof(bool))
                    field.SetValue(this, Microsoft.VisualBasic.Conversion.Val(value) != 0);
                else if (field.FieldType == typeof(string))
                    field.SetValue(this, value);
            }
            if (MT != 0 && MachineType == MT)
                H500MT();
            else
                switch (MachineType)
                {
                    case 8: H08(); break;
                    case 10: H10(); break;
                    case 20: case 22: H20H22Rails(); break;
                    case 24: H24(); break;
                    case 30: H30(); break;
                    case 50: H50(); break;
                    case 80: H80(); break;
                    case 200: H20MT(); break;
                    case 300: case 350: H350(); break;
                    case 500: H500(); break;
                    case 9999: CXP_Machine(); break;
                }
            GeneraFileCollisioni();
        }

        private static string IniValue(string iniFile, string key)
        {
            string section = "3D Configurator", missing = "\u0001";
            var text = new System.Text.StringBuilder(256);
            Main.GetPrivateProfileString(ref section, ref key, ref missing, text, text.Capacity, ref iniFile);
            return text.ToString() == missing ? null : text.ToString();
        }
    }
}
