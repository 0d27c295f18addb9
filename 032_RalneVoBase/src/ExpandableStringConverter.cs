/*
 * Adapts ExpandableObjectConverter so that conversions to and from string go to two abstract
 * methods a subclass implements, while all other types fall through to the base converter.
 * ConvertTo hands the original object to ConvertToString, and ConvertFrom hands the string, typed
 * as object, to ConvertFromString; culture and context are not passed on.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace RalneVo.Base
	{
	public abstract class ExpandableStringConverter<T> : ExpandableObjectConverter
		{
		/// <summary>
		/// Separates the parts of a string representation, as in "A; Gold".
		/// </summary>
		public const char SplittingSymbol = ';';

		public abstract string ConvertToString(object tObj);
		public abstract T ConvertFromString(object tStringRepresentationObj);

		public override bool CanConvertTo(ITypeDescriptorContext context,
			Type destinationType)
			{
			if (destinationType == typeof(string))
				{
				return true;
				}
			return base.CanConvertTo(context, destinationType); // other types
			}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
			object value, Type destinationType)
			{
			if (destinationType == typeof(string))
				{
				return ConvertToString(value);
				}
			return base.ConvertTo(context, culture, value, destinationType);
			}


		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
			{
			if (sourceType == typeof(string))
				{
				return true;
				}
			return base.CanConvertFrom(context, sourceType);
			}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture,
			object value)
			{
			// This tests the runtime value rather than a declared source type, so any string
			// instance goes to ConvertFromString.
			if (value is string)
				{
				return ConvertFromString(value);
				}
			return base.ConvertFrom(context, culture, value);
			}
		}
	}
