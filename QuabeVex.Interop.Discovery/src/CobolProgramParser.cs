/*
 * Builds a CobolProgram from a COBOL source file by driving a CCobScanner. The path is quoted and
 * opened, then the program name and its procedure-division parameters and optional returning item
 * are recorded as one entry point. After that, every CALL, INVOKE and ENTRY statement the scanner
 * reports is added with its own parameters. Group items are expanded recursively through
 * GetParameterChildren, which shares the scanner's parameter handle with Parse. The scanner file
 * is closed in the finally block, so it is closed on success, on open failure and when scanning
 * throws.
 */
using System;
using System.Collections;
using QuabeVex.Interop.DB;
using QuabeVex.Interop.Utility;
using System.Diagnostics;

namespace QuabeVex.Interop.Discovery
{
    /// <summary>
    /// This class is responsible for parsing COBOL programs
    /// </summary>
    public class CobolProgramParser
    {
        public CobolProgramParser()
        {
        }

        /// <summary>
        /// Returns null and sets status only when the file cannot be opened; otherwise status is
        /// left untouched and the built program is returned.
        /// </summary>
        public CobolProgram Parse(string program, ref Status status)
        {
            CCobScanner scanner = new CCobScanner();

            // Adds a double quote at each end that lacks one, so abc.cbl becomes "abc.cbl"; this
            // quoted form is passed to OpenCobFile and used in the status and trace messages.
            if (program[0] != '\"')
                program = "\"" + program;

            if (program[program.Length-1] != '\"')
                program = program + "\"";

            CobolProgram cobolProgram = null;

            try
            {
                if (!scanner.OpenCobFile(program))
                {
                    status = new Status(INTEROP_ERROR_CODE.E_DSI_OPEN_COBOL_FAILED, program);
                    Trace.WriteLine("DSIOP: Failed to open COBOL file: " + program);
                    return null;
                }
                else
                {
                    Trace.WriteLine("DSIOP: Opened COBOL file: " + program);	
                }

                string paramName = "";
                string callName = "";

				CCobScanner._PARM_HANDLE parms = new CCobScanner._PARM_HANDLE();
				CCobScanner._CALL_DATA call = new CCobScanner._CALL_DATA();

                CCobScanner._PARM_DATA parm = new CCobScanner._PARM_DATA();
                Parameter returnParameter = null;


                bool foundparm;

                scanner.FindProgNameAndPD(ref callName);

                cobolProgram = new CobolProgram(callName);
                ArrayList parameters = new ArrayList();

                // FindFirstPDParam only positions the handle; each parameter, including the first,
                // is read by FindNextPDParam, and the loop ends when that call returns false.
                foundparm = scanner.FindFirstPDParam(ref parms);
                while(foundparm)
                {
                    foundparm = scanner.FindNextPDParam(ref paramName, ref parm, ref parms);
                    if (foundparm)
                    {
                        // The by-value argument is the inverse of isByRef, so a by-reference item
                        // is stored with IsByValue false.
                        Parameter p = new Parameter(paramName, (COBOL_TYPE)parm.dataType, parm.length, parm.isByRef ? false : true, parm.isRedefines, parm.occurs);
                        parameters.Add(p);
                        if (COBOL_TYPE.I2T_group == (COBOL_TYPE)parm.dataType)
                        {
                            // The child iterator must be reset before GetParameterChildren so
                            // NextSibling starts at this group's first child rather than
                            // continuing from an earlier position.
                            scanner.ResetChildIterator(ref parms);
                            GetParameterChildren(scanner, p, ref parms);
                        }
                    }
                }
                
                foundparm = scanner.GetPDReturningParam(ref paramName, ref parm, ref parms);

                if (foundparm)
                {
                    returnParameter = new Parameter(paramName, (COBOL_TYPE)parm.dataType, parm.length, parm.isByRef ? false : true, parm.isRedefines, parm.occurs);

                    if (COBOL_TYPE.I2T_group == (COBOL_TYPE)parm.dataType)
                    {
                        scanner.ResetChildIterator(ref parms);
                        GetParameterChildren(scanner, returnParameter, ref parms);
                    }
                }
                else
                {
                    returnParameter = null;
                }
                
                // The procedure-division entry is added before the call loop, because NextCall
                // overwrites callName.
                cobolProgram.AddPDEntryPoint(callName, parameters, returnParameter);

                ArrayList paramList;

                if (scanner.FirstCall())
                {
                    while (scanner.NextCall(ref callName, ref call, ref parms))
                    {
                        paramList = new ArrayList();
                        // Cleared for each call so a returning item from an earlier call is not
                        // reused; if one call reports several returning items, the last one is
                        // kept.
                        returnParameter = null;

                        if (scanner.FirstParam(ref parms))
                        {
                            while (scanner.NextParam(ref paramName, ref parm, ref parms))
                            {
								Parameter p;
								if (parm.isReturning)
								{
									p = new Parameter(paramName, (COBOL_TYPE)parm.dataType, parm.length, parm.isByRef ? false : true, parm.isRedefines, parm.occurs);
									returnParameter = p;
								}
								else
								{
									p = new Parameter(paramName, (COBOL_TYPE)parm.dataType, parm.length, parm.isByRef ? false : true, parm.isRedefines, parm.occurs);
									paramList.Add(p);
								}
								if (COBOL_TYPE.I2T_group == (COBOL_TYPE)parm.dataType)
								{
									scanner.ResetChildIterator(ref parms);
									GetParameterChildren(scanner, p, ref parms);
								}
							}
                        }

                        // Call types other than these three are skipped, and their parameters are
                        // discarded.
                        switch (call.type)
                        {
                            case CCobScanner.CALL_TYPE.TYPE_CALL:
                                cobolProgram.AddCall(callName, paramList, returnParameter);
                                break;
                            case CCobScanner.CALL_TYPE.TYPE_INVOKE:
                                cobolProgram.AddInvoke(callName, call.targetName, call.classConnector, call.isStaticInvoke, paramList, returnParameter);
                                break;
                            case CCobScanner.CALL_TYPE.TYPE_ENTRY:
                                cobolProgram.AddEntryPoint(callName, paramList, returnParameter);
                                break;
                        }
                    }
                }
            }
            catch(Exception e)
            {
                Trace.WriteLine("DSIOP: CobScanner threw " + e.Message);
                // The failure is traced and the exception propagates to the caller; the finally
                // block still closes the scanner file first.
                throw e;
            }
            finally
            {
                scanner.CloseCobFile();
            }
            return cobolProgram;
        }

        /// <summary>
        /// Adds each sibling at the current parent level as a child of p, and each child inherits
        /// p's by-value flag. For a nested group, parent_id is set to that group's dict_id so
        /// NextSibling walks its members, then restored to resume the outer level. For example, a
        /// group A holding group B (with C and D) followed by E gives A the children B and E, and B
        /// the children C and D.
        /// </summary>
        protected void GetParameterChildren(CCobScanner scanner, Parameter p, ref CCobScanner._PARM_HANDLE parms)
        {
            string childName = "";

            CCobScanner._PARM_DATA child = new CCobScanner._PARM_DATA();

            // The entry parent_id is saved so it can be restored after each nested group's
            // recursion changes it.
            uint parentID = parms.parent_id;

            while (scanner.NextSibling(ref childName, ref child, ref parms))
            {
                Parameter c = new Parameter(childName, (COBOL_TYPE)child.dataType, child.length, p.IsByValue, child.isRedefines, child.occurs);                
                p.AddChild(c);
                if (COBOL_TYPE.I2T_group == (COBOL_TYPE)child.dataType)
                {
                    parms.parent_id = parms.dict_id;
                    GetParameterChildren(scanner, c, ref parms);
                    parms.parent_id = parentID;
                }
            }
        }
    }
}
