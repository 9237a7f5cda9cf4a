namespace QuabeVex.Interop.Gen
{
	using System;
	using System.Collections;
	using System.CodeDom;
	using System.CodeDom.Compiler;
	using System.IO;

	using QuabeVex.Interop.Utility;
	using QuabeVex.Interop.DB;
	using QuabeVex.CodeDom;

	/// <summary>
	/// This class is responsible for writing an Inbound (COBOL to .NET) wrapper
	/// program from a MFAssembly.
	/// </summary>
	public class DNInboundGen : DNCobolGenerator, IClashChecker
	{
		#region Member Variables

		/// <summary>
		/// Maps each parameter-only signature to the delegate type name made for it, so entry
		/// points with the same parameters share one delegate type. CreateInitializationCode looks
		/// names up here, so it must run after CreateDelegatesAndEntryPoints.
		/// </summary>
		protected Hashtable			m_delegates = new Hashtable();

		#endregion
		public DNInboundGen(CobolInteropGenerator gen)
		{
			m_gen = gen;
		}

		/// <summary>
		/// This method coordinates the whole process of generating a .NET-to-COBOL
		/// wrapper.
		/// </summary>
		public void Generate(MFAssembly prog, TextWriter writer)
		{
			COBOLCodeProvider cp = new COBOLCodeProvider();
			ICodeGenerator gen = cp.CreateGenerator(writer);
			CodeGeneratorOptions opts = new CodeGeneratorOptions();
			opts.BlankLinesBetweenMembers = true;

			CodeNamespace cns = new CodeNamespace(NameFactory.GetIBNamespace());
			CodeTypeDeclaration cDeclDNIB = new CodeTypeDeclaration(Name);
			cDeclDNIB.IsClass = true;
			cns.Types.Add(cDeclDNIB);

			// Must run before CreateInitializationCode, which reads m_delegates filled here to
			// find each entry point's delegate type.
			CreateDelegatesAndEntryPoints(cns, cDeclDNIB, prog);

			CreateInitializationCode(cDeclDNIB, prog);

			gen.GenerateCodeFromNamespace(cns, writer, opts);
		}

		#region Private Methods

		/// <summary>
		/// Generate a set of delegates and entry points to appear in the DNIBProxy.
		/// </summary>
		protected void CreateDelegatesAndEntryPoints(
			CodeNamespace cns,
			CodeTypeDeclaration co,
			MFAssembly prog)
		{
			IEnumerator eEntry = prog.GetEntryPointsEnumerator();
			if (null != eEntry)
			{
				eEntry.Reset();
				// Only proxied entry points advance the counter, so the numbers stay dense (0, 1,
				// 2...) even when some entry points are skipped.
				int nDel = 0;						// Here we count the entry points.
				while (eEntry.MoveNext())
				{
					if (((EntryPoint)eEntry.Current).IsProxied)
					{
						CreateDelegate(cns, (EntryPoint)eEntry.Current, nDel);
						CreateEntryPointProxy(co, (EntryPoint)eEntry.Current, nDel);
						nDel++;
					}
				}
			}
		}

		/// <summary>
		/// Create a delegate for an entry point signature.
		/// </summary>
		/// <param name="cns"></param>
		/// <param name="entry"></param>
		/// <param name="nDel">The delegate counter so far.</param>
		protected void CreateDelegate(CodeNamespace cns, EntryPoint entry, int nDel)
		{
			if (entry.IsProxied == true)
			{
				//name must match the declaration in CreateEntryPointProxy
				string sName = NameFactory.EscapeClash("DNDel" + nDel.ToString(), entry);
				//We need a delegate for each unique signature.
				if (false == m_delegates.Contains(entry.ParameterOnlySignature))
				{
					m_delegates.Add(entry.ParameterOnlySignature, sName);
					CodeTypeDelegate d = new CodeTypeDelegate(sName);
					IEnumerator eParm = entry.GetParameterEnumerator();
					if (null != eParm)
					{
						while (eParm.MoveNext())
						{
							Parameter parm = (Parameter)eParm.Current;
							d.Parameters.Add(MakeCodeDomParameter(parm));
						}
					}
					// Without a Returning item the delegate keeps CodeDom's default return type.
					if (null != entry.Returning)
					{
						d.ReturnType = MakeCodeDomTypeReference(entry.Returning);
					}
					cns.Types.Add(d);
				}
			}
		}

		/// <summary>
		/// Create an entry point within the DNIBProxy that the Universal Mediator may call.
		/// </summary>
		/// <param name="entry">The official entry point, in interopgen.db.</param>
		/// <param name="nNameSuffix">The number of the entry point within the assembly.</param>
		protected void CreateEntryPointProxy(CodeTypeDeclaration co, EntryPoint entry, int nNameSuffix)
		{
			if (entry.IsProxied == true)
			{
				string sProxyName = m_gen.MapDNIBEntryName(entry.Name);
				string sRealCOBObj = null;
				string sRealCOBRcvr = null;
				string sRealCOBRet = null;
				bool   bRcvrAdded = false;
				CodeMemberMethod cm = CreateManagedMethod(entry, sProxyName, true, true, ref co);
				CodeStatementCollection inMove = new CodeStatementCollection();
				CodeStatementCollection inSpecial = new CodeStatementCollection();
				CodeStatementCollection outMove = new CodeStatementCollection();
				CodeStatementCollection outSpecial = new CodeStatementCollection();
				// Represent single object as parameter to call and return value.
				MakeSingleObjectStatements(
					entry, 
					cm, 
					inMove, 
					inSpecial,
					ref sRealCOBObj, 
					ref sRealCOBRcvr, 
					ref sRealCOBRet, 
					ref bRcvrAdded);

				// This call goes on from the sRealCOBObj, sRealCOBRcvr and bRcvrAdded that
				// MakeSingleObjectStatements left, so both share one set of working storage.
				MakeGroupItemProxyStatements(entry,
					cm,
					outMove,
					outSpecial,
					ref sRealCOBObj, 
					ref sRealCOBRcvr, 
					ref bRcvrAdded);
				// The setup statements go before the invoke, and the move statements after it, so
				// results are moved back once the call has returned.
				cm.Statements.AddRange(inSpecial);
				cm.Statements.AddRange(outSpecial);

				CodeMethodInvokeExpression inv;
				// With no parameters an empty argument array is passed, so no parameter array is
				// built.
				if (entry.ParameterCount > 0)
				{
					inv = new CodeMethodInvokeExpression(
						new CodeTypeReferenceExpression(
						m_gen.AppNamespace + "." + ((CompilationUnit)entry.Parent).Name),
						entry.Name,
						MakeObjectParameterArray(entry));
				}
				else
				{
					inv = new CodeMethodInvokeExpression(
						new CodeTypeReferenceExpression(
						m_gen.AppNamespace + "." + ((CompilationUnit)entry.Parent).Name),
						entry.Name,
						new CodeExpression[0]);
				}
				if (null != entry.Returning)
				{
					// The call result is assigned to the method's return item.
					cm.Statements.Add(new CodeAssignStatement(new CodeVariableReferenceExpression("return-item"), inv));
				}
				else
				{
					cm.Statements.Add(new CodeExpressionStatement(inv));
				}

				cm.Statements.AddRange(inMove);
				cm.Statements.AddRange(outMove);
			}
		}

		/// <summary>
		/// This function adds to the DNIBProxy program all the extra
		/// objects and methods required for normal proxies to work:
		///	 1.) Universal Mediator callback providing function delegates.
		///	 2.) Managed wrapped COBOL object holder.
		///	 3.) Other framework initialization code.
		/// </summary>
		protected void CreateInitializationCode(CodeTypeDeclaration co, MFAssembly prog)
		{
			string sInitMethod = NameFactory.GetName(NameFactory.NameSymbols.FrameworkInitMethod);
			CodeMemberMethod cm = new CodeMemberMethod();
			cm.Name = sInitMethod;
			cm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
			co.Members.Add(cm);

			// Add wsCounter var
			CodeTypeReference wsType = new CodeTypeReference("pic x(4) comp-5");
			wsType.UserData.Add("COBOLData", true);
			CodeVariableDeclarationStatement wsDecl = new CodeVariableDeclarationStatement(wsType, "wsCounter", new CodePrimitiveExpression(0));
			cm.Statements.Add(wsDecl);
			CodeVariableDeclarationStatement wsDecl2 = new CodeVariableDeclarationStatement(wsType, "wsRevision", new CodePrimitiveExpression(1));
			cm.Statements.Add(wsDecl2);

			// Add wsSuccess var
			CodeTypeReference wsis = new CodeTypeReference("pic x comp-5");
			wsis.UserData.Add("COBOLData", true);
			CodeVariableDeclarationStatement wsIn = new CodeVariableDeclarationStatement(wsis, "wsSuccess", new CodePrimitiveExpression(0));
			cm.Statements.Add(wsIn);

			// Add wsGenericDelegate var
			CodeTypeReference del = new CodeTypeReference("System.Delegate");
			del.UserData.Add("COBOLMetaClass", "Delegate");
			CodeVariableDeclarationStatement wsDelg = new CodeVariableDeclarationStatement(del, "wsGenericDelegate");
			cm.Statements.Add(wsDelg);

			// Walks the entry points in the same order and with the same IsProxied filter as
			// CreateDelegatesAndEntryPoints, so slot nCount lines up with the DNDel numbering of
			// the delegates.
			IEnumerator eEntry = prog.GetEntryPointsEnumerator();
			if (null != eEntry)
			{
				eEntry.Reset();
				int nCount = 0;
				while (eEntry.MoveNext())
				{
					EntryPoint entry = (EntryPoint)eEntry.Current;
					if (entry.IsProxied)
					{
						// Count the number of delegates and produce the numbered entry points.
						string sDelegateType = (string)m_delegates[entry.ParameterOnlySignature];
						// Instantiate the delegate
						CodeDelegateCreateExpression deleg = new CodeDelegateCreateExpression(
							new CodeTypeReference(sDelegateType),
							new CodeTypeReferenceExpression(NameFactory.GetName(NameFactory.NameSymbols.DNIBProxy)),
							m_gen.MapDNIBEntryName(entry.Name));
						CodeAssignStatement as1 = new CodeAssignStatement(
							new CodeVariableReferenceExpression("wsGenericDelegate"),
							deleg);
						cm.Statements.Add(as1);

						// Add "Set" method to set the delegate as the nCountth element of wsDelegateArray var
						CodeMethodInvokeExpression met = new CodeMethodInvokeExpression(
							new CodeVariableReferenceExpression("wsDelegateArray"),
							"Set",
							new CodePrimitiveExpression(nCount),
							new CodeVariableReferenceExpression("wsGenericDelegate"));
						CodeExpressionStatement ex = new CodeExpressionStatement(met);
						cm.Statements.Add(ex);

						// Add counter increment
						cm.Statements.Add(new CodeSnippetStatement("           add 1 to wsCounter\n"));

						// Add call statement to add PP to UM.
						cm.Statements.Add(new CodeSnippetStatement(
							"           call \"" + NameFactory.GetName(NameFactory.NameSymbols.AddPPToUm).ToUpper() + "\"" +
							 "\n               using wsRevision wsCounter wsGenericDelegate wsSuccess\n"));
						nCount++;
					}
				} // End while for delegates and initialization subsection.

				// Declare wsDelegateArray
				CodeMemberField f = new CodeMemberField(new CodeTypeReference("System.Delegate[]"), "wsDelegateArray");
				f.Attributes = MemberAttributes.Static;
				co.Members.Add(f);
				CodeTypeReferenceExpression typ = new CodeTypeReferenceExpression("System.Delegate[]");
				// The array size is known only after the loop, so the allocation is inserted at
				// index 0 so it runs before any Set. With no proxied entry points this makes a
				// zero-length array.
				CodeMethodInvokeExpression invoke = new CodeMethodInvokeExpression(typ, "NEW", new CodePrimitiveExpression(nCount));
				cm.Statements.Insert(0, 
					new CodeAssignStatement(new CodeVariableReferenceExpression("wsDelegateArray"), invoke));
				// End of Run-Once method.
			}
		}

		#endregion

		#region IClashChecker Members

		public string Name
		{
			get
			{
				return NameFactory.GetName(NameFactory.NameSymbols.DNIBProxy);
			}
		}

		public bool IsNameClash(string name)
		{
			// Clashes are checked against the .NET name set held by the owning generator.
			return m_gen.IsNameClashDN(name);
		}

		#endregion

		protected override string GetOBProxyName()
		{
			return m_gen.OBNamespace + "." + NameFactory.GetName(NameFactory.NameSymbols.DNOBProxy);
		}
	}
}
