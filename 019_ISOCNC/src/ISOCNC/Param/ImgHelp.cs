using System.Drawing;
using System.Windows.Forms;
using RalneVo.Base.RCPControls;

namespace ISOCNC.Param
{
    /// <summary>Shows the help picture of a parameter list: the image file named by FileChoose.</summary>
    public class ImgHelp : RCPForm
    {
        private readonly PictureBox picture = new PictureBox();
        private string fileChoose;

        public ImgHelp()
        {
            picture.Dock = DockStyle.Fill;
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            Controls.Add(picture);
            ClientSize = new Size(640, 480);
        }

        public string FileChoose
        {
            get { return fileChoose; }
            set
            {
                fileChoose = value;
                picture.Image = System.IO.File.Exists(value) ? Image.FromFile(value) : null;
            }
        }
    }
}
