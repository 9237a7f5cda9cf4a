using System.Runtime.InteropServices;

/// <summary>
/// COMP-X items of the COBOL runtime: unsigned, big-endian, two and four bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 2)]
public struct cbl_x2_compx_t
{
    public byte hi;
    public byte lo;
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
public struct cbl_x4_compx_t
{
    public byte b0;
    public byte b1;
    public byte b2;
    public byte b3;
}

/// <summary>
/// Argument vector of a dictionary call: the open dictionary and the block the call fills.
/// </summary>
public unsafe struct CDIPointers
{
    public void* handle;
    public void* block;
}

/// <summary>
/// Open request: the ANSI path of the .idy file in, the dictionary handle out.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 272)]
public unsafe struct _I2O_open_block
{
    [FieldOffset(0)] public void* handle;
    [FieldOffset(8)] public cbl_x2_compx_t name_len;
    [FieldOffset(10)] public fixed byte name[260];
}

/// <summary>
/// Program entry of the dictionary: flags, USING count at +2, name, RETURNING item id at +10
/// (four bytes, little-endian) and the number of call sites.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 20)]
public unsafe struct _I3D_DICT_BLOCK
{
    [FieldOffset(0)] public cbl_x2_compx_t flags;
    [FieldOffset(2)] public cbl_x2_compx_t proto_count;
    [FieldOffset(4)] public cbl_x4_compx_t prog_anm;
    [FieldOffset(10)] public fixed byte returning_id[4];
    [FieldOffset(14)] public cbl_x4_compx_t call_count;
}

/// <summary>
/// Data item of the dictionary, looked up by dict_id.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 36)]
public struct _I2D_dict_block
{
    [FieldOffset(0)] public cbl_x4_compx_t dict_id;
    [FieldOffset(4)] public cbl_x4_compx_t anm_id;
    [FieldOffset(8)] public cbl_x4_compx_t parent_id;
    [FieldOffset(12)] public cbl_x4_compx_t child_id;
    [FieldOffset(16)] public cbl_x4_compx_t sibling_id;
    [FieldOffset(20)] public cbl_x4_compx_t length;
    [FieldOffset(24)] public cbl_x4_compx_t occurs;
    [FieldOffset(28)] public cbl_x2_compx_t type;
    [FieldOffset(30)] public cbl_x2_compx_t level;
    [FieldOffset(32)] public byte redefines;
}

/// <summary>
/// Name table entry: anm_id in, the name out.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 262)]
public unsafe struct _I2A_anm_block
{
    [FieldOffset(0)] public cbl_x4_compx_t anm_id;
    [FieldOffset(4)] public cbl_x2_compx_t name_len;
    [FieldOffset(6)] public fixed byte name[256];
}

/// <summary>
/// Call site (CALL, INVOKE, ENTRY) and one of its parameters, or one USING parameter of the
/// procedure division: usage at +12 (COMP-X), the call's RETURNING flag at +24.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 40)]
public struct _I2C_CSI_block
{
    [FieldOffset(0)] public cbl_x4_compx_t call_index;
    [FieldOffset(4)] public cbl_x4_compx_t param_index;
    [FieldOffset(8)] public cbl_x4_compx_t param_id;
    [FieldOffset(12)] public cbl_x4_compx_t usage;
    [FieldOffset(16)] public cbl_x4_compx_t name_anm;
    [FieldOffset(20)] public cbl_x2_compx_t call_type;
    [FieldOffset(22)] public byte is_static;
    [FieldOffset(23)] public byte is_variable;
    [FieldOffset(24)] public sbyte returning;
    [FieldOffset(28)] public cbl_x4_compx_t target_anm;
    [FieldOffset(32)] public cbl_x4_compx_t class_anm;
    [FieldOffset(36)] public cbl_x4_compx_t param_count;
}
