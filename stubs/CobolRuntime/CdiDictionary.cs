// Stand-in for the COBOL dictionary interface (the CDI2 programs reached through cobcall):
// serves the .idy files that the compiler stand-in (stubs/CobolCompiler) writes, through the
// blocks of CobScanner/src/CdiBlocks.cs.
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;

internal class CdiDictionary
{
    class Item { public int level, parent, child, sibling, type, length, occurs; public uint anm; public bool redefines; }
    class CallSite { public int type; public uint name, target, cls; public bool isStatic, isVariable, returning; public ArrayList parms = new ArrayList(); }

    ArrayList names = new ArrayList();
    Hashtable nameIds = new Hashtable();
    ArrayList items = new ArrayList();
    ArrayList proto = new ArrayList();
    ArrayList calls = new ArrayList();
    uint program;
    int returning;
    bool free;

    uint Name(string s)
    {
        if (s == "")
        {
            return 0;
        }
        if (!nameIds.ContainsKey(s))
        {
            names.Add(s);
            nameIds[s] = (uint)names.Count;
        }
        return (uint)nameIds[s];
    }

    CdiDictionary(string path)
    {
        string[] lines = File.ReadAllLines(path);
        if (lines.Length == 0 || lines[0] != "IDY\t1")
        {
            throw new InvalidDataException(path + " is not a dictionary file");
        }
        CallSite call = null;
        foreach (string line in lines)
        {
            string[] f = line.Split('\t');
            switch (f[0])
            {
                case "PROGRAM":
                    program = Name(f[1]);
                    free = f[3] == "FREE";
                    break;
                case "ITEM":
                    Item it = new Item();
                    it.level = int.Parse(f[2]);
                    it.anm = Name(f[3]);
                    it.parent = int.Parse(f[4]);
                    it.type = int.Parse(f[5]);
                    it.length = int.Parse(f[6]);
                    it.occurs = int.Parse(f[7]);
                    it.redefines = f[8] == "1";
                    items.Add(it);
                    // Children and siblings are linked in the order the items are declared.
                    if (it.parent != 0)
                    {
                        Item parent = (Item)items[it.parent - 1];
                        if (parent.child == 0)
                        {
                            parent.child = items.Count;
                        }
                        else
                        {
                            Item last = (Item)items[parent.child - 1];
                            while (last.sibling != 0)
                            {
                                last = (Item)items[last.sibling - 1];
                            }
                            last.sibling = items.Count;
                        }
                    }
                    break;
                case "PD":
                    proto.Add(new int[] { int.Parse(f[1]), int.Parse(f[2]) });
                    break;
                case "RETURNING":
                    returning = int.Parse(f[1]);
                    break;
                case "CALL":
                    call = new CallSite();
                    call.type = int.Parse(f[1]);
                    call.name = Name(f[2]);
                    call.target = Name(f[3]);
                    call.cls = Name(f[4]);
                    call.isStatic = f[5] == "1";
                    call.isVariable = f[6] == "1";
                    calls.Add(call);
                    break;
                case "PARM":
                    call.parms.Add(new int[] { int.Parse(f[1]), int.Parse(f[2]) });
                    if (int.Parse(f[2]) == 3)
                    {
                        call.returning = true;
                    }
                    break;
            }
        }
    }

    public static unsafe int Call(string program, byte* handle, byte* block)
    {
        if (program == "CDI2OPEN")
        {
            _I2O_open_block* open = (_I2O_open_block*)block;
            string path = Marshal.PtrToStringAnsi((IntPtr)open->name, Module.cobget_x2_compx(&open->name_len));
            try
            {
                open->handle = (void*)GCHandle.ToIntPtr(GCHandle.Alloc(new CdiDictionary(path)));
                return 0;
            }
            catch (Exception)
            {
                return 1;
            }
        }
        GCHandle h = GCHandle.FromIntPtr((IntPtr)handle);
        CdiDictionary dict = (CdiDictionary)h.Target;
        switch (program)
        {
            case "CDI2CLOSE":
                h.Free();
                return 0;
            case "CDI2PROG":
                return dict.Prog((_I3D_DICT_BLOCK*)block);
            case "CDI2DICT":
                return dict.Dict((_I2D_dict_block*)block);
            case "CDI2ANM":
                return dict.Anm((_I2A_anm_block*)block);
            case "CDI2PROTO":
                return dict.Proto((_I2C_CSI_block*)block);
            case "CDI2CSI":
                return dict.Csi((_I2C_CSI_block*)block);
        }
        throw new EntryPointNotFoundException("program not found: " + program);
    }

    unsafe int Prog(_I3D_DICT_BLOCK* b)
    {
        Module.cobput_x2_compx(&b->flags, (ushort)(free ? 1 : 0));
        Module.cobput_x2_compx(&b->proto_count, (ushort)proto.Count);
        Module.cobput_x4_compx(&b->prog_anm, program);
        for (int i = 0; i < 4; i++)
        {
            b->returning_id[i] = (byte)(returning >> (8 * i));
        }
        Module.cobput_x4_compx(&b->call_count, (uint)calls.Count);
        return 0;
    }

    unsafe int Dict(_I2D_dict_block* b)
    {
        uint id = Module.cobget_x4_compx(&b->dict_id);
        if (id == 0 || id > items.Count)
        {
            return 1;
        }
        Item it = (Item)items[(int)id - 1];
        Module.cobput_x4_compx(&b->anm_id, it.anm);
        Module.cobput_x4_compx(&b->parent_id, (uint)it.parent);
        Module.cobput_x4_compx(&b->child_id, (uint)it.child);
        Module.cobput_x4_compx(&b->sibling_id, (uint)it.sibling);
        Module.cobput_x4_compx(&b->length, (uint)it.length);
        Module.cobput_x4_compx(&b->occurs, (uint)it.occurs);
        Module.cobput_x2_compx(&b->type, (ushort)it.type);
        Module.cobput_x2_compx(&b->level, (ushort)it.level);
        b->redefines = (byte)(it.redefines ? 1 : 0);
        return 0;
    }

    unsafe int Anm(_I2A_anm_block* b)
    {
        uint id = Module.cobget_x4_compx(&b->anm_id);
        if (id == 0 || id > names.Count)
        {
            return 1;
        }
        byte[] text = System.Text.Encoding.Default.GetBytes((string)names[(int)id - 1]);
        int n = Math.Min(text.Length, 256);
        Marshal.Copy(text, 0, (IntPtr)b->name, n);
        Module.cobput_x2_compx(&b->name_len, (ushort)n);
        return 0;
    }

    unsafe int Proto(_I2C_CSI_block* b)
    {
        uint index = Module.cobget_x4_compx(&b->param_index);
        if (index >= proto.Count)
        {
            return 1;
        }
        SetParam(b, (int[])proto[(int)index]);
        b->returning = 0;
        return 0;
    }

    /// <summary>
    /// Fills the call site at call_index (-1 when there is none) and its parameter at
    /// param_index (1 when there is none).
    /// </summary>
    unsafe int Csi(_I2C_CSI_block* b)
    {
        uint index = Module.cobget_x4_compx(&b->call_index);
        if (index >= calls.Count)
        {
            return -1;
        }
        CallSite c = (CallSite)calls[(int)index];
        Module.cobput_x4_compx(&b->name_anm, c.name);
        Module.cobput_x2_compx(&b->call_type, (ushort)c.type);
        Module.cobput_x4_compx(&b->target_anm, c.target);
        Module.cobput_x4_compx(&b->class_anm, c.cls);
        Module.cobput_x4_compx(&b->param_count, (uint)c.parms.Count);
        b->is_static = (byte)(c.isStatic ? 1 : 0);
        b->is_variable = (byte)(c.isVariable ? 1 : 0);
        b->returning = (sbyte)(c.returning ? 1 : 0);
        uint param = Module.cobget_x4_compx(&b->param_index);
        if (param >= c.parms.Count)
        {
            return 1;
        }
        SetParam(b, (int[])c.parms[(int)param]);
        return 0;
    }

    unsafe void SetParam(_I2C_CSI_block* b, int[] param)
    {
        Module.cobput_x4_compx(&b->param_id, (uint)param[0]);
        Module.cobput_x4_compx(&b->usage, (uint)param[1]);
    }
}
