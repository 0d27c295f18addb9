/*
 * Base for objects filled from an editor Instance. The constructor copies every free parameter,
 * and then every categorized parameter, into a list indexed by each parameter's
 * TargetGPLColumnIndex. SetElement is virtual and is called from this constructor, so a subclass
 * override runs before the subclass constructor body.
 */
using System;
using System.Collections.Generic;

namespace ISOCNC.Param
{
	public abstract class DataElementsObject
	{
		private List<DataElement> elements;

		internal virtual void SetElement(int index, DataElement value)
		{
						if (elements.Count > index)
			{
				elements[index] = value;
				return;
			}
			if (elements.Count == index)
			{
				elements.Add(value);
				return;
			}
			// Gap case: with Count 2 and index 5, NullElement fills slots 2 to 4 and the value
			// goes to slot 5. The padding is added directly, so it never reaches an override.
			while (elements.Count < index)
			{
				elements.Add(DataElement.NullElement);
			}
			elements.Add(value);
		}

		private void LoadParameters(Instance instance)
		{
			foreach (ParametersList.Parameter freeParam in instance.FreeParam)
			{
				DataElement value = new DataElement(freeParam.ParamType, freeParam.Value);
				SetElement(freeParam.TargetGPLColumnIndex, value);
			}
			// Categorized parameters are loaded after free ones, so if both target the same
			// column, the category value is the one kept.
			foreach (ParametersList.Category category in instance.Categories)
			{
				foreach (ParametersList.Parameter parameter in category.Parameters)
				{
					DataElement value2 = new DataElement(parameter.ParamType, parameter.Value);
					SetElement(parameter.TargetGPLColumnIndex, value2);
				}
			}
		}

		internal DataElementsObject(Instance instance)
		{
						elements = new List<DataElement>();
			LoadParameters(instance);
		}
	}
}
