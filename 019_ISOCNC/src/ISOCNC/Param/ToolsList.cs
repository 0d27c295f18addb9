/*
 * Turns ids from a ParameterEditorControl into Tool objects, building a fresh Tool on each access.
 * A missing id 0 falls back to a default instance; any other missing id returns null.
 */
using System;
using ParameterEditor;

namespace ISOCNC.Param
{
	public sealed partial class ToolsList
	{
		private ParameterEditorControl editor;

		public Tool this[int index]
		{
			get
			{
								Instance instance = editor.FindInstanceById(index);
				if (instance == null)
				{
					if (index != 0)
					{
						return null;
					}
					// Two double parameters at 0.0 target columns 0 and 1, which Tool maps to
					// Length and Diameter, so the default tool has no custom parameters.
					ParametersList parametersList = new ParametersList();
					parametersList.AddParameter(null, Localization2.StringTable.rp(2622), 302, TypeCode.Double, 0.0, 0);
					parametersList.AddParameter(null, Localization2.StringTable.rp(2638), 304, TypeCode.Double, 0.0, 1);
					instance = new Instance(parametersList);
				}
				return new Tool(instance);
			}
		}

		internal ToolsList(ParameterEditorControl editorControl)
		{
						editor = editorControl;
		}

		public override string ToString()
		{
						string str = Count + Localization2.StringTable.rp(2658) + ((Count == 1) ? "" : Localization2.StringTable.rp(1458));
			return Localization2.StringTable.rp(2672) + str;
		}
	}
}
