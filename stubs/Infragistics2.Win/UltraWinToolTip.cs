// Stand-in for the Infragistics NetAdvantage WinForms tooltips (Infragistics2.Win, namespace
// Infragistics.Win.UltraWinToolTip). The manager shows each control's tooltip text, title and icon
// through a System.Windows.Forms.ToolTip, on hover and when asked to at a screen point.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
    public class UltraToolTipInfo
    {
        public ToolTipImage ToolTipImage { get; set; }
        public Infragistics.Win.Appearance Appearance { get; } = new Infragistics.Win.Appearance();
        public string ToolTipText { get; set; }
        public string ToolTipTitle { get; set; }
    }

    public class UltraToolTipManager : Component
    {
        private readonly Dictionary<Control, ToolTip> tips = new Dictionary<Control, ToolTip>();

        public UltraToolTipManager(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        /// <summary>Gives the control the tooltip described by info, in place of any it had.</summary>
        public void SetUltraToolTip(Control control, UltraToolTipInfo info)
        {
            ToolTip tip;
            if (!tips.TryGetValue(control, out tip))
            {
                tip = new ToolTip();
                tips[control] = tip;
            }
            tip.ToolTipTitle = info.ToolTipTitle ?? "";
            tip.ToolTipIcon = info.ToolTipImage == ToolTipImage.Info ? ToolTipIcon.Info : ToolTipIcon.None;
            tip.SetToolTip(control, info.ToolTipText);
        }

        /// <summary>Shows the control's tooltip now, at the given point in screen coordinates.</summary>
        public void ShowToolTip(Control control, Point screenPoint)
        {
            ToolTip tip;
            if (tips.TryGetValue(control, out tip))
                tip.Show(tip.GetToolTip(control), control, control.PointToClient(screenPoint));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                foreach (ToolTip tip in tips.Values)
                    tip.Dispose();
            base.Dispose(disposing);
        }
    }
}
