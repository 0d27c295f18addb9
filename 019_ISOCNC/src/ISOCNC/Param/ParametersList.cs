/*
 * Holds named, typed parameters, either inside named categories or as free parameters, and lets
 * callers look them up by name, set their contents and deep-copy the whole set. AddCategory and
 * AddParameter build the structure; AddParameterContent then fills values by parameter name
 * through the name indexer. The free list and the category lists are read directly by
 * DataElementsObject, which copies each value into the column given by its target index.
 */
using System;
using System.Collections.Generic;

namespace ISOCNC.Param
{
	/// <summary>
	/// Carries the index of a missing attribute; no message is set.
	/// </summary>
	public class AttributeLackException : Exception
	{
		private ushort attributeIndex;

		public ushort AttributeIndex
		{
			get
			{
								return attributeIndex;
			}
		}

		internal AttributeLackException(ushort attrIndex)
		{
						attributeIndex = attrIndex;
		}
	}

	public class ParametersList
	{
		/// <summary>
		/// A named group of parameters with a message id; its Parameters list is exposed directly
		/// and can be changed by callers.
		/// </summary>
		public class Category
		{
			private string categoryName;

			private int categoryMsgId;

			private List<Parameter> parameters;

			public string Name
			{
				get
				{
										return categoryName;
				}
			}

			public int MsgID
			{
				get
				{
										return categoryMsgId;
				}
			}

			public List<Parameter> Parameters
			{
				get
				{
										return parameters;
				}
			}

			public Category(string name, int msgId)
			{
								parameters = new List<Parameter>();
				categoryName = name;
				categoryMsgId = msgId;
			}

			/// <summary>
			/// Each parameter is cloned, so the copy's list and Parameter objects are new, but each
			/// Value object is passed on as the same reference.
			/// </summary>
			public Category Clone()
			{
								Category category = new Category(categoryName, categoryMsgId);
				foreach (Parameter parameter in parameters)
				{
					category.parameters.Add(parameter.Clone());
				}
				return category;
			}

			public override string ToString()
			{
								return Localization2.StringTable.rp(6550);
			}
		}

		/// <summary>
		/// One typed parameter: ParamType decides how AddParameterContent parses text, and
		/// TargetGPLColumnIndex decides which element slot it fills.
		/// </summary>
		public class Parameter
		{
			private string paramName;

			private int parameterMsgId;

			private TypeCode paramType;

			private object paramValue;

			private int targetColumnIndex;

			public string Name
			{
				get
				{
										return paramName;
				}
			}

			public int MsgID
			{
				get
				{
										return parameterMsgId;
				}
			}

			public TypeCode ParamType
			{
				get
				{
										return paramType;
				}
			}

			public object Value
			{
				get
				{
										return paramValue;
				}
				set
				{
					paramValue = value;
				}
			}

			public int TargetGPLColumnIndex
			{
				get
				{
										return targetColumnIndex;
				}
			}

			/// <summary>
			/// The second argument is stored as MsgID, while the last one becomes
			/// TargetGPLColumnIndex.
			/// </summary>
			public Parameter(string name, int GPLColumnIndex, TypeCode valueType, object value, int targetGPLColumnIndex)
			{
								paramName = name;
				parameterMsgId = GPLColumnIndex;
				paramType = valueType;
				paramValue = value;
				targetColumnIndex = targetGPLColumnIndex;
			}

			public Parameter Clone()
			{
								return new Parameter(paramName, parameterMsgId, paramType, paramValue, targetColumnIndex);
			}

			public override string ToString()
			{
								string str = Localization2.StringTable.rp(6572) + paramName + Localization2.StringTable.rp(108);
				string str2 = Localization2.StringTable.rp(6592) + paramType;
				return Localization2.StringTable.rp(6610) + str + Localization2.StringTable.rp(260) + str2;
			}
		}

		private List<Category> categories;

		private List<Parameter> freeParams;

		private string helpImagePath;

		private string defaultIconPath;

		/// <summary>
		/// Searches free parameters first and then each category in order, with case-sensitive
		/// matching, and returns the first match. If two parameters share a name, the later ones
		/// can never be reached; it returns null when nothing matches.
		/// </summary>
		public Parameter this[string name]
		{
			get
			{
								foreach (Parameter freeParam in freeParams)
				{
					if (freeParam.Name == name)
					{
						return freeParam;
					}
				}
				foreach (Category category in categories)
				{
					foreach (Parameter parameter in category.Parameters)
					{
						if (parameter.Name == name)
						{
							return parameter;
						}
					}
				}
				return null;
			}
		}

		public string HelpImagePath
		{
			get
			{
								return helpImagePath;
			}
			set
			{
				helpImagePath = value;
			}
		}

		public string DefaultIconPath
		{
			get
			{
								return defaultIconPath;
			}
			set
			{
				defaultIconPath = value;
			}
		}

		public List<Parameter> FreeParam
		{
			get
			{
								return freeParams;
			}
		}

		public List<Category> Categories
		{
			get
			{
								return categories;
			}
		}

		public ParametersList()
		{
						categories = new List<Category>();
			freeParams = new List<Parameter>();
		}

		/// <summary>
		/// Deep-copies the category and free-parameter structure through Clone; the two path
		/// strings are copied as references.
		/// </summary>
		public ParametersList(ParametersList ctCopy)
			: this()
		{
						foreach (Category category in ctCopy.categories)
			{
				categories.Add(category.Clone());
			}
			foreach (Parameter parameter in ctCopy.freeParams)
			{
				freeParams.Add(parameter.Clone());
			}
			HelpImagePath = ctCopy.HelpImagePath;
			DefaultIconPath = ctCopy.DefaultIconPath;
		}

		/// <summary>
		/// Names are compared case-insensitively through GetCategory, so adding "Main" after "MAIN"
		/// does nothing and the first msgId is kept.
		/// </summary>
		public void AddCategory(string name, int msgId)
		{
						Category category = GetCategory(name);
			if (category == null)
			{
				category = new Category(name, msgId);
				categories.Add(category);
			}
		}

		/// <summary>
		/// With a null category name, or a name that GetCategory cannot find, the parameter is
		/// added to the free list instead.
		/// </summary>
		public void AddParameter(string cat, string pName, int pGPLColIndex, TypeCode pType, object pValue, int pTargetGPLColIndex)
		{
						Parameter item = new Parameter(pName, pGPLColIndex, pType, pValue, pTargetGPLColIndex);
			if (cat != null)
			{
				Category category = GetCategory(cat);
				if (category != null)
				{
					category.Parameters.Add(item);
					return;
				}
			}
			freeParams.Add(item);
		}

		/// <summary>
		/// Parses the text by the parameter's declared type, using int.Parse or double.Parse with
		/// the current culture, so bad text throws FormatException. Types other than Int32, String
		/// and Double, and unknown names, leave everything unchanged.
		/// </summary>
		public void AddParameterContent(string name, string value)
		{
						Parameter parameter = this[name];
			if (parameter != null)
			{
				switch (parameter.ParamType)
				{
				case TypeCode.Int32:
					parameter.Value = int.Parse(value);
					break;
				case TypeCode.String:
					parameter.Value = value;
					break;
				case TypeCode.Double:
					parameter.Value = double.Parse(value);
					break;
				}
			}
		}

		/// <summary>
		/// Returns true only when the name exists and the new object is not the same as the stored
		/// one under the object == operator; otherwise it changes nothing.
		/// </summary>
		public bool AddParameterContent(string name, object value)
		{
						Parameter parameter = this[name];
			if (parameter == null)
			{
				return false;
			}
			if (parameter.Value == value)
			{
				return false;
			}
			parameter.Value = value;
			return true;
		}

		public object GetParameterContent(string name, out TypeCode valueType)
		{
						Parameter parameter = this[name];
			valueType = parameter.ParamType;
			return parameter.Value;
		}

		/// <summary>
		/// Compares names after ToUpper on both sides and returns the first match, or null.
		/// </summary>
		public Category GetCategory(string desc)
		{
						foreach (Category category in categories)
			{
				if (category.Name.ToUpper() == desc.ToUpper())
				{
					return category;
				}
			}
			return null;
		}
	}
}
