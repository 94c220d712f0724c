/*
 * Compares and rounds doubles with a tolerance Epsilon. Each comparison shifts one operand by
 * Epsilon before a strict comparison. The rounding methods nudge the value by Epsilon before
 * truncating it to Int64. The static constructor builds a shared default instance with tolerance
 * 1e-6.
 */
namespace Jaltevio.Math
{
	using Jaltevio.Interop;
	using Jaltevio.System;
	using Jaltevio.System.Generic;
	using System = global::System;
	
	
/// <include
///		file='Header.Include.xml'
///		path='Jaltevio/Approximator[@name="class"]/*'
///	/>
	public partial class Approximator : Jaltevio.Math.IApproximator
	{
		/// <summary>
		/// Created once in the static constructor and returned by DefaultApproximator. Changing its
		/// Epsilon affects every caller that uses the shared instance.
		/// </summary>
		private static Approximator m_defaultApproximator;
		private System.Double m_epsilon;
		private System.Boolean m_isDefault;
		#region IArithmetic Members
		public virtual System.Double Epsilon
		{
			get { return m_epsilon; }
			set { m_epsilon = value; }
		}
		#endregion
		#region IRelation Members
/// <include
///		file='Header.Include.xml'
///		path='Jaltevio/Approximator[@name="member" and @fullname="GreaterThan_1"]/*'
///	/>
		[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
		public virtual bool Greater( System.Double v1, System.Double v2 )
		{
			bool returnValue;
			// With Epsilon 1e-6, Greater(1.0000005, 1) is false and Greater(1.000002, 1) is true.
			if( v1 > m_epsilon + v2 )
			{
				returnValue = true;
			}
			else
			{
				returnValue = false;
			}
			return returnValue;
		}
		[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
		public virtual bool Lower( System.Double v1, System.Double v2 )
		{
			bool returnValue;
			if ( v1 < v2 - m_epsilon )
			{
				returnValue = true;
			}
			else
			{
				returnValue = false;
			}
			return returnValue;
		}
		[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
		public virtual bool GreaterEqual( System.Double v1, System.Double v2 )
		{
			bool returnValue;
			// The comparison is strict, so a v1 of exactly v2 - Epsilon counts as neither
			// GreaterEqual nor Equal.
			if ( v1 > v2 - m_epsilon )
			{
				returnValue = true;
			}
			else
			{
				returnValue = false;
			}
			return returnValue;
		}
		[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
		public virtual bool LowerEqual( System.Double v1, System.Double v2 )
		{
			bool returnValue;
			if ( v1 < m_epsilon + v2 )
			{
				returnValue = true;
			}
			else
			{
				returnValue = false;
			}
			return returnValue;
		}
		[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
		public virtual bool Equal( System.Double v1, System.Double v2 )
		{
			bool returnValue;
			// A NaN operand makes this and every other comparison here return false.
			if ( System.Math.Abs( v1 - v2 ) < m_epsilon )
			{
				returnValue = true;
			}
			else
			{
				returnValue = false;
			}
			return returnValue;
		}
		[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
		public virtual bool IsInteger( System.Double v )
		{
			bool returnValue;
			// Distance is measured to the nearest integer, so values just below an integer also
			// count.
			if ( System.Math.Abs( v - System.Math.Round( v ) ) < m_epsilon )
			{
				returnValue = true;
			}
			else
			{
				returnValue = false;
			}
			return returnValue;
		}
		#endregion
		#region IRound Members
		public virtual System.Int64 IntegralPart( System.Double v )
		{
			System.Double value;
			// Moves v away from zero by Epsilon, then the Int64 cast truncates toward zero. So
			// 2.9999995 becomes 3.0000005 and gives 3, -2.9999995 gives -3, and 2.5 gives 2. Zero
			// takes the positive branch.
			if ( v >= 0.00000000000000000000000000000e+000 )
			{
				value = m_epsilon;
			}
			else
			{
				value = -m_epsilon;
			}
			return (System.Int64)(value+v);
		}
		public virtual System.Int64 Floor( System.Double v )
		{
			System.Double value;
			// Floor(2.9999995) adds 1e-6 to get 3.0000005, floors it to 3, and IntegralPart keeps
			// 3. Floor(-1.5) gives -2.
			value = m_epsilon + v;
			value = System.Math.Floor( value );
			return IntegralPart( value );
		}
		public virtual System.Int64 Ceil( System.Double v )
		{
			System.Double value;
			// Subtracting Epsilon first lets 3.0000004 ceil to 3 rather than 4.
			value = v - m_epsilon;
			value = System.Math.Ceiling( value );
			return IntegralPart( value );
		}
		public virtual System.Int64 Nearest( System.Double v )
		{
			System.Double value;
			// Adds a half less Epsilon in the direction of v's sign, then truncates, so exact
			// halves go toward zero: 2.5 gives 2 and -2.5 gives -2, while 2.7 gives 3.
			if ( v >= 0.00000000000000000000000000000e+000 )
			{
				value = ( 5.00000000000000000000000000000e-001 - m_epsilon );
			}
			else
			{
				value = ( m_epsilon - 5.00000000000000000000000000000e-001 );
			}
			return (System.Int64)(value+v);
		}
		public virtual System.Double NearestHalfInteger( System.Double v )
		{
			// Returns the half-integer just above the floored value: 2.7 gives 2.5 and -0.2 gives
			// -0.5.
			return ( Floor( v ) + 5.00000000000000000000000000000e-001 );
		}
		public virtual System.Int64 Round( System.Double v, RoundingMethodEnum roundingMethod )
		{
			// Switches on the numeric value: 0 floors, 1 truncates, 2 ceils and 3 rounds to
			// nearest. Any other value falls back to IntegralPart.
			switch( (System.Int32)roundingMethod )
			{
				case 0:
					return Floor( v );
				case 1:
					return IntegralPart( v );
				case 2:
					return Ceil( v );
				case 3:
					return Nearest( v );
			}
			return IntegralPart( v );
		}
		[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
		public virtual bool RoundIfInteger( ref System.Double v )
		{
			System.Double value;
			value = v;
			// The cast truncates, so the distance is measured to the integer toward zero.
			// 3.0000004 passes and v becomes 3 through Nearest, while 2.9999996 truncates to 2 and
			// the method returns false with v unchanged.
			if ( System.Math.Abs( value - (System.Int64)value ) < m_epsilon )
			{
				v = Nearest( value );
				return true;
			}
			return false;
		}
		#endregion
		public static IApproximator DefaultApproximator
		{
			get { return m_defaultApproximator; }
		}
	}
}
namespace Jaltevio.Math
{
	using Jaltevio.Interop;
	using Jaltevio.System;
	using Jaltevio.System.Generic;
	using System = global::System;
	
	
	#region Constructors
	
	public partial class Approximator
	{
		static Approximator()
		{
			Library.Initialize();
			
			// Runs after Library.Initialize, so the default instance exists before any static
			// member is read.
			m_defaultApproximator = new Approximator(true);
		}
		/// <summary>
		/// Takes the default instance's tolerance.
		/// </summary>
		public Approximator()
			: this(DefaultEpsilon)
		{
		}
		private Approximator(System.Boolean isDefault)
			: base()
		{
			m_epsilon = DefaultEpsilon;
			m_isDefault = isDefault;
		}
		/// <summary>
		/// Also used by the parameterless constructor, so new instances start at 1e-6 even if
		/// DefaultApproximator's Epsilon was changed.
		/// </summary>
		private const System.Double DefaultEpsilon = 1e-6;
		public Approximator(System.Double epsilon)
			: base()
		{
			m_epsilon = epsilon;
			m_isDefault = false;
		}
	}
	#endregion
}
