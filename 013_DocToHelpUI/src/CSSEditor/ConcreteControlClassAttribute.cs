using System;
using C1.Win.C1Ribbon;
using C1.Win.C1DynamicHelp;
using C1.Win.C1FlexGrid;

namespace CSSEditor
{
	/// <summary>
	/// Allowed on classes only. It names the concrete type to use in place of an abstract class.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	sealed internal class ConcreteControlClassAttribute : Attribute
	{
		private readonly Type _concreteType;

		public System.Type ConcreteType
		{
			get { return _concreteType; }
		}
		/// <summary>
		/// Mark class that uses as concrete class among abstract classes.
		/// </summary>
		/// <param name="concreteType"></param>
		public ConcreteControlClassAttribute(Type concreteType)
		{
			_concreteType = concreteType;
		}
	}
}
