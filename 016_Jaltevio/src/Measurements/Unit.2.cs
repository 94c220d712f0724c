namespace Jaltevio.Measurements
{
    using Jaltevio.System;
    using global::System;
    using global::System.Collections.Generic;

    /// <summary>
    /// The part of Unit that the engine held: a unit is its multiplier times the product of its
    /// factors over the product of its divisors; a unit with neither is a base unit of its own.
    /// </summary>
    public partial class Unit
    {
        private string m_symbol;
        private LIString m_name;
        private double m_multiplier = 1.0;
        private IUnitCollection m_factors;
        private IUnitCollection m_divisors;

        public unsafe Unit(string symbol, LIString name)
            : this((Jaltevio_.System.Template.NativeUnit*)null)
        {
            m_symbol = symbol;
            m_name = name;
        }

        public virtual string Symbol
        {
            get { return m_symbol; }
        }

        public virtual LIString Name
        {
            get { return m_name; }
        }

        public virtual double Multiplier
        {
            get { return m_multiplier; }
            set { m_multiplier = value; }
        }

        public virtual IUnitCollection Factors
        {
            get
            {
                if (m_factors == null)
                {
                    m_factors = new UnitCollection();
                }
                return m_factors;
            }
        }

        public virtual IUnitCollection Divisors
        {
            get
            {
                if (m_divisors == null)
                {
                    m_divisors = new UnitCollection();
                }
                return m_divisors;
            }
        }

        private bool IsBase
        {
            get { return Factors.Count == 0 && Divisors.Count == 0; }
        }

        /// <summary>
        /// The base units this unit multiplies by, each factor's base factors and each divisor's
        /// base divisors.
        /// </summary>
        public virtual IUnitCollection SIFactors
        {
            get
            {
                IUnitCollection result = new UnitCollection();
                if (IsBase)
                {
                    result.Add(this);
                    return result;
                }
                foreach (IUnit factor in Factors)
                {
                    AddAll(result, factor.SIFactors);
                }
                foreach (IUnit divisor in Divisors)
                {
                    AddAll(result, divisor.SIDivisors);
                }
                return result;
            }
        }

        public virtual IUnitCollection SIDivisors
        {
            get
            {
                IUnitCollection result = new UnitCollection();
                if (IsBase)
                {
                    return result;
                }
                foreach (IUnit factor in Factors)
                {
                    AddAll(result, factor.SIDivisors);
                }
                foreach (IUnit divisor in Divisors)
                {
                    AddAll(result, divisor.SIFactors);
                }
                return result;
            }
        }

        /// <summary>
        /// The multiplier to the base units: 1E-3 for a millimetre given as 1E-3 times a metre.
        /// </summary>
        public virtual double SIMultiplier
        {
            get
            {
                if (IsBase)
                {
                    return m_multiplier;
                }
                double multiplier = m_multiplier;
                foreach (IUnit factor in Factors)
                {
                    multiplier *= factor.SIMultiplier;
                }
                foreach (IUnit divisor in Divisors)
                {
                    multiplier /= divisor.SIMultiplier;
                }
                return multiplier;
            }
        }

        /// <summary>
        /// The base unit symbols, factors joined by "*" and divisors after a "/".
        /// </summary>
        public virtual string SIExpression
        {
            get
            {
                string expression = string.Join("*", Symbols(SIFactors).ToArray());
                List<string> divisors = Symbols(SIDivisors);
                if (divisors.Count > 0)
                {
                    expression += "/" + string.Join("*", divisors.ToArray());
                }
                return expression;
            }
        }

        /// <summary>
        /// Units are compatible when they reduce to the same base units.
        /// </summary>
        public virtual bool IsCompatible(IUnit targetUnit)
        {
            return targetUnit != null && Same(Symbols(SIFactors), Symbols(targetUnit.SIFactors)) && Same(Symbols(SIDivisors), Symbols(targetUnit.SIDivisors));
        }

        /// <summary>
        /// The value in this unit given in targetUnit; incompatible units throw.
        /// </summary>
        public virtual double Convert(double value, IUnit targetUnit)
        {
            if (!IsCompatible(targetUnit))
            {
                throw new global::System.Exception(string.Format(Library.LocalizedString("Units {0} and {1} cannot be converted"), this.Name, targetUnit == null ? null : targetUnit.Name));
            }
            return value * SIMultiplier / targetUnit.SIMultiplier;
        }

        public virtual object Clone()
        {
            Unit clone = new Unit(m_symbol, m_name);
            clone.m_multiplier = m_multiplier;
            AddAll(clone.Factors, Factors);
            AddAll(clone.Divisors, Divisors);
            return clone;
        }

        private static void AddAll(IUnitCollection target, IUnitCollection units)
        {
            foreach (IUnit unit in units)
            {
                target.Add(unit);
            }
        }

        private static List<string> Symbols(IUnitCollection units)
        {
            List<string> symbols = new List<string>();
            foreach (IUnit unit in units)
            {
                symbols.Add(unit.Symbol);
            }
            symbols.Sort(StringComparer.Ordinal);
            return symbols;
        }

        private static bool Same(List<string> first, List<string> second)
        {
            if (first.Count != second.Count)
            {
                return false;
            }
            for (int i = 0; i < first.Count; i++)
            {
                if (first[i] != second[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
