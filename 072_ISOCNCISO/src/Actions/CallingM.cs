/*
 * Turns an M-code call into GPL macros: an optional list of variable assignments, each emitted as
 * a SETVAL, followed by one FCALL that passes the M-code and CISOLineIndex to the function
 * abi.IVF.ok. The assignments are fixed at construction from a two-column array.
 * GetCorrespondingGPLMacros calls GetNeededMacros and sets the order of the result.
 */
using RalneVo.Base.Compiler;
using RalneVo.Base.VectorAlgebra;
using ISOCNC.ISO.GPLMacros;
using RalneVo.Base.AlbatrosOLEInterface;

namespace ISOCNC.ISO.Actions
{
	public sealed class CallingM : Action
	{
		private ushort _mcode;
		public ushort MCode
		{
			get { return _mcode; }
		}

        /// <summary>
        /// One variable/value pair; Variable is the number taken from column 0 of the constructor's
        /// array.
        /// </summary>
        internal struct Assignment
        {
            internal int Variable;
            internal double Value;
        }

		internal Assignment[] Variables_To_Update;

		internal Assignment[] VariablesToUpdate
		{
			get { return Variables_To_Update; }
		}

		private void GetNeededMacros(GPLMacrosDictionary gmd, out FCALL fcall, out SETVAL[] setvals)
		{
			CompilableInt32 cimcode = new CompilableInt32(_mcode);

            // SETVALs are built only when there are assignments and abi.IVF.of is set; otherwise
            // setvals is null and only the FCALL is produced.
            if ((Variables_To_Update != null) && (abi.IVF.of != null))
            {
                setvals = new SETVAL[Variables_To_Update.Length];
                for (int i = 0; i < Variables_To_Update.Length; i++)
                {   
                    // The table is indexed with the M-code and variable number each reduced by
                    // one, so M-code 3 with variable 5 reads abi.IVF.of[2, 4].
                    var cmefv1 = abi.IVF.of[(ushort)(_mcode - 1), (ushort)(Variables_To_Update[i].Variable - 1)];
                    CompilableDouble vevalor = 
                        new CompilableDouble(Variables_To_Update[i].Value);
                    setvals[i] = 
                        new SETVAL(gmd, McrLoc, abi.SourceInstruction,cmefv1,vevalor);
                }
            }
			else
            {
				setvals = null;
			}

			CompilableFunction cf = abi.IVF.ok;
			fcall = new FCALL(gmd, McrLoc, abi.SourceInstruction, cf, new ICompilable[] { cimcode, CISOLineIndex });
		}

        public override GPLMacro[] GetCorrespondingGPLMacros(GPLMacrosDictionary gmd)
        {
            FCALL mf;
            SETVAL[] setvals;
            GetNeededMacros(gmd, out mf, out setvals);

            // SETVALs come first and the FCALL last, so the variables are set before the call; two
            // assignments give a three-element array with the FCALL at index 2.
            if (setvals != null)
            {
                GPLMacro[] returnmacros = new GPLMacro[setvals.Length + 1];
                for (int i = 0; i < setvals.Length; i++)
                {
                    returnmacros[i] = setvals[i];
                }
                returnmacros[returnmacros.Length - 1] = mf;
                return returnmacros;
            }
            else
                return new GPLMacro[] { mf };
            
        }

		public CallingM(Action.ActionBasicInfo actionbasicinfo, ushort mc)
            : base(actionbasicinfo)
		{
			Trace.Method();
			this._mcode = mc;
			this.Variables_To_Update = null;
		}

		/// <summary>
		/// vartoset is read as rows of (variable, value); a 2x2 array {{5, 1.5}, {7, 0}} gives
		/// assignments 5=1.5 and 7=0. Convert.ToInt32 rounds the variable column to the nearest
		/// integer, ties to even, so 4.6 becomes 5.
		/// </summary>
		public CallingM(Action.ActionBasicInfo actionbasicinfo, ushort mc, double[,] vartoset)
            : base(actionbasicinfo)
		{
			Trace.Method();
			this._mcode = mc;
			if (vartoset != null) //Puede ser null debido a que no haya o no sepamos el programa.
			{
				this.Variables_To_Update =
					new Assignment[vartoset.GetLength(0)];
				for(int i = 0; i < vartoset.GetLength(0); i++)
				{
					this.Variables_To_Update[i].Variable = 
						System.Convert.ToInt32(vartoset[i,0]);
					this.Variables_To_Update[i].Value =
						vartoset[i, 1];
				}
			}
		}

		/// <summary>
		/// Appends each assignment as variable=value after the M-code, e.g.
		/// MCODE:3,VARIABLES:5=1.5,7=0; with no assignments only the M-code follows.
		/// </summary>
		public override string ToString()
		{
			return base.ToString() + 
				"CallingM [MCODE:"+_mcode+ (Variables_To_Update != null ? ",VARIABLES:" + string.Join(",", System.Array.ConvertAll(this.Variables_To_Update, a => a.Variable + "=" + a.Value)) : "");
		}
	}
}
