/*
 * Holds the laser output settings with constructor defaults and stores them as one fixed binary
 * record in hpgldata.par under the TpaIni.GetDirTecno() directory. WriteSettings and ReadSettings
 * handle the fields in the same order, so a field added to one must be added at the same place in
 * the other. LaserFile builds the output path from the personalized or default directory and name.
 * I/O failures are rethrown as a plain Exception carrying only the message.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using RalneVo.ClassLibraries;

namespace RalneVo.WSC.v2
{
    #region Laser class
    public class LaserSettings
    {        
        /// <summary>
        /// Origin, LaserType and DrawOperations are stored as 16-bit integers, so these numeric
        /// values are part of the file format.
        /// </summary>
        public enum SystemOrigin 
        { 
            LowLeft = 0, 
            HighLeft = 1, 
            LowRight = 2, 
            HighRight=3
        }
        public enum LaserModel 
        { 
            LaserTech = 0, 
            ZLaser = 1, 
        }
        public enum OperationMode 
        { 
            NoOperations = 0, 
            OnlythroughOperations = 1, 
            AllOperations = 2 
        }
        //File dove vengono salvate le impostazioni
        private string _dataFile = "";
        public SystemOrigin Origin;
        public LaserModel LaserType;
        //**** Scaling Factor and Offset *****
        public double Xscale;
        public double YScale;
        public double OffsetX;
        public double OffsetY;
        public double LaserOffsetZ;
        public double BancoSxOffsetZ;
        public double BancoDxOffsetZ;
        public bool EnablePersonalizedPath;
        public bool EnablePersonalizedName;
        public string PersonalizedPath;
        public string PersonalizedName;
        public OperationMode DrawOperations;
        public bool EnableDrawPanel;
        public bool EnableDrawSuckers;
        public bool EnableRadiusCorrection;
        //Flag indicating if must sende laser to through serial port
        public bool SendBySerial;
        //Sostanze che possono servire in futuro e che sono in corrispondenza della struttura
        //su hpgldata.par.
        public double[] scorta;
        /// <summary>
        /// Length of scorta; each element adds 8 bytes to the record, so changing it changes the
        /// file layout.
        /// </summary>
        private const int NUMSCORTA = 10;
        private const string HPGLPARAMETER = "hpgldata.par";
        /// <summary>
        /// ReadSettings reads exactly this many characters for each of the two strings, so the
        /// written text must fit in it for the later fields to line up.
        /// </summary>
        private const int MAXPATHCHARS = 256;
        public const string DEFAULT_LASER_NAME = "Laser.hp";
        public const string SERIAL_LASER_KEY = "Laser";
        public LaserSettings()
        {
            scorta = new double[NUMSCORTA];
            //Usa il file hpgldata.par
            _dataFile = TpaIni.GetDirTecno() + "\\" + HPGLPARAMETER;
            // Collapses doubled backslashes left by the join, then puts back the one leading
            // backslash the Replace took from a network share, so \\server\dir keeps its \\
            // prefix.
            _dataFile = (_dataFile.StartsWith("\\\\") ? "\\" : "") + _dataFile.Replace("\\\\","\\");            

            EnablePersonalizedName = false;
            EnablePersonalizedPath = false;
            
            DrawOperations = OperationMode.OnlythroughOperations;
            EnableDrawPanel = true;
            LaserType = LaserModel.LaserTech;
            PersonalizedName = DEFAULT_LASER_NAME;
            PersonalizedPath = DefaultPath;
            Xscale = 0;
            YScale = 0;
            OffsetX = 0;
            OffsetY = 0;
            SendBySerial = true;
            Origin = SystemOrigin.HighLeft;
        }
        /// <summary>
        /// Asked from TpaIni on each read, not cached; it seeds PersonalizedPath and is the
        /// directory LaserFile uses when EnablePersonalizedPath is false.
        /// </summary>
        public static string DefaultPath
        {
            get
            {
                return TpaIni.GetDirTmp();
            }

        }
        /// <summary>
        /// File used to write laser file
        /// </summary>
        public string LaserFile 
        { 
            get
            {
                string path;
                // The directory and name flags are independent, so a personalized directory can be
                // combined with the default name and the other way round.
                if(EnablePersonalizedPath)
                {
                    path = PersonalizedPath;
                }
                else
                {
                    path = DefaultPath;
                }
                // For example, C:\Tmp\ plus the default name gives C:\Tmp\\Laser.hp, which the
                // Replace turns into C:\Tmp\Laser.hp. A leading \\ of a network share is kept.
                bool networkPath = path.StartsWith("\\\\");
                path+="\\";
                if(EnablePersonalizedName)
                {
                    path+=PersonalizedName;
                }
                else
                {
                    path+=DEFAULT_LASER_NAME;
                }
                path=path.Replace("\\\\","\\");
                if(networkPath)
                {
                    path = "\\" + path;
                }
                return path;

            }
        }
        /// <summary>
        /// Scrive le impostazioni nel file in formato leggibile dall'exe
        /// </summary>
        public bool WriteSettings()
        {
            FileStream fs = null;
            BinaryWriter sw = null;
            try
            {

                // File.Open with CreateNew throws if the file exists, so an existing file is
                // deleted first.
                if(File.Exists(_dataFile))
                {
                    File.Delete(_dataFile);

                }
                fs = File.Open(_dataFile,FileMode.CreateNew);
                sw = new BinaryWriter(fs);
                // Record layout: two Int16 enums (4 bytes), seven doubles (56), two bools (2), two
                // 256-byte strings (512), one Int16 (2), four bools (4) and ten doubles (80), 660
                // bytes in all.
                sw.Write((short)Origin);
                sw.Write((short)LaserType);
                sw.Write(Xscale);
                sw.Write(YScale);
                sw.Write(OffsetX);
                sw.Write(OffsetY);
                sw.Write(LaserOffsetZ);
                sw.Write(BancoSxOffsetZ);
                sw.Write(BancoDxOffsetZ);
                sw.Write((bool)EnablePersonalizedPath);
                sw.Write((bool)EnablePersonalizedName);
                WriteFixedString(sw,PersonalizedPath,MAXPATHCHARS);
                WriteFixedString(sw,PersonalizedName,MAXPATHCHARS);
                sw.Write((short)DrawOperations);
                sw.Write((bool)EnableDrawPanel);
                sw.Write((bool)EnableDrawSuckers);
                sw.Write((bool)EnableRadiusCorrection);
                sw.Write((bool)SendBySerial);
                for(int i=0;i<scorta.Length;i++)
                {
                    sw.Write((double)scorta[i]);
                }

                return true;
            }
            catch(Exception ex)
            {
                // Only the message survives; the original exception type and stack trace are
                // dropped, while finally still closes the streams.
                throw new Exception(ex.Message);
            }
            finally
            {
                if(sw != null)
                {
                    sw.Close();
                }
                if(fs !=null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Legge le impostazioni dal file in formato leggibile dall'exe
        /// </summary>
        public bool ReadSettings()
        {
            // With no file yet, the fields keep their current values, the constructor defaults for
            // a new object, and the call still reports success.
            if(!File.Exists(_dataFile))
            {
                return true;
            }
            FileStream fs = null;
            BinaryReader sw = null;
            try
            {
                fs = File.Open(_dataFile,FileMode.Open);
                sw = new BinaryReader(fs);
                // The casts do not check the range, so an unexpected Int16 becomes an enum value
                // with no name.
                Origin=(SystemOrigin)sw.ReadInt16();
                LaserModel lt;
                 lt=(LaserModel)sw.ReadInt16();
                
                LaserType = lt;
                Xscale = sw.ReadDouble();
                YScale = sw.ReadDouble();
                OffsetX = sw.ReadDouble();
                OffsetY = sw.ReadDouble();
                LaserOffsetZ = sw.ReadDouble();
                BancoSxOffsetZ=sw.ReadDouble();
                BancoDxOffsetZ=sw.ReadDouble();
                EnablePersonalizedPath = sw.ReadBoolean();
                EnablePersonalizedName = sw.ReadBoolean();
                // The default UTF-8 decoding reads the ASCII bytes one character each; Trim drops
                // the space padding, and any spaces the text itself began or ended with.
                PersonalizedPath = new string(sw.ReadChars(MAXPATHCHARS));
                PersonalizedPath=PersonalizedPath.Trim();
                PersonalizedName = new string(sw.ReadChars(MAXPATHCHARS));
                PersonalizedName=PersonalizedName.Trim();
                DrawOperations = (OperationMode) sw.ReadInt16();
                EnableDrawPanel = sw.ReadBoolean();
                EnableDrawSuckers =sw.ReadBoolean();
                EnableRadiusCorrection  = sw.ReadBoolean();
                SendBySerial = sw.ReadBoolean();
                // Fills the existing NUMSCORTA-sized array; a file shorter than the record ends in
                // EndOfStreamException, which the catch rethrows.
                for(int i=0;i<scorta.Length;i++)
                {
                    scorta[i]=sw.ReadDouble();
                }

                return true;
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if(sw != null)
                {
                    sw.Close();
                }
                if(fs !=null)
                {
                    fs.Close();
                }
            }
        }
        /// <summary>
        /// Non-ASCII characters become '?' so each character is one byte, then spaces pad to
        /// fixedLength, e.g. Laser.hp is 8 bytes plus 248 spaces. Text of fixedLength bytes or more
        /// is written as it is, uncut.
        /// </summary>
        private void WriteFixedString(BinaryWriter bw , string text , int fixedLength)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            bw.Write(bytes);
            if(bytes.Length < fixedLength)
            {
                string spaces = new string(' ',fixedLength-bytes.Length);
                bw.Write(Encoding.ASCII.GetBytes(spaces));
            }
        }
    }
    #endregion
}
