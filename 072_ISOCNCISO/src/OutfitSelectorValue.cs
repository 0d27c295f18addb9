using System;
using ISOCNC.Param;
using RalneVo.Base;

namespace ISOCNC.ISO
{
	/// <summary>
	/// Classe que representa um valor de equipamento para um eixo
	/// </summary>
	public partial class OutfitSelectorValue
	{
		/// <summary>
		/// Campo que delimita as faixas de valores das cabeças
		/// </summary>
		public static RalneVo.Base.Range<ushort> HeadIndexRange = new RalneVo.Base.Range<ushort>(0, 9);
		/// <summary>
		/// Campo que delimita as faixas de valores dos porta-ferramentas
		/// </summary>
		public static RalneVo.Base.Range<ushort> ToolHolderIndexRange = new RalneVo.Base.Range<ushort>(0, 99);
		/// <summary>
		/// Campo que delimita as faixas de valores das ferramentas
		/// </summary>
		public static RalneVo.Base.Range<ushort> ToolIndexRange = new RalneVo.Base.Range<ushort>(0, 999);
		
		/// <summary>
		/// Campo de índice da cabeça atual
		/// </summary>
		private ushort mHeadNumber;
		/// <summary>
		/// Campo de índice do porta-ferramentas atual
		/// </summary>
		private ushort mToolHolderNumber;
		/// <summary>
		/// Campo de índice da ferramenta atual
		/// </summary>
		private ushort mToolNumber;

		/// <summary>
		/// Dados de equipamento do CNC atual
		/// </summary>
		ISOOutfitPar mISOOutfitPar;

		/// <summary>
		/// Evento de mudança de cabeça
		/// </summary>
		private HeadChangeEventHandler mHeadChange;
		/// <summary>
		/// Evento de mudança de porta-ferramentas
		/// </summary>
		private ToolHolderChangeEventHandler mToolHolderChange;
		/// <summary>
		/// Evento de mudança de ferramenta
		/// </summary>
		private ToolChangeEventHandler mToolChange;

		/// <summary>
		/// Gera o evento HeadChange
		/// </summary>
		/// <param name="OldHeadNumber">Cabeça atual</param>
		private void DoHeadChange(ushort OldHeadNumber)
		{
			// Each Do method raises its event only when a handler is attached, and it reads the
			// field's new value, so the field must be assigned before the call.
			if (this.mHeadChange != null)
			{
				// The event-args constructor checks both numbers against HeadIndexRange and throws
				// ArgumentException if either is outside 0 to 9.
				HeadChangeEventArgs TmpEventArgs = new HeadChangeEventArgs(OldHeadNumber, this.mHeadNumber);
				this.mHeadChange(this, TmpEventArgs);
			}
		}

		/// <summary>
		/// Gera o evento ToolHolderChange
		/// </summary>
		/// <param name="OldToolHolderNumber">Porta-ferramentas atual</param>
		private void DoToolHolderChange(ushort OldToolHolderNumber)
		{
			if (this.mToolHolderChange != null)
			{
				ToolHolderChangeEventArgs TmpEventArgs = new ToolHolderChangeEventArgs(OldToolHolderNumber, this.mToolHolderNumber);
				this.mToolHolderChange(this, TmpEventArgs);
			}
		}

		/// <summary>
		/// Gera o evento ToolChange
		/// </summary>
		/// <param name="OldToolNumber">Ferramenta atual</param>
		private void DoToolChange(ushort OldToolNumber)
		{
			if (this.mToolChange != null)
			{
				ToolChangeEventArgs TmpEventArgs = new ToolChangeEventArgs(OldToolNumber, this.mToolNumber);
				this.mToolChange(this, TmpEventArgs);
			}
		}

		/// <summary>
		/// Obtém ou escreve o índice da cabeça atual
		/// </summary>
		public virtual ushort HeadNumber
		{
			get { return this.mHeadNumber; }
			// Setting the same value is ignored, so no event is raised and no range check is made.
			set
			{
				//Se não houve mudança, não faz nada
				if (value == this.mHeadNumber) { return; }

				// An out-of-range value is still stored and announced before the exception is
				// rethrown.
				try			//Tente
				{
					//Verifica a validade do novo valor
					OutfitSelectorValue.HeadIndexRange.VerifyIsIn(value);
					//Armazena o index do elemento atual
					ushort TmpOldHeadNumber = this.mHeadNumber;
					//Troca o valor atual pelo informado
					this.mHeadNumber = value;
					//Genera o evento de mudança
					this.DoHeadChange(TmpOldHeadNumber);
				}
				catch (RalneVo.Base.Range<ushort>.OutsideRangeValueException e)	//Se algum valor informado estava fora dos limites
				{
					//Armazena o valor atual (para validação)
					ushort TmpOldHeadNumber = this.mHeadNumber;
					//Troca os valores atuais, mesmo que inválidos
					this.mHeadNumber = value;
					//Genera o evento de mudança
					this.DoHeadChange(TmpOldHeadNumber);
					//Envia a exceção criada
					throw new Exception(e.Message);
				}
			}
		}

		/// <summary>
		/// Obtém ou escreve o índice do porta-ferramentas atual
		/// </summary>
		public virtual ushort ToolHolderNumber
		{
			get { return this.mToolHolderNumber; }
			// Same rules as HeadNumber, with the range 0 to 99: equal values do nothing, and
			// out-of-range values are stored before the exception.
			set
			{
				//Se não houve mudança, não faz nada
				if (value == this.mToolHolderNumber) { return; }

				try			//Tente
				{
					//Verifica a validade do novo valor
					OutfitSelectorValue.ToolHolderIndexRange.VerifyIsIn(value);
					//Armazena o index do elemento atual
					ushort TmpOldToolHolderNumber = this.mToolHolderNumber;
					//Troca o valor atual pelo informado
					this.mToolHolderNumber = value;
					//Genera o evento de mudança
					this.DoToolHolderChange(TmpOldToolHolderNumber);
				}
				catch (RalneVo.Base.Range<ushort>.OutsideRangeValueException e)	//Se algum valor informado estava fora dos limites
				{
					//Armazena o valor atual (para validação)
					ushort TmpOldToolHolderNumber = this.mToolHolderNumber;
					//Troca os valores atuais, mesmo que inválidos
					this.mToolHolderNumber = value;
					//Genera o evento de mudança
					this.DoToolHolderChange(TmpOldToolHolderNumber);
					//Envia a exceção criada
					throw new Exception(e.Message);
				}
			}
		}

		/// <summary>
		/// Obtém ou escreve o índice da ferramenta atual
		/// </summary>
		public virtual ushort ToolNumber
		{
			get { return this.mToolNumber; }
			// Same rules as HeadNumber, with the range 0 to 999.
			set
			{
				//Se não houve mudança, não faz nada
				if (value == this.mToolNumber) { return; }

				try			//Tente
				{
					//Verifica a validade do novo valor
					OutfitSelectorValue.ToolIndexRange.VerifyIsIn(value);
					//Armazena o index do elemento atual
					ushort TmpOldToolNumber = this.mToolNumber;
					//Troca o valor atual pelo informado
					this.mToolNumber = value;
					//Genera o evento de mudança
					this.DoToolChange(TmpOldToolNumber);
				}
				catch (RalneVo.Base.Range<ushort>.OutsideRangeValueException e)	//Se algum valor informado estava fora dos limites
				{
					//Armazena o valor atual (para validação)
					ushort TmpOldToolNumber = this.mToolNumber;
					//Troca os valores atuais, mesmo que inválidos
					this.mToolNumber = value;
					//Genera o evento de mudança
					this.DoToolChange(TmpOldToolNumber);
					//Envia a exceção criada
					throw new Exception(e.Message);
				}
			}
		}

		/// <summary>
		/// Inicializa uma nova instância desta classe com valores personalizados
		/// </summary>
		/// <param name="_HeadIndex">Índice da cabeça</param>
		/// <param name="_ToolHolderIndex">Índice do porta-ferramentas</param>
		/// <param name="_ToolIndex">Índice da ferramenta</param>
		public OutfitSelectorValue(ushort _HeadIndex, ushort _ToolHolderIndex, ushort _ToolIndex, ISOCNC.Param.ISOOutfitPar _ISOOutfitPar)
		{
			//Verifica a validade dos valores informados (se algum deles for inválido, uma exceção será lançada)
			OutfitSelectorValue.HeadIndexRange.VerifyIsIn(_HeadIndex);
			// All three values are checked before any field is set, so a failed construction
			// leaves no half-filled object.
			OutfitSelectorValue.ToolHolderIndexRange.VerifyIsIn(_ToolHolderIndex);
			OutfitSelectorValue.ToolIndexRange.VerifyIsIn(_ToolIndex);

			//Troca os valores atuais pelos informados
			this.mHeadNumber = _HeadIndex;
			this.mToolHolderNumber = _ToolHolderIndex;
			this.mToolNumber = _ToolIndex;

			//Armazena o ISOOutfitPar
			this.mISOOutfitPar = _ISOOutfitPar;
		}

		/// <summary>
		/// Inicializa uma nova instância desta classe com valores padrão
		/// </summary>
		public OutfitSelectorValue(ISOCNC.Param.ISOOutfitPar _ISOOutfitPar) : this(0, 0, 0, _ISOOutfitPar) { }

		/// <summary>
		/// Inicializa uma nova instância desta classe com valores padrão e sem Equipamentos.
		/// </summary>
		public OutfitSelectorValue() : this((ISOCNC.Param.ISOOutfitPar)null) { }

		/// <summary>
		/// Converte uma string em objeto OutfitSelectorValue
		/// </summary>
		/// <param name="s">String a ser convertida</param>
		/// <returns>OutfitSelectorValue resultante</returns>
		public static OutfitSelectorValue Parse(string s)
		{
			//Se a string for nula, uma exceção é lançada
			if (s == null) { throw new ArgumentNullException(); }

			//Se a string tiver o comprimento incorreto, uma exceção é lançada
			if (s.Length != 6) { throw new FormatException(); }

			// The result is built with no equipment data, so UpdateVerified on it throws
			// UnknownOutfitParamException.
			OutfitSelectorValue ResultValue = new OutfitSelectorValue();
			try
			{
				// Format is fixed-width HTTFFF: one digit for head, two for tool holder, three for
				// tool, so "312045" gives head 3, holder 12, tool 45.
				ResultValue.HeadNumber = ushort.Parse(s.Substring(0, 1));

				// Any failure, including a parse error, becomes FormatException, but an
				// out-of-range value is still stored on the discarded object before the catch
				// runs.
				ResultValue.ToolHolderNumber = ushort.Parse(s.Substring(1, 2));

				// ushort.Parse accepts leading signs and spaces within the slice, so " 1" or "+1"
				// in a field also parse.
				ResultValue.ToolNumber = ushort.Parse(s.Substring(3, 3));
			}
			catch { throw new FormatException(); }

			return ResultValue;
		}

		/// <summary>
		/// Diz se equipamento possui equipamento acoplado
		/// </summary>
		/// <returns>True se possui equipamento acoplado</returns>
		public bool Outfitted()
		{
			// Every field is ushort and never negative, so this always returns true.
			return (this.mHeadNumber >= 0) && (this.mToolHolderNumber >= 0) && !(this.mToolNumber < 0);
		}

		/// <summary>
		/// Aplica um OutfitSelectorValue a este ignorand os valores com zero e verificando se estão configurados no banco de dados
		/// </summary>
		/// <param name="OSValue">OutfitSelectorValue desejado</param>
		public void UpdateVerified(OutfitSelectorValue OSValue)
		{
			// Verification needs the equipment data; an object built without it cannot be updated
			// this way.
			if(this.mISOOutfitPar == null)
				throw new UnknownOutfitParamException();
			
			// Fields are applied one at a time in the order head, holder, tool; if a later one is
			// not configured the earlier ones have already changed.
			if(OSValue.mHeadNumber != this.mHeadNumber)
			{
				//Se a cabeça solicitada não é 0 e não está configurada
				if(OSValue.mHeadNumber != 0 && this.mISOOutfitPar.Heads[OSValue.mHeadNumber] == null)
					throw new NotConfiguredOutfitElementException(OutfitElement.Head,
						OSValue.mHeadNumber);
				
				//Atribui a nova cabeça
				this.HeadNumber = OSValue.mHeadNumber;
			}
			
			if(OSValue.mToolHolderNumber != this.mToolHolderNumber)
			{
				//Se o porta-ferramentas solicitado não é 0 e não está configurado
				if(OSValue.mToolHolderNumber != 0 && this.mISOOutfitPar.ToolHolders[OSValue.mToolHolderNumber] == null)
					throw new NotConfiguredOutfitElementException(OutfitElement.ToolHolder,
						OSValue.mToolHolderNumber);
				
				//Atribui o novo porta-ferramentas
				this.ToolHolderNumber = OSValue.mToolHolderNumber;
			}
			if (OSValue.mToolNumber != this.mToolNumber)
			{
				//Se a ferramenta solicitada não é 0 e não está configurada
				if(OSValue.mToolNumber != 0 && this.mISOOutfitPar.Tools[OSValue.mToolNumber] == null)
					throw new NotConfiguredOutfitElementException(OutfitElement.Tool,
						OSValue.mToolNumber);
				
				//Atribui a nova ferramenta
				this.ToolNumber = OSValue.mToolNumber;
			}
		}

		/// <summary>
		/// Desacopla o equipamento corrente
		/// </summary>
		public void UnOutfit()
		{
			// Fields are set directly, so no change events are raised and no range check is made.
			this.mHeadNumber = 0;
			this.mToolHolderNumber = 0;
			this.mToolNumber = 0;
		}
		
		/// <summary>
		/// Diz se dois objetos valem igual
		/// </summary>
		/// <param name="A">Primeiro objeto</param>
		/// <param name="B">Segundo objeto</param>
		/// <returns>True se os dois objetos valem igual</returns>
		public static bool operator ==(OutfitSelectorValue A, OutfitSelectorValue B)
		{
			// Reference check first, so two nulls are equal and a null compared with itself does
			// not go on to read fields.
			if (object.ReferenceEquals(A, B)) { return true; }
			if (object.ReferenceEquals(A, null) || object.ReferenceEquals(B, null)) { return false; }
			// Equality compares only the three numbers; the equipment data and event handlers are
			// ignored.
			return (A.mHeadNumber == B.mHeadNumber) && (A.mToolHolderNumber == B.mToolHolderNumber) && (A.mToolNumber == B.mToolNumber);
		}

		/// <summary>
		/// Diz se dois objetos valem diferente
		/// </summary>
		/// <param name="A">Primeiro objeto</param>
		/// <param name="B">Segundo objeto</param>
		/// <returns>True se os dois objetos valem diferente</returns>
		public static bool operator !=(OutfitSelectorValue A, OutfitSelectorValue B) { return !(A == B); }

		/// <summary>
		/// Diz se um objeto é igual a este
		/// </summary>
		/// <param name="O">Outro objeto para testar</param>
		/// <returns>True se o objeto é igual a este</returns>
		public override bool Equals(object O)
		{
			// Also returns false for null, since the is test fails on null.
			if (!(O is OutfitSelectorValue)) { return false; }
			return (this == (OutfitSelectorValue)O);
		}

		/// <summary>
		/// Obtém o valor inteiro desta classe
		/// </summary>
		/// <returns>Valor inteiro desta classe</returns>
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Evento de Mudança de Cabeça
		/// </summary>
		public event HeadChangeEventHandler HeadChanged
		{
			// Accessors combine and remove delegates on the field without locking.
			add { this.mHeadChange = (HeadChangeEventHandler)Delegate.Combine(this.mHeadChange, value); }
			remove { this.mHeadChange = (HeadChangeEventHandler)Delegate.Remove(this.mHeadChange, value); }
		}

		/// <summary>
		/// Evento de Mudança de Porta-Ferramentas
		/// </summary>
		public event ToolHolderChangeEventHandler ToolHolderChanged
		{
			add { this.mToolHolderChange = (ToolHolderChangeEventHandler)Delegate.Combine(this.mToolHolderChange, value); }
			remove { this.mToolHolderChange = (ToolHolderChangeEventHandler)Delegate.Remove(this.mToolHolderChange, value); }
		}

		/// <summary>
		/// Evento de Mudança de Ferramenta
		/// </summary>
		public event ToolChangeEventHandler ToolChanged
		{
			add { this.mToolChange = (ToolChangeEventHandler)Delegate.Combine(this.mToolChange, value); }
			remove { this.mToolChange = (ToolChangeEventHandler)Delegate.Remove(this.mToolChange, value); }
		}

		/// <summary>
		/// Converte esta classe em string de texto (<i>"Index=[H=Head|T=ToolHolder|F=FerramentaC]"</i>)
		/// </summary>
		/// <returns>String resultante da conversão</returns>
		public override string ToString()
		{
			// Zero is shown as "<vazio>", so the values 0 and unset look the same in the text.
			string D_Head = "H=" + (this.mHeadNumber != 0 ? this.mHeadNumber.ToString() : "<vazio>");
			string D_ToolHolder = "|T=" + (this.mToolHolderNumber != 0 ? this.mToolHolderNumber.ToString() : "<vazio>");
			string D_Tool = "|F=" + (this.mToolNumber != 0 ? this.mToolNumber.ToString() : "<vazio>");

			// D_ToolHolder and D_Tool already start with "|", so the output has doubled bars, e.g.
			// "Index=[H=3||T=12||F=45]".
			return "Index=[" + D_Head + "|" + D_ToolHolder + "|" + D_Tool + "]";
		}

		/// <summary>
		/// Classe de exceção para mudança de equipamentos
		/// </summary>
		public class UnknownOutfitParamException : Exception
		{
			/// <summary>
			/// inicializa uma nova instância desta classe
			/// </summary>
			public UnknownOutfitParamException() { }
		}

		/// <summary>
		/// Classe de exceção para mudança de equipamentos para elemento inexistente na base de dados
		/// </summary>
		public class NotConfiguredOutfitElementException : Exception
		{
			/// <summary>
			/// Elemento que não está cadastrado na base de dados
			/// </summary>
			private OutfitElement mElement;
			/// <summary>
			/// Índice do elemento inexistente
			/// </summary>
			private ushort mIndex;
			
			/// <summary>
			/// Elemento que não está cadastrado na base de dados
			/// </summary>
			public OutfitElement Element { get { return mElement; } }
			/// <summary>
			/// Índice do elemento inexistente
			/// </summary>
			public ushort Index { get { return mIndex; } }

			/// <summary>
			/// Inicializa uma nova instância desta classe
			/// </summary>
			/// <param name="element">Elemento que não está cadastrado na base de dados</param>
			/// <param name="index">Índice do elemento inexistente</param>
			internal NotConfiguredOutfitElementException(OutfitElement element, ushort index)
			{
				// No message is passed to the base Exception, so the element and index only appear
				// through ToString or the properties.
				this.mElement = element;
				this.mIndex = index;
			}

			/// <summary>Converte esta classe em string de texto</summary>
			/// <returns>String resultante da conversão</returns>
			public override string ToString()
			{
				return "O Elemento: " + mElement + " de número " + mIndex;
			}
		}

		/// <summary>
		/// Classe de argumentos de evento base para alteração de elementos do equipamento
		/// </summary>
		public abstract class OutfitElementChangeEventArgs : EventArgs
		{
			/// <summary>Índice anterior do elemento</summary>
			protected ushort oldIndex;
			/// <summary>Índice atual do elemento</summary>
			protected ushort newIndex;

			/// <summary>Índice anterior do elemento</summary>
			public ushort OldIndex { get { return oldIndex; } }
			/// <summary>Índice atual do elemento</summary>
			public ushort NewIndex { get { return newIndex; } }

			/// <summary>
			/// Inicializa uma nova instância desta classe
			/// </summary>
			/// <param name="_OldIndex">Índice anterior do elemento</param>
			/// <param name="_NewIndex">Índice atual do elemento</param>
			protected OutfitElementChangeEventArgs(ushort _OldIndex, ushort _NewIndex)
			{
				// Derived constructors validate both values and then assign them a second time;
				// the base assignment here is what takes effect first.
				oldIndex = _OldIndex;
				newIndex = _NewIndex;
			}

			/// <summary>
			/// Pega os índices do evento anterior
			/// </summary>
			/// <returns>String com a informação dos índices do evento anterior</returns>
			public override string ToString()
			{
				return "OldIndex=" + this.oldIndex + ",NewIndex=" + this.newIndex;
			}
		}

		/// <summary>
		/// Classe de argumentos de evento para mudança de cabeça, derivado de OutfitElementChangeEventArgs
		/// </summary>
		public sealed class HeadChangeEventArgs : OutfitElementChangeEventArgs
		{
			/// <summary>
			/// Inicializa uma nova instância desta classe
			/// </summary>
			/// <param name="_OldIndex">Índice anterior do elemento</param>
			/// <param name="_NewIndex">Índice atual do elemento</param>
			internal HeadChangeEventArgs(ushort _OldIndex, ushort _NewIndex) : base(_OldIndex,_NewIndex)
			{
				//Verifica a validade dos valores informados (se algum deles for inválido, uma exceção será lançada)
				if(!HeadIndexRange.IsIn(_OldIndex))
					throw new ArgumentException(HeadIndexRange.ValueMustBeBetween(), "_OldIndex");
				// An old value outside the range also throws, which can happen when the previous
				// value was stored by the setter's out-of-range path.
				if(!HeadIndexRange.IsIn(_NewIndex))
					throw new ArgumentException(HeadIndexRange.ValueMustBeBetween(), "_NewIndex");

				//Troca os valores atuais pelos informados
				this.oldIndex = _OldIndex;
				this.newIndex = _NewIndex;
			}

			/// <summary>Converte esta classe em string de texto(<i>"Tipo=Head|OldIndex={OldIndex},NewIndex={NewIndex}"</i>)</summary>
			/// <returns>String resultante da conversão</returns>
			public override string ToString()
			{
				return "Tipo=Head|" + base.ToString();
			}
		}

		/// <summary>
		/// Classe de argumentos de evento para mudança de porta-ferrametas, derivado de OutfitElementChangeEventArgs
		/// </summary>
		public sealed class ToolHolderChangeEventArgs : OutfitElementChangeEventArgs
		{
			/// <summary>
			/// Inicializa uma nova instância desta classe
			/// </summary>
			/// <param name="_OldIndex">Índice anterior do elemento</param>
			/// <param name="_NewIndex">Índice atual do elemento</param>
			internal ToolHolderChangeEventArgs(ushort _OldIndex, ushort _NewIndex) : base(_OldIndex,_NewIndex)
			{
				//Verifica a validade dos valores informados (se algum deles for inválido, uma exceção será lançada)
				if (!ToolHolderIndexRange.IsIn(_OldIndex))
					throw new ArgumentException(ToolHolderIndexRange.ValueMustBeBetween(), "_OldIndex");
				if (!ToolHolderIndexRange.IsIn(_NewIndex))
					throw new ArgumentException(ToolHolderIndexRange.ValueMustBeBetween(), "_NewIndex");

				//Troca os valores atuais pelos informados
				this.oldIndex = _OldIndex;
				this.newIndex = _NewIndex;
			}

			/// <summary>Converte esta classe em string de texto(<i>"Tipo=ToolHolder|OldIndex={OldIndex},NewIndex={NewIndex}"</i>)</summary>
			/// <returns>String resultante da conversão</returns>
			public override string ToString()
			{
				return "Tipo=ToolHolder|" + base.ToString();
			}
		}

		/// <summary>
		/// Classe de argumentos de evento para mudança de ferramenta, derivado de OutfitElementChangeEventArgs
		/// </summary>
		public sealed class ToolChangeEventArgs : OutfitElementChangeEventArgs
		{
			/// <summary>
			/// Inicializa uma nova instância desta classe
			/// </summary>
			/// <param name="_OldIndex">Índice anterior do elemento</param>
			/// <param name="_NewIndex">Índice atual do elemento</param>
			internal ToolChangeEventArgs(ushort _OldIndex, ushort _NewIndex) : base(_OldIndex, _NewIndex)
			{
				//Verifica a validade dos valores informados (se algum deles for inválido, uma exceção será lançada)
				if (!ToolIndexRange.IsIn(_OldIndex))
					throw new ArgumentException(ToolIndexRange.ValueMustBeBetween(), "_OldIndex");
				if (!ToolIndexRange.IsIn(_NewIndex))
					throw new ArgumentException(ToolIndexRange.ValueMustBeBetween(), "_NewIndex");

				//Troca os valores atuais pelos informados
				this.oldIndex = _OldIndex;
				this.newIndex = _NewIndex;
			}

			/// <summary>Converte esta classe em string de texto(<i>"Tipo=Tool|OldIndex={OldIndex},NewIndex={NewIndex}"</i>)</summary>
			/// <returns>String resultante da conversão</returns>
			public override string ToString()
			{
				return "Tipo=Tool|" + base.ToString();
			}
		}
	}
}
