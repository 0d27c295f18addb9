/*
 * Static helpers for a CAD library that check lists of file extensions, shorten or re-root path
 * strings, create temporary files and folders, test, copy, rename and delete files and folders,
 * load images, and register a file-type association in the registry. Most methods turn exceptions
 * into a false, null or empty-string result instead of letting them propagate. EliminaFile is the
 * deletion step that the temp-file, copy and rename helpers build on, and GetTempDirectory
 * supplies the folder for GetTempFile when none is given. No state is kept between calls.
 */
using System;
using System.Threading;
using System.Text;
using System.IO;
using System.Drawing;
using Microsoft.Win32;
using System.Security.Permissions;

namespace RalneVo.CadLibrary.v2 {
  public static partial class CadUtily {
    /// <summary>
    /// Returns the accepted extensions joined by ';', or stTypeDef if none is accepted. For
    /// example, ".DWG;dxf;.Dxf" gives ".dwg;.dxf", and with bOnlyFirst it gives ".dwg".
    /// </summary>
    public static string TestFileTypes(string stTypes, bool bOnlyFirst = false, string stTypeDef = "") {
      if (string.IsNullOrEmpty(stTypes))
        return stTypeDef;

      string stType = string.Empty;
      char[] arInvalidPathChars = System.IO.Path.GetInvalidFileNameChars();
      // RemoveEmptyEntries drops the empty pieces that ";;" or a trailing ';' would produce, so
      // they are never tested.
      string[] stAll = stTypes.Split(new char[] { ';' },
                    System.StringSplitOptions.RemoveEmptyEntries);
      foreach (string stLine in stAll) {
        string stTmp = stLine.ToLowerInvariant();
        // An entry must be 3 to 12 characters long and begin with '.', so "." alone or ".x" is
        // rejected.
        if (stTmp.Length > 2 && stTmp.Length <= 12 &&
          stTmp.StartsWith(".")) {
          // A second '.' or an invalid file-name character is looked for only from the third
          // character on.
          if (stTmp.IndexOf('.', 2) < 0 &&
            stTmp.IndexOfAny(arInvalidPathChars, 2) < 0) {
            if (!string.IsNullOrEmpty(stType))
              stType += ";";

            stType += stTmp;
            // With bOnlyFirst, the first accepted entry ends the scan.
            if (bOnlyFirst == true)
              break;
          }
          else {
            // With bOnlyFirst, a rejected entry also ends the scan. Only the first non-empty entry
            // is ever examined, so "dwg;.dxf" returns stTypeDef.
            if (bOnlyFirst == false)
              continue;
            break;
          }
        }
        else {
          if (bOnlyFirst == false)
            continue;
          break;
        }
      }

      if (!string.IsNullOrEmpty(stType))
        return stType;

      return stTypeDef;
    }

    /// <summary>
    /// Shortens a string longer than maxLen by replacing the text after its first '.' and up to a
    /// later '.' with "...". Strings that are short enough, or that contain fewer than two dots,
    /// come back unchanged.
    /// </summary>
    public static string ReducePath(string stPath, short maxLen) {
      if (string.IsNullOrEmpty(stPath))
        return "";

      if (stPath.Length <= maxLen)
        return stPath;

      int index1 = stPath.IndexOf(".");
      int index2 = stPath.LastIndexOf(".");
      if (index1 < 0 || index2 < 0 || index1 == index2)
        return stPath;

      int totLen = stPath.Length;
      // The length test is totLen - (cut span) + 3. If even the widest span, up to the last dot,
      // fails this test against maxLen, that widest span is cut, and the result may still be
      // longer than maxLen.
      if (totLen - (index2 - index1) + 3 >= maxLen)
        return stPath.Substring(0, index1 + 1) + "..." + stPath.Substring(index2);

      int index3 = index1;
      // Walks the dots after the first one and stops at the first cut that passes the test. For
      // example, "a.bb.cc.dd.e" with maxLen 10 has totLen 12 and index1 1. The dot at 4 gives 12,
      // which is too long, and the dot at 7 gives 9, so the result is "a....dd.e". The loop always
      // ends, because it reaches the last dot at worst.
      while (true) {
        int index3new = stPath.IndexOf(".", index3 + 1);
        if (index3new == index2)
          break;

        if (totLen - (index3new - index1) + 3 <= maxLen) {
          index2 = index3new;
          break;
        }

        index3 = index3new;
      }

      return stPath.Substring(0, index1 + 1) + "..." + stPath.Substring(index2);
    }

    /// <summary>
    /// Makes stPath relative to the folder stPathRef, with case-insensitive matching. For example,
    /// with reference "C:\Work\Prj", "C:\Work\Prj\a.dwg" gives "a.dwg" and "C:\Work\Lib\b.dwg"
    /// gives "..\Lib\b.dwg". Only one level upward is tried, and other paths come back unchanged.
    /// </summary>
    public static string ReducePath(string stPath, string stPathRef) {
      if (string.IsNullOrEmpty(stPath))
        return "";

      if (string.IsNullOrEmpty(stPathRef) || stPath.Length < stPathRef.Length)
        return stPath;

      // The reference gets one '\' appended after its trailing '\' is removed. A path equal to
      // that prefix becomes "".
      string stPathCur = stPathRef.TrimEnd(new char[] { '\\' }) + "\\";
      if (stPath.StartsWith(stPathCur, StringComparison.InvariantCultureIgnoreCase)) {
        if (stPath.Length == stPathCur.Length)
          return "";

        return stPath.Substring(stPathCur.Length);
      }

      // Not under the reference itself, so this branch tries the reference's parent folder,
      // keeping its trailing '\'.
      stPathCur = stPathCur.TrimEnd(new char[] { '\\' });
      int index = stPathCur.LastIndexOf('\\');
      // A last '\' at index 0 or 1 means there is no usable parent, as in "\x", so nothing is
      // shortened.
      if (index < 2)
        return stPath;

      stPathCur = stPathCur.Substring(0, index + 1);
      if (stPath.StartsWith(stPathCur, StringComparison.InvariantCultureIgnoreCase)) {
        index = stPathCur.Length;
        stPathCur = "..\\" + stPath.Substring(index);
        return stPathCur;
      }

      return stPath;
    }

    /// <summary>
    /// Joins a relative stPath onto the folder stPathRef. An empty stPathRef leaves stPath as it
    /// is, and an empty stPath yields stPathRef.
    /// </summary>
    public static string ResolvePath(string stPath, string stPathRef) {
      if (string.IsNullOrEmpty(stPathRef))
        return stPath;

      if (string.IsNullOrEmpty(stPath))
        return stPathRef;

      // Any path starting with '.' is returned as it is.
      if (stPath.StartsWith("."))
        return stPath;

      // A ':' marks the path as already rooted, for example with a drive letter, so it is not
      // joined.
      if (stPath.IndexOf(':') >= 0)
        return stPath;

      string stPathCur = stPathRef.TrimEnd(new char[] { '\\' }) + "\\";
      // Without a leading "..\" the path is appended to the reference plus '\'. This mirrors the
      // prefix that ReducePath strips.
      if (!stPath.StartsWith(@"..\")) {
        return stPathCur + stPath;
      }

      stPathCur = stPathCur.TrimEnd(new char[] { '\\' });
      int index = stPathCur.LastIndexOf('\\');
      if (index < 2)
        return stPath;

      stPathCur = stPathCur.Substring(0, index + 1);
      stPathCur += stPath.Substring(3);
      if (stPathCur.IndexOf(@"..\") >= 0)
        return stPath;

      return stPathCur;
    }

    /// <summary>
    /// Returns the full name produced by the native temp-name call, or "" if that call throws.
    /// </summary>
    public static string GetTempFile(string Prefix, string PathName) {
      string stPrefix = string.IsNullOrEmpty(Prefix) ? string.Empty : Prefix;
      // With no folder given, GetTempDirectory("") creates a new randomly named folder. Because
      // Path.Combine starts from "", that folder is relative to the current directory.
      string stTemp = string.IsNullOrEmpty(PathName) ? CadUtily.GetTempDirectory("") : PathName;
      // The 260-character (MAX_PATH) capacity bounds the name the native call can return.
      StringBuilder stNewTemp = new StringBuilder(260);

      try {
        NativeMethods.GetTempFileName(stTemp, stPrefix, 0, stNewTemp);
        return stNewTemp.ToString();
      }
      catch {
        return string.Empty;
      }
    }

    /// <summary>
    /// Like the overload above, but returns a name with stExtension that no file currently uses.
    /// That name is not created here.
    /// </summary>
    public static string GetTempFile(string Prefix, string PathName, string stExtension) {
      if (string.IsNullOrEmpty(stExtension))
        return CadUtily.GetTempFile(Prefix, PathName);

      string stPrefix = string.IsNullOrEmpty(Prefix) ? string.Empty : Prefix;
      string stTemp = string.IsNullOrEmpty(PathName) ? CadUtily.GetTempDirectory("") : PathName;
      string stName = string.Empty;
      StringBuilder stNewTemp = new StringBuilder(260);

      while (true) {
        try {
          NativeMethods.GetTempFileName(stTemp, stPrefix, 0, stNewTemp);
          stName = stNewTemp.ToString();
          // The name from the native call is deleted at once, so only its extension-changed form
          // is offered.
          CadUtily.EliminaFile(stName);

          stName = System.IO.Path.ChangeExtension(stName, stExtension);
          // If the name with the new extension is taken, the loop asks the native call for another
          // name and tries again.
          if (File.Exists(stName) == false)
            return stName;
        }
        catch {
          return string.Empty;
        }
      }
    }

    /// <summary>
    /// Creates a folder with a random name under TempPath and returns its path, or "" if the name
    /// is invalid or the folder cannot be created.
    /// </summary>
    public static string GetTempDirectory(string TempPath) {
      string stTemp = string.IsNullOrEmpty(TempPath) ? "" : TempPath;
      string stName = "";

      try {
        stName = Path.Combine(stTemp, Path.GetRandomFileName());
      }
      catch {
        return string.Empty;
      }

      // Draws random names until one is not already an existing folder.
      while (true) {
        if (Directory.Exists(stName) == false)
          break;

        stName = Path.Combine(stTemp, Path.GetRandomFileName());
      }

      CadUtily.CreateDirectory(stName);
      // CreateDirectory reports failure only as false, so the result is checked on disk instead.
      if (string.IsNullOrEmpty(stName) || Directory.Exists(stName) == false)
        return string.Empty;

      return stName;
    }

    /// <summary>
    /// An empty szPath gives false, and so does any I/O error. Files are counted only at the top
    /// level, filtered by searchPattern if it is given.
    /// </summary>
    public static bool IsEmptyDirectory(string szPath, string searchPattern, bool bSubFolder) {
      if (string.IsNullOrEmpty(szPath))
        return false;

      // A folder that does not exist counts as empty.
      if (Directory.Exists(szPath) == false)
        return true;

      try {
        DirectoryInfo dirPath = new DirectoryInfo(szPath);
        FileInfo[] fileArray = string.IsNullOrEmpty(searchPattern) ?
          dirPath.GetFiles() : dirPath.GetFiles(searchPattern);
        if (fileArray != null && fileArray.GetLength(0) > 0)
          return false;

        // Subfolders make the folder non-empty only when bSubFolder is true.
        if (bSubFolder == false)
          return true;

        DirectoryInfo[] directoryArray = dirPath.GetDirectories();
        if (directoryArray != null && directoryArray.GetLength(0) > 0)
          return false;
      }
      catch {
        return false;
      }

      return true;
    }

    // Crea una dir (se è un percorso realizza tutte le directory necessarie)
    public static bool CreateDirectory(string szPath) {
      if (string.IsNullOrEmpty(szPath))
        return false;

      // Si è già in grado di accedere alla directory
      if (Directory.Exists(szPath))
        return true;

      // Creazione della directory
      try {
        // Any missing parent folders are created too. Any exception becomes false.
        Directory.CreateDirectory(szPath);
      }
      catch {
        return false;
      }

      return true;
    }

    // Elimina una sottodirectory
    public static bool RemoveDirectory(string szPath, bool recursive) {
      if (string.IsNullOrEmpty(szPath))
        return false;

      if (Directory.Exists(szPath) == false)
        return true;

      // Errors are ignored here. Success is judged by whether the folder still exists, so without
      // recursive a folder with content gives false.
      try {
        Directory.Delete(szPath, recursive);
      }
      catch {
      }

      if (Directory.Exists(szPath))
        return false;

      return true;
    }

    /// <summary>
    /// Tests access by opening the file and closing it at once. bWrite asks for read-write access,
    /// so a read-only or locked file fails. The result only reflects that moment.
    /// </summary>
    public static bool CanReadFile(string PathName, bool bWrite = false) {
      if (string.IsNullOrEmpty(PathName))
        return false;

      if (File.Exists(PathName) == false)
        return false;

      if (bWrite == false) {
        try {
          using (File.Open(PathName, FileMode.Open, FileAccess.Read)) {
          }

          return true;
        }
        catch {
          return false;
        }
      }
      else {
        try {
          using (File.Open(PathName, FileMode.Open, FileAccess.ReadWrite)) {
          }

          return true;
        }
        catch {
          return false;
        }
      }
    }

    public static bool ValidateFilePath(string PathName) {
      bool bRis = false;
      // Check per verificare personaggi validi
      try {
        // Building a FileInfo checks the path syntax without touching the disk. A null path throws
        // ArgumentNullException, which the ArgumentException handler catches, so it gives false.
        // Whether the file exists is not checked.
        FileInfo fi = new FileInfo(PathName);
        bRis = true;
      }
      catch (System.ArgumentException) { }
      catch (System.IO.PathTooLongException) { }
      catch (System.NotSupportedException) { }
      catch { }

      return bRis;
    }

    public static bool ValidateDirectory(string nameDirectory) {
      if (string.IsNullOrEmpty(nameDirectory))
        return false;

      char[] arInvalidPathChars = System.IO.Path.GetInvalidPathChars();
      if (nameDirectory.IndexOfAny(arInvalidPathChars) >= 0)
        return false;

      // Check per verificare personaggi validi
      bool bRis = false;
      try {
        // GetFullPath resolves relative names against the current directory and throws on a bad
        // format. The folder does not have to exist.
        string fullPath = Path.GetFullPath(nameDirectory);
        if (!string.IsNullOrEmpty(fullPath))
          bRis = true;
      }
      catch { }

      return bRis;
    }

    /// <summary>
    /// Checks a bare file name. Separators such as '\' are invalid file-name characters, so a name
    /// containing them is rejected, and the name must be shorter than 260 characters.
    /// </summary>
    public static bool ValidateFileName(string FileName) {
      if (string.IsNullOrEmpty(FileName))
        return false;

      char[] arInvalidPathChars = System.IO.Path.GetInvalidFileNameChars();
      if (FileName.IndexOfAny(arInvalidPathChars) >= 0)
        return false;

      if (FileName.Length >= 260)
        return false;

      return true;
    }

    // Elimina un file
    public static bool EliminaFile(string FileName) {
      if (string.IsNullOrEmpty(FileName))
        return false;

      // A file that is already absent counts as deleted.
      if (File.Exists(FileName) == false)
        return true;

      try {
        // Se esiste toglie l'attributo di readonly (errore ignorato)
        FileAttributes att = File.GetAttributes(FileName);
        if ((att & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) {
          att = att & ~FileAttributes.ReadOnly;
          File.SetAttributes(FileName, att);

          Thread.Sleep(3);
        }
      }
      catch { }

      try {
        File.Delete(FileName);
        Thread.Sleep(3);
      }
      catch { }

      // Both steps above ignore their errors, so the outcome is decided only by whether the file
      // still exists.
      if (File.Exists(FileName) == false)
        return true;

      return false;
    }

    // Copia un file su un altro
    public static bool CopiaFile(string sourceFileName, string destFileName) {
      if (string.IsNullOrEmpty(sourceFileName) || string.IsNullOrEmpty(destFileName))
        return false;

      if (File.Exists(sourceFileName) == false)
        return false;

      // The destination is removed first, clearing its read-only flag, because File.Copy without
      // overwrite would fail on an existing file. If the copy then fails, the old destination is
      // already gone.
      if (CadUtily.EliminaFile(destFileName) == false)
        return false;

      try {
        File.Copy(sourceFileName, destFileName);
      }
      catch {
        return false;
      }

      return true;
    }

    public static bool RinominaFile(string sourceFileName, string destFileName) {
      // Equal names, ignoring case, are refused. Otherwise deleting the destination below would
      // delete the source.
      if (string.Compare(sourceFileName, destFileName, StringComparison.InvariantCultureIgnoreCase) == 0)
        return false;

      if (string.IsNullOrEmpty(sourceFileName) ||
           File.Exists(sourceFileName) == false)
        return false;

      if (string.IsNullOrEmpty(destFileName))
        return false;

      if (CadUtily.EliminaFile(destFileName) == false)
        return false;

      try {
        // Resets the source's attributes, such as read-only, to Normal before moving it. Any
        // failure here is ignored.
        File.SetAttributes(sourceFileName, System.IO.FileAttributes.Normal);
      }
      catch {
      }

      try {
        File.Move(sourceFileName, destFileName);
      }
      catch {
        return false;
      }

      if (File.Exists(destFileName) == false)
        return false;

      // The move has already been confirmed by the existence check above, so the result of this
      // delete is not used.
      CadUtily.EliminaFile(sourceFileName);
      return true;
    }

    /// <summary>
    /// Builds stPath + "." + stName + extension and checks ".jpg", ".bmp" and ".png" in that order,
    /// returning the first that exists or "". For example, "C:\img\part" and "thumb" are checked
    /// first as "C:\img\part.thumb.jpg".
    /// </summary>
    public static string FindImageFile(string stPath, string stName) {
      if (File.Exists(stPath + @"." + stName + ".jpg"))
        return stPath + @"." + stName + ".jpg";
      else
        if (File.Exists(stPath + @"." + stName + ".bmp"))
        return stPath + @"." + stName + ".bmp";
      else
        if (File.Exists(stPath + @"." + stName + ".png"))
        return stPath + @"." + stName + ".png";

      return "";
    }

    #region ---------- funzioni della CImageUtility con System.Drawing ---------
    /// <summary>
    /// Loads the image, then returns null if it breaks a size rule. bEgual requires a square image,
    /// and nMin and nMax bound both sides, with 0 or less turning a bound off.
    /// </summary>
    public static Image ImageFromFile(string fileName, bool bEgual, int nMin, int nMax) {
      Image image = CadUtily.ImageFromFile(fileName, false);
      if (image == null || image.Size.IsEmpty)
        return null;

      // For example, a 64x64 image with nMin 32 and nMax 128 is returned, while a 200x100 image
      // with bEgual true gives null.
      if ((bEgual && image.Size.Height != image.Size.Width) ||
          (nMin > 0 && (image.Size.Height < nMin || image.Size.Width < nMin)) ||
          (nMax > 0 && (image.Size.Height > nMax || image.Size.Width > nMax)))
        return null;

      return image;
    }

    /// <summary>
    /// Returns a Bitmap copy of the file's image, or null if the file is missing or cannot be read
    /// as an image.
    /// </summary>
    public static Image ImageFromFile(string fileName, bool useEmbeddedColorManagement = false) {
      Image imgNew = null;
      if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
        return imgNew;

      try {
        // The stream is disposed when the using block ends, so the caller receives a copy that
        // does not need it.
        using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read)) {
          using (Image imgSrc = Image.FromStream(fs, useEmbeddedColorManagement))
            imgNew = new Bitmap(imgSrc);
          return imgNew;
        }
      }
      catch { }

      return null;
    }

    /// <summary>
    /// Returns null if the file is missing or if reading it throws.
    /// </summary>
    public static Bitmap BitmapFromFile(string fileName) {
      if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
        return null;

      try {
        using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read)) {
          // The Bitmap is copied from one read from the stream, so the caller receives a copy
          // that does not need the stream the using block closes on return.
          using (Bitmap bmpSrc = new Bitmap(fs)) {
            Bitmap bmpNew = new Bitmap(bmpSrc);
            return bmpNew;
          }
        }
      }
      catch { }

      return null;
    }

    #endregion


    // Estensione                               .DWG  (deve avere il punto come primo carattere)    
    // Chiave di registro                       DWGFile 
    // programma con il quale aprire il file    percorso dell'eseguibile
    // Descrizione associazione                 AutoCAD Drawing
    // Percorso dell'icona:                     (dal percorso OpenWith)
    // Numero risorsa dell'icona:               (dal percorso OpenWith)
    public static bool SetAssociation(string Extension, string KeyName,
                                               string OpenWith, string FileDescription, short ResouceIcon) {
      // The extension must start with '.' and have at least one more character, as in ".dwg".
      if (string.IsNullOrEmpty(Extension) || Extension.Length < 2 || !Extension.StartsWith("."))
        return false;

      if (string.IsNullOrEmpty(KeyName) || string.IsNullOrEmpty(OpenWith) ||
          string.IsNullOrEmpty(FileDescription))
        return false;

      char[] arInvalidPathChars = System.IO.Path.GetInvalidFileNameChars();
      // A second '.' or an invalid file-name character after the leading dot is refused.
      if (Extension.IndexOf('.', 1) >= 0 || Extension.IndexOfAny(arInvalidPathChars, 1) >= 0)
        return false;

      // Counts how many of the two registry blocks below finish without an exception. Each block
      // is tried even if the other fails.
      short sOK = 0;

      // Percorso di registro in CLASSES_ROOT
      try {
        RegistryKey BaseKey = Registry.ClassesRoot.CreateSubKey(Extension);
        BaseKey.SetValue("", KeyName, RegistryValueKind.String);

        RegistryKey DftIcon = BaseKey.CreateSubKey(@"DefaultIcon");
        // The icon value is the program path, a comma and the resource number, such as
        // "app.exe,0".
        DftIcon.SetValue("", OpenWith + "," + ResouceIcon.ToString(), RegistryValueKind.String);

        RegistryKey Shell = Registry.ClassesRoot.CreateSubKey(KeyName);
        Shell.SetValue("", FileDescription, RegistryValueKind.String);

        RegistryKey DftIconShell = Shell.CreateSubKey(@"DefaultIcon");
        DftIconShell.SetValue("", OpenWith + "," + ResouceIcon.ToString(), RegistryValueKind.String);

        RegistryKey Open = Shell.CreateSubKey(@"shell\open\command");
        // The open command is the program path followed by " %1".
        Open.SetValue("", OpenWith + " %1", RegistryValueKind.String);

        RegistryKey OpenIfCclient = Shell.CreateSubKey(@"shell\Open IfCclient\command");
        OpenIfCclient.SetValue("", OpenWith + " %1", RegistryValueKind.String);

        sOK++;
      }
      catch { }

      // Percorso di registro in CURRENT_USER\Software
      try {
        // The same icon and command values are also written under the current user's Software key.
        // FileExts2 opens the same subkey as FileExts.
        RegistryKey FileExts = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\" + Extension);

        RegistryKey ClassesShell = Registry.CurrentUser.CreateSubKey(@"Software\Classes\" + KeyName);

        RegistryKey FileExts2 = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\" + Extension);

        FileExts.CreateSubKey(@"DefaultIcon").SetValue("", OpenWith + "," + ResouceIcon.ToString(), RegistryValueKind.String);
        FileExts.CreateSubKey(@"shell\open\command").SetValue("", OpenWith + " %1", RegistryValueKind.String);
        FileExts.CreateSubKey(@"shell\Open IfCclient\command").SetValue("", OpenWith + " %1", RegistryValueKind.String);

        ClassesShell.CreateSubKey(@"DefaultIcon").SetValue("", OpenWith + "," + ResouceIcon.ToString(), RegistryValueKind.String);
        ClassesShell.CreateSubKey(@"shell\open\command").SetValue("", OpenWith + " %1", RegistryValueKind.String);
        ClassesShell.CreateSubKey(@"shell\Open IfCclient\command").SetValue("", OpenWith + " %1", RegistryValueKind.String);

        FileExts2.CreateSubKey(@"DefaultIcon").SetValue("", OpenWith + "," + ResouceIcon.ToString(), RegistryValueKind.String);
        FileExts2.CreateSubKey(@"OpenWithList\").SetValue(@"/dde", @"Software\Classes\" + KeyName, RegistryValueKind.String);

        sOK++;
      }
      catch { }

      // True if at least one of the two blocks completed.
      return sOK > 0;
    }
  }
}
