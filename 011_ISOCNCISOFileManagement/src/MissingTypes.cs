// The enums, codes and delegates that this part's files use and no file held, written from their callers.
using System;

namespace ISOCNC.ISOFileManagement
{
	/// <summary>How the operator may interact with the shown ISO program (Free is unbound; the others follow the execution).</summary>
	public enum InteractionMode
	{
		Free,
		PartiallyBound,
		TotallyBound,
		FreeSelection,
		BlockSelection,
		NoInteractive,
		Manual,
		AutoallInteractionEnabled,
		AutoallInteractionDisabled
	}

	/// <summary>The message keys this part asks MessagesResourceManager for.</summary>
	public enum MessagesCodes
	{
		anyFile,
		createNewIsoLine,
		error,
		filterAllFiles,
		filterISOFiles,
		filterTestTwoValueISOFiles,
		modifyIsoLine,
		openFile,
		save,
		saveFile,
		savingISOFileError,
		textFilesOfPromptFile,
		twoValuesTextFilesOfPromptFileScientifici
	}

	public delegate void ExecutionLineChangedEventHandler(object sender, ExecutionLineChangedEventArgs e);

	public partial class ISOCodeDisplayer
	{
		public delegate void ExtremeLineSelectionSteChangedEventHandler(object sender, ExtremeLineSelectionStateChangedEventArgs e);

		public delegate void SelectedLineChangedEventHandler(object sender, SelectedLineChangedEventArgs e);
	}

	public sealed partial class ISOFileManager
	{
		public delegate void OpenISOFileChangeEventHandler(object sender, OpenISOFileChangedEventArgs e);

		public delegate void ValidateISOFileEventHandler(object sender, EventArgs e);
	}
}

namespace RalneVo.Base
{
	public delegate void ModifiedStateChangedEventHandler(object sender, ISOCNC.ISOFileManagement.ModifiedStateChangedEventArgs e);
}

namespace ISOCNC.ISOFileManagement.LinesEditor
{
	/// <summary>What an edited line does to the program: where it goes relative to the selected line.</summary>
	public enum ActionType
	{
		InsertAfterSelectedLine,
		InsertBeforeSelectedLine,
		InsertReplacingSelectedLine
	}

	/// <summary>Whether a line editor makes a new line or changes the selected one.</summary>
	public enum EditorType
	{
		Unspecified,
		EditNewLine,
		ModifyExisting
	}

	public delegate void DoSomethingWithISOLineEventHandler(object sender, DoSomethingWithISOLineEventArgs e);

	public delegate void CloseEditorEventHandler(object sender, EventArgs e);

	public partial class ISOKeypad
	{
		public delegate void ButtonPressedHandler(object sender, ButtonPressedEventArgs e);
	}

	public partial class ISOEditingLineElementsDisplayer
	{
		public delegate void ExtremeElementSelectionSteChangedEventHandler(object sender, ExtremeElementSelectionStateChangedEventArgs e);

		public delegate void SelectedElementChangedEventHandler(object sender, SelectedElementChangedEventArgs e);

		public partial class ISOEditingLineElementsContainerList
		{
			public delegate void ContentChangedEventHandler(object sender, EventArgs e);
		}
	}
}

namespace ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements
{
	/// <summary>How a comment is written in an ISO line: after a semicolon, or between round brackets.</summary>
	public enum CommentType
	{
		AfterSemicolon,
		BetweenRoundBrackets
	}

	/// <summary>The code of an InvalidElementsSequenceException (nothing in the tree raises one).</summary>
	public enum InvalidElementsSequenceCode
	{
	}
}
