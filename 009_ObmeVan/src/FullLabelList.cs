/*
 * Holds a sheet image string and a list of print configurations, which starts empty.
 */
using System.Collections.Generic;

namespace ObmeVan
{
    public class FullLabelList
    {
        public string SheetImage;
        public List<PrintConfiguration> FieldList;

        public FullLabelList()
        {
            FieldList = new List<PrintConfiguration>();
        }
    }
}
