/*
 * Pairs VotoSchema with a Collection of Y positions: SetPosizioni replaces it with each
 * clVentosa's YPod in order, and AddPosizione appends one, so it needs SetPosizioni first.
 */
using Microsoft.VisualBasic;

namespace Bratelix.AutomaticBench.v2 {
    class clSchemaVentose {
        public double VotoSchema;
        public Collection cPosizioni;

        public void SetPosizioni(Collection cVentose) {

            cPosizioni = new Collection ();

            foreach(clVentosa  clVentosa in cVentose) {

                this. cPosizioni.Add(clVentosa.YPod);

            }

        }

        public void AddPosizione(double YPos) {

             this. cPosizioni.Add(YPos);

        }


    }
}
