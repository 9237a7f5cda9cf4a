/// <summary>
/// Lists the names exported by a native library. ScanDll copies the path into an unmanaged ANSI
/// buffer and passes it to CS_GET_EXPORTS. A finally block frees that buffer even if the call
/// throws. It then walks the returned array of name pointers up to the zero entry, adding each ANSI
/// name to the list in order. CS_FREE_EXPORTS is called whether or not anything was found, so a
/// null or empty array yields an empty list. __dtor only suppresses finalization.
/// </summary>
public class CDllScanner
{
    public CDllScanner()
    {
    }

    public unsafe System.Collections.ArrayList ScanDll(string name)
    {
        sbyte** exports;
        sbyte** entry;
        sbyte* nameBuffer;
        System.Collections.ArrayList listExports = new System.Collections.ArrayList();
        exports = null;
        string exportName;
        System.IntPtr exportPtr;
        System.IntPtr namePtr;
        System.IntPtr hglobal = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(name);
        nameBuffer = (sbyte*)hglobal.ToPointer();
        try
        {
            exports = Module.CS_GET_EXPORTS(nameBuffer);
        }
        finally
        {
            namePtr = new System.IntPtr(nameBuffer);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(namePtr);
        }
        // The export list is an array of name pointers ended by a zero entry; pointers are read
        // at the process's own pointer size.
        if (!((nint)0 == (nint)exports) && *(nint*)exports != 0)
        {
            entry = exports;
            do
            {
                exportPtr = new System.IntPtr(*(nint*)entry);
                exportName = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(exportPtr);
                listExports.Add(exportName);
                entry = (sbyte**)((nint)entry + sizeof(nint));
            } while (*(nint*)entry != 0);
        }
        Module.CS_FREE_EXPORTS();
        return listExports;
    }

    public void __dtor()
    {
        System.GC.SuppressFinalize(this);
    }
}
