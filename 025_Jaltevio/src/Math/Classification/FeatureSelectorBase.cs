/*
 * Carries four feature-selection settings as plain auto-properties and four notification events.
 * Each event has its own delegate field. Add and remove rebuild that chain with Delegate.Combine
 * or Delegate.Remove while holding a lock on the instance, taken through
 * MethodImplOptions.Synchronized. Code in this assembly fires an event through the matching
 * internal On method, which passes this object as sender to a protected virtual raise method, so a
 * subclass can change how raising works. The proxy handle and disposal come from
 * ProxyContainerBase2.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;

namespace Jaltevio.Math.Classification;

public abstract partial class FeatureSelectorBase : ProxyContainerBase2, IFeatureSelector
{
	/// <summary>
	/// MarshalAs U1 marks the bool as a one-byte value for interop; the auto-property stores
	/// whatever it is given.
	/// </summary>
	public virtual bool FeatureSelectionEnabled
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get;
		[param: MarshalAs(UnmanagedType.U1)]
		set;
	}

	/// <summary>
	/// No range check: any double, including a negative value or NaN, is stored as given.
	/// </summary>
	public virtual double ValidationRatio { get; set; }

	public virtual bool SplitSamples
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get;
		[param: MarshalAs(UnmanagedType.U1)]
		set;
	}

	public virtual bool BalanceLearnSamples
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get;
		[param: MarshalAs(UnmanagedType.U1)]
		set;
	}

	/// <summary>
	/// Null while no handler is attached; Delegate.Remove returns null once the last handler is
	/// removed.
	/// </summary>
	private FeatureSelectorEventHandler m_featuresEvaluating;

	public virtual event FeatureSelectorEventHandler FeaturesEvaluating
	{
		// Synchronized locks this instance, so two threads adding or removing at once cannot
		// overwrite each other's chain.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			this.m_featuresEvaluating = (FeatureSelectorEventHandler)Delegate.Combine(this.m_featuresEvaluating, value);
			GC.KeepAlive(this);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			this.m_featuresEvaluating = (FeatureSelectorEventHandler)Delegate.Remove(this.m_featuresEvaluating, value);
			GC.KeepAlive(this);
		}
	}

	[SpecialName]
	protected virtual void raise_FeaturesEvaluating(object sender, IFeatureSelectorEventArgs e)
	{
		// The ?. operator reads the field once, so with no handlers nothing is called; handlers
		// run in the order they were added.
		this.m_featuresEvaluating?.Invoke(sender, e);
	}

	private FeatureSelectorEventHandler m_featuresEvaluated;

	public virtual event FeatureSelectorEventHandler FeaturesEvaluated
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			this.m_featuresEvaluated = (FeatureSelectorEventHandler)Delegate.Combine(this.m_featuresEvaluated, value);
			GC.KeepAlive(this);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			this.m_featuresEvaluated = (FeatureSelectorEventHandler)Delegate.Remove(this.m_featuresEvaluated, value);
			GC.KeepAlive(this);
		}
	}

	[SpecialName]
	protected virtual void raise_FeaturesEvaluated(object sender, IFeatureSelectorEventArgs e)
	{
		this.m_featuresEvaluated?.Invoke(sender, e);
	}

	private FeatureSelectorEventHandler m_featuresChanged;

	public virtual event FeatureSelectorEventHandler FeaturesChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			this.m_featuresChanged = (FeatureSelectorEventHandler)Delegate.Combine(this.m_featuresChanged, value);
			GC.KeepAlive(this);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			this.m_featuresChanged = (FeatureSelectorEventHandler)Delegate.Remove(this.m_featuresChanged, value);
			GC.KeepAlive(this);
		}
	}

	[SpecialName]
	protected virtual void raise_FeaturesChanged(object sender, IFeatureSelectorEventArgs e)
	{
		this.m_featuresChanged?.Invoke(sender, e);
	}

	private FeatureSelectorEventHandler m_featuresSelected;

	public virtual event FeatureSelectorEventHandler FeaturesSelected
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			this.m_featuresSelected = (FeatureSelectorEventHandler)Delegate.Combine(this.m_featuresSelected, value);
			GC.KeepAlive(this);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			this.m_featuresSelected = (FeatureSelectorEventHandler)Delegate.Remove(this.m_featuresSelected, value);
			GC.KeepAlive(this);
		}
	}

	[SpecialName]
	protected virtual void raise_FeaturesSelected(object sender, IFeatureSelectorEventArgs e)
	{
		this.m_featuresSelected?.Invoke(sender, e);
	}

	/// <summary>
	/// The sender is always this object, even when a subclass overrides the raise method.
	/// </summary>
	internal void OnFeaturesEvaluating(IFeatureSelectorEventArgs e)
	{
		raise_FeaturesEvaluating(this, e);
	}

	internal void OnFeaturesEvaluated(IFeatureSelectorEventArgs e)
	{
		raise_FeaturesEvaluated(this, e);
	}

	internal void OnFeaturesChanged(IFeatureSelectorEventArgs e)
	{
		raise_FeaturesChanged(this, e);
	}

	internal void OnFeaturesSelected(IFeatureSelectorEventArgs e)
	{
		raise_FeaturesSelected(this, e);
	}
}
