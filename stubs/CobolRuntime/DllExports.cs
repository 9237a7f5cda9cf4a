// Stand-in for the native export lister behind CS_GET_EXPORTS/CS_FREE_EXPORTS: reads the
// export name table of a Windows PE (32- or 64-bit) DLL and hands it out as a zero-ended array
// of ANSI strings, freed by the next CS_FREE_EXPORTS.
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;

internal partial class Module
{
    static ArrayList s_exportBlocks = new ArrayList();

    public static unsafe partial sbyte** CS_GET_EXPORTS(sbyte* p0)
    {
        ArrayList names;
        try
        {
            names = ReadExportNames(File.ReadAllBytes(new string(p0)));
        }
        catch (Exception)
        {
            return null;
        }
        IntPtr table = Marshal.AllocHGlobal(IntPtr.Size * (names.Count + 1));
        s_exportBlocks.Add(table);
        for (int i = 0; i < names.Count; i++)
        {
            IntPtr s = Marshal.StringToHGlobalAnsi((string)names[i]);
            s_exportBlocks.Add(s);
            Marshal.WriteIntPtr(table, i * IntPtr.Size, s);
        }
        Marshal.WriteIntPtr(table, names.Count * IntPtr.Size, IntPtr.Zero);
        return (sbyte**)table;
    }

    public static partial void CS_FREE_EXPORTS()
    {
        foreach (IntPtr p in s_exportBlocks)
        {
            Marshal.FreeHGlobal(p);
        }
        s_exportBlocks.Clear();
    }

    static ArrayList ReadExportNames(byte[] pe)
    {
        ArrayList names = new ArrayList();
        int header = BitConverter.ToInt32(pe, 0x3C);
        if (BitConverter.ToUInt32(pe, header) != 0x4550)
        {
            throw new BadImageFormatException("not a PE file");
        }
        int sections = BitConverter.ToUInt16(pe, header + 6);
        int optional = header + 24;
        int optionalSize = BitConverter.ToUInt16(pe, header + 20);
        // The data directories follow 96 bytes of PE32 or 112 bytes of PE32+ optional header.
        int directories = optional + (BitConverter.ToUInt16(pe, optional) == 0x20b ? 112 : 96);
        int exportRva = BitConverter.ToInt32(pe, directories);
        if (exportRva == 0)
        {
            return names;
        }
        int sectionTable = optional + optionalSize;
        int exportDir = RvaToOffset(pe, sectionTable, sections, exportRva);
        int count = BitConverter.ToInt32(pe, exportDir + 24);
        int nameTable = RvaToOffset(pe, sectionTable, sections, BitConverter.ToInt32(pe, exportDir + 32));
        for (int i = 0; i < count; i++)
        {
            int at = RvaToOffset(pe, sectionTable, sections, BitConverter.ToInt32(pe, nameTable + 4 * i));
            int end = Array.IndexOf(pe, (byte)0, at);
            names.Add(System.Text.Encoding.ASCII.GetString(pe, at, end - at));
        }
        return names;
    }

    static int RvaToOffset(byte[] pe, int sectionTable, int sections, int rva)
    {
        for (int i = 0; i < sections; i++)
        {
            int s = sectionTable + 40 * i;
            int va = BitConverter.ToInt32(pe, s + 12);
            int size = Math.Max(BitConverter.ToInt32(pe, s + 8), BitConverter.ToInt32(pe, s + 16));
            if (rva >= va && rva < va + size)
            {
                return rva - va + BitConverter.ToInt32(pe, s + 20);
            }
        }
        throw new BadImageFormatException("RVA outside the sections");
    }
}
