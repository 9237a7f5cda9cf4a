/*
 * Reads a COBOL program's dictionary through the runtime's cobcall entry points. OpenCobFile
 * allocates five native request blocks and opens the file, and every later query goes through
 * CallCDI, which passes the open handle and one block. FindProgNameAndPD must run after opening:
 * it fills the program block whose USING count and call count bound FindNextPDParam and NextCall.
 * Parameter walks keep their position in a _PARM_HANDLE: proto_index for the next parameter,
 * dict_id for the current item and parent_id for the group that NextSibling steps through. Each
 * lookup overwrites the shared blocks, so a result must be read before the next call.
 */
using System.Runtime.InteropServices;
using System;

/// <summary>
/// The half of the scanner that talks to the dictionary interface: open and close, program
/// entry, data item and name lookups, call sites and their parameters.
/// </summary>
public partial class CCobScanner
{
    /// <summary>
    /// Usage code of a BY VALUE parameter; LookupParameter treats any other usage as by reference.
    /// </summary>
    protected const int CDI_USAGE_BY_VALUE = 2;
    protected const int CDI_USAGE_RETURNING = 3;
    /// <summary>
    /// Index of the next call site NextCall reads; FirstCall resets it to 0.
    /// </summary>
    protected int m_callIndex;

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool OpenCobFile(string path)
    {
        CloseCobFile();
        m_strProg = path.Trim('"');
        // These blocks are native memory that CloseCDI frees, and both failure paths below go
        // through CloseCDI.
        m_pOpen_block = (_I2O_open_block*)Module.@new((uint)sizeof(_I2O_open_block));
        m_pDict3_block = (_I3D_DICT_BLOCK*)Module.@new((uint)sizeof(_I3D_DICT_BLOCK));
        m_pDict_block = (_I2D_dict_block*)Module.@new((uint)sizeof(_I2D_dict_block));
        m_pAnm_block = (_I2A_anm_block*)Module.@new((uint)sizeof(_I2A_anm_block));
        m_pCsi_block = (_I2C_CSI_block*)Module.@new((uint)sizeof(_I2C_CSI_block));
        // Set before any failure can occur, so that CloseCDI also runs cobthreadtidy on the
        // failure paths below.
        m_bCobcliLoaded = true;
        byte[] name = System.Text.Encoding.Default.GetBytes(m_strProg);
        // The name field holds 260 bytes, so a longer ANSI path makes the open fail instead.
        if (name.Length > 260)
        {
            CloseCDI();
            return false;
        }
        Marshal.Copy(name, 0, (IntPtr)m_pOpen_block->name, name.Length);
        Module.cobput_x2_compx(&m_pOpen_block->name_len, (ushort)name.Length);
        m_pOpen_block->handle = null;
        // A nonzero return is a failed open; on success the runtime leaves the dictionary handle
        // in the block.
        if (CallCDI("CDI2OPEN", m_pOpen_block) != 0)
        {
            CloseCDI();
            return false;
        }
        m_CDIHandle = m_pOpen_block->handle;
        m_bOpenFile = true;
        m_bParamReady = false;
        return true;
    }

    public unsafe void FindProgNameAndPD(ref string name)
    {
        // Fills the program block whose proto_count and call_count bound FindNextPDParam and
        // NextCall, so this must run before them.
        CallCDI("CDI2PROG", m_pDict3_block);
        name = LookupName(Module.cobget_x4_compx(&m_pDict3_block->prog_anm));
        // Bit 0 of the flags marks free source format.
        m_bSourceFormatFree = (Module.cobget_x2_compx(&m_pDict3_block->flags) & 1) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool FindNextPDParam(ref string name, ref CCobScanner._PARM_DATA data, ref CCobScanner._PARM_HANDLE parms)
    {
        // proto_index counts the USING parameters already read; with proto_count 3, indexes 0, 1
        // and 2 return items and the next call returns false.
        if (parms.proto_index >= Module.cobget_x2_compx(&m_pDict3_block->proto_count))
        {
            return false;
        }
        Module.cobput_x4_compx(&m_pCsi_block->param_index, (uint)parms.proto_index);
        if (CallCDI("CDI2PROTO", m_pCsi_block) != 0)
        {
            return false;
        }
        parms.dict_id = Module.cobget_x4_compx(&m_pCsi_block->param_id);
        parms.proto_index = parms.proto_index + 1;
        // The CSI block now holds this parameter, so LookupParameter takes its passing mode from
        // it.
        LookupParameter(ref name, ref data, ref parms);
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool NextSibling(ref string name, ref CCobScanner._PARM_DATA data, ref CCobScanner._PARM_HANDLE parms)
    {
        string itemName = null;
        uint next = 0;
        // At the group itself, the walk starts at its first child.
        if (parms.dict_id == parms.parent_id)
        {
            LookupDictId(ref itemName, m_pDict_block, (int)parms.parent_id);
            next = Module.cobget_x4_compx(&m_pDict_block->child_id);
        }
        else
        {
            // After a nested walk dict_id may be a grandchild: climb to the item under parent_id.
            uint id = parms.dict_id;
            // Example: parent_id 10 and dict_id 30, where 30 is under 20 and 20 is under 10. Item
            // 30's parent is 20, so the climb moves to 20; 20's parent is 10, so 20's sibling is
            // next. Reaching id 0 leaves next at 0.
            while (id != 0)
            {
                LookupDictId(ref itemName, m_pDict_block, (int)id);
                uint parent = Module.cobget_x4_compx(&m_pDict_block->parent_id);
                if (parent == parms.parent_id)
                {
                    next = Module.cobget_x4_compx(&m_pDict_block->sibling_id);
                    break;
                }
                id = parent;
            }
        }
        // A zero id ends the walk: there is no child, no further sibling, or no ancestor directly
        // under parent_id.
        if (next == 0)
        {
            return false;
        }
        parms.dict_id = next;
        LookupParameter(ref name, ref data, ref parms);
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool FirstCall()
    {
        m_callIndex = 0;
        return Module.cobget_x4_compx(&m_pDict3_block->call_count) > 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool NextCall(ref string name, ref CCobScanner._CALL_DATA call, ref CCobScanner._PARM_HANDLE parms)
    {
        if (m_callIndex >= Module.cobget_x4_compx(&m_pDict3_block->call_count))
        {
            return false;
        }
        Module.cobput_x4_compx(&m_pCsi_block->call_index, (uint)m_callIndex);
        // Parameter index 0 asks for the call site together with its first parameter.
        Module.cobput_x4_compx(&m_pCsi_block->param_index, 0);
        // Advanced before the call, so a site that fails is passed over by the next NextCall.
        m_callIndex = m_callIndex + 1;
        if (CallCDI("CDI2CSI", m_pCsi_block) < 0)
        {
            return false;
        }
        name = LookupName(Module.cobget_x4_compx(&m_pCsi_block->name_anm));
        call.type = (CALL_TYPE)Module.cobget_x2_compx(&m_pCsi_block->call_type);
        call.targetName = LookupName(Module.cobget_x4_compx(&m_pCsi_block->target_anm));
        call.classConnector = LookupName(Module.cobget_x4_compx(&m_pCsi_block->class_anm));
        call.isStaticInvoke = m_pCsi_block->is_static != 0;
        call.isVariableName = m_pCsi_block->is_variable != 0;
        // A fresh handle starts this call's parameter walk at index 0.
        parms = new _PARM_HANDLE();
        m_bParamReady = false;
        return true;
    }

    /// <summary>
    /// Loads the next parameter of the current call site into the CSI block; proto_index counts
    /// the parameters read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    protected unsafe bool FindNextParam(ref CCobScanner._PARM_HANDLE parms)
    {
        // call_index still holds the site NextCall loaded, so this reads that site's parameter at
        // proto_index.
        Module.cobput_x4_compx(&m_pCsi_block->param_index, (uint)parms.proto_index);
        if (CallCDI("CDI2CSI", m_pCsi_block) != 0)
        {
            return false;
        }
        // The id goes to next_dictId rather than dict_id, and m_bParamReady marks it as loaded.
        parms.next_dictId = Module.cobget_x4_compx(&m_pCsi_block->param_id);
        parms.proto_index = parms.proto_index + 1;
        m_bParamReady = true;
        return true;
    }

    protected unsafe void LookupParameter(ref string name, ref CCobScanner._PARM_DATA data, ref CCobScanner._PARM_HANDLE parms)
    {
        LookupDictId(ref name, m_pDict_block, (int)parms.dict_id);
        parms.anm_id = Module.cobget_x4_compx(&m_pDict_block->anm_id);
        data.dataType = Module.cobget_x2_compx(&m_pDict_block->type);
        data.length = (int)Module.cobget_x4_compx(&m_pDict_block->length);
        data.occurs = (int)Module.cobget_x4_compx(&m_pDict_block->occurs);
        data.isRedefines = m_pDict_block->redefines != 0;
        // The passing mode belongs to the parameter the CSI block holds, not to the item.
        data.isByRef = true;
        // Only the item that is itself the CSI block's parameter has a passing mode; subordinate
        // items reached through NextSibling stay by reference. Usage 2 gives isByRef false.
        if (Module.cobget_x4_compx(&m_pCsi_block->param_id) == parms.dict_id)
        {
            data.isByRef = Module.cobget_x4_compx(&m_pCsi_block->usage) != CDI_USAGE_BY_VALUE;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    protected bool IsReturningParam(int usage, int returningFlag)
    {
        // Example: usage 3 with returningFlag 1 gives true; a returningFlag of 0 or below gives
        // false.
        return returningFlag > 0 && CDI_USAGE_RETURNING == usage;
    }

    protected unsafe void CloseCDI()
    {
        // CDI2CLOSE is sent only while a dictionary is open, and the handle is cleared after it.
        if (m_CDIHandle != null)
        {
            CallCDI("CDI2CLOSE", null);
            m_CDIHandle = null;
        }
        Module.delete(m_pOpen_block);
        Module.delete(m_pDict3_block);
        Module.delete(m_pDict_block);
        Module.delete(m_pAnm_block);
        Module.delete(m_pCsi_block);
        m_pOpen_block = null;
        m_pDict3_block = null;
        m_pDict_block = null;
        m_pAnm_block = null;
        m_pCsi_block = null;
        // Pairs with the flag set in OpenCobFile, so the runtime tidy runs once per open.
        if (m_bCobcliLoaded)
        {
            Module.cobthreadtidy();
            m_bCobcliLoaded = false;
        }
    }

    protected unsafe void LookupDictId(ref string name, _I2D_dict_block* block, int dictId)
    {
        Module.cobput_x4_compx(&block->dict_id, (uint)dictId);
        // A missing item throws here, whereas LookupName returns null.
        if (CallCDI("CDI2DICT", block) != 0)
        {
            throw new ArgumentException("no dictionary item " + dictId + " in " + m_strProg);
        }
        name = LookupName(Module.cobget_x4_compx(&block->anm_id));
    }

    protected unsafe string LookupName(uint anmId)
    {
        // Id 0 is not looked up and gives null; a failed lookup also gives null.
        if (anmId == 0)
        {
            return null;
        }
        Module.cobput_x4_compx(&m_pAnm_block->anm_id, anmId);
        if (CallCDI("CDI2ANM", m_pAnm_block) != 0)
        {
            return null;
        }
        // The name is not null-terminated; name_len gives its byte count.
        return new string((sbyte*)m_pAnm_block->name, 0, Module.cobget_x2_compx(&m_pAnm_block->name_len));
    }

    protected unsafe int CallCDI(string entry, void* block)
    {
        // The entry name is passed as a null-terminated byte string, with each char cut to its low
        // byte.
        byte* entryName = stackalloc byte[entry.Length + 1];
        for (int i = 0; i < entry.Length; i++)
        {
            entryName[i] = (byte)entry[i];
        }
        entryName[entry.Length] = 0;
        // m_uPointers is one shared field, pinned by fixed for the call; the 2 tells cobcall it
        // receives two arguments, the handle and the block.
        m_uPointers.handle = m_CDIHandle;
        m_uPointers.block = block;
        fixed (CDIPointers* args = &m_uPointers)
        {
            return Module.cobcall(entryName, 2, (byte**)args);
        }
    }
}
