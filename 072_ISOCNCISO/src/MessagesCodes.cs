namespace ISOCNC.ISO
{
	/// <summary>The codes of the processors' own messages (MessagesResourceManager).</summary>
	public enum MessagesCodes
	{
		error,
		error_DisplacementUpdatingProblem,
		error_ExecutedDisplacement_ActionTimer,
		error_ExecutedFRateOfDisplacement_ActionTimer,
		error_FirstExecutionOfGPLFunction,
		error_MacroChangeConsequence,
		error_PartialReset,
		error_UpdateMachineStatus,
		error_Update_Outfit,
		isoValidationError,
		isoValidationOpStateError,
		virtualAxesNotConfigured
	}
}
