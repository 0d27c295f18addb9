// Stand-in for the synoptic viewer, a native ActiveX control (ElbeDex) that Mono can't host: 001's
// AxHost wrapper builds, but an AxHost does not run here. This plain control has the wrapper's name
// and the members its callers use. It draws no diagram: it keeps the synoptic file and page it was
// told to open and shows their names.
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace AxInterop.ElbeDex
{
    public class AxPrinefenViewSyn : Control, ISupportInitialize
    {
        private string synPathName = "";
        private string page = "";
        private int tooltip;

        /// <summary>The ActiveX state; kept, unused.</summary>
        public AxHost.State OcxState { get; set; }

        /// <summary>Opens a synoptic file on its first page; 0 on success, -1 when the file is missing.</summary>
        public virtual int OpenSyn(string pathSyn, string pathPrinefenIni)
        {
            return OpenSynAndPage(pathSyn, pathPrinefenIni, "");
        }

        public virtual int OpenSynAndPage(string pathSyn, string pathPrinefenIni, string page)
        {
            if (!File.Exists(pathSyn))
                return -1;
            synPathName = pathSyn;
            this.page = page ?? "";
            Text = Path.GetFileName(pathSyn) + (this.page.Length > 0 ? " - " + this.page : "");
            Invalidate();
            return 0;
        }

        /// <summary>The open synoptic file, "" when none is open.</summary>
        public virtual string GetSynPathName()
        {
            return synPathName;
        }

        public virtual string GetSynPage()
        {
            return page;
        }

        public virtual void CloseSyn()
        {
            synPathName = "";
            Text = "";
            Invalidate();
        }

        public virtual void EnableTooltip(int abilita)
        {
            tooltip = abilita;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor);
            base.OnPaint(e);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
