using System;
using System.ComponentModel;
using System.Globalization;

namespace DocToHelpUI
{
	/// <summary>
	/// Shows a collection that can be read as text (link tags, context IDs) as that text, in
	/// grids and property views.
	/// </summary>
	public class ViewAsStringCollectionConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			IViewAsStringCollection collection = value as IViewAsStringCollection;
			if (destinationType == typeof(string) && collection != null)
				return collection.StringValue;
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
