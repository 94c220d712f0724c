using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jaltevio.System.Template
{

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk012
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk012 * instance )
    {
        // Forwards the pointer unchanged, so it must point at a live 8-byte value of this type for
        // the whole call.
        global::Module1.aftu( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk022
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk022 * instance )
    {
        // Passes the instance straight through with no check; the caller must supply a valid
        // pointer to this 8-byte layout.
        global::Module1.afto( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk032
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk032 * instance )
    {
        // The pointer is handed on as given; a null or stale pointer reaches the native routine
        // unchanged.
        global::Module1.aftq( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk042
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk042 * instance )
    {
        // The instance must stay allocated until this call returns; nothing here pins or copies
        // it.
        global::Module1.aftk( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk052
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk052 * instance )
    {
        // Forwards the pointer as is; the struct's 8-byte size must match what the native side
        // expects.
        global::Module1.aftm( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk062
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk062 * instance )
    {
        // Relays the instance pointer without validation; the caller owns the memory it points to.
        global::Module1.aftg( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk072
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk072 * instance )
    {
        // The pointer passes through untouched, so its lifetime is the caller's responsibility.
        global::Module1.afti( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk082
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk082 * instance )
    {
        // Hands the native routine the same address it received; the layout must stay 8 bytes.
        global::Module1.aftc( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk092
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk092 * instance )
    {
        // No checks are made here; a valid, live instance pointer is a precondition.
        global::Module1.afte( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk102
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk102 * instance )
    {
        // Forwards the pointer directly; the storage behind it must outlive the call.
        global::Module1.afsy( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk112
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk112 * instance )
    {
        // The instance is passed by address, so the native routine sees the caller's own storage.
        global::Module1.afta( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk122
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk122 * instance )
    {
        // Relays the pointer unchanged; keep the struct size at 8 or the native side reads the
        // wrong bytes.
        global::Module1.afsu( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk132
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk132 * instance )
    {
        // The pointer is neither checked nor copied before the native call.
        global::Module1.afsw( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk142
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk142 * instance )
    {
        // The caller must keep the instance alive and correctly laid out until this returns.
        global::Module1.afsq( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk152
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk152 * instance )
    {
        // Passes the address through as received; ownership stays with the caller.
        global::Module1.afss( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk162
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk162 * instance )
    {
        // Forwards the pointer without validation; it must reference this 8-byte type.
        global::Module1.afsm( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk172
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk172 * instance )
    {
        // The native routine receives the caller's storage directly, not a copy.
        global::Module1.afso( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk182
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk182 * instance )
    {
        // Relays the instance pointer; its memory must remain valid for the whole call.
        global::Module1.afsi( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk192
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk192 * instance )
    {
        // No null or lifetime check happens here; the caller guarantees both.
        global::Module1.afsk( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk202
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk202 * instance )
    {
        // Passes the pointer straight on; the 8-byte layout is part of the contract.
        global::Module1.afsg( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk212
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk212 * instance )
    {
        // The instance address is forwarded unchanged to the native routine.
        global::Module1.afuq( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk222
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk222 * instance )
    {
        // The caller owns the pointed-to storage and must keep it alive through the call.
        global::Module1.afsc( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk232
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk232 * instance )
    {
        // Forwards the pointer with no check; it must point at a value of this type.
        global::Module1.afse( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk242
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk242 * instance )
    {
        // Hands over the caller's address directly, so the native side works on that storage.
        global::Module1.afry( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk252
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk252 * instance )
    {
        // The pointer is passed as given; a stale address reaches native code unchanged.
        global::Module1.afsa( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk262
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk262 * instance )
    {
        // Relays the instance without validation; size and layout must stay as declared.
        global::Module1.afru( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk272
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk272 * instance )
    {
        // The instance pointer goes through untouched; its lifetime is the caller's to manage.
        global::Module1.afrw( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk282
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk282 * instance )
    {
        // Forwards the address directly; the memory must stay valid until the call returns.
        global::Module1.afrq( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk292
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk292 * instance )
    {
        // No checks are made here; the caller supplies a valid instance pointer.
        global::Module1.afrs( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk302
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk302 * instance )
    {
        // Passes the caller's storage by address, not by copy.
        global::Module1.afrm( instance );
    }
};

/// <summary> Opaque native value. </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct NativeThunk312
{
    /// <summary> The native storage. </summary>
    private   long m_storage                   ;
    /// <summary> Invokes the native routine on the given instance. </summary>
    /// <param name="instance"> The native instance. </param>
    [SpecialName]
    public  static  void Invoke             ( NativeThunk312 * instance )
    {
        // Forwards the pointer unchanged; it must reference a live 8-byte instance.
        global::Module1.afro( instance );
    }
};

}
