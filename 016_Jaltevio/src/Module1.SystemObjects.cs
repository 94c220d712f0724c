/*
 * Static helpers on Module1 that connect native objects to managed ones. Factory methods build
 * managed objects (error and trace managers, extended properties, collections, event arguments, an
 * XML writer) and return them through their interfaces. For each native type, the helpers return a
 * fixed vtable pointer, answer cast queries, or run the type's destructor and free its memory when
 * flag bit 0 is set. ToPairArray copies a native array of pairs into a new managed array. The
 * vtable methods return static table values of Module1 and ignore the instance, so no per-object
 * state is read.
 */
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System.Diagnostic;
using Jaltevio_.System.Detail;
using Jaltevio_.System.Template;
using NativeLayouts;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Interface = Jaltevio_.System.Interface;
using Type = Jaltevio_.System.Type;

internal partial class Module1
{
	/// <summary>
	/// Hands the native pointer unchanged to the ErrorManager constructor and returns the result as
	/// IErrorManager. Nothing here checks for null, so a null pointer reaches the constructor as
	/// is.
	/// </summary>
	internal unsafe static IErrorManager CreateErrorManager(Jaltevio.System.Template.NativeStub26* unmanagedObject)
	{
		return new ErrorManager(unmanagedObject);
	}

	internal unsafe static void ReleaseHandle(NativeTemplateRecord02* instance)
	{
	}

	/// <summary>
	/// Returns false without writing to castResult or fastCast, so those outputs hold whatever the
	/// caller put there before the call.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock532* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	/// <summary>
	/// The instance is never read: every NativeBlock532, including a null pointer, gets the same
	/// table from NativeBlock532Vtable.
	/// </summary>
	internal unsafe static void* GetVtable(NativeBlock532* instance)
	{
		return NativeBlock532Vtable;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock712* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetVtable(NativeBlock712* instance)
	{
		return NativeBlock712Vtable;
	}

	/// <summary>
	/// Runs DestructPrimaryRegistry on the object and then frees its memory only when bit 0 of
	/// flags is set. For example, flags 1 or 3 destruct and free, while 0 or 2 (2 &amp; 1 == 0)
	/// only destruct, which leaves the storage with the caller.
	/// </summary>
	internal unsafe static void* DestroyAndFree(PrimaryRegistry* instance, uint flags)
	{
		// The destructor must run before the free, because it reads the object's memory.
		DestructPrimaryRegistry(instance);
		if ((flags & 1U) != 0U)
		{
			// 48 is the size passed to @delete along with the pointer.
			@delete(instance, 48uL);
		}
		// The same address is returned whether or not it was freed, so callers must not
		// dereference it after a call with bit 0 set.
		return instance;
	}

	internal unsafe static void* GetVtable(NativeBlock542* instance)
	{
		return NativeBlock542Vtable;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock542* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	/// <summary>
	/// Builds an ExtendedProperty from the name and value only, so ExtendedPropertyFeatures keeps
	/// whatever default the constructor gives it.
	/// </summary>
	internal static IExtendedProperty CreateExtendedProperty(LIString name, object value)
	{
		return new ExtendedProperty(name, value);
	}

	/// <summary>
	/// Builds the property first and then sets its features through the interface. A caller
	/// therefore gets the same result as calling the two-argument overload and then assigning
	/// ExtendedPropertyFeatures.
	/// </summary>
	internal static IExtendedProperty CreateExtendedProperty(LIString name, object value, ExtendedPropertyFeaturesEnum features)
	{
		IExtendedProperty extendedProperty = new ExtendedProperty(name, value);
		extendedProperty.ExtendedPropertyFeatures = features;
		return extendedProperty;
	}

	internal unsafe static void ReleaseHandle(RouteState* instance)
	{
	}

	/// <summary>
	/// Always returns false and touches neither output pointer, the same as the other CanCastTo
	/// overloads in this class.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock552* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetVtable(NativeBlock552* instance)
	{
		return NativeBlock552Vtable;
	}

	/// <summary>
	/// Destruct, then optionally free, for Block48A06: bit 0 of flags alone decides the free, and
	/// any other bits are ignored.
	/// </summary>
	internal unsafe static void* DestroyAndFree(Block48A06* instance, uint flags)
	{
		DestructBlock48A06(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 48uL);
		}
		return instance;
	}

	internal unsafe static void* DestroyAndFree(Block48Part12* instance, uint flags)
	{
		DestructBlock48Part12(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 48uL);
		}
		return instance;
	}

	internal unsafe static void* DestroyAndFree(Block48Part11* instance, uint flags)
	{
		DestructBlock48Part11(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 48uL);
		}
		return instance;
	}

	internal unsafe static void ReleaseHandle(NativeTemplateRecord42* instance)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock56* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetVtable(NativeBlock56* instance)
	{
		return NativeBlock56Vtable;
	}

	/// <summary>
	/// The free for StagingLedger also passes 48 as the size, as the Block48 types and the other
	/// staging types do.
	/// </summary>
	internal unsafe static void* DestroyAndFree(StagingLedger* instance, uint flags)
	{
		DestructStagingLedger(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 48uL);
		}
		return instance;
	}

	/// <summary>
	/// Each call returns a new, separate dictionary. Nothing is cached or shared between callers.
	/// </summary>
	internal static IExtendedPropertyDictionary CreateExtendedPropertyDictionary()
	{
		return new ExtendedPropertyDictionary();
	}

	internal unsafe static void ReleaseHandle(CacheHeader* instance)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock57* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetVtable(NativeBlock57* instance)
	{
		return NativeBlock57Vtable;
	}

	/// <summary>
	/// The MirrorKernel, MirrorDescriptor and MirrorCursor destroy helpers differ only in which
	/// destructor they call.
	/// </summary>
	internal unsafe static void* DestroyAndFree(MirrorKernel* instance, uint flags)
	{
		DestructMirrorKernel(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 48uL);
		}
		return instance;
	}

	internal unsafe static void* DestroyAndFree(MirrorDescriptor* instance, uint flags)
	{
		DestructMirrorDescriptor(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 48uL);
		}
		return instance;
	}

	internal unsafe static void* DestroyAndFree(MirrorCursor* instance, uint flags)
	{
		DestructMirrorCursor(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 48uL);
		}
		return instance;
	}

	/// <summary>
	/// Returns a new LIStringCollection each call, so collections handed to different callers never
	/// share contents.
	/// </summary>
	internal static ILIStringCollection CreateLIStringCollection()
	{
		return new LIStringCollection();
	}

	internal unsafe static void ReleaseHandle(NativeTemplateRecord44* instance)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock602* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetVtable(NativeBlock602* instance)
	{
		return NativeBlock602Vtable;
	}

	/// <summary>
	/// Bit 0 of flags decides whether the StagingMarker memory is released after
	/// DestructStagingMarker runs.
	/// </summary>
	internal unsafe static void* DestroyAndFree(StagingMarker* instance, uint flags)
	{
		DestructStagingMarker(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 48uL);
		}
		return instance;
	}

	internal unsafe static void ReleaseHandle(RouteInfo* instance)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock632* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetVtable(NativeBlock632* instance)
	{
		return NativeBlock632Vtable;
	}

	internal unsafe static void* DestroyAndFree(Block48Part14* instance, uint flags)
	{
		DestructBlock48Part14(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 48uL);
		}
		return instance;
	}

	internal unsafe static void* DestroyAndFree(Block48Part13* instance, uint flags)
	{
		DestructBlock48Part13(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 48uL);
		}
		return instance;
	}

	internal unsafe static void ReleaseHandle(PropertyChangedEventTarget* instance)
	{
	}

	/// <summary>
	/// Treats the PropertyChangedEventTarget pointer as an EventTarget and runs only the base
	/// EventTarget destructor on it. No memory is freed here.
	/// </summary>
	internal unsafe static void ReleaseEventTarget(PropertyChangedEventTarget* instance)
	{
		DestructEventTarget((Jaltevio_.System.EventTarget*)instance);
	}

	internal unsafe static void ReleaseHandle(Bucket* instance)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock642* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetVtable(NativeBlock642* instance)
	{
		return NativeBlock642Vtable;
	}

	/// <summary>
	/// Same destruct-then-optional-free sequence as the other Block48 helpers, applied to
	/// Block48Part30.
	/// </summary>
	internal unsafe static void* DestroyAndFree(Block48Part30* instance, uint flags)
	{
		DestructBlock48Part30(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 48uL);
		}
		return instance;
	}

	internal unsafe static void* DestroyAndFree(Block40A01* instance, uint flags)
	{
		DestructBlock40A01(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 40uL);
		}
		return instance;
	}

	/// <summary>
	/// Builds change-in-progress arguments directly from a property name, the proposed new value
	/// and an extra data object.
	/// </summary>
	internal static IPropertyChangingEventArgs CreatePropertyChangingEventArgs(string propertyName, object newValue, object data)
	{
		return new PropertyChangingEventArgs(propertyName, newValue, data);
	}

	/// <summary>
	/// Builds arguments that wrap another IPropertyChangingEventArgs together with the sender it
	/// came from, so a handler can see both this property name and the forwarded event.
	/// </summary>
	internal static IPropertyChangingEventArgs CreatePropertyChangingEventArgs(string propertyName, IPropertyChangingEventArgs forwardedArgs, object forwardedArgsSender, object data)
	{
		return new PropertyChangingEventArgs(propertyName, forwardedArgs, forwardedArgsSender, data);
	}

	/// <summary>
	/// Builds after-change arguments that carry the old value, unlike the changing variant above,
	/// which carries the new value.
	/// </summary>
	internal static IPropertyChangedEventArgs CreatePropertyChangedEventArgs(string propertyName, object oldValue, object data)
	{
		return new PropertyChangedEventArgs(propertyName, oldValue, data);
	}

	/// <summary>
	/// Builds after-change arguments that wrap a forwarded IPropertyChangedEventArgs and its
	/// sender, mirroring the forwarding overload of the changing arguments.
	/// </summary>
	internal static IPropertyChangedEventArgs CreatePropertyChangedEventArgs(string propertyName, IPropertyChangedEventArgs forwardedArgs, object forwardedArgsSender, object data)
	{
		return new PropertyChangedEventArgs(propertyName, forwardedArgs, forwardedArgsSender, data);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock652* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetVtable(NativeBlock652* instance)
	{
		return NativeBlock652Vtable;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock662* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetVtable(NativeBlock662* instance)
	{
		return NativeBlock662Vtable;
	}

	/// <summary>
	/// Returns a new StringCollection, a separate factory from CreateLIStringCollection, with its
	/// own collection type.
	/// </summary>
	internal static IStringCollection CreateStringCollection()
	{
		return new StringCollection();
	}

	internal unsafe static void ReleaseHandle(NativeTemplateRecord45* instance)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock692* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetVtable(NativeBlock692* instance)
	{
		return NativeBlock692Vtable;
	}

	internal unsafe static void* DestroyAndFree(StagingNode* instance, uint flags)
	{
		DestructStagingNode(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 48uL);
		}
		return instance;
	}

	/// <summary>
	/// UndoableActionWrapper follows the same per-type pattern: a fixed table from
	/// UndoableActionWrapperVtable and a cast query that returns false.
	/// </summary>
	internal unsafe static void* GetVtable(UndoableActionWrapper* instance)
	{
		return UndoableActionWrapperVtable;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(UndoableActionWrapper* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock702* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetVtable(NativeBlock702* instance)
	{
		return NativeBlock702Vtable;
	}

	/// <summary>
	/// Passes the native pointer straight into a new TraceManager and exposes it as ITraceManager,
	/// as CreateErrorManager does for its type.
	/// </summary>
	internal unsafe static ITraceManager CreateTraceManager(coc* unmanagedObject)
	{
		return new TraceManager(unmanagedObject);
	}

	internal unsafe static void ReleaseHandle(NativeBlock872* instance)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock51* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetVtable(NativeBlock51* instance)
	{
		return NativeBlock51Vtable;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock522* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetVtable(NativeBlock522* instance)
	{
		return NativeBlock522Vtable;
	}

	internal unsafe static void* DestroyAndFree(Block48Part34* instance, uint flags)
	{
		DestructBlock48Part34(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 48uL);
		}
		return instance;
	}

	internal unsafe static void ReleaseHandle(NativeTemplateRecord39* instance)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock442* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetVtable(NativeBlock442* instance)
	{
		return NativeBlock442Vtable;
	}

	internal unsafe static void* DestroyAndFree(StagingIndex* instance, uint flags)
	{
		DestructStagingIndex(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 48uL);
		}
		return instance;
	}

	/// <summary>
	/// The four-argument overload also records the item that was there before the change, which a
	/// replace-style event can use. The index is a long, so positions past int range can be passed.
	/// </summary>
	internal static ICollectionEventArgs CreateCollectionEventArgs(CollectionEventTypeEnum eventType, long index, object item, object previousItem)
	{
		return new CollectionEventArgs(eventType, index, item, previousItem);
	}

	/// <summary>
	/// This overload builds the event without a previous item, for events that have only the
	/// affected item.
	/// </summary>
	internal static ICollectionEventArgs CreateCollectionEventArgs(CollectionEventTypeEnum eventType, long index, object item)
	{
		return new CollectionEventArgs(eventType, index, item);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock452* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetVtable(NativeBlock452* instance)
	{
		return NativeBlock452Vtable;
	}

	internal unsafe static void ReleaseHandle(NativeBlock882* instance)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock622* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetVtable(NativeBlock622* instance)
	{
		return NativeBlock622Vtable;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock612* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetVtable(NativeBlock612* instance)
	{
		return NativeBlock612Vtable;
	}

	internal unsafe static void* DestroyAndFree(Block48Part35* instance, uint flags)
	{
		DestructBlock48Part35(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 48uL);
		}
		return instance;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock582* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetVtable(NativeBlock582* instance)
	{
		return NativeBlock582Vtable;
	}

	internal unsafe static void ReleaseHandle(NativeTemplateRecord43* instance)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock592* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetVtable(NativeBlock592* instance)
	{
		return NativeBlock592Vtable;
	}

	internal unsafe static void* DestroyAndFree(StagingManifest* instance, uint flags)
	{
		DestructStagingManifest(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 48uL);
		}
		return instance;
	}

	/// <summary>
	/// Returns a new XML writer typed only as the general IWriter interface.
	/// </summary>
	internal static Jaltevio.IO.IWriter CreateXmlWriter()
	{
		return new Jaltevio.System.Serialization.Xml.Writer();
	}

	/// <summary>
	/// Converts by numeric value only: each KeyPointDetectorEnum member becomes the
	/// KeyPointDetectorEnumTag with the same underlying number, and a value that has no matching
	/// tag member passes through unchanged without any check.
	/// </summary>
	internal static Jaltevio_.ObjectSets.Points.Generation.KeyPointDetectorEnumTag ToKeyPointDetectorEnumTag(Jaltevio.ObjectSets.Points.Generation.KeyPointDetectorEnum value)
	{
		return (Jaltevio_.ObjectSets.Points.Generation.KeyPointDetectorEnumTag)value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock332* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetVtable(NativeBlock332* instance)
	{
		return NativeBlock332Vtable;
	}

	/// <summary>
	/// Copies a native pair array into a new managed array of the same length, converting each
	/// element with PairFromNative.
	/// </summary>
	internal unsafe static Pair<Jaltevio.ObjectSets.Key, double>[] ToPairArray(NativeBlock47* unmanagedArray)
	{
		// The native size is cast to int for the allocation, so the managed length equals the
		// native count only when that count fits in an int.
		Pair<Jaltevio.ObjectSets.Key, double>[] array = new Pair<Jaltevio.ObjectSets.Key, double>[(int)GetNativeArraySize(unmanagedArray)];
		// Fills from the last index down to 0. For a size of 3 the loop visits 2, 1, 0. For a size
		// of 0 it starts at -1, never runs, and an empty array is returned.
		for (long index = (long)GetNativeArraySize(unmanagedArray) - 1L; index >= 0L; index--)
		{
			// The long index is cast to ulong for the native lookup. This is safe because the loop
			// condition keeps the index at 0 or above.
			Pair<Jaltevio.ObjectSets.Key, double> pair = PairFromNative(GetNativeArrayElement(unmanagedArray, (ulong)index));
			array[index] = pair;
		}
		return array;
	}

	internal unsafe static void* DestroyAndFree(yb* instance, uint flags)
	{
		DestructPointerHolder(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 8uL);
		}
		return instance;
	}

	[SpecialName]
	internal unsafe static gua* CopyAssign(gua* target, gua* source)
	{
		return target;
	}

	/// <summary>
	/// Treats the pointer as an AnyHolderBase and runs only that base destructor. The gue overload
	/// below does exactly the same.
	/// </summary>
	internal unsafe static void ReleaseAnyHolder(gud* instance)
	{
		DestructAnyHolderBase((AnyHolderBase*)instance);
	}

	internal unsafe static void ReleaseAnyHolder(gue* instance)
	{
		DestructAnyHolderBase((AnyHolderBase*)instance);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock342* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetVtable(NativeBlock342* instance)
	{
		return NativeBlock342Vtable;
	}

	internal unsafe static void ReleaseHandle(BufferLayout* instance)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock282* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetVtable(NativeBlock282* instance)
	{
		return NativeBlock282Vtable;
	}

	/// <summary>
	/// ShadowLedger and ShadowKernel each use the shared sequence: destruct, free only when flags
	/// &amp; 1 is nonzero, then return the pointer.
	/// </summary>
	internal unsafe static void* DestroyAndFree(ShadowLedger* instance, uint flags)
	{
		DestructShadowLedger(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 48uL);
		}
		return instance;
	}

	internal unsafe static void* DestroyAndFree(ShadowKernel* instance, uint flags)
	{
		DestructShadowKernel(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 48uL);
		}
		return instance;
	}

	internal unsafe static void ReleaseHandle(NativeTemplateRecord17* instance)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock462* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetVtable(NativeBlock462* instance)
	{
		return NativeBlock462Vtable;
	}

	/// <summary>
	/// SecondaryLedger teardown calls DestructSecondaryLedger before the optional sized free, so
	/// its fields are still valid while the destructor runs.
	/// </summary>
	internal unsafe static void* DestroyAndFree(SecondaryLedger* instance, uint flags)
	{
		DestructSecondaryLedger(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 48uL);
		}
		return instance;
	}

	internal unsafe static void* DestroyAndFree(PrimarySegment* instance, uint flags)
	{
		DestructPrimarySegment(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 48uL);
		}
		return instance;
	}

	/// <summary>
	/// PrimaryRelay follows the same flag rule: flags 0 keeps the storage and flags 1 releases it
	/// after destruction.
	/// </summary>
	internal unsafe static void* DestroyAndFree(PrimaryRelay* instance, uint flags)
	{
		DestructPrimaryRelay(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 48uL);
		}
		return instance;
	}

	internal unsafe static void ReleaseHandle(NativeTemplateRecord18* instance)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock472* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetVtable(NativeBlock472* instance)
	{
		return NativeBlock472Vtable;
	}

	internal unsafe static void* DestroyAndFree(SecondaryManifest* instance, uint flags)
	{
		DestructSecondaryManifest(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 48uL);
		}
		return instance;
	}

	internal unsafe static void* DestroyAndFree(Block48Part31* instance, uint flags)
	{
		DestructBlock48Part31(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 48uL);
		}
		return instance;
	}

	/// <summary>
	/// PrimarySignal and PrimarySession differ only in their destructor call. Both return the
	/// original address even after a free.
	/// </summary>
	internal unsafe static void* DestroyAndFree(PrimarySignal* instance, uint flags)
	{
		DestructPrimarySignal(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 48uL);
		}
		return instance;
	}

	internal unsafe static void* DestroyAndFree(PrimarySession* instance, uint flags)
	{
		DestructPrimarySession(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 48uL);
		}
		return instance;
	}

	internal unsafe static void ReleaseHandle(NativeTemplateRecord19* instance)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock482* instance, Type* targetType, Interface** castResult, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetVtable(NativeBlock482* instance)
	{
		return NativeBlock482Vtable;
	}

	/// <summary>
	/// The last destroy helper in this class, for SecondaryMarker: it destructs first, then frees
	/// when the low flag bit is set.
	/// </summary>
	internal unsafe static void* DestroyAndFree(SecondaryMarker* instance, uint flags)
	{
		DestructSecondaryMarker(instance);
		if ((flags & 1U) != 0U)
		{
			@delete(instance, 48uL);
		}
		return instance;
	}

	internal unsafe static void ReleaseHandle(TableState* instance)
	{
	}
}
