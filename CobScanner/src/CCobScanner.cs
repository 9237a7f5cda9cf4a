/*
 * Reads COBOL program information through native CDI blocks and parses COBOL source lines.
 * Parameter iteration uses a _PARM_HANDLE cursor: FirstParam primes it, and each NextParam moves
 * the pending next_dictId into dict_id, looks that item up, then searches ahead. The shared
 * m_bParamReady flag gates the loop. Each search clears it first, so NextParam yields only while
 * the latest FindNextParam call has left it true. The remaining members read numbers stored as
 * bytes, reverse byte order, skip whitespace, extract quoted literals and detect fixed-format
 * continuation lines.
 */
using System.Runtime.InteropServices;
using System;

public partial class CCobScanner
{
    protected String m_strProg;
    protected bool m_bCobcliLoaded;
    protected bool m_bOpenFile;
    protected bool m_bSourceFormatFree;
    /// <summary>
    /// Only NextParam acts on this flag, and it returns false at once while the flag is false.
    /// </summary>
    protected bool m_bParamReady;
    protected unsafe void* m_CDIHandle;
    protected CDIPointers m_uPointers;
    protected unsafe _I2A_anm_block* m_pAnm_block;
    protected unsafe _I2D_dict_block* m_pDict_block;
    protected unsafe _I2C_CSI_block* m_pCsi_block;
    protected unsafe _I3D_DICT_BLOCK* m_pDict3_block;
    protected unsafe _I2O_open_block* m_pOpen_block;
    protected int m_firstLineNo;

    [return: MarshalAs(UnmanagedType.U1)]
    public bool FirstParam(ref CCobScanner._PARM_HANDLE parms)
    {
        // Clearing the flag first means readiness depends only on this search.
        m_bParamReady = false;
        bool found = this.FindNextParam(ref parms);
        // The first parameter has no predecessor.
        parms.prev_dictId = 0U;
        return found;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool NextParam(ref string name, ref CCobScanner._PARM_DATA data, ref CCobScanner._PARM_HANDLE parms)
    {
        if (m_bParamReady)
        {
            data.isReturning = false;
            // The current id becomes the previous one, and the pending id becomes current before
            // LookupParameter reads it.
            parms.prev_dictId = parms.dict_id;
            parms.dict_id = parms.next_dictId;
            LookupParameter(ref name, ref data, ref parms);
            int usage;
            // Both values are read from the CSI block right after LookupParameter and before
            // FindNextParam runs.
            usage = (int)Module.cobget_x4_compx((cbl_x4_compx_t*)((nint)m_pCsi_block + 12));
            int returning;
            returning = *(sbyte*)((nint)m_pCsi_block + 24);
            m_bParamReady = false;
            // The RETURNING test runs only when no further parameter follows, so only the last
            // parameter can be flagged.
            if (!FindNextParam(ref parms))
            {
                parms.next_dictId = 0U;
                if (IsReturningParam(usage, returning))
                {
                    data.isReturning = true;
                }
            }
            return true;
        }
        return false;
    }

    public void CloseCobFile()
    {
        // Guarding on the flag makes a second close do nothing.
        if (m_bOpenFile)
        {
            CloseCDI();
            m_bOpenFile = false;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool FindFirstPDParam(ref CCobScanner._PARM_HANDLE parms)
    {
        // A positive two-byte COMP-X value at offset 2 of the third dictionary block starts
        // prototype iteration at index 0.
        if (Module.cobget_x2_compx((cbl_x2_compx_t*)((nint)m_pDict3_block + 2)) > 0)
        {
            parms.proto_index = 0;
            return true;
        }
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool GetPDReturningParam(ref string name, ref CCobScanner._PARM_DATA paramData, ref CCobScanner._PARM_HANDLE parms)
    {
        int paramDictId;
        // Four bytes at offset 10 are read low byte first, and zero means no id.
        paramDictId = ArrayToInt((byte*)((nint)m_pDict3_block + 10), 4);
        if (paramDictId != 0)
        {
            parms.dict_id = (uint)paramDictId;
            LookupParameter(ref name, ref paramData, ref parms);
            // The looked-up id is kept as the previous one, and dict_id is set back to
            // paramDictId.
            parms.prev_dictId = parms.dict_id;
            parms.dict_id = (uint)paramDictId;
            paramData.isReturning = true;
            return true;
        }
        return false;
    }

    public unsafe void ResetChildIterator(ref CCobScanner._PARM_HANDLE parms)
    {
        string itemName = null;
        // The looked-up name is discarded, and the current item becomes the parent for child
        // iteration.
        LookupDictId(ref itemName, m_pDict_block, (int)parms.dict_id);
        parms.parent_id = parms.dict_id;
    }

    protected unsafe int ArrayToInt(byte* bytes, int length)
    {
        int num = 0;
        if (length > 0)
        {
            do
            {
                length = length - 1;
                // Bytes are taken from the last index down, so the first byte is least
                // significant: {0x01,0x02,0x00,0x00} gives ((0*256+0)*256+2)*256+1 = 513.
                num = *(byte*)((nint)bytes + length) + num * 256;
            } while (length > 0);
        }
        return num;
    }

    protected unsafe void ReverseBytes(sbyte* src, sbyte* dest, int n)
    {
        // dest is first moved one past its end and then filled backwards, so src[0] lands in
        // dest[n-1]: 0A 0B 0C 0D becomes 0D 0C 0B 0A.
        dest = (sbyte*)(n + (nint)dest);
        if (n > 0)
        {
            uint remaining;
            remaining = (uint)n;
            do
            {
                dest = (sbyte*)((nint)dest - 1);
                *dest = *src;
                src = (sbyte*)((nint)src + 1);
                remaining = remaining - 1;
            } while (remaining > 0);
        }
    }

    protected unsafe void MakeCOMP5(byte* compx, int* comp5)
    {
        // Reverses the byte order of the four-byte value at compx into comp5.
        this.ReverseBytes((sbyte*)compx, (sbyte*)comp5, 4);
    }

    protected int SkipWS(string line, int pos)
    {
        int index = pos;
        // A pos at or past the end is returned unchanged; for "  ab" from 0 the result is 2, and
        // an all-whitespace tail returns line.Length.
        if (pos < line.Length)
        {
            while (' ' == line[index] || '\t' == line[index])
            {
                index = index + 1;
                if (index >= line.Length)
                {
                    break;
                }
            }
        }
        return index;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    protected bool NextLiteral(string line, int pos, ref string chunk)
    {
        int count = 0;
        int begin = 0;
        int index = this.SkipWS(line, pos);
        // Only whitespace remains, so there is no literal.
        if (line.Length <= index)
        {
            return false;
        }
        if (index < line.Length)
        {
            // Any non-quote text before the opening quote is skipped.
            while ('"' != line[index])
            {
                index = index + 1;
                if (index >= line.Length)
                {
                    break;
                }
            }
        }
        // With no opening quote there is no literal. Otherwise steps past the opening quote.
        if (index >= line.Length)
        {
            return false;
        }
        index = index + 1;
        begin = index;
        if (index < line.Length)
        {
            while ('"' != line[index])
            {
                index = index + 1;
                if (index >= line.Length)
                {
                    break;
                }
            }
        }
        // For x "AB" y from 0, the chunk is AB and the result is true; with no closing quote the
        // chunk runs to the end but the result is false.
        count = index - begin;
        chunk = line.Substring(begin, count);
        return line.Length != index;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    protected unsafe bool FindContinuation(string line, int* pos)
    {
        // In fixed format a hyphen at index 6, the seventh column, marks a continuation line, and
        // text resumes at index 7; free format never reports one.
        if (!m_bSourceFormatFree && line.Length > 6 && '-' == line[6])
        {
            *pos = 7;
            return true;
        }
        return false;
    }

    public void __dtor()
    {
        // Nothing is released here; this only suppresses finalization.
        System.GC.SuppressFinalize(this);
    }

    [Microsoft.VisualC.MiscellaneousBits(1)]
    public struct _PARM_HANDLE
    {
        public uint dict_id;
        public uint prev_dictId;
        public uint anm_id;
        public uint parent_id;
        public uint next_dictId;
        /// <summary>
        /// Set to 0 by FindFirstPDParam.
        /// </summary>
        public int proto_index;

        public _PARM_HANDLE()
        {
            dict_id = 0;
            anm_id = 0;
            parent_id = 0;
            proto_index = 0;
        }
    }

    [Microsoft.VisualC.MiscellaneousBits(1)]
    public struct _CALL_DATA
    {
        public string targetName;
        public string classConnector;
        public CALL_TYPE type;
        public bool isVariableName;
        public bool isStaticInvoke;
    }

    [Microsoft.VisualC.MiscellaneousBits(1)]
    public struct _PARM_DATA
    {
        public bool isByRef;
        public bool isReturning;
        public bool isRedefines;
        public int length;
        public int dataType;
        public int occurs;
    }

    public enum CALL_TYPE : int
    {
        TYPE_ENTRY = 2,
        TYPE_CALL = 1,
        TYPE_INVOKE = 0,
    }
}
