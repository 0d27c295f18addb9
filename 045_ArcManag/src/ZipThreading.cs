/*
 * Stores the arguments for one zip or unzip call in fields, then runs that call from a
 * parameterless method that matches the ThreadStart delegate signature. Call the matching SetData
 * method first, because the run methods read only these fields.
 */
using System.Collections;
using RalneVo.ClassLibraries;

namespace ArcManag
{
    public class ZipThreading
    {
        ArrayList fileList;
        ArrayList pathChangeList;
        string inputFolderPath;
        string outputPathAndFile;
        string psw;
        string comment;

        /// <summary>
        /// Fills every field ZipThread reads; pathChangeList keeps any earlier value.
        /// </summary>
        public void SetDataZip(ArrayList fileList, string inputFolderPath,  string outputPathAndFile, string psw, string comment)
        {
            this.fileList = fileList;
            this.inputFolderPath = inputFolderPath;
            this.outputPathAndFile = outputPathAndFile;
            this.psw = psw;
            this.comment = comment;
        }

        /// <summary>
        /// Fills the fields UnZipThread reads; outputPathAndFile and comment keep earlier values.
        /// </summary>
        public void SetDataUnZip(ArrayList fileList, ArrayList pathChangeList, string inputFolderPath, string psw)
        {
            this.psw = psw;
            this.fileList = fileList;
            this.pathChangeList = pathChangeList;
            this.inputFolderPath = inputFolderPath;
        }

        public void ZipThread()
        {
            ZipUtility.ZipFileList(fileList, inputFolderPath, outputPathAndFile, psw, comment);
        }

        public void UnZipThread()
        {
            ZipUtility.UnZipFileList(inputFolderPath, fileList, pathChangeList, psw);
        }
    }
}
