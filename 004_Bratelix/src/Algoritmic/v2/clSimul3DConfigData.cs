/*
 * Holds a group type and X/Y/Z position for each slot of a 3D simulation, and turns them into a
 * semicolon-separated string and back. getStringValues writes Count first, then four fields per
 * slot, each followed by ';'. restoreFromString reads Count, reallocates all four arrays to that
 * size, and reads the fields back in the same order.
 */
using System;

namespace Bratelix.Algoritmic.v2
{
    public class clSimul3DConfigData
    {
        /// <summary>
        /// The default of 30 slots sizes the arrays in the constructor, and restoreFromString
        /// replaces it with the parsed count.
        /// </summary>
        public int	Count = 30 ;
        public int[]	GroupType ;
        public double[]	PositionX ;
        public double[] 	PositionY ;
        public double[]	PositionZ ;
    
        public clSimul3DConfigData( )
        {
            GroupType = new int[Count] ;
            PositionX = new double[Count] ;
            PositionY = new double[Count] ;
            PositionZ = new double[Count] ;
        }

        public string getStringValues( )
        {
            string sValuesString = Count.ToString( ).Trim( ) ;
			
            sValuesString += ";" ;

            for ( int i = 0 ; i < Count ; i++ )
            {
                sValuesString += GroupType[i].ToString( ).Trim( ) ;
                sValuesString += ";" ;
                sValuesString += PositionX[i].ToString( ).Trim( ) ;
                sValuesString += ";" ;
                sValuesString += PositionY[i].ToString( ).Trim( ) ;
                sValuesString += ";" ;
                sValuesString += PositionZ[i].ToString( ).Trim( ) ;
                sValuesString += ";" ;
            }

            return sValuesString ;
        }

        public void restoreFromString( string valuesString )
        {
            string input = valuesString ;
            string[] words = input.Split(';');

            Count = Int32.Parse(words[0]) ;
      			
            GroupType = new int[Count] ;
            PositionX = new double[Count] ;
            PositionY = new double[Count] ;
            PositionZ = new double[Count] ;

            for ( int i = 1 ; i <= Count ; i++ )
            {
                // Slot i-1 starts after the Count field at index 4*(i-1)+1, so i=2 reads words[5]
                // to words[8]. The trailing ';' leaves an empty last word, which is never read.
                int pos = ((i-1)*4) + 1 ;
                GroupType[i-1] = Int32.Parse(words[pos]) ;
                PositionX[i-1] = Double.Parse(words[pos+1]) ;
                PositionY[i-1] = Double.Parse(words[pos+2]) ;
                PositionZ[i-1] = Double.Parse(words[pos+3]) ;

            }
        }
    }
}
