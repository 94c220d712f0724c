/*
 * Declares a measurement unit built from factor and divisor unit collections and a multiplier,
 * with SI forms of each and an SI expression; units can be compared, cloned, checked for
 * compatibility and used to convert a value to a target unit.
 */
namespace Jaltevio.Measurements
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.Serialization;
	using global::System.Linq;
	using global::System.Text;
	using Jaltevio.System;

	public interface IUnit
		: IComparable, ICloneable
	{
		#region Properties
		string Symbol { get; }
		LIString Name { get; }
		IUnitCollection Factors { get; }
		IUnitCollection Divisors { get; }
		double Multiplier { get; set; }
		IUnitCollection SIFactors { get; }
		IUnitCollection SIDivisors { get; }
		double SIMultiplier { get; }
		string SIExpression { get; }
		#endregion Properties

		#region Functions
		double Convert(double value, IUnit targetUnit);
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		bool IsCompatible(IUnit targetUnit);
		#endregion Functions
	}
}
