// SafeProxyHandle<T>::Proxy() of the C++/CLI wrappers of part 016: the conversions of the handle's
// native pointer to the proxy type each of these wrappers reads it as (see 025's SafeProxyHandle.Proxy.cs).
internal unsafe partial struct SafeProxyPointer
{
	public static implicit operator global::Jaltevio.Interop.NativeInteropRecord01*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.NativeInteropRecord01*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.NativeInteropRecord18*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.NativeInteropRecord18*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.NativeInteropRecord21*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.NativeInteropRecord21*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.NativeInteropRecord24*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.NativeInteropRecord24*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.NativeInteropRecord26*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.NativeInteropRecord26*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.NativeInteropRecord29*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.NativeInteropRecord29*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.NativeInteropRecord30*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.NativeInteropRecord30*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.NativeInteropRecord32*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.NativeInteropRecord32*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.NativeInteropRecord35*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.NativeInteropRecord35*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.NativeInteropRecord36*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.NativeInteropRecord36*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.BufferChunk*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.BufferChunk*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.BufferMap*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.BufferMap*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.HandleState*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.HandleState*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.LayerDescriptor*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.LayerDescriptor*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.LayerMap*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.LayerMap*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeBlock07*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeBlock07*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeBlock08*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeBlock08*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeBlock09*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeBlock09*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeBlock10*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeBlock10*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeBlock11*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeBlock11*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeBlock132*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeBlock132*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeBlock23*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeBlock23*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeBlock672*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeBlock672*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeBlock682*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeBlock682*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeBlock792*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeBlock792*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeBufferK*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeBufferK*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeBufferL*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeBufferL*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeInteropRecord10*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeInteropRecord10*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeInteropRecord11*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeInteropRecord11*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeInteropRecord33*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeInteropRecord33*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeTemplateRecord08*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeTemplateRecord08*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeTemplateRecord10*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeTemplateRecord10*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeTemplateRecord28*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeTemplateRecord28*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeTemplateRecord32*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeTemplateRecord32*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.PageInfo*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.PageInfo*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.RecordLayout*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.RecordLayout*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.RouteMap*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.RouteMap*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.SlotEntry*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.SlotEntry*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.SlotMap*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.SlotMap*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.TokenDescriptor*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.TokenDescriptor*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.TokenEntry*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.TokenEntry*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.System.Template.NativeBlock05*(SafeProxyPointer pointer) { return (global::Jaltevio.System.Template.NativeBlock05*)pointer.m_pointer; }
	public static implicit operator void*(SafeProxyPointer pointer) { return pointer.m_pointer; }
}
