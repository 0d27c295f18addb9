namespace ISOCNC.ISO
{
	/// <summary>How the axes are interpolated: three linear axes, five axes, by the kinematics, or tool point.</summary>
	public enum InterpolationKind
	{
		ThreeAxes,
		FiveAxes,
		Cinematic,
		POINT
	}

	/// <summary>The change of interpolation kind that an instruction asks for (M089/M090/M139).</summary>
	public enum InterpolationKindSwitch
	{
		None,
		FromThreeToFiveAxes,
		FromFiveToThreeAxes,
		M089,
		No_M089_M090_M139
	}

	/// <summary>How the F word is read: feed per minute or inverse time (G94/G93).</summary>
	public enum FeedRateInterpretationMode
	{
		FeedPerMinute,
		InverseTime,
		Direct = FeedPerMinute,
		ExecutionTimeReciprocal = InverseTime
	}

	/// <summary>The change of feed rate mode that an instruction asks for (M093/M094).</summary>
	public enum FeedRateInterpretationModeSwitch
	{
		None,
		FromDirectToExecutionTimeReciprocal,
		FromExecutionTimeReciprocalToDirect,
		No_M094_M093
	}

	/// <summary>The rotary axes a G216 macro enables: none, the original B/C pair, or all.</summary>
	public enum RotaryAxesEnableState
	{
		N,
		BCORIGINALSET,
		ALLAXES
	}
}
