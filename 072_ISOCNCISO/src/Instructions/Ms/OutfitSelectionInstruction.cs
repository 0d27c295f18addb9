using System;
using ISOCNC.Param;
using RalneVo.Base;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.AlbatrosOLEInterface.Devices;
using RalneVo.Base.VectorAlgebra;
using ISOCNC.ISO.Errors;
using ISOCNC.ISO.Actions;
using VCode = ISOCNC.ISO.Word;
namespace ISOCNC.ISO.Instructions.Ms
{
	/// <summary>
	/// Instrução binária de seleção da ferramenta. Para alterar a
	/// ferramenta é gerada a ação do CNC correspondente.
	/// </summary>
	public sealed class OutfitSelectionInstruction: MInstruction
	{
		/// <summary>Valor do código tipo desta instrução (Outfit Selection)</summary>
		internal static readonly VCode.CodeValue ossCVOfTypeMs=(VCode.CodeValue)6;

		// the name MInstruction.Analyze reads the M6 code by
		internal static readonly VCode.CodeValue codevToolChange = ossCVOfTypeMs;

		/// <summary>M6 with the outfit its T word selects.</summary>
		internal OutfitSelectionInstruction(MachineStatus machineStatus, Instruction.InstructionLocation instructionLocation, OutfitSelectorValue selected)
			: base(machineStatus, instructionLocation, codevToolChange)
		{
			this.value = selected;
		}
		
		/// <summary>
		/// Selector value applied by this instruction; ApplyTo reads its head, tool holder and tool
		/// numbers before the outfit is updated.
		/// </summary>
		private OutfitSelectorValue value;
		
		
		/// <summary>
		/// Código que aplica a instrução usando a configuração recebida por parâmetro 
		/// com as demais variáveis acessadas na instância de classe ISOVars.
		/// </summary>
		/// <param name="machineStatusParam">parâmetro de configuração do software
		/// e da máquina</param>
		/// <param name="isoVars">instância de GPLISOVariablesAndFuctions com acesso a variáveis
		/// e implementação de funções usada na interpretação da linguagem ISO</param>
		/// <param name="warningsManager">instância de WarningManager onde gerenciar os erros
		/// de execução e retornar caso necessário</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void ApplyTo(MachineStatus machineStatusParam,
                                     GPLISOVariablesAndFuctions isoVars, ActionsConsumer.WarningManager warningsManager)
		{
            //Mudança de cabeça, coordenadas da máquina definidas na nova cabeça atualizadas.
            Kinematics k = new Kinematics(machineStatusParam.OutfitParametric, machineStatusParam.Outfit, isoVars.ExplicitKinematics[machineStatusParam.Outfit.HeadNumber]);
            
            // Set only when one of the two branches below computed joint coordinates; the point is
            // then re-expressed through the new head's kinematics.
            bool verificar = false;
            // Holds joint coordinates computed with the current head, before the outfit is
            // replaced by value.
            OrientedPoint ponto = new OrientedPoint();
            
            // First branch: the current outfit has a zero head, tool holder or tool number. The
            // kinematics of the current head still convert the tool point into joints.
            if (machineStatusParam.Outfit.HeadNumber == 0 ||
                machineStatusParam.Outfit.ToolHolderNumber == 0 ||
                machineStatusParam.Outfit.ToolNumber == 0)
            {
                // The face coordinates are taken up two parent coordinate systems to reach the
                // Triple passed to the kinematics.
                var newPositionBlank = machineStatusParam.ToolPointConfiguration.PositionCoordinates.FaceCoordinatesPR;
                var ornBlank = machineStatusParam.ToolPointConfiguration.Orientation;
                OrientedPoint pontoMudCabBlank = new OrientedPoint(
                    (Triple)newPositionBlank.GetParentCoordinateSystemRepresentation().GetParentCoordinateSystemRepresentation(),
                    ornBlank);
                
                try
                {
                    // Units are read from the axes of the current head, the same head the
                    // kinematics belong to.
                    var lus = isoVars.CISOAxes[machineStatusParam.Outfit.HeadNumber].Linears.Units;//pegando a unidade lus atual da máquina.
                    var TriplelUSystemMov = ((TripleRepresentation)newPositionBlank).CS.LUSystem;//lendo as occ da coordenada útil.
                    // When the axis units and the coordinate-system units match, the point goes to
                    // the kinematics unchanged.
                    if (lus == TriplelUSystemMov)//se as lus forem iguais, não precisa fazer conversão.
                    {
                        // Joint coordinates of the current tool point under the current head.
                        ponto = k.GetJointCoordinatesOf(pontoMudCabBlank);
                    }
                    else
                    {
                        //Caso ocorra m6 com lus em polegada, as coordenadas úteis serão [pol] mas todos os cálculos são feitos em [mm].
                        if (((TripleRepresentation)newPositionBlank).CS.LUSystem == LinearUnitsSystem.INCHES)
                        {
                            // Criando coordenadas úteis de mudança de cabeça para passar para milimetros.
                            OrientedPoint pontoInMM = new OrientedPoint(new Triple(pontoMudCabBlank.PointCoordinates.X * 25.4, pontoMudCabBlank.PointCoordinates.Y * 25.4, pontoMudCabBlank.PointCoordinates.Z * 25.4), new ToolOrientationData(pontoMudCabBlank.Orientation));
                            // Calculando a junta para mandar os comandos para a máquina.
                            OrientedPoint pontoJuntaInMM = k.GetJointCoordinatesOf(pontoInMM);
                            // Passando as coordenadas da junta para inch.
                            ponto = new OrientedPoint(new Triple(pontoJuntaInMM.PointCoordinates.X / 25.4, pontoJuntaInMM.PointCoordinates.Y / 25.4, pontoJuntaInMM.PointCoordinates.Z / 25.4), new ToolOrientationData(pontoJuntaInMM.Orientation));
                        }
                        else // a máquina está em codificação polegada, mas as coordenadas da mudança de cabeça estão em milimetro.
                        {
                            // As coordenadas do m6 estão em mm e precisa passador para pol, depois faz a cinemática e a junta passa para mm. Volta a junta em mm da máquina.
                            // Criando coordenadas úteis de mudança de cabeça para passar para polegadas.
                            OrientedPoint pontoInMM = new OrientedPoint(new Triple(pontoMudCabBlank.PointCoordinates.X / 25.4, pontoMudCabBlank.PointCoordinates.Y / 25.4, pontoMudCabBlank.PointCoordinates.Z / 25.4), new ToolOrientationData(pontoMudCabBlank.Orientation));
                            // Calculando a junta para mandar os comandos para a máquina.
                            OrientedPoint pontoJuntaInMM = k.GetJointCoordinatesOf(pontoInMM);
                            // Passando as coordenadas da junta para milimetros.
                            ponto = new OrientedPoint(new Triple(pontoJuntaInMM.PointCoordinates.X * 25.4, pontoJuntaInMM.PointCoordinates.Y * 25.4, pontoJuntaInMM.PointCoordinates.Z * 25.4), new ToolOrientationData(pontoJuntaInMM.Orientation));
                        }
                    }
                }
                catch (ExplicitKinematics.EvaluationException ex)
                {
                    // Kinematics evaluation failures are reported as ISO096 against this block.
                    throw new ISOCNC.ISO.Errors.ISOException(Errors.ISOExceptionCode.ISO096, IL.BlockIndex, Errors.ISOExceptionMessagesManager.GetMainMessageOf(Errors.ISOExceptionCode.ISO096), ex);
                }
                catch (NullReferenceException nre)
                {
                    // A missing axes entry for the head becomes ISO122; any other null reference
                    // is raised again with its message only, without the original stack.
                    if (isoVars.CISOAxes[value.HeadNumber] == null)
                    {
                        throw new Errors.ISOException(Errors.ISOExceptionCode.ISO122, IL.BlockIndex, Errors.ISOExceptionMessagesManager.GetMainMessageOf(Errors.ISOExceptionCode.ISO122), new Exception(Errors.ISOExceptionMessagesManager.GetDetailedMessageOf(Errors.ISOExceptionCode.ISO122)));
                    }

                    throw new NullReferenceException(nre.Message);
                }
                

                //No caso de mudança de cabeça, verificação será feita com as coordenadas do ponto do m6.
                verificar = true;
            }
            
            else if(value.HeadNumber == 0 ||
                    value.ToolHolderNumber == 0 ||
                    value.ToolNumber == 0)
            {
                // Copy of the selector used by the catch below to find the head whose axes are
                // missing.
                var svf = value;
                
                var newPositionBlank = machineStatusParam.ToolPointConfiguration.PositionCoordinates.FaceCoordinatesPR;
                var ornBlank = machineStatusParam.ToolPointConfiguration.Orientation;
                OrientedPoint pontoMudCabBlank = new OrientedPoint(
                    (Triple)newPositionBlank.GetParentCoordinateSystemRepresentation().GetParentCoordinateSystemRepresentation(),
                    ornBlank);
                try
                {
                    // In this branch units come from the current head, not from value.
                    var lus = isoVars.CISOAxes[machineStatusParam.Outfit.HeadNumber].Linears.Units;//pegando a unidade lus atual da máquina.
                    var TriplelUSystemMov = ((TripleRepresentation)newPositionBlank).CS.LUSystem;//lendo as occ da coordenada útil.
                    if (lus == TriplelUSystemMov)//se as lus forem iguais, não precisa fazer conversão.
                    {
                        ponto = k.GetJointCoordinatesOf(pontoMudCabBlank);
                    }
                    else
                    {
                        //Caso ocorra m6 com lus em polegada, as coordenadas úteis serão [pol] mas todos os cálculos são feitos em [mm].
                        if (((TripleRepresentation)newPositionBlank).CS.LUSystem == LinearUnitsSystem.INCHES)
                        {
                            // Criando coordenadas úteis de mudança de cabeça para passar para milimetros.
                            OrientedPoint pontoInMM = new OrientedPoint(new Triple(pontoMudCabBlank.PointCoordinates.X * 25.4, pontoMudCabBlank.PointCoordinates.Y * 25.4, pontoMudCabBlank.PointCoordinates.Z * 25.4), new ToolOrientationData(pontoMudCabBlank.Orientation));
                            // Calculando a junta para mandar os comandos para a máquina.
                            OrientedPoint pontoJuntaInMM = k.GetJointCoordinatesOf(pontoInMM);
                            // Passando as coordenadas da junta para inch.
                            ponto = new OrientedPoint(new Triple(pontoJuntaInMM.PointCoordinates.X / 25.4, pontoJuntaInMM.PointCoordinates.Y / 25.4, pontoJuntaInMM.PointCoordinates.Z / 25.4), new ToolOrientationData(pontoJuntaInMM.Orientation));
                        }
                        else // a máquina está em codificação polegada, mas as coordenadas da mudança de cabeça estão em milimetro.
                        {
                            // As coordenadas do m6 estão em mm e precisa passador para pol, depois faz a cinemática e a junta passa para mm. Volta a junta em mm da máquina.
                            // Criando coordenadas úteis de mudança de cabeça para passar para polegadas.
                            OrientedPoint pontoInMM = new OrientedPoint(new Triple(pontoMudCabBlank.PointCoordinates.X / 25.4, pontoMudCabBlank.PointCoordinates.Y / 25.4, pontoMudCabBlank.PointCoordinates.Z / 25.4), new ToolOrientationData(pontoMudCabBlank.Orientation));
                            // Calculando a junta para mandar os comandos para a máquina.
                            OrientedPoint pontoJuntaInMM = k.GetJointCoordinatesOf(pontoInMM);
                            // Passando as coordenadas da junta para milimetros.
                            ponto = new OrientedPoint(new Triple(pontoJuntaInMM.PointCoordinates.X * 25.4, pontoJuntaInMM.PointCoordinates.Y * 25.4, pontoJuntaInMM.PointCoordinates.Z * 25.4), new ToolOrientationData(pontoJuntaInMM.Orientation));
                        }
                    }
                }
                catch (ExplicitKinematics.EvaluationException ex)
                {
                    throw new ISOCNC.ISO.Errors.ISOException(Errors.ISOExceptionCode.ISO096,IL.BlockIndex, Errors.ISOExceptionMessagesManager.GetMainMessageOf(Errors.ISOExceptionCode.ISO096), ex);
                }
                catch (NullReferenceException nre)
                {
                    // The null check uses the head from value, while the try read the axes of the
                    // current head.
                    if (isoVars.CISOAxes[svf.HeadNumber] == null)
                    {
                        throw new Errors.ISOException(Errors.ISOExceptionCode.ISO122, IL.BlockIndex, Errors.ISOExceptionMessagesManager.GetMainMessageOf(Errors.ISOExceptionCode.ISO122), new Exception(Errors.ISOExceptionMessagesManager.GetDetailedMessageOf(Errors.ISOExceptionCode.ISO122)));
                    }

                    throw new NullReferenceException(nre.Message);
                }
               
                //No caso de mudança de cabeça, verificação será feita com as coordenadas do ponto do m6.
                verificar = true;
            }
            
            // Replaces the outfit with value; from here on Outfit.HeadNumber is the new head.
            machineStatusParam.Outfit.UpdateVerified(value);
            
            if (verificar == true)
            {
                // Built after UpdateVerified so it uses the new head's parametrics and kinematics.
                // The joints are kept and converted back to tool-point coordinates.
                Kinematics k2 = new Kinematics(machineStatusParam.OutfitParametric, machineStatusParam.Outfit, isoVars.ExplicitKinematics[machineStatusParam.Outfit.HeadNumber]);
                
                try
                {
                    OrientedPoint pt;
                    // Units of the new head's axes are compared with the units of the current
                    // position coordinates.
                    var lusSistemMP = isoVars.CISOAxes[value.HeadNumber].Linears.Units;//Unidades lus do MP.
                    var lusSistemInicial = machineStatusParam.ToolPointConfiguration.PositionCoordinates.LUS;//Unidades lus
                    
                    if (lusSistemMP == lusSistemInicial)//se as lus forem iguais, não precisa fazer conversão.
                    {
                        // Scale is 25.4 per inch: 2 in becomes 50.8 mm before kinematics, and 50.8
                        // mm comes back as 2 in.
                        pt = k2.GetPointCoordinatesOf(ponto);
                    }
                    else
                    {
                        // Verificando se o MP está em mm e a máquina em pol.
                        if (machineStatusParam.ToolPointConfiguration.PositionCoordinates.LUS == LinearUnitsSystem.INCHES)
                        {
                            // Criando coordenadas de mudança de cabeça em milimetro para mandar para a máquina.
                            OrientedPoint pontoInMM = new OrientedPoint(new Triple(ponto.PointCoordinates.X * 25.4, ponto.PointCoordinates.Y * 25.4, ponto.PointCoordinates.Z * 25.4), new ToolOrientationData(ponto.Orientation));
                            // Calculando a junta e mandando as coordenadas para a máquina.
                            OrientedPoint pontoJuntaInMM = k2.GetPointCoordinatesOf(pontoInMM);
                            // Passando as coordenadas da junta para polegada.
                            pt = new OrientedPoint(new Triple(pontoJuntaInMM.PointCoordinates.X / 25.4, pontoJuntaInMM.PointCoordinates.Y / 25.4, pontoJuntaInMM.PointCoordinates.Z / 25.4), new ToolOrientationData(pontoJuntaInMM.Orientation));
                        }
                        else//O MP está em polegada e a máquina está em milimetro.
                        {
                            // Criando as coordenadas da mudança de cabeça em pol para mandar para a máquina.
                            OrientedPoint pontoInMM = new OrientedPoint(new Triple(ponto.PointCoordinates.X / 25.4, ponto.PointCoordinates.Y / 25.4, ponto.PointCoordinates.Z / 25.4), new ToolOrientationData(ponto.Orientation));
                            // Calculando a junta e mandando as coordenadas para a máquina.
                            OrientedPoint pontoJuntaInMM = k2.GetPointCoordinatesOf(pontoInMM);
                            // Passando as coordenadas da junta para milimetro.
                            pt = new OrientedPoint(new Triple(pontoJuntaInMM.PointCoordinates.X * 25.4, pontoJuntaInMM.PointCoordinates.Y * 25.4, pontoJuntaInMM.PointCoordinates.Z * 25.4), new ToolOrientationData(pontoJuntaInMM.Orientation));
                        }
                        
                    }
                    
                    // Position and orientation are written only when the kinematics and unit
                    // conversions all succeed. An exception leaves the tool point unchanged,
                    // although the outfit is already updated.
                    machineStatusParam.ToolPointConfiguration.PositionCoordinates.MachineCoordinates =
                        pt.PointCoordinates;
                    machineStatusParam.ToolPointConfiguration.Orientation = pt.Orientation;
                }
                catch (ExplicitKinematics.EvaluationException ex)
                {
                    throw new ISOCNC.ISO.Errors.ISOException(Errors.ISOExceptionCode.ISO096, IL.BlockIndex, Errors.ISOExceptionMessagesManager.GetMainMessageOf(Errors.ISOExceptionCode.ISO096), ex);
                }
                catch (NullReferenceException nre)
                {
                    if (isoVars.CISOAxes[value.HeadNumber] == null)
                    {
                        throw new Errors.ISOException(Errors.ISOExceptionCode.ISO122, IL.BlockIndex, Errors.ISOExceptionMessagesManager.GetMainMessageOf(Errors.ISOExceptionCode.ISO122), new Exception(Errors.ISOExceptionMessagesManager.GetDetailedMessageOf(Errors.ISOExceptionCode.ISO122)));
                    }

                    throw new NullReferenceException(nre.Message);
                }
                
            }
            
			// The base ApplyTo runs last, after the outfit and tool point have been updated.
			base.ApplyTo(machineStatusParam,isoVars,warningsManager);
		}
		
		/// <summary>
        /// Código que retorna a ação do CNC de seleção da ferramenta
        /// gerada em decorrência da instrução.
        /// </summary>
        /// <param name="isov">variáveis e funções da linguagem ISO</param>
        /// <param name="disp">deslocamento considerado</param>
        /// <param name="par">parâmetros da ferramenta</param>
        /// <returns>ação de seleção da ferramenta</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override ISOCNC.ISO.Actions.Action GetCorrespondingAction(GPLISOVariablesAndFuctions isov,
                                                                         Displacement disp, ISOOutfitPar par)
		{
            // The action is built with the outfit of the status after execution, so it describes
            // the newly selected tool.
            return new ToolSelection(GetActionABI(isov, afterExecutionMS.Outfit), value);
		}
		
        /// <summary>
        /// Método que retorna uma string com a representação dos prtncipais valores
        /// que caracterizam a instrução binária de seleção de ferramentas.
        /// </summary>
        /// <returns>string representativa</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
		{
			// CRLF keeps the value on its own line after the base description.
			return base.ToString()+"\r\nVALOR: "+value.ToString();
		}

		
		/// <summary>
        /// Busca a posição da cabeça da máquina, retornando um objeto triple. Esse método retorna a posição antes do assincronismo.
		/// Assim, caso a instrução seja assíncrona (multiplaBC, por exemplo), a posição retornada é a que a cabeça estava antes
		/// de iniciar a BC seguinte.
        /// </summary>
        /// <param name="isov">Objeto ISOVars que contém a ação do CNC a ser feita.</param>
        /// <param name="valorSelector">valor do seletor com o número da cabeça</param>
        /// <returns>objeto triple com a posição atual da cabeça</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Triple GetProgrammedToolHeadPosition(GPLISOVariablesAndFuctions isov,OutfitSelectorValue valorSelector)
        {
            // Each axis is read separately so a failure on any one of them becomes the same
            // wrapper exception.
            double x_progr, y_progr, z_progr;
			
			try
			{
				x_progr = isov.CISOAxes[valorSelector.HeadNumber].X.Device.Value;
			}
			catch(AlbyAxis.AxisPropertyAccessFailureException ex)
			{
				throw new AxesPosAndOrRetrievalFailureException(ex);
			}

			try
			{
				y_progr = isov.CISOAxes[valorSelector.HeadNumber].Y.Device.Value;
			}
			catch(AlbyAxis.AxisPropertyAccessFailureException ex)
			{
				throw new AxesPosAndOrRetrievalFailureException(ex);
			}

			try
			{
				z_progr = isov.CISOAxes[valorSelector.HeadNumber].Z.Device.Value;
			}
			catch(AlbyAxis.AxisPropertyAccessFailureException ex)
			{
				throw new AxesPosAndOrRetrievalFailureException(ex);
			}
			
            // Values are returned as read from the axis devices, with no unit conversion.
            return new Triple(x_progr, 
                              y_progr, 
                              z_progr);
        }
		
        /// <summary>
        /// Busca a orientação programada da cabeça da máquina.
        /// </summary>
        /// <param name="isov">Objeto ISOVars com os eixos da máquina.</param>
        /// <param name="valorSelector">valor do seletor com o número da cabeça</param>
        /// <returns>orientação atual da cabeça</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ToolOrientationData GetProgrammedToolOrientationValue(GPLISOVariablesAndFuctions isov,OutfitSelectorValue valorSelector)
        {
            // Only the C and B axes are read; the wrapper carries the axis access failure.
            double c_progr, b_progr;
            
            try
            {
				c_progr = isov.CISOAxes[valorSelector.HeadNumber].C.Device.Value;
            }
			catch(AlbyAxis.AxisPropertyAccessFailureException ex)
			{
				throw new AxesPosAndOrRetrievalFailureException(ex);
			}
			
            try
            {
				b_progr = isov.CISOAxes[valorSelector.HeadNumber].B.Device.Value;
            }
			catch(AlbyAxis.AxisPropertyAccessFailureException ex)
			{
				throw new AxesPosAndOrRetrievalFailureException(ex);
			}
            
            // C is passed before B in the orientation argument order.
            return new ToolOrientationData(c_progr, 
                                           b_progr);
        }
        
		/// <summary>
        /// Classe de exceção para a busca da posição e orientações das cabeças.
        /// </summary>
        public sealed class AxesPosAndOrRetrievalFailureException: Exception
        {
			/// <summary>
			/// Falha de acesso à propriedade do eixo que originou a exceção.
			/// </summary>
			public new AlbyAxis.AxisPropertyAccessFailureException InnerException
			{
				// Returns the base inner exception cast to the axis failure type; the constructor
				// stores only that type.
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get{return (AlbyAxis.AxisPropertyAccessFailureException)base.InnerException;}
			}

            /// <summary>
            /// Construtor
            /// </summary>
			/// <param name="innerException">falha de acesso à propriedade do eixo</param>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public AxesPosAndOrRetrievalFailureException(AlbyAxis.AxisPropertyAccessFailureException innerException)
                : base("", innerException)
            {}
        }
    }
}
