/*
 * Holds a menu entry's caption, name, image and password level.
 */
using System.Drawing;

namespace Bratelix.AutomaticBench.v2 {
    public class MenuVoice {
        public string Caption;
        public string Name;
        public Image Image;
        public int PasswordLevel;
    }
}
