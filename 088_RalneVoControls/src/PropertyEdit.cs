namespace RalneVo.Controls
{
	/// <summary>
	/// Editor style per item; None is zero, the default for an unset field.
	/// </summary>
	public enum PropertyEdit : int
	{
		None = 0,
		Text = 1,
		Combo = 2,
		EditCombo = 3,
		Button = 4,
		EditButton = 5,
		Checkbox = 6,
		Spin = 7,
		Password = 8,
		Date = 9,
		// Name another version of the callers uses.
		StandardTextEditor = Text,
	}
}
