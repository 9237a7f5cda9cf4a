// Stand-in for the COBOL runtime entry points that Module declares (COMP-X access, memory,
// cobcall, cobthreadtidy). cobcall runs the dictionary interface programs of CdiDictionary.
using System;
using System.Runtime.InteropServices;

internal partial class Module
{
    public static unsafe partial ushort cobget_x2_compx(cbl_x2_compx_t* p0)
    {
        return (ushort)((p0->hi << 8) | p0->lo);
    }

    public static unsafe partial void cobput_x2_compx(cbl_x2_compx_t* p0, ushort p1)
    {
        p0->hi = (byte)(p1 >> 8);
        p0->lo = (byte)p1;
    }

    public static unsafe partial uint cobget_x4_compx(cbl_x4_compx_t* p0)
    {
        return ((uint)p0->b0 << 24) | ((uint)p0->b1 << 16) | ((uint)p0->b2 << 8) | p0->b3;
    }

    public static unsafe partial void cobput_x4_compx(cbl_x4_compx_t* p0, uint p1)
    {
        p0->b0 = (byte)(p1 >> 24);
        p0->b1 = (byte)(p1 >> 16);
        p0->b2 = (byte)(p1 >> 8);
        p0->b3 = (byte)p1;
    }

    public static partial int cobthreadtidy()
    {
        return 0;
    }

    public static unsafe partial void* @new(uint p0)
    {
        byte* p = (byte*)Marshal.AllocHGlobal((int)p0);
        for (uint i = 0; i < p0; i++)
        {
            p[i] = 0;
        }
        return p;
    }

    public static unsafe partial void delete(void* p0)
    {
        if (p0 != null)
        {
            Marshal.FreeHGlobal((IntPtr)p0);
        }
    }

    /// <summary>
    /// Calls the program named by the zero-ended p0 with p1 arguments; the dictionary programs
    /// take (handle, block). An unknown program is an error, as in the runtime.
    /// </summary>
    public static unsafe partial int cobcall(byte* p0, int p1, byte** p2)
    {
        string name = Marshal.PtrToStringAnsi((IntPtr)p0);
        if (name.StartsWith("CDI2") && p1 == 2)
        {
            return CdiDictionary.Call(name, p2[0], p2[1]);
        }
        throw new EntryPointNotFoundException("program not found: " + name);
    }
}
