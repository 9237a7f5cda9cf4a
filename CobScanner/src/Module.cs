internal partial class Module
{
    /// <summary>
    /// Entry points into the native COBOL runtime and helper code. They are called directly,
    /// without the runtime security stack walk.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial ushort cobget_x2_compx(cbl_x2_compx_t* p0);

    /// <summary>
    /// Write counterpart of cobget_x2_compx: the first argument points at the two-byte COMP-X field
    /// and the second is the value to store.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial void cobput_x2_compx(cbl_x2_compx_t* p0, ushort p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial void cobput_x4_compx(cbl_x4_compx_t* p0, uint p1);

    /// <summary>
    /// NextParam reads the usage value at offset 12 of the CSI block through this call and casts
    /// the unsigned result to int.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial uint cobget_x4_compx(cbl_x4_compx_t* p0);

    /// <summary>
    /// Takes no arguments and returns an int status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static partial int cobthreadtidy();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial void delete(void* p0);

    /// <summary>
    /// The @ prefix lets the C# keyword new serve as the method name. The argument is an unsigned
    /// 32-bit value and the result an untyped pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial void* @new(uint p0);

    /// <summary>
    /// Takes a byte pointer, an int and an array of byte pointers, and returns an int.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial int cobcall(byte* p0, int p1, byte** p2);

    /// <summary>
    /// ScanDll calls this only after every export name has been copied into managed strings, and
    /// also when the list was null or empty.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static partial void CS_FREE_EXPORTS();

    /// <summary>
    /// ScanDll passes an ANSI copy of the name and treats the result as either null or an array of
    /// string pointers ended by a zero entry.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial sbyte** CS_GET_EXPORTS(sbyte* p0);

    /// <summary>
    /// Declared with extern, unlike the partial declarations above, but it carries the same
    /// direct-call attributes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ar(void* p0, uint p1, void* p2);

    /// <summary>
    /// Always reports success for every loader notification.
    /// </summary>
    public static unsafe int DllMain(void* hModule, uint ul_reason_for_call, void* lpReserved)
    {
        return 1;
    }
}
