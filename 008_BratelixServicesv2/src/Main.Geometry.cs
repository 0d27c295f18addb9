namespace Bratelix.Services.v2
{
    internal sealed partial class Main
    {
        /// <summary>
        /// Angle in degrees between the sides a and b of a triangle whose third side is c (law of cosines).
        /// </summary>
        public static double Ric_Angolo(double a, double b, double c)
        {
            if (a == 0 || b == 0)
            {
                return 0;
            }
            return ACS((a * a + b * b - c * c) / (2.0d * a * b));
        }
    }
}
