/*
 * A mutable pair of a TypeCode and a boxed value, plus one shared NullElement whose Type is
 * TypeCode.Empty and whose Value is null.
 */
using System;

namespace ISOCNC.Param
{
	public class DataElement
	{
		/// <summary>
		/// Every padded slot in a DataElementsObject points to this one instance, so changing its
		/// Type or Value changes all of them.
		/// </summary>
		public static DataElement NullElement;

		private TypeCode dataType;

		private object data;

		public TypeCode Type
		{
			get
			{
								return dataType;
			}
			set
			{
				dataType = value;
			}
		}

		public object Value
		{
			get
			{
								return data;
			}
			set
			{
				data = value;
			}
		}

		static DataElement()
		{
						NullElement = new DataElement();
		}

		public DataElement(TypeCode type, object value)
		{
						dataType = type;
			data = value;
		}

		private DataElement()
		{
					}
	}
}
