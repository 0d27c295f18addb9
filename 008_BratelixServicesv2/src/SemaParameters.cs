/*
 * Holds named work definitions and a table of named offsets, and resolves names against them.
 * GetNameId gives a name's index in Name. If there is no exact match, it falls back to a "%N"
 * pattern entry. The four Search methods share one prefix-matching rule over Offsets.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;

namespace Bratelix.Services.v2
{
    public class SemaParameters
    {
        public List<string> Name;
        public List<int> SemaIdWork;
        public List<SemaWorkType> SemaWorkType;
        public List<List<SemaLayer>> WorkLayers;
        public List<SemaOffsets> Offsets;

        public SemaParameters()
        {
            Name = new List<string>();
            SemaIdWork = new List<int>();
            this.SemaWorkType = new List<SemaWorkType>();
            WorkLayers = new List<List<SemaLayer>>();
            Offsets = new List<SemaOffsets>();
        }
        /// <summary>
        /// Returns -1 when neither the exact name nor its pattern form is in Name.
        /// </summary>
        internal int GetNameId(String NameToSearch)
        {
            // Cerca per nome esatto
            int nm = Name.IndexOf(NameToSearch);
            if (nm == -1)
            {
                // non trovato
                // se il nome termina per _numero cerca il nome senza "_numero"
                int i = Strings.InStrRev(NameToSearch, "_");
                // InStrRev gives the 1-based position of the last underscore, or 0 if there is
                // none; for "Pocket_3" it is 7, and Mid from 8 yields "3", which is numeric.
                if (Information.IsNumeric(Strings.Mid(NameToSearch, i + 1)))
                {
                    // Left keeps the underscore, so "Pocket_3" becomes "Pocket_" and the lookup is
                    // for "Pocket_%N".
                    String NameBase = Strings.Left(NameToSearch, i);

                    nm = Name.IndexOf(NameBase + "%N");

                }
            }
            return nm;

        }
        internal double SearchOffsetX(string Name)
        {
            if (!(Offsets == null))
                foreach (SemaOffsets OffsAssegments in Offsets)
                {
                    // Only as many leading characters of the file name as the offset name has are
                    // compared, ignoring case; offset "Door" matches "C:\parts\DOOR_12.xml"
                    // because "DOOR_12" cut to 4 characters is "DOOR"; the first match in list
                    // order wins.
                    int len = OffsAssegments.Name.Length;
                    if (Strings.StrComp(Strings.LCase(OffsAssegments.Name), Strings.LCase(Strings.Left(System.IO.Path.GetFileNameWithoutExtension(Name), len)), CompareMethod.Binary) == 0)
                        return OffsAssegments.OffsetX;

                }

            // A null Offsets list or no matching entry yields a zero offset.
            return 0.0;
        }

        /// <summary>
        /// Same prefix rule as SearchOffsetX, returning the Y offset.
        /// </summary>
        internal double SearchOffsetY(string Name)
        {
            if (!(Offsets == null))
                foreach (SemaOffsets OffsAssegments in Offsets)
                {
                    int len = OffsAssegments.Name.Length;
                    if (Strings.StrComp(Strings.LCase(OffsAssegments.Name), Strings.LCase(Strings.Left(System.IO.Path.GetFileNameWithoutExtension(Name), len)), CompareMethod.Binary) == 0)
                        return OffsAssegments.OffsetY;

                }

            return 0.0;
        }

        /// <summary>
        /// Same prefix rule, returning the Z offset.
        /// </summary>
        internal double SearchOffsetZ(string Name)
        {
            if (!(Offsets == null))
                foreach (SemaOffsets OffsAssegments in Offsets)
                {
                    int len = OffsAssegments.Name.Length;
                    if (Strings.StrComp(Strings.LCase(OffsAssegments.Name), Strings.LCase(Strings.Left(System.IO.Path.GetFileNameWithoutExtension(Name), len)), CompareMethod.Binary) == 0)
                        return OffsAssegments.OffsetZ;

                }

            return 0.0;
        }

        /// <summary>
        /// Same prefix rule, returning the area number, or 0 when nothing matches.
        /// </summary>
        internal int SearchArea(string Name)
        {
            if (!(Offsets == null))
                foreach (SemaOffsets OffsAssegments in Offsets)
                {
                    int len = OffsAssegments.Name.Length;
                    if (Strings.StrComp(Strings.LCase(OffsAssegments.Name), Strings.LCase(Strings.Left(System.IO.Path.GetFileNameWithoutExtension(Name), len)), CompareMethod.Binary) == 0)
                        return OffsAssegments.Area;

                }

            return 0;
        }

    }
}
