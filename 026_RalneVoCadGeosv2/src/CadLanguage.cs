namespace RalneVo.CadGeos.v2
{
	/// <summary>
	/// Names of the members of the technology component (part 067, RalneVo.AlbTecno.CAlbTecno)
	/// that CadTecno (part 047, RuntimeCOM) reaches through reflection: each value is the name the
	/// target member carries. NameCadTecno names the caller itself for CadInvokeCOM.nameParent.
	/// </summary>
	public static partial class CadLanguage
	{
		public const string NameCadTecno = "CadTecno";

		// properties
		public const string NameNRunTeScript = "IsTrace";
		public const string NameMachiningConfig = "Attrezzaggio";
		public const string NameTecnoConfigDescription = "AttrezzaNamed";
		public const string NameAutomaticToolsState = "UtensileAuto";
		public const string NameTecnolParState = "StatePar";

		// methods
		public const string NameTecnoMachiningConfigTitle = "LeggiAttrezzaggioTitle";
		public const string NameTecnoNameMachine = "NameMachine";
		public const string NameTecnolParApply = "UpdatePar";
		public const string NameTecnoRelTecno = "LeggiRelTecno";
		public const string NameTecnoRelTecnoMachine = "LeggiRelTecnoMac";
		public const string NameTecnoRelTecnoStore = "LeggiRelTecnoStore";
		public const string NameTecnoAxeLimits = "LeggiLimitiAsse";
		public const string NameTecnoAreaInfo = "LeggiArea";
		public const string NameTecnoRdNumMac = "LeggiNumMacImpianto";
		public const string NameTecnoRdNumChilds = "LeggiNumGruppiMac";
		public const string NameTecnoRdNumTools = "LeggiNumUtMacGruppo";
		public const string NameTecnoPlantInfo = "LeggiImpiantoInfo";
		public const string NameTecnoPlantName = "LeggiImpiantoName";
		public const string NameTecnoMachineInfo = "LeggiMacchinaInfo";
		public const string NameTecnoMachineName = "LeggiMacchinaName";
		public const string NameTeconoMachineToolCheck = "LeggiMacchinaToolCheck";
		public const string NameTecnoToolCheckCanMove = "IsUtensileChecked";
		public const string NameTecnoToolCheckLike = "LeggiUtensileCheck";
		public const string NameTecnoHeadInfo = "LeggiTestaInfo";
		public const string NameTecnoHeadName = "LeggiTestaName";
		public const string NameTecnoToolDefined = "LeggiUtensileIs";
		public const string NameTecnoToolInfo = "LeggiUtensileInfo";
		public const string NameTecnoToolName = "LeggiUtensileName";
		public const string NameTecnoToolDiam = "LeggiUtensileDiametro";
		public const string NameTecnoToolDiamOrient = "LeggiUtensileDiametroBeta";
		public const string NameTecnoToolRotation = "LeggiUtensileRotazione";
		public const string NameTecnoToolCone = "LeggiUtensileCono";
		public const string NameTecnoToolShape = "LeggiUtensileShape";
		public const string NameTecnoToolProfile = "LeggiUtensileProfile";
		public const string NameTecnoToolProfileType = "LeggiTipoUtensileProfile";
		public const string NameTecnoToolOrientationFace = "LeggiFacciaUtensile";
		public const string NameTecnoToolOrientation = "LeggiUtensileAuto";
		public const string NameTecnoCalcFulcrumPoint = "CalcolaUtensileFulcro";
		public const string NameTecnoCalcOrientedPoint = "CalcolaOrientedPoint";
		public const string NameTecnoGetToolInfo = "LeggiToolInfo";
		public const string NameTecnoGetPToolInfo = "LeggiPToolInfo";
		public const string NameTecnoGetStoreInfo = "LeggiStoreInfo";
		public const string NameTecnoGetStoreName = "LeggiStoreName";
		public const string NameTecnoGetGridStudPnt = "LeggiGrigliaPunto";
	}
}
