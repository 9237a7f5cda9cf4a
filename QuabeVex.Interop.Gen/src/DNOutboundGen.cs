using System;
using System.Collections;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Reflection;
using System.IO;

using QuabeVex.Interop.Utility;
using QuabeVex.CodeDom;
using QuabeVex.Interop.DB;

namespace QuabeVex.Interop.Gen
{
	/// <summary>
	/// This class is responsible for writing an outbound (COBOL-to-.NET) wrapper
	/// program from a MFAssembly.
	/// </summary>

	public class DNOutboundGen : DNCobolGenerator
	{
		#region Member Variables
		
		protected MFAssembly        m_assembly = null;

		#endregion

		public DNOutboundGen(CobolInteropGenerator gen)
		{
			m_gen = gen;
		}

		/// <summary>
		/// This method coordinates the whole process of generating a COBOL-to-.NET
		/// wrapper.
		/// </summary>
		public void Generate(MFAssembly prog, TextWriter writer)
		{
			// Kept for the lifetime of this generator; each Generate call replaces it.
			m_assembly = prog;

			COBOLCodeProvider cp = new COBOLCodeProvider();
			ICodeGenerator gen = cp.CreateGenerator(writer);
			CodeGeneratorOptions opts = new CodeGeneratorOptions();
			opts.BlankLinesBetweenMembers = true;
			gen.GenerateCodeFromStatement(new CodeCommentStatement(string.Format("DNOoutboundProxy for {0}", prog.AmalgamatedProgram)), writer, opts);

			CodeNamespace cns = new CodeNamespace(NameFactory.GetOBNamespace());
			CodeTypeDeclaration cDeclDNOB = new CodeTypeDeclaration(Name);
			cDeclDNOB.IsClass = true;
			cns.Types.Add(cDeclDNOB);
			cDeclDNOB.TypeAttributes = TypeAttributes.Public;

			// Statics, NEW among them, go onto the main proxy class; each assembly class becomes
			// its own type further down.
			CreateStaticMethods(cDeclDNOB, prog);	// "NEW" and other statics

			CreateInstanceFramework(cDeclDNOB, prog);
			CreateInstanceMethods(cDeclDNOB, prog);
			// Now the classes.

			CreateClasses(cns, prog);

			gen.GenerateCodeFromNamespace(cns, writer, opts);
		}

		/// <summary>
		/// Create a series of nested classes using the .NET classes in the assembly
		/// and produce "proxy" code within them.
		/// </summary>
		/// <param name="ctd"></param>
		protected void CreateClasses(CodeNamespace cns, MFAssembly prog)
		{
			IEnumerator eClass = prog.GetClasses();
			eClass.Reset();
			while (eClass.MoveNext())
			{
				string cName = (string)eClass.Current;
				// Create a CodeTypeDeclaration for each .NET class in the assembly.
				CodeTypeDeclaration ctd = new CodeTypeDeclaration(cName);
				// Every generated class derives from the main proxy type, so it inherits the
				// wrapped-object field and the InitProxy/UnProxy methods for instance calls.
				ctd.BaseTypes.Add(NameFactory.GetName(NameFactory.NameSymbols.DNOBProxy)); // subclass from a standard class for all non-static methods.
				cns.Types.Add(ctd);
				// Add static methods of class cName to the object CodeDom tree to be
				// wrapped.
				CreateClassStaticProxyMethods(ctd, prog, cName);
			}
		}

		/// <summary>
		/// Create the DNOBProxy CodeDom methods that are available as statics in the
		/// named class.
		/// </summary>
		/// <param name="classname">The .NET assembly class name as a string</param>
		protected void CreateClassStaticProxyMethods(CodeTypeDeclaration ctd, MFAssembly prog, string classname)
		{
			string sRealCOBJRetVar = null;
			IEnumerator eInv = prog.GetStaticInvokes(classname);
			eInv.Reset();
			while (eInv.MoveNext())
			{
				CobolInvoke ci =
					(CobolInvoke)eInv.Current;
				if (ci.IsProxied)
				{

					// NEW is matched without regard to case; it is passed to CreateProxyMethod as
					// not being a plain method.
					bool bNew = (ci.Name.ToUpper() == "NEW");

					string sProxyName = m_gen.MapDNOBStaticInvokeName(classname, ci.Name);
					// Snippets for Protected vars in call.
					CodeSnippetStatement protInvokeSnippet = new CodeSnippetStatement();
					// The snippet is registered empty and filled in after this call, once the
					// return variable name that comes back through the ref argument is known.
					CreateProxyMethod(
						ci,
						ci.Name,
						!bNew,
						true,
						ctd, 
						protInvokeSnippet, 
						ref sRealCOBJRetVar);

					string sRetVar = null;
					if (null != ci.Returning)
					{
						// Object references return through the variable made by the proxy method;
						// any other type uses the fixed "return-item" item.
						if (ci.Returning.CobType == COBOL_TYPE.I2T_object_reference)
							sRetVar = sRealCOBJRetVar;
						else
							sRetVar = "return-item";
					}
					// A null sRetVar means there is no Returning item, so MakeCall is given no
					// return target.
					protInvokeSnippet.Value = MakeCall(sProxyName, ci.Parameters, sRetVar);
				}
			}
		}

		#region CodeDom methods

		/// <summary>
		/// Create methods in the proxy to wrap around the invocations in the
		/// .NET assembly class
		/// </summary>
		protected void CreateStaticMethods(CodeTypeDeclaration co, MFAssembly prog)
		{
			IEnumerator eCall = prog.GetCallsEnumerator();
			if (null == eCall)
				return;
			eCall.Reset();
			while (eCall.MoveNext())
			{
				string sGrpItem = null, sObjRef = null, sRealCOBJRetVar = null;
				bool bRcvrAdded = false;
				CobolCall ci =
					(CobolCall)eCall.Current;
				if (ci.IsProxied)
				{
					bool bStatic;
					// NEW is matched without regard to case and is built as an instance member;
					// every other call is static.
					if (ci.Name.ToUpper() == "NEW")
						bStatic = false;
					else
						bStatic = true;
					CodeMemberMethod cm = CreateManagedMethod(
						ci,
						bStatic,
						true,
						ref co);
					CodeStatementCollection inMove = new CodeStatementCollection();
					CodeStatementCollection inSpecial = new CodeStatementCollection();
					CodeStatementCollection outMove = new CodeStatementCollection();
					CodeStatementCollection outSpecial = new CodeStatementCollection();
					// Represent single object as parameter to call and return value.
					MakeSingleObjectStatements(ci, cm,
						inMove, inSpecial,
						ref sGrpItem, ref sObjRef, ref sRealCOBJRetVar, ref bRcvrAdded);
					MakeGroupItemProxyStatements(ci, cm,
						outMove, outSpecial,
						ref sGrpItem, ref sObjRef, ref bRcvrAdded);
					// Unlike the inbound proxy, the moves come before the call and the special
					// statements come after it.
					cm.Statements.AddRange(inMove);
					cm.Statements.AddRange(outMove);

					// VALUE Types
					string sMapName = m_gen.MapDNOBEntryName(ci.Name);
					string sRetVar = null;
					if (null != ci.Returning)
					{
						if (ci.Returning.CobType == COBOL_TYPE.I2T_object_reference)
							sRetVar = sRealCOBJRetVar;
						else
							sRetVar = "return-item";
					}
					cm.Statements.Add(new CodeSnippetStatement(
						MakeCall(sMapName, ci.Parameters, sRetVar)));

					cm.Statements.AddRange(inSpecial);
					cm.Statements.AddRange(outSpecial);
				}
			}
		}

		protected void CreateInstanceFramework(CodeTypeDeclaration co, MFAssembly prog)
		{
			// Create the MOBProxy code to be able to initialize a class instance from a
			// proxy object reference
			CodeTypeReference cr = new CodeTypeReference("pic x(4)");
			cr.UserData.Add("COBOLData", true);
			CodeMemberField fWrap = new CodeMemberField(cr, NameFactory.GetName(NameFactory.NameSymbols.WrappedObject));
			co.Members.Add(fWrap);
			// Add initialization method for proxy.
			CodeMemberMethod m1 = new CodeMemberMethod();
			m1.Name = NameFactory.GetName(NameFactory.NameSymbols.InitProxy);
			CodeParameterDeclarationExpression pInit = new CodeParameterDeclarationExpression(cr, "lnkOCProxy");
			// Passed by reference, so UnProxy can write the handle back to the caller.
			pInit.Direction = FieldDirection.Ref;
			m1.Parameters.Add(pInit);
			// Add code for initializing object instance
			m1.Statements.Add(new CodeSnippetStatement("       move lnkOCProxy to " + 
									NameFactory.GetName(NameFactory.NameSymbols.WrappedObject) + "\n"));
			co.Members.Add(m1);

			// Add de-initialization method for obtaining proxy object reference.
			m1 = new CodeMemberMethod();
			m1.Name = NameFactory.GetName(NameFactory.NameSymbols.UnProxyMethod);
			pInit = new CodeParameterDeclarationExpression(cr, "lnkOCProxy");
			pInit.Direction = FieldDirection.Ref;
			m1.Parameters.Add(pInit);
			// Add code for returning object instance.
			m1.Statements.Add(new CodeSnippetStatement("       move " + NameFactory.GetName(NameFactory.NameSymbols.WrappedObject) + " to lnkOCProxy\n"));
			co.Members.Add(m1);
		}

		/// <summary>
		/// Create methods in the proxy to wrap around the invocations in the
		/// .NET wrapped instances.
		/// </summary>
		protected void CreateInstanceMethods(CodeTypeDeclaration co, MFAssembly prog)
		{
			IEnumerator eInv = prog.GetInvokesEnumerator();
			if (null == eInv)
				return;
			eInv.Reset();
			while (eInv.MoveNext())
			{
				string sGrpItem = null, sObjRef = null, sRealCOBJRetVar = null;
				bool bRcvrAdded = false;
				CobolInvoke ci =
					(CobolInvoke)eInv.Current;
				if (ci.IsProxied)
				{
					CodeMemberMethod cm = CreateManagedMethod(
						ci,
						false,
						true,
						ref co);
					CodeStatementCollection inMove = new CodeStatementCollection();
					CodeStatementCollection inSpecial = new CodeStatementCollection();
					CodeStatementCollection outMove = new CodeStatementCollection();
					CodeStatementCollection outSpecial = new CodeStatementCollection();
					// Represent single object as parameter to call and return value.
					MakeSingleObjectStatements(ci, cm,
						inMove, inSpecial,
						ref sGrpItem, ref sObjRef, ref sRealCOBJRetVar, ref bRcvrAdded);
					MakeGroupItemProxyStatements(ci, cm,
						outMove, outSpecial,
						ref sGrpItem, ref sObjRef, ref bRcvrAdded);
					cm.Statements.AddRange(inMove);
					cm.Statements.AddRange(outMove);

					// VALUE Types
					string sMapName = m_gen.MapDNOBEntryName(ci.Name);
					string sRetVar = null;
					if (null != ci.Returning)
					{
						if (ci.Returning.CobType == COBOL_TYPE.I2T_object_reference)
							sRetVar = sRealCOBJRetVar;
						else
							sRetVar = "return-item";
					}
					// Instance calls use MakeInvokeProxyCall instead of MakeCall; the order of
					// statements around the call is the same as in CreateStaticMethods.
					cm.Statements.Add(new CodeSnippetStatement(
						MakeInvokeProxyCall(sMapName, ci.Parameters, sRetVar)));

					cm.Statements.AddRange(inSpecial);
					cm.Statements.AddRange(outSpecial);
				}
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// @property Name
		/// </summary>
		public string Name
		{
			get
			{
				return NameFactory.GetName(NameFactory.NameSymbols.DNOBProxy);
			}
		}

		#endregion

		protected override string GetOBProxyName()
		{
			return NameFactory.GetName(NameFactory.NameSymbols.DNOBProxy);
		}
	}
}
