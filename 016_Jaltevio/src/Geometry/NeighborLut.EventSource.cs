/*
 * Exposes PropertyChanging and PropertyChanged on NgbLUT. Managed handlers are kept in
 * WeakMulticastDelegate lists that are created on first use. Native notification is tied to each
 * list's bool conversion: the first add asks the native proxy to start raising the event, and the
 * remove that flips the list back asks it to stop. The native side reaches managed handlers
 * through raise_PropertyChanging and raise_PropertyChanged.
 */
namespace Jaltevio.Geometry
{
	using global::System;

	using Jaltevio.System;

	using Jaltevio.Interop;
	using Jaltevio.Interop.Template;

	public partial class NgbLUT
	{
		private WeakMulticastDelegate m_PropertyChanging;

		/// <summary>
		/// Creates the list lazily, so an object nobody subscribes to never allocates one.
		/// </summary>
		private WeakMulticastDelegate GetPropertyChanging()
		{
			if (m_PropertyChanging == null) { m_PropertyChanging = new WeakMulticastDelegate(); }
			return m_PropertyChanging;
		}

		public virtual event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				// The bool conversion is read before Add. The native raise is hooked only when it
				// was false, so two subscribers cause one native call, not two.
				bool hasDelegates = GetPropertyChanging();
				GetPropertyChanging().Add(value);

				if (!hasDelegates)
				{
					unsafe
					{
						Module1.NeighborLut_raise_PropertyChanging(GetProxy());
					}
				}
				GC.KeepAlive(this);
			}

			remove
			{
				bool hasDelegates = GetPropertyChanging();
				GetPropertyChanging().Remove(value);

				// Unhooks only on a true-before, false-after transition, so removing a handler
				// that was never added to an empty list makes no native call.
				if (hasDelegates && !GetPropertyChanging())
				{
					unsafe
					{
						Module1.NeighborLut_removeRaise_PropertyChanging(GetProxy());
					}
				}
				GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
		{
			// Packs sender and e into an object array in that order, because Invoke takes its
			// arguments untyped.
			GetPropertyChanging().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private WeakMulticastDelegate m_PropertyChanged;

		private WeakMulticastDelegate GetPropertyChanged()
		{
			// Same lazy creation as the PropertyChanging list. The two lists are separate, so each
			// event is hooked natively on its own.
			if (m_PropertyChanged == null) { m_PropertyChanged = new WeakMulticastDelegate(); }
			return m_PropertyChanged;
		}

		public virtual event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				bool hasDelegates = GetPropertyChanged();
				GetPropertyChanged().Add(value);

				if (!hasDelegates)
				{
					unsafe
					{
						Module1.NeighborLut_raise_PropertyChanged(GetProxy());
					}
				}
				GC.KeepAlive(this);
			}

			remove
			{
				bool hasDelegates = GetPropertyChanged();
				GetPropertyChanged().Remove(value);

				// Mirrors the PropertyChanging remove: NeighborLut_removeRaise_PropertyChanged
				// runs only when this remove empties the list by the bool conversion.
				if (hasDelegates && !GetPropertyChanged())
				{
					unsafe
					{
						Module1.NeighborLut_removeRaise_PropertyChanged(GetProxy());
					}
				}
				GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			GetPropertyChanged().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}
	}
}
