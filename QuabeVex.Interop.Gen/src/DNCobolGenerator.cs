using System;
using System.Collections;
using System.Text;

using System.CodeDom;
using COBOLCodeDom = QuabeVex.CodeDom;

using IntData = QuabeVex.Interop.DB;
using Util = QuabeVex.Interop.Utility;

namespace QuabeVex.Interop.Gen
{
#region Class DNCobolGenerator    
    /// <summary>
    /// Class containing members of use to all dotnet/cobol generators. Inheriting this class allows generation
    /// for older COBOL solutions without DDVTs and interface mapping, but without interfaces in the interop
    /// assembly. Adding the iCOBOL adapter and interface mapping to a solution generated using this class
    /// (DNCobolGenerator) is possible, but will not provide the the interface mapping compatibility which 
    /// CobolInteropGenerator adds. 
    /// </summary>
    public class DNCobolGenerator
    {
        /// <summary>
        /// Generator class object which contains the CallSignature array (interop database) as well as
        /// settings for outputting the generated code. 
        /// </summary>
        protected CobolInteropGenerator m_gen;

        /// <summary>
        /// Constructor for DNCobolGenerator object. 
        /// </summary>
        public DNCobolGenerator()
        {
        }

        #region Helper code called by derived classes
        /// <summary>
        /// Adds a CodeMemberMethod to a CodeTypeDeclaration based on information contained in a 
        /// CallSignature object. 
        /// </summary>
        protected CodeMemberMethod CreateManagedMethod(IntData.CallSignature call, bool isStatic, bool isPublic, ref CodeTypeDeclaration ctd)
        {
            return CreateManagedMethod(call, call.Name, isStatic, isPublic, ref ctd);
        }

        /// <summary>
        /// Creates a method declaration using the call signature and the name passed in as parameters. 
        /// </summary>
        protected CodeMemberMethod CreateManagedMethod(IntData.CallSignature call, string name, bool isStatic, bool isPublic, ref CodeTypeDeclaration ctd)
        {        
            CodeMemberMethod method;

            method = new CodeMemberMethod();
            method.Name = name;
            if (isPublic)
            {
                method.Attributes = MemberAttributes.Public;
            }
            else
            {
                method.Attributes = MemberAttributes.Private;
            }

            if (isStatic)
            {
                method.Attributes |= MemberAttributes.Static;
            }

            // We will have a void return type if this is a "new" method called by the New() constructor which is
            // written by the caller of this generator. 
            if ((call.Returning != null) && (call.Name.ToUpper() != "NEW"))
            {
                IntData.Parameter p = call.Returning;
                // Object references are typed as the proxy class; anything else uses the COBOL
                // usage text as its type and is marked as COBOL data.
                if (IntData.COBOL_TYPE.I2T_object_reference == p.CobType)
                {
                    method.ReturnType = new CodeTypeReference(NameFactory.GetName(NameFactory.NameSymbols.DNOBProxy));
                }
                else
                {
                    method.ReturnType = new CodeTypeReference(p.Usage);
                    // The COBOLData flag tells the COBOL CodeDom output to write the type as a raw
                    // data description and not as a class name.
                    method.ReturnType.UserData.Add("COBOLData", true);
                }
            }

            // Add the class members
            IEnumerator pEnum = call.GetParameterEnumerator();
            // Set up the enumerator to move thru all parameters for the method
            pEnum.Reset();
            while (pEnum.MoveNext())
            {
                method.Parameters.Add(MakeCodeDomParameter((IntData.Parameter)pEnum.Current));
            }
            ctd.Members.Add(method);

            return method;
        }

        /// <summary>
        /// Make a CodeTypeReference for a method parameter, or the method return value. 
        /// </summary>
        protected CodeTypeReference MakeCodeDomTypeReference(IntData.Parameter p)
        {
            CodeTypeReference ctr;
            // if this is an OBJECT REFERENCE use the proxy object as the type
            // COBOL does not have special or extensible types, other languages
            // will have to write their own dotnet method to unwrap to complex types. 
            if (IntData.COBOL_TYPE.I2T_object_reference == p.CobType)
            {
                ctr = new CodeTypeReference(NameFactory.GetName(NameFactory.NameSymbols.DNOBProxy));
            }
            else
            {                
                ctr = new CodeTypeReference(p.Usage);
                // COBOL requires that we use a different word size for BINARY, 
                // otherwise it is ignored. 
                ctr.UserData.Add("COBOLData", true);
            }
            return ctr;
        }

        /// <summary>
        /// Make a CodeParameterDeclarationExpression for a signature. 
        /// </summary>
        protected CodeParameterDeclarationExpression MakeCodeDomParameter(IntData.Parameter p)
        {
            CodeTypeReference ctr = MakeCodeDomTypeReference(p);
            CodeParameterDeclarationExpression parm = new CodeParameterDeclarationExpression(ctr, p.Name);
            // by reference becomes reference parameter 
            if (!p.IsByValue)
            {
                parm.Direction = FieldDirection.Ref;
            }
            return parm;
        }

        /// <summary>
        /// Creates an array suitable for invoking a method in dotnet using the parameter
        /// names from the call signature as arguments. 
        /// </summary>
        protected CodeExpression[] MakeObjectParameterArray(IntData.CallSignature sig)
        {
            // Returns null, not an empty array, when the signature has no parameters; callers must
            // allow for that.
            int parmCount = sig.ParameterCount;

            if (parmCount > 0)
            {
                CodeVariableReferenceExpression[] ps = new CodeVariableReferenceExpression[parmCount];
                IEnumerator pEnum = sig.GetParameterEnumerator();
                pEnum.Reset();
                int j = 0;
                while (pEnum.MoveNext())
                {
                    ps[j++] = new CodeVariableReferenceExpression(((IntData.Parameter)pEnum.Current).Name);
                }
                return ps; 
            } 
            return null;
        }

        /// <summary>
        /// Creates [by value|by reference] statements which are usable inside a CALL statement. These
        /// statements will also be setup to provide the return value from the method being called. 
        /// </summary>
        protected string MakeCallParameters(ArrayList parameters, string pRet)
        {
            bool bHaveParam = false;
            StringBuilder paramList = new StringBuilder("");
            if (parameters != null)
            {
                IEnumerator pEnum = parameters.GetEnumerator();
                pEnum.Reset();

                while (pEnum.MoveNext())
                {
                    bHaveParam = true;
                    IntData.Parameter p = (IntData.Parameter)pEnum.Current;
                    if (p.IsByValue)
                    {
                        paramList.Append("          by value ");
                    }
                    else
                    {
                        paramList.Append("          by reference ");
                    }

                    paramList.Append(p.Name + "\n");
                }
            }
            // With no parameters the USING line still ends with a newline, so the optional
            // returning item starts on a fresh line.
            if (!bHaveParam)
            {
                paramList.Append("\n");
            }
            // The return item is always passed by reference at the end of the USING list, not
            // through a RETURNING clause.
            if (pRet != null)
            {
                paramList.Append("            by reference " + pRet + "\n");
            }
            return paramList.ToString();
        }

        /// <summary>
        /// Creates a CALL relational unit for inclusion in a generated method. 
        /// </summary>
        protected string MakeCall(string name, ArrayList parameters, string pRet)
        {
            StringBuilder call = new StringBuilder("       call \"" + name + "\" ");
            // USING is written when there are parameters or a return item; with neither, the CALL
            // has no USING list.
            if (parameters != null && parameters.Count > 0)
            {
                call.Append(" using ");
            }
            else if (pRet != null)
            {
                call.Append(" using ");
            }            
            call.Append(MakeCallParameters(parameters, pRet));

            return call.ToString();
        }

        /// <summary>
        /// Creates a call statement for calling a method on an iCOBOL proxy object. 
        /// </summary>
        /// <param name="name">The name of the method to call on the iCOBOL proxy object</param>
        /// <param name="parameters">Parameters to provide in the method call</param>
        /// <param name="pRet">Return variable if the method returns</param>
        /// <returns></returns>
        protected string MakeInvokeProxyCall(string name, ArrayList parameters, string pRet)
        {
            StringBuilder call = new StringBuilder("       call \"" + name);

            // The wrapped object handle is always the first argument, before the signature
            // parameters.
            call.Append("\" using " +  NameFactory.GetName(NameFactory.NameSymbols.WrappedObject) + "\n");
            call.Append(MakeCallParameters(parameters, pRet));

            return call.ToString();
        }

#endregion

        /// <summary>
        /// Creates the statements and nested declarations needed to proxy managed objects. Uses the call signature
        /// to discover parameters which require proxies. 
        /// </summary>
        protected void MakeSingleObjectStatements(IntData.CallSignature call, CodeMemberMethod cm, CodeStatementCollection preCall, CodeStatementCollection postCall, ref string strGrpItem, ref string strObjRef, ref string strRetRef, ref bool bAddedProxyWs)
        {
            // Add proxy variables for any parameters which are object references
            IEnumerator paramEnum = call.GetParameterEnumerator();
            IntData.Parameter param;
            if (null != paramEnum)
            {
                paramEnum.Reset();
                while (paramEnum.MoveNext())
                {
                    param = (IntData.Parameter)paramEnum.Current;
                    if (IntData.COBOL_TYPE.I2T_object_reference == param.CobType)
                    {
                        // Working storage is declared only for the first object found; later
                        // objects reuse the same group item and proxy variable names.
                        if (!bAddedProxyWs)
                        {
                            AddProxyWorkingStorage(cm, call, ref strGrpItem, ref strObjRef, ref strRetRef, (null != call.Returning && IntData.COBOL_TYPE.I2T_object_reference == call.Returning.CobType));
                            bAddedProxyWs = true;
                        }
                        // Unwrapping goes in before the call and rewrapping after it, so the COBOL
                        // program sees the raw handle and the caller gets a proxy back.
                        MakeUnproxySingleObject(strGrpItem, strObjRef, param.Name, preCall);
                        MakeProxySingleObject(strGrpItem, strObjRef, param.Name, postCall, false, false);
                    }
                }
            }
            bool bCtor = false;
            if (call.Name.ToUpper() == "NEW")
            {
                bCtor = true;
            }

            // if the method returns an object
            // we need nested foo-rtn declarations
            // and we need to move from foo-rtn to foo
            // in the return statements. 
            if (call.Returning != null && IntData.COBOL_TYPE.I2T_object_reference == call.Returning.CobType)
            {
                if (!bAddedProxyWs)
                {
                    AddProxyWorkingStorage(cm, call, ref strGrpItem, ref strObjRef, ref strRetRef, (null != call.Returning));
                    bAddedProxyWs = true;
                }
                // For NEW the result is the object under construction, so MakeProxySingleObject
                // binds the handle to self and does not create a new proxy.
                MakeProxySingleObject(strGrpItem, strObjRef, strRetRef, postCall, bCtor, true);
            }
        }

        /// <summary>
        /// Create statements which will proxy managed objects which were encoded as group items in the signature. 
        /// </summary>
        protected void MakeGroupItemProxyStatements(IntData.CallSignature call, CodeMemberMethod cm, CodeStatementCollection preCall, CodeStatementCollection postCall, ref string strGrpItem, ref string strObjRef, ref bool bAddedProxyWs)
        {
            IntData.CallSignature currCall;
            string strRetRef = null;            
            IEnumerator aliasEnum = null;
            IntData.SignatureDiscriminator disc = null;
            bool bHaveSomeObject = false;

            // Remember where this method's statements begin, so an EVALUATE header can later be
            // inserted ahead of the WHEN clauses added in the loop below.
            int preInsertPos = preCall.Count;
            int postInsertPos = postCall.Count;
            // Aliases are walked only when a discriminator is present too; without one, only the
            // primary signature is scanned and no EVALUATE or WHEN is written.
            if (call.HasAlias)
            {
                if (null != call.Discriminator)
                {
                    aliasEnum = call.GetAliases();
                    if (null != aliasEnum)
                    {
                        aliasEnum.Reset();
                    }
                    disc = call.Discriminator;
                }
            }

            // Look at the primary signature and then at each of its aliases. 
            currCall = call;

            // note use of do-while. There is always at least one iteration. 
            do
            {
                bool bEmitedWhen = false;
                // Parameters in the bind signature
                IEnumerator p2 = currCall.GetParameterEnumerator();
                // Parameters in the top level signature
                // When the top level signature has aliases
                // the signature for each remaining iteration
                // of the loop is constructed from this list. 
                IEnumerator ps = call.GetParameterEnumerator();
                if (null != p2)
                {
                    while (p2.MoveNext())
                    {
                        // we are associated with a Signature containing aliases move in step
                        // with the primary.  Names are from the file program signature
                        if (!ps.MoveNext())
                        {
                            Util.Status st = new Util.Status(Util.INTEROP_ERROR_CODE.PARAMETER_COUNT_MISMATCH);
                            st.Throw();
                        }
                        string strLnkItem = ((IntData.Parameter)ps.Current).Name;

                        // move parameters which are group containing objects
                        IntData.Parameter p0 = (IntData.Parameter)p2.Current;
                        // Only group items that hold object handles are handled here; bare object
                        // references are left to MakeSingleObjectStatements.
                        if ((p0.HasObjects) && (p0.CobType != IntData.COBOL_TYPE.I2T_object_reference))
                        {
                            bHaveSomeObject = true;
                            // make structure(s) for substitution
                            if (!bAddedProxyWs)
                            {
                                AddProxyWorkingStorage(cm, call, ref strGrpItem, ref strObjRef, ref strRetRef, (null != call.Returning && IntData.COBOL_TYPE.I2T_object_reference == call.Returning.CobType));
                                bAddedProxyWs = true;
                            }
                            // At most one WHEN per signature, written before its first grouped
                            // object, so every handle of that alias falls under the same branch.
                            if ((null != aliasEnum) && !bEmitedWhen)
                            {
                                // The same statement object is added to both collections, so the
                                // pre-call and post-call code branch on the same discriminator
                                // value.
                                CodeSnippetStatement whenClause = new CodeSnippetStatement("       when \"" + currCall.GetDiscriminatorValue() + "\"\n");
                                preCall.Add(whenClause);
                                postCall.Add(whenClause);
                                bEmitedWhen = true;
                            }

                            IEnumerator objPos = p0.GetObjectPositions();
                            if (null != objPos)
                            {
                                objPos.Reset();
                                while (objPos.MoveNext())
                                {
                                    // Each position is a 1-based offset into the linkage item; the
                                    // handle there is treated as 4 characters wide, so position 5
                                    // addresses item(5:4).
                                    int i = (int)objPos.Current;
                                    MakeUnproxyGroupedObject(strGrpItem, strObjRef, strLnkItem, i, preCall);
                                    MakeProxyGroupedObject(strGrpItem, strObjRef, strLnkItem, i, postCall);
                                }
                            }
                        }  // p0.HasObjects
                    }  // while(...)p2.MoveNext()
                }  // p2 not null

                // Once the primary is done, each pass takes the next alias; the loop ends when
                // none are left or there were no aliases to begin with.
                if (null != aliasEnum)
                {
                    if (aliasEnum.MoveNext())
                    {
                        currCall = (IntData.CallSignature)aliasEnum.Current;
                    }
                    else
                    {
                        currCall = null;
                    }
                }
                else
                {
                    currCall = null;
                }
                // main do-while loop ends here. 
            } while (null != currCall);

            if (null != aliasEnum)
            {
                // The EVALUATE and END-EVALUATE are written only if some WHEN was emitted, so no
                // empty EVALUATE block appears.
                if (bHaveSomeObject)
                {
                    CodeSnippetStatement evalDisc = new CodeSnippetStatement();
                    // The discriminator is tested as a reference-modified slice of its field, for
                    // example FIELD(3:2) for a start of 3 and a length of 2.
                    evalDisc.Value = "       EVALUATE " + disc.DiscriminatorField.Name + "(" + disc.StartDiscriminator.ToString() + ":" + disc.LengthDiscriminator.ToString() + ")\n";

                    // Inserting at the saved counts puts EVALUATE before the first WHEN of this
                    // call while leaving any earlier statements in each collection untouched.
                    preCall.Insert(preInsertPos, evalDisc);
                    postCall.Insert(postInsertPos, evalDisc);

                    CodeSnippetStatement endDisc = new CodeSnippetStatement();
                    endDisc.Value = "       END-EVALUATE\n";
                    preCall.Add(endDisc);
                    postCall.Add(endDisc);
                }  // if(bHaveSomeObject)
            }  // if( null != aliasEnum)
        }

        /// <summary>
        /// emit a call to instantiate the proxy object after we move the handle after some grouped item. 
        /// </summary>
        protected void MakeProxyGroupedObject(string grpItem, string objRef, string lnkItem, int pos, CodeStatementCollection statements)
        {
            // The 4-character handle is copied into the group item before the test, so that slot
            // can be restored from the group item after InitProxy.
            statements.Add(new CodeSnippetStatement("           move " + lnkItem + "(" + pos.ToString() + ":4) to " + grpItem + "\n"));
            // if the handle field is not spaces CreateWrapperForUnmanagedObject
            statements.Add(new CodeSnippetStatement("           if " + lnkItem + "(" + pos.ToString() + ":4) <> spaces and " + objRef + " <> null \n"));
            CodeTypeReferenceExpression trex = new CodeTypeReferenceExpression(GetOBProxyName());
            CodeVariableReferenceExpression vrex = new CodeVariableReferenceExpression(objRef);
            // The proxy is built by invoking its static "new" method on the proxy type named by
            // GetOBProxyName.
            CodeMethodInvokeExpression cmie = new CodeMethodInvokeExpression(trex, "new", new CodeExpression[] { });
            statements.Add(new CodeAssignStatement(vrex, cmie));
            statements.Add(new CodeSnippetStatement("           invoke " + objRef + " \"" + NameFactory.GetName(NameFactory.NameSymbols.InitProxy) + "\" using " + lnkItem + "(" + pos.ToString() + ":4)\n"));
            statements.Add(new CodeSnippetStatement("           move " + grpItem + " to " + lnkItem + "(" + pos.ToString() + ":4)\n"));
            statements.Add(new CodeSnippetStatement("           end-if\n"));
        }

        /// <summary>
        /// Generate COBOL statement which will produce a call to UnProxy a grouped parameter which has nested proxy for a managed object
        /// </summary>
        protected void MakeUnproxyGroupedObject(string grpItem, string objRef, string lnkItem, int pos, CodeStatementCollection statements)
        {
            statements.Add(new CodeSnippetStatement("           move " + lnkItem + "(" + pos.ToString() + ":4) to " + grpItem + "\n"));
            // if the handle field is not spaces CreateWrapperForUnmanagedObject
            statements.Add(new CodeSnippetStatement("           if " + lnkItem + "(" + pos.ToString() + ":4) <> spaces and " + objRef + " <> null \n"));
            // Unwrapping runs only when the handle slot is not spaces and the proxy is not null; a
            // blank slot is passed through as it is.
            statements.Add(new CodeSnippetStatement("               invoke " + objRef + " \"" + NameFactory.GetName(NameFactory.NameSymbols.UnProxyMethod) + "\" using " + lnkItem + "(" + pos.ToString() + ":4)\n"));
            statements.Add(new CodeSnippetStatement("           end-if\n"));
        }

        /// <summary>
        /// Generate COBOL statements which will produce a call to Unproxy a parameter tagged as an object. 
        /// </summary>
        protected void MakeUnproxySingleObject(string grpItem, string objRef, string lnkItem, CodeStatementCollection statements)
        {
            CodeSnippetStatement statement;

            // A null object parameter is passed through as it is; otherwise the unwrapped handle
            // goes into the group item, and the parameter is then set to the proxy variable.
            statement = new CodeSnippetStatement("       if " + lnkItem + " <> null then\n");
            statements.Add(statement);
            statement = new CodeSnippetStatement("           invoke " + lnkItem + " \"" + NameFactory.GetName(NameFactory.NameSymbols.UnProxyMethod) + "\" using " + grpItem + "\n");
            statements.Add(statement);
            statements.Add(new CodeAssignStatement(new CodeVariableReferenceExpression(lnkItem), new CodeVariableReferenceExpression(objRef)));
            statement = new CodeSnippetStatement("       end-if\n");
            statements.Add(statement);
        }

        /// <summary>
        /// Generate COBOL statements which will produce a call to proxy a parameter tagged as an object. 
        /// </summary>
        protected void MakeProxySingleObject(string grpItem, string objRef, string lnkItem, CodeStatementCollection statements, bool bIsCtor, bool bIsReturning)
        {
            CodeSnippetStatement statement;
            
            // if this is the result of a constructor
            // don't wrap the handle, it is the current
            // object. If this is a return, we want to
            // move the handle to the link item without
            // following the link item.
            if (bIsReturning)
            {
                if (!bIsCtor)
                {
                    statement = new CodeSnippetStatement("       move " + lnkItem + " to " + grpItem + "\n");
                    statements.Add(statement);

                    // the first thing we do is a check for persistent representation (PR) in the objRef
                    statement = new CodeSnippetStatement("       if " + objRef + " = null or " + grpItem + " = spaces then\n");
                    statements.Add(statement);
                    // A null or blank result is handed back as null; the ELSE branch below builds
                    // a proxy only for a real handle.
                    statements.Add(new CodeAssignStatement(new CodeVariableReferenceExpression(objRef), new CodePrimitiveExpression(null)));
                }
            }
            else
            {
                // For a parameter the proxy variable takes the current value first, so the test
                // checks the parameter itself and the group item.
                statements.Add(new CodeAssignStatement(new CodeVariableReferenceExpression(objRef), new CodeVariableReferenceExpression(lnkItem)));
                // the first thing we do is a check for persistent representation (PR) in the objRef
                statement = new CodeSnippetStatement("       if " + lnkItem + " = null or " + grpItem + " = spaces then\n");
                statements.Add(statement);
                statements.Add(new CodeAssignStatement(new CodeVariableReferenceExpression(lnkItem), new CodePrimitiveExpression(null)));
            }

            if (!bIsCtor)
            {
                statement = new CodeSnippetStatement("       else\n");
                statements.Add(statement);

                CodeTypeReferenceExpression trex = new CodeTypeReferenceExpression(GetOBProxyName());
                CodeVariableReferenceExpression vrex = new CodeVariableReferenceExpression(objRef);
                CodeMethodInvokeExpression cmie = new CodeMethodInvokeExpression(trex, "new", new CodeExpression[] { });
                statements.Add(new CodeAssignStatement(vrex, cmie));
            }
            else
            {
                // For a constructor there is no IF or ELSE; InitProxy is always invoked on self,
                // and no END-IF is written to match.
                objRef = "self";
            }

            statement = new CodeSnippetStatement("           invoke " + objRef + " \"" + NameFactory.GetName(NameFactory.NameSymbols.InitProxy) + "\" using " + lnkItem + "\n");
            statements.Add(statement);

            if ((bIsReturning) && (!bIsCtor))
            {
                // A wrapped return value goes to return-item, while a wrapped parameter is written
                // back into the parameter itself.
                statements.Add(new CodeAssignStatement(new CodeVariableReferenceExpression("return-item"), new CodeVariableReferenceExpression(objRef)));
            }
            else if( !bIsCtor )
            {
                statements.Add(new CodeAssignStatement(new CodeVariableReferenceExpression(lnkItem), new CodeVariableReferenceExpression(objRef)));
            }

            if (!bIsCtor)
            {
                statement = new CodeSnippetStatement("       end-if\n");
                statements.Add(statement);
            }
        }

        /// <summary>
        /// Figures out where to put COBOL statements related to the WrapperBase class, method names etc. 
        /// </summary>
        protected void AddProxyWorkingStorage(CodeMemberMethod cm, IntData.CallSignature call, ref string grpItem, ref string objRef, ref string returnRef, bool bReturnObj)
        {
            // EscapeClash gives names that do not collide with this signature's own names; the
            // results are handed back by reference so later statements use them.
            grpItem = NameFactory.EscapeClash("wsObjGroup", call);
            objRef = NameFactory.EscapeClash("wsProxy", call);

            // The proxy variable is declared as a child of the COBOL group item, so both go out as
            // one working-storage declaration.
            COBOLCodeDom.COBOLCodeVariableDeclaration cvd = new COBOLCodeDom.COBOLCodeVariableDeclaration("COBOLGroup", grpItem);
            CodeTypeReference rt = new CodeTypeReference(GetOBProxyName());
            CodeVariableDeclarationStatement vds = new CodeVariableDeclarationStatement(rt, objRef);
            cvd.AddChild(vds);
            
            // if the called method has a return value which is an object
            // add a return variable as well
            if (bReturnObj)
            {
                returnRef = NameFactory.EscapeClash("returnObj", call);
                // The return handle slot is 4 characters wide, the same as the handle slots used
                // inside group items.
                CodeTypeReference rt1 = new CodeTypeReference("pic x(4)");
                rt1.UserData.Add("COBOLData", true);
                CodeVariableDeclarationStatement vds1 = new CodeVariableDeclarationStatement(rt1, returnRef);
                cm.Statements.Add(vds1);
            }
            else
            {
                returnRef = null;
            }
            // The group item is added after the return slot, so when there is a return value the
            // slot is declared first.
            cm.Statements.Add(cvd);
        }

        /// <summary>
        /// Constructs the boiler plate for a method including expansion of working storage for proxies and literal stuff
        /// with an indent of 4. 
        /// </summary>
        protected CodeMemberMethod CreateProxyMethod(IntData.CallSignature call, string name, bool isStatic, bool isPublic, CodeTypeDeclaration ctd, CodeStatement callStatement, ref string strRetRef)
        {
            string grpItem = null;
            string objRef = null;
            // This flag is shared by both statement builders, so single objects and grouped
            // objects use one set of working storage.
            bool bAddedProxyWs = false;  // only emit the WS for the first object source/destination we encounter
            
            CodeMemberMethod cm = CreateManagedMethod(call, name, isStatic, isPublic, ref ctd);
            CodeStatementCollection preCall = new CodeStatementCollection();
            CodeStatementCollection postCall = new CodeStatementCollection();
            CodeStatementCollection preGrouped = new CodeStatementCollection();
            CodeStatementCollection postGrouped = new CodeStatementCollection();

            // The single-object pass runs first, and only it can set strRetRef; the grouped pass
            // keeps its own local return reference.
            MakeSingleObjectStatements(call, cm, preCall, postCall, ref grpItem, ref objRef, ref strRetRef, ref bAddedProxyWs);
            MakeGroupItemProxyStatements(call, cm, preGrouped, postGrouped, ref grpItem, ref objRef, ref bAddedProxyWs);

            // Order matters: all unwrapping happens before the call statement, and all rewrapping
            // after it.
            cm.Statements.AddRange(preCall);
            cm.Statements.AddRange(preGrouped);
            cm.Statements.Add(callStatement);
            cm.Statements.AddRange(postCall);
            cm.Statements.AddRange(postGrouped);

            return cm;
        }

        /// <summary>
        /// Gets the name of the proxy object. Returns null for the base class. Override
        /// in any class which is used for real generation as there are different kinds
        /// of interop/iCOBOL adapters. 
        /// </summary>
        protected virtual string GetOBProxyName()
        {
            // Returns null here; derived generators return their adapter's proxy type, since proxy
            // types and "new" invocations are built from this name.
            return null;
        }
    }
#endregion 
}
