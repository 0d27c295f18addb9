/*
 * Keeps an ordered list of clColumnStructure descriptors and finds a column's index by name. The
 * list is created on the first non-null AddOneColumn, so GetColumnNumber needs at least one prior
 * add.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Collections.Generic;

namespace Bratelix.AutomaticBench.v2 {
    public class clListerStructure
    {


        List<clColumnStructure> nameList;
        
        public void AddOneColumn(clColumnStructure column)
        {

            // Null columns are skipped, so they take no index.
            if (!Information.IsNothing(column))
            {
                if (Information.IsNothing(this.nameList))
                {
                    this.nameList = new List<clColumnStructure>();
                }

                this.nameList.Add(column);
            }
        }

        public int GetColumnNumber(string columnName)
        {
            {
                // Counts from 1 but reads and returns columnNumber - 1, which is a 0-based index;
                // CompareString with false compares case-sensitively.
                for (int columnNumber = 1; columnNumber <= this.nameList.Count; columnNumber++)
                {
                    if (Operators.CompareString(this.nameList[columnNumber - 1].Name, columnName, false) == 0)
                    {
                        return columnNumber - 1;
                    }

                }

            }

            // No match returns 0, the same value as the first column's index.
            return 0;

        }
    }

    public class clColumnStructure
    {
        public string Name;
        public int DataType;
        public string Format;

        public int Heading;
        public int StartMessage;
        public int nItems;
        public int Width;
        public int Locked;
        public int lProtected;
        public int Hidden;
        public int Decimals;
        public int MxListerColumn;
        public int lDefault;
        public int SaveToFile;
        public int LoadFromFile;
    }
}
