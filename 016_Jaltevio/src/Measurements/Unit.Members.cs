namespace Jaltevio.Measurements
{
    using Jaltevio.System;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;

    /// <summary>
    /// A unit of measure: a symbol and a name, and what it is made of. A unit with no factors and
    /// no divisors is a base unit; any other is its multiplier times the product of its factors
    /// over the product of its divisors (a mil is 25.4E-6 times m). Two units are compatible when
    /// they come down to the same base units, and a value converts between them by the ratio of
    /// their SI multipliers.
    /// </summary>
    public partial class Unit
    {
        private string m_symbol;
        private LIString m_name;
        private double m_multiplier = 1.0;
        private UnitCollection m_factors = new UnitCollection();
        private UnitCollection m_divisors = new UnitCollection();

        public Unit(string symbol, LIString name)
        {
            m_symbol = symbol;
            m_name = name;
            // The handle is made at once: subscribing to the unit's events goes through it.
            GC.KeepAlive(ProxyHandle);
        }

        public virtual string Symbol
        {
            get { return m_symbol; }
        }

        public virtual LIString Name
        {
            get { return m_name; }
        }

        public virtual IUnitCollection Factors
        {
            get { return m_factors; }
        }

        public virtual IUnitCollection Divisors
        {
            get { return m_divisors; }
        }

        public virtual double Multiplier
        {
            get
            {
                return m_multiplier;
            }
            set
            {
                if (value == m_multiplier)
                {
                    return;
                }
                PropertyChangingEventArgs changing = new PropertyChangingEventArgs("Multiplier", -1, value, null);
                raise_PropertyChanging(this, changing);
                if (changing.AllowChange == false)
                {
                    throw new global::System.Exception(string.Format(Library.LocalizedString("Property modification denied: {0}"), changing.DenialDescription));
                }
                double previous = m_multiplier;
                m_multiplier = value;
                raise_PropertyChanged(this, new PropertyChangedEventArgs("Multiplier", previous));
            }
        }

        /// <summary>
        /// The base units the unit comes down to above the fraction bar.
        /// </summary>
        public virtual IUnitCollection SIFactors
        {
            get { return Reduce(true); }
        }

        /// <summary>
        /// The base units the unit comes down to under the fraction bar.
        /// </summary>
        public virtual IUnitCollection SIDivisors
        {
            get { return Reduce(false); }
        }

        /// <summary>
        /// The value of one unit in its base units: for mm, 0.001.
        /// </summary>
        public virtual double SIMultiplier
        {
            get
            {
                double multiplier = m_multiplier;
                foreach (IUnit factor in m_factors)
                {
                    multiplier *= factor.SIMultiplier;
                }
                foreach (IUnit divisor in m_divisors)
                {
                    multiplier /= divisor.SIMultiplier;
                }
                return multiplier;
            }
        }

        /// <summary>
        /// The base units written out, factors then divisors after a slash: "m", "m/s".
        /// </summary>
        public virtual string SIExpression
        {
            get
            {
                string factors = string.Join("*", SIFactors.Select(u => u.Symbol).OrderBy(s => s, StringComparer.Ordinal));
                string divisors = string.Join("*", SIDivisors.Select(u => u.Symbol).OrderBy(s => s, StringComparer.Ordinal));
                if (divisors.Length == 0)
                {
                    return factors;
                }
                return (factors.Length == 0 ? "1" : factors) + "/" + divisors;
            }
        }

        public virtual double Convert(double value, IUnit targetUnit)
        {
            if (!IsCompatible(targetUnit))
            {
                throw new global::System.Exception(string.Format(Library.LocalizedString("Unit {0} cannot be converted to {1}"), m_symbol, targetUnit == null ? "" : targetUnit.Symbol));
            }
            return value * SIMultiplier / targetUnit.SIMultiplier;
        }

        public virtual bool IsCompatible(IUnit targetUnit)
        {
            return targetUnit != null && SIExpression == targetUnit.SIExpression;
        }

        public virtual object Clone()
        {
            Unit clone = new Unit(m_symbol, m_name);
            clone.m_multiplier = m_multiplier;
            foreach (IUnit factor in m_factors)
            {
                clone.m_factors.Add(factor);
            }
            foreach (IUnit divisor in m_divisors)
            {
                clone.m_divisors.Add(divisor);
            }
            return clone;
        }

        /// <summary>
        /// The base units above (or under) the fraction bar, each one taken out on both sides
        /// where it stands on both.
        /// </summary>
        private IUnitCollection Reduce(bool above)
        {
            List<IUnit> factors = new List<IUnit>();
            List<IUnit> divisors = new List<IUnit>();
            Expand(this, factors, divisors);
            foreach (IUnit factor in factors.ToArray())
            {
                int index = divisors.FindIndex(d => (object)d == (object)factor);
                if (index >= 0)
                {
                    divisors.RemoveAt(index);
                    factors.Remove(factor);
                }
            }
            UnitCollection result = new UnitCollection();
            foreach (IUnit unit in above ? factors : divisors)
            {
                result.Add(unit);
            }
            return result;
        }

        private static void Expand(IUnit unit, List<IUnit> factors, List<IUnit> divisors)
        {
            if (unit.Factors.Count == 0 && unit.Divisors.Count == 0)
            {
                factors.Add(unit);
                return;
            }
            foreach (IUnit factor in unit.Factors)
            {
                Expand(factor, factors, divisors);
            }
            foreach (IUnit divisor in unit.Divisors)
            {
                Expand(divisor, divisors, factors);
            }
        }
    }
}
