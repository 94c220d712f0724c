// SafeProxyHandle.Proxy() read as the proxy type of the 2D and 3D shape wrappers that hold a plain handle.
internal unsafe partial struct SafeProxyPointer
{
	/// <summary>
	/// Each conversion hands back the same held pointer as another type, with no check of what it
	/// points to, so the caller must know which record the handle holds. The implicit ones let the
	/// pointer pass straight to any parameter of these types.
	/// </summary>
	public static implicit operator void*(SafeProxyPointer p) { return p.m_pointer; }
	public static implicit operator Jaltevio.Interop.NativeInteropRecord18*(SafeProxyPointer p) { return (Jaltevio.Interop.NativeInteropRecord18*)p.m_pointer; }
	public static implicit operator Jaltevio.Interop.NativeInteropRecord21*(SafeProxyPointer p) { return (Jaltevio.Interop.NativeInteropRecord21*)p.m_pointer; }
	public static implicit operator Jaltevio.Interop.NativeInteropRecord24*(SafeProxyPointer p) { return (Jaltevio.Interop.NativeInteropRecord24*)p.m_pointer; }
	public static implicit operator Jaltevio.Interop.NativeInteropRecord26*(SafeProxyPointer p) { return (Jaltevio.Interop.NativeInteropRecord26*)p.m_pointer; }
	public static implicit operator Jaltevio.Interop.NativeInteropRecord29*(SafeProxyPointer p) { return (Jaltevio.Interop.NativeInteropRecord29*)p.m_pointer; }
	public static implicit operator Jaltevio.Interop.NativeInteropRecord30*(SafeProxyPointer p) { return (Jaltevio.Interop.NativeInteropRecord30*)p.m_pointer; }
	public static implicit operator Jaltevio.Interop.NativeInteropRecord32*(SafeProxyPointer p) { return (Jaltevio.Interop.NativeInteropRecord32*)p.m_pointer; }
	public static implicit operator Jaltevio.Interop.Template.NativeInteropRecord33*(SafeProxyPointer p) { return (Jaltevio.Interop.Template.NativeInteropRecord33*)p.m_pointer; }
	public static implicit operator Jaltevio.Interop.Template.NativeBlock792*(SafeProxyPointer p) { return (Jaltevio.Interop.Template.NativeBlock792*)p.m_pointer; }
	/// <summary>
	/// The slot conversions are explicit, so they take place only where a cast is written.
	/// </summary>
	public static explicit operator Jaltevio.Interop.Template.SlotEntry*(SafeProxyPointer p) { return (Jaltevio.Interop.Template.SlotEntry*)p.m_pointer; }
	public static explicit operator Jaltevio.Interop.Template.SlotMap*(SafeProxyPointer p) { return (Jaltevio.Interop.Template.SlotMap*)p.m_pointer; }
}
