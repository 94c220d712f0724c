/*
 * Lists four variable kinds stored in a ushort, which IClassifier.VariableType holds per index
 * pair.
 */
namespace Jaltevio.Math.Classification.FuzzyLogic
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;

	public enum VariableTypeEnum : ushort
	{
		vtShoulderLeft = 0,
		vtShoulderRight = 1,
		vtShoulderBoth = 2,
		vtTrapezoidal = 3,
	}
}
