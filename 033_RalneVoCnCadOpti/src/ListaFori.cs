/*
 * List of holes that supports copying through each Foro.Clone, concatenation, filtering by face
 * and removal of holes referenced by match entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalneVo.CadOpti.v2;
using RalneVo.CadTecno.v2;

namespace RalneVo.CnCadOpti
{
    class ListaFori : List<Foro>
    {
        internal ListaFori() : base() { }
        internal ListaFori(int Dimensione) : base() { this.Capacity = Dimensione; }

        internal ListaFori Clone()
        {
            ListaFori NewLista = new ListaFori(this.Count);
            foreach (Foro ForoClone in this)
                NewLista.Add(ForoClone.Clone());

            return NewLista;
        }

        /// <summary>
        /// A null first operand counts as empty, and a null second operand returns a copy of the
        /// first. The result always holds clones, so neither operand is changed.
        /// </summary>
        public static ListaFori operator +(ListaFori FirstList, ListaFori SecondList)
        {
            ListaFori lstClone = null;
            if (FirstList == null) FirstList = new ListaFori();
            lstClone = FirstList.Clone();
            if (SecondList == null) return lstClone;
            lstClone.Capacity = FirstList.Count + SecondList.Count;
            foreach (Foro lavItem in SecondList)
            {
                Foro lavClone = lavItem.Clone();
                lstClone.Add(lavClone);
            }
            return lstClone;
        }

        /// <summary>
        /// Returns the same Foro instances, not clones, whose FaceTPA equals numFace.
        /// </summary>
        internal ListaFori GetForiFaccia(int numFace)
        {
            ListaFori forKo = new ListaFori(this.Count);
            foreach (Foro itemF in this)
                if (itemF.FaceTPA == numFace)
                    forKo.Add(itemF);

            return forKo;
        }

        /// <summary>
        /// Each character is read as a digit. For example, "35" returns true if any hole lies on
        /// face 3 or 5. An empty string returns false.
        /// </summary>
        internal bool VerificaForiFaccia(string seqFaceEDI)
        {
            int numFace = 0;
            for (int i = 0; i < seqFaceEDI.Length; i++)
            {
               char faceEDI = seqFaceEDI[i];
                 numFace = (Int16)Char.GetNumericValue(faceEDI);
               bool bEsiste = this.Exists(f => f.FaceTPA == numFace );
               if (bEsiste) return true;
            }
            return false;
        }
        /// <summary>
        /// Entries whose Foratura is 0 are skipped. Otherwise every hole whose LineaMxPezzoIn
        /// equals that Foratura is removed.
        /// </summary>
        internal void EliminaForiAssociati(ListaMatch LstMatch)
        {
            foreach (Match itemM in LstMatch)
            {
                if (itemM.Foratura != 0)
                    this.RemoveAll(itemF => itemF.LineaMxPezzoIn == itemM.Foratura);

            }
        }
    }
}
