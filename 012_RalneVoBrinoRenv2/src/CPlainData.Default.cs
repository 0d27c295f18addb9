using System.IO;

namespace RalneVo.BrinoRen.v2
{
  public partial class CPlainData
  {
    /// <summary>
    /// New machine, rail or pod data make the default bench layouts of the plain folder stale:
    /// each one found is kept as its ...Old.xml copy (replacing an older copy) and no longer holds
    /// as default.
    /// </summary>
    private void CancellaConfigurazioniDefault()
    {
      string dir = RalneVo.ClassLibraries.PrinefenIni.GetDirPlain();
      SpostaConfigurazione(dir + DEFAULTBUILDER, dir + OLDDEFAULTBUILDER);
      SpostaConfigurazione(dir + DEFAULTCUSTOMER, dir + OLDDEFAULTCUSTOMER);
    }

    private static void SpostaConfigurazione(string file, string oldFile)
    {
      if (File.Exists(file))
      {
        if (File.Exists(oldFile))
        {
          File.Delete(oldFile);
        }
        File.Move(file, oldFile);
      }
    }
  }
}
