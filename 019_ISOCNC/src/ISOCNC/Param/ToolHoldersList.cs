/*
 * Turns ids from a ParameterEditorControl into ToolHolder objects. When an id has no Instance, id
 * 0 gets a default five-parameter instance and any other id gets null. ToString reports Count with
 * a plural suffix.
 */
using System;
using ParameterEditor;

namespace ISOCNC.Param
{
	public sealed partial class ToolHoldersList
	{
		private ParameterEditorControl editor;

		public ToolHolder this[int index]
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
					// Builds free parameters targeting columns 0 to 4, each a double 0.0, to match
					// the five ToolHolder.SetElement cases; 111 to 115 become their MsgIDs.
					ParametersList parametersList = new ParametersList();
					parametersList.AddParameter(null, Localization2.StringTable.rp(2412), 111, TypeCode.Double, 0.0, 0);
					parametersList.AddParameter(null, Localization2.StringTable.rp(2424), 112, TypeCode.Double, 0.0, 1);
					parametersList.AddParameter(null, Localization2.StringTable.rp(2436), 113, TypeCode.Double, 0.0, 2);
					parametersList.AddParameter(null, Localization2.StringTable.rp(2448), 114, TypeCode.Double, 0.0, 3);
					parametersList.AddParameter(null, Localization2.StringTable.rp(2462), 115, TypeCode.Double, 0.0, 4);
					instance = new Instance(parametersList);
				}
				// A new ToolHolder is built on every access, so changes to a returned object are
				// not seen by later reads.
				return new ToolHolder(instance);
			}
		}

		internal ToolHoldersList(ParameterEditorControl editorControl)
		{
						editor = editorControl;
		}

		public override string ToString()
		{
						// The plural suffix is left off only when Count is exactly 1.
						string str = Count + Localization2.StringTable.rp(2474) + ((Count == 1) ? "" : Localization2.StringTable.rp(1458));
			return Localization2.StringTable.rp(2502) + str;
		}
	}
}
