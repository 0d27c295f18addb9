/*
 * Shows a plotter file in two ways: as a scaled drawing on panel1 and as raw text in textBox1.
 * LoadHpglFile stores the bench size, then LoadGraphic derives the xFactor and yFactor scale
 * factors from it, resizing controls to keep the proportions. ParseFile uses those factors to turn
 * PU or PA starts, followed by PD, CI and AA lines, into point sequences in profiles and circles
 * in setups. Every load replaces both lists, and panel1_Paint draws whatever they hold. Mouse
 * moves divide by the same factors to report bench coordinates.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace RalneVo.WSC.v2
{
    public partial class HpglViewer : Form
    {
        /// <summary>
        /// String.Split is used without options, so separators side by side, or one at the end of a
        /// line, yield empty tokens.
        /// </summary>
        private char[] sep = new char[] { ' ', ',', ';' };
        private List<List<PointF>> profiles; //List che contiene tutti i profili per sovrapporli nel disegno
        /// <summary>
        /// Circles from CI lines, already in panel coordinates.
        /// </summary>
        private List<SetupClass> setups;
        private System.Drawing.Pen penGraph = new Pen(new SolidBrush(Color.Blue));
        private const int WIDTH_DEFAULT = 3060;
        /// <summary>
        /// The negative default height makes yFactor negative, so scaled y values change sign.
        /// </summary>
        private const int HEIGTH_DEFAULT = -1206;
        private double xBench = HpglViewer.WIDTH_DEFAULT; //Dimensioni di default in mm di un banco standard
        private double yBench = HpglViewer.HEIGTH_DEFAULT; //Dimensioni di default in mm di un banco standard
        /// <summary>
        /// Panel pixels per bench unit. Both factors are 0 until the first load, and the double
        /// division in panel1_MouseMove then gives infinity or NaN rather than an exception.
        /// </summary>
        private double xFactor; //fattore di conversione per il disegno
        private double yFactor; //fattore di conversione per il disegno
        private const double DEGREE_TO_RADIANT = Math.PI / 180;
        
        public double BenchWidth { get { return xBench; } set { xBench = value; } }
        public double BenchHeigth { get { return yBench; } set { yBench = value; } }

        public HpglViewer()
        {
            InitializeComponent();
        }

        public void LoadHpglFile(string file)
        {
            LoadHpglFile(file, xBench, yBench);
        }

        public void LoadHpglFile(string file, double width, double heigth)
        {
            // These must be set before LoadGraphic, because the scale factors are computed from
            // them.
            xBench = width;
            yBench = heigth;
            LoadGraphic(file);
            LoadText(file);
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            PointF prevPoint = new PointF();
            // Nothing is drawn before the first load.
            if (profiles == null) { return; }
            foreach (List<PointF> profile in profiles)
            {
                bool first = true;
                foreach (PointF actualPoint in profile)
                {
                    // The first point of a profile only anchors the pen, so a profile with one
                    // point draws no line.
                    if (first)
                    {
                        prevPoint = actualPoint;
                        first = false;
                    }
                    else
                    {
                        e.Graphics.DrawLine(penGraph, prevPoint, actualPoint);
                        prevPoint = actualPoint;
                    }
                }
                // This loop sits inside the profile loop, so every circle is drawn once per
                // profile, and never when profiles is empty.
                foreach (SetupClass setup in setups)
                {
                    // The bounding square of side 2*RAD is centred on X,Y, and a 360-degree sweep
                    // outlines the full circle.
                    e.Graphics.DrawPie(penGraph, setup.X - setup.RAD, setup.Y - setup.RAD, setup.RAD * 2, setup.RAD * 2, 0, 360);
                }
            }
        }

        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
            // Inverts the load scaling to turn pixel position back into bench units.
            double posX = e.X / xFactor;
            double posY = e.Y / yFactor;
            toolStripStatusLabel1.Text = "[" + posX + "," + posY + "]";
        }
        
        private void LoadText(string file)
        {
            // Cleared first, so a missing file leaves the box empty.
            textBox1.Text = "";
            if (File.Exists(file))
            {
                StreamReader sr = null;
                try
                {
                    sr = new StreamReader(file);
                    textBox1.Text = sr.ReadToEnd();
                }
                finally
                {
                    if (sr != null)	
                    {
                        sr.Close();
                    }
                }
            }
        }

        private void LoadGraphic(string PathFile)
        {
            profiles = new List<List<PointF>>();
            setups = new List<SetupClass>();
            // With the designer sizes and the defaults: xFactor = 797/3060 ≈ 0.2605 and yFactor =
            // 461/-1206 ≈ -0.3823. The gap between their magnitudes is about 0.12, which exceeds
            // 0.1, so the else branch runs. Later loads start from the panel size the earlier load
            // left behind.
            xFactor = panel1.Width / xBench;
            yFactor = panel1.Height / yBench;
            // Se non si mantiene la proporzione ridimensiono la finestra mantenendo le dimensioni originali del banco
            if (Math.Abs(Math.Abs(xFactor) - Math.Abs(yFactor)) > 0.1)
            {
                if (Math.Abs(xFactor) > Math.Abs(yFactor))
                {
                    // Dividing by its own magnitude keeps only the sign (±1), which is then given
                    // the smaller magnitude.
                    xFactor = xFactor / Math.Abs(xFactor) * Math.Abs(yFactor);
                    panel1.Width = (int)(xBench * xFactor);
                }
                else
                {
                    int diff;
                    int oldH = panel1.Height;
                    // Continuing the example: yFactor becomes -0.2605, the height becomes
                    // (int)(-1206 * -0.2605) = 314, and diff = 461 - 314 = 147. The text box then
                    // moves up 147 pixels and grows 147 taller.
                    yFactor = yFactor / Math.Abs(yFactor) * xFactor;
                    panel1.Height = (int)(yBench * yFactor);
                    diff = oldH - panel1.Height;
                    textBox1.Location = new Point(textBox1.Location.X, textBox1.Location.Y - diff);
                    textBox1.Size = new Size(textBox1.Width, textBox1.Height + diff);
                }
            }
            panel1.Height += 2; panel1.Width += 1; // borature per il bordo 
            // Parsing runs only after the factors are final, because every stored point is scaled
            // while it is read.
            ParseFile(PathFile);
            // Forces an immediate repaint with the new profiles.
            panel1.Refresh();
        }
                
        private void ParseFile(string path)
        {
            if (File.Exists(path))
            {
                using (StreamReader sr = new StreamReader(path))
                {
                    // Read-ahead: line always holds the next unprocessed line. The inner loop may
                    // leave one here for the outer loop to examine.
                    string line = sr.ReadLine();
                    PointF oldPoint = new PointF();
                    while (!sr.EndOfStream)
                    {
                        if (line.StartsWith("PU") || line.StartsWith("PA"))
                        {
                            List<PointF> sequence = new List<PointF>();
                            string[] tokens = line.Split(sep);
                            // A start line with fewer than two coordinates is skipped, and no
                            // profile is created.
                            if (tokens.Length < 3) { line = sr.ReadLine(); continue; }
                            double x = (float.Parse(tokens[1]) * xFactor);
                            double y = (float.Parse(tokens[2]) * yFactor);
                            PointF newStart = new PointF((float)x, (float)y);
                            // oldPoint is the current pen position in panel coordinates. CI uses
                            // it as the circle centre and AA as the arc start.
                            oldPoint = newStart;
                            sequence.Add(newStart);
                            while (!sr.EndOfStream)
                            {
                                line = sr.ReadLine();
                                if (line.StartsWith("PD"))
                                {
                                    tokens = line.Split(sep);
                                    if (tokens.Length < 3) { continue; }
                                    // Walks coordinate pairs. For "PD 10,20,30,40;" the tokens are
                                    // PD,10,20,30,40 and a trailing empty one. Pairs are taken at
                                    // k=1 and k=3, then the loop stops at k=5 because k+1 is not
                                    // below the length.
                                    for (int k = 1; k + 1 < tokens.Length && tokens[k + 1].Length > 0; k += 2)
                                    {
                                        x = (float.Parse(tokens[k]) * xFactor);
                                        y = (float.Parse(tokens[k + 1]) * yFactor);
                                        PointF newPoint = new PointF((float)x, (float)y);
                                        oldPoint = newPoint;
                                        sequence.Add(newPoint);
                                    }
                                }
                                else if (line.StartsWith("CI"))
                                {
                                    tokens = line.Split(sep);
                                    x = float.Parse(tokens[1]) * xFactor;
                                    // The radius is scaled by xFactor only.
                                    setups.Add(new SetupClass(oldPoint.X, oldPoint.Y, (float)x));
                                }
                                else if (line.StartsWith("AA"))
                                {
                                    //caso di arco aperto
                                    tokens = line.Split(sep);
                                    double xR = float.Parse(tokens[1]) * xFactor;
                                    double yR = float.Parse(tokens[2]) * yFactor;
                                    double angle = float.Parse(tokens[3]);

                                    // Center is always P(x,y) at time of Arc instruction, start is the last point
                                    // calculate angle of radial line to startPoint
                                    float startAngle = CalcAngle(xR, yR, oldPoint.X, oldPoint.Y);
                                    // calculate radius from startpoint to center 
                                    double radius = CalcRadius(xR, yR, oldPoint.X, oldPoint.Y);

                                    // si decide il verso del disegno
                                    int mysign = angle > 0 ? 1 : -1;
                                    
                                    // angolo sempre positivo
                                    angle = Math.Abs(angle);
                                    // calcolo un punto ogni mezzo grado
                                    for (double i = 0; i <= angle; i += 0.5)
                                    {
                                        // The sweep is in degrees, with sign giving direction, and
                                        // one point is taken every half degree. A sweep of 90
                                        // yields 181 points (i = 0 to 90). A sweep under 0.5
                                        // yields only the start point. The sine is negated to undo
                                        // the y flip in CalcAngle.
                                        x = xR + radius * Math.Cos(startAngle + (i * mysign) * DEGREE_TO_RADIANT);
                                        y = yR + radius * -1 * Math.Sin(startAngle + (i * mysign) * DEGREE_TO_RADIANT);
                                        PointF newPoint = new PointF((float)x, (float)y);
                                        oldPoint = newPoint;
                                        sequence.Add(newPoint);
                                    }
                                    oldPoint = new PointF((float)x, (float)y);
                                }
                                else
                                {
                                    // Any other line ends the profile. It stays in line, so a
                                    // following PU or PA starts the next profile without being
                                    // read again.
                                    break;
                                }
                            }
                            // A profile is kept even if it holds only its start point.
                            profiles.Add(sequence);
                        }
                        else
                        {
                            line = sr.ReadLine();
                        }
                    }
                    sr.Close();
                }
            }
        }

        /// <summary>
        /// Euclidean distance between the two points.
        /// </summary>
        private double CalcRadius(double xStart, double yStart, double xEnd, double yEnd)
        {
            // Finde Long and lat Diff
            double lat = yEnd - yStart;
            double lon = xEnd - xStart;
            // calculate radius in simple trigonometry Pitagora
            return Math.Sqrt(Math.Pow(lon, 2) + Math.Pow(lat, 2));
        }

        private float CalcAngle(double xStart, double yStart, double xEnd, double yEnd)
        {
            double difX = xEnd - xStart;
            // The y difference is negated so the angle is measured with y upward, to match the
            // negated sine in the arc loop.
            double difY = -1 * (yEnd - yStart); // aggiorno per la rotazione in senso antiorario (lavoro in grafica con Y uscente)
            // Tiny components snap to zero, so near-axis directions give exactly 0, ±π/2 or π.
            // Atan2(0,0) returns 0.
            if (Math.Abs(difX) < 0.001) { difX = 0; }
            if (Math.Abs(difY) < 0.001) { difY = 0; }
            return (float)Math.Atan2(difY, difX); //Math.atan2 ritorna il valore usato per il polare in radianti
        }
    }

    /// <summary>
    /// Classe di servizio contenente tutti i paramtri di stampa delle impostazioni
    /// </summary>
    public class SetupClass
    {
        /// <summary>
        /// X and Y are the circle centre and RAD its radius, all in panel pixels.
        /// </summary>
        public float X;
        public float Y;
        public float RAD;

        public SetupClass(float x, float y, float rad) 
        {
            X = x;
            Y = y;
            RAD = rad;
        }
    }
}
