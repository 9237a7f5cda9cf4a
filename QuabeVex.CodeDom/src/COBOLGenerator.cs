/*
 * Translates a CodeDom tree into object-oriented COBOL source text one line at a time: emitters
 * append pieces to outputLine, and newLine writes the line to the base class's Output writer and
 * clears it. GenerateNamespace drives each non-delegate type through three passes over the same
 * members, controlled by the phase field. The first pass has output suppressed, and the next two
 * write a static section and an object section filtered by correctPhase. Every type named through
 * ToCOBOLTypeName gets a generated repository name recorded in m_htTypeList, which is why the
 * silent pass must come before generateRepository. UserData markers on CodeDom nodes (COBOL_DATA,
 * COBOL_META_CLASS) switch items between plain data and object references and choose the
 * repository metaclass.
 */
using System;
using System.CodeDom;
using System.Collections;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Text;
using System.Resources;


namespace QuabeVex.CodeDom
{
	/// <summary>
	/// The type list, the repository counter and the phase live on the instance and persist across
	/// namespaces, so later namespaces handled by the same generator reuse REPOS names given out
	/// earlier.
	/// </summary>
	public class COBOLGenerator : CodeGenerator // and ICodeGenerator
	{
		/// <summary>
		/// COBOL_PREFIX is 7 spaces and COBOL_PREFIX_1 is 11, so text starts in column 8 or column
		/// 12, the A and B margins of fixed-format COBOL.
		/// </summary>
		public const string		COBOL_PREFIX = "       ";
		public const string		COBOL_PREFIX_1 = "           ";
		public const string		COBOL_PREFIX_2 = "               ";
		/// <summary>
		/// UserData key marking an expression, declaration or type reference as plain COBOL data:
		/// its type's BaseType is printed verbatim and assignments to it become move statements.
		/// </summary>
		public const string		COBOL_DATA = "COBOLData";
		/// <summary>
		/// UserData key on a CodeTypeReference naming the metaclass word written for it in the
		/// repository; without it ToCOBOLTypeName uses CLASS.
		/// </summary>
		public const string		COBOL_META_CLASS = "COBOLMetaClass";
		public const string		COBOL_RETURN_ITEM = "return-item";
		public const int		OBJ_LENGTH = 4;
		/// <summary>
		/// True only while genStatements runs; OutputType reads it to leave out the object
		/// reference phrase inside procedure code.
		/// </summary>
		protected bool			m_bInStatements;
		/// <summary>
		/// Buffer for the line under construction; emitters append to it, and newLine writes it out
		/// or drops it and then empties it.
		/// </summary>
		protected StringBuilder	outputLine = new System.Text.StringBuilder(1024);
		/// <summary>
		/// Maps a type name, with one [] per array rank, to its COBOLTypeMetaData; filled by
		/// ToCOBOLTypeName and read by generateRepository, and nothing here removes entries.
		/// </summary>
		protected Hashtable		m_htTypeList = new Hashtable();
		/// <summary>
		/// Numeric suffix for generated repository names, REPOS-0, REPOS-1 and so on; it only
		/// increases.
		/// </summary>
		protected int			reposCount = 0;
		protected ResourceManager s_rm = null;

		/// <summary>
		/// Values for phase. PHASE_NONE silences newLine, and PHASE_STATIC and PHASE_OBJECT make
		/// correctPhase admit only static or only instance members; any other value, such as
		/// PHASE_ALL, admits every member and writes output.
		/// </summary>
		private const int		PHASE_NONE = 0;
		private const int		PHASE_STATIC = 1;
		private const int		PHASE_OBJECT = 2;
		private const int		PHASE_ALL = 15;

		/// <summary>
		/// simple constructor!
		/// </summary>
		public COBOLGenerator()
		{
		}


		/// <summary>
		/// Creates the manager for the CobolReservedWords resources on first use and returns the
		/// same one afterwards.
		/// </summary>
		protected System.Resources.ResourceManager GetResourceManager()
		{
			if (s_rm == null)
			{
				s_rm = new ResourceManager("QuabeVex.CodeDom.CobolReservedWords", typeof(COBOLGenerator).Assembly);
			}
			return s_rm;
		}


		protected override void GenerateCompileUnit(CodeCompileUnit e)
		{
			// Namespaces are generated in collection order; no header for the compile unit itself
			// is written.
			foreach (CodeNamespace ns in e.Namespaces)
			{
				GenerateNamespace(ns);
			}
		}

		protected override void GenerateNamespace(CodeNamespace ns)
		{
			// The $set line and the namespace comment are written under PHASE_ALL so they reach
			// Output.
			phase = PHASE_ALL;
			newLine("      $set sourceformat(variable)");
			newLine("      *> Namespace: " + ns.Name);
			GenerateComments(ns.Comments);
			foreach(CodeTypeDeclaration t in ns.Types)
			{
				// Reset before each type because the previous type left phase at PHASE_OBJECT or
				// PHASE_STATIC.
				phase = PHASE_ALL;
				GenerateComments(t.Comments);
				GenerateTypeStart(t);
				// In this first pass every member is generated, but newLine discards the text.
				// What remains are side effects: ToCOBOLTypeName fills m_htTypeList, and
				// COBOL_DATA and COBOL_META_CLASS marks are set on the tree. As a result, the
				// repository written next already lists every type the class body will name.
				phase = PHASE_NONE;
				if (!(t is CodeTypeDelegate))
				{
					generateFields(t);
					generateMethods(t);
					// The second pass writes the repository, then a static section holding working
					// storage and methods for static members only.
					phase = PHASE_STATIC;
					generateRepository();
					// WriteLine adds its own line end after the embedded newline, so a blank line
					// follows.
					newLine("       static.\n");
					generateFields(t);
					generateMethods(t);
					newLine("       end static.\n");
					// The third pass puts instance members inside the object section.
					phase = PHASE_OBJECT;
					newLine("       object.\n");
					generateFields(t);
					generateMethods(t);
					newLine("       end object.\n");
				}
				else
				{
					// Delegates get no silent pass and no repository of their own. The linkage
					// section and procedure division describe the signature directly.
					phase = PHASE_STATIC;
					newLine();
					CodeTypeDelegate del = (CodeTypeDelegate)t;
					genLinkage(del.Parameters, del.ReturnType);
					newLine();
					genPdiv(del.Parameters, del.ReturnType);
					newLine();
				}
				GenerateTypeEnd(t);
			}
		}

		protected void GenerateComments(CodeCommentStatementCollection ccsc)
		{
			foreach (CodeCommentStatement c in ccsc)
			{
				GenerateComment(c.Comment);
			}
		}

		protected void generateMethods(CodeTypeDeclaration ctd)
		{
			// Every member is checked here, including fields, so with BlankLinesBetweenMembers a
			// blank line is written for each member that passes correctPhase, not only for
			// methods.
			foreach (CodeTypeMember ctm in ctd.Members)
			{
				if (correctPhase(ctm.Attributes))
				{
					GenerateComments(ctm.Comments);
					// Comparisons use the exact runtime type, so each member matches at most one
					// branch. A CodeConstructor or CodeEntryPointMethod, which derive from
					// CodeMemberMethod, is therefore not also generated as an ordinary method.
					if (ctm.GetType() == typeof(CodeEntryPointMethod)) GenerateEntryPointMethod((CodeEntryPointMethod)ctm, null);
					if (ctm.GetType() == typeof(CodeConstructor)) GenerateConstructor((CodeConstructor)ctm, null);
					if (ctm.GetType() == typeof(CodeMemberMethod)) GenerateMethod((CodeMemberMethod)ctm, null);
					if (ctm.GetType() == typeof(CodeMemberProperty)) GenerateProperty((CodeMemberProperty)ctm, null);
					if (ctm.GetType() == typeof(CodeMemberEvent)) GenerateEvent((CodeMemberEvent)ctm, null);
					// Snippet text is left out of the silent pass. In the other passes it is
					// appended to the current line and reaches Output only at the next newLine.
					if (ctm.GetType() == typeof(CodeSnippetTypeMember) && phase != PHASE_NONE) GenerateSnippetMember((CodeSnippetTypeMember)ctm);
					if (ctm.GetType() == typeof(COBOLCodeSnippetTypeMember) && phase != PHASE_NONE) GenerateCOBOLCodeTypeMember((COBOLCodeSnippetTypeMember)ctm);
					if (Options.BlankLinesBetweenMembers) newLine();
				}
			}
		}

		protected void GenerateCOBOLCodeTypeMember(COBOLCodeSnippetTypeMember ctm)
		{
			outString(ctm.Text);
		}

		protected void generateFields(CodeTypeDeclaration ctd)
		{
			// The section header is written on every call, even when the type has no fields in the
			// current phase.
			newLine("       working-storage section.");
			foreach (CodeTypeMember ctm in ctd.Members)
			{
				if (correctPhase(ctm.Attributes))
				{
					if (ctm.GetType() == typeof(CodeMemberField)) GenerateField((CodeMemberField)ctm);
				}
			}
		}

		protected void generateRepository()
		{
			// Writes nothing when no type has been registered. Otherwise each entry becomes a line
			// such as CLASS  REPOS-0 as "System.String", in hashtable enumeration order, and a
			// lone period closes the paragraph.
			if (m_htTypeList.Count != 0)
			{
				newLine("       repository.");
				IDictionaryEnumerator enumerator = m_htTypeList.GetEnumerator();
				while(enumerator.MoveNext())
				{
					COBOLTypeMetaData typeMetaData = (COBOLTypeMetaData)enumerator.Value;
					newLine(COBOL_PREFIX_1 + typeMetaData.metaclass + "  " + 
						typeMetaData.repositoryMapping + " as \"" + enumerator.Key + "\"");
				}
				newLine("       .");
			}
		}

		protected string GetIdentifierEscapeCode(string s)
		{
			// Returns the resource string stored under the upper-cased name, or null when there is
			// no entry. A non-null result marks the name as reserved and serves as an escape
			// prefix.
			return GetResourceManager().GetString(s.ToUpper());
		}

		protected  override string CreateEscapedIdentifier(string s)
		{
			// Reserved names keep their spelling and get the escape code and a hyphen in front. In
			// other names each underscore, question mark and exclamation mark becomes a hyphen, so
			// my_var! becomes my-var-.
			string ec = GetIdentifierEscapeCode(s);
			if (ec == null) 
			{
				char[] carr = new char[] {'_','?','!'};
				int uscorepos=0;
				uscorepos = s.IndexOfAny(carr, 0,s.Length-uscorepos);
				while(uscorepos > -1) 
				{
					s = s.Remove(uscorepos,1);
					s = s.Insert(uscorepos,"-");
					// The search restarts at the replaced position, which now holds a hyphen, so
					// each pass moves past the previous match.
					uscorepos = s.IndexOfAny(carr, uscorepos, s.Length - uscorepos);
				}
				return s; 
			}
			return ec + "-" + s;
		}

		protected override string CreateValidIdentifier(string s)
		{
			// Returns the name unchanged; all escaping happens in CreateEscapedIdentifier.
			return s;
		}

		protected override void GenerateArgumentReferenceExpression(CodeArgumentReferenceExpression exp)
		{
			outString(CreateEscapedIdentifier(exp.ParameterName));
		}

		protected override void GenerateArrayCreateExpression(CodeArrayCreateExpression exp)
		{
			outString("GenerateArrayCreateExpression\n");
		}

		protected override void GenerateArrayIndexerExpression(CodeArrayIndexerExpression exp)
		{
			outString("GenerateArrayIndexerExpression\n");
		}

		protected override void GenerateAssignStatement(CodeAssignStatement assign)
		{
			// A left side marked COBOL_DATA is plain data. Only a literal assigned to a variable
			// yields move <literal> to <name>, and any other combination writes nothing. Every
			// unmarked assignment becomes set <left> to <right>.
			if (assign.Left.UserData.Contains(COBOL_DATA))
			{
				if (assign.Right is CodePrimitiveExpression && assign.Left is CodeVariableReferenceExpression)
				{
					outString("           move ");
					GeneratePrimitiveExpression((CodePrimitiveExpression)assign.Right);
					outString(" to ");
					newLine(((CodeVariableReferenceExpression)assign.Left).VariableName);
				}
			}
			else
			{
				outString("           set ");
				GenerateExpression(assign.Left);
				outString(" to ");
				GenerateExpression(assign.Right);
				newLine();
			}
		}

		protected override void GenerateAttachEventStatement(CodeAttachEventStatement attach)
		{
		}


		protected override void GenerateAttributeDeclarationsStart(CodeAttributeDeclarationCollection adc)
		{
			return;
		}

		protected override void GenerateAttributeDeclarationsEnd(CodeAttributeDeclarationCollection adc)
		{
			return;
		}

		protected override void GenerateBaseReferenceExpression(CodeBaseReferenceExpression exp)
		{
			outString("super");
		}

		protected override void GenerateCastExpression(CodeCastExpression exp)
		{
			// Writes the expression, then as and the type; inside statements OutputType omits the
			// object reference phrase, giving for example obj as REPOS-2.
			GenerateExpression(exp.Expression);
			outString(" as ");
			OutputType(exp.TargetType);
		}

		protected override void GenerateComment(CodeComment comment)
		{
			// Six spaces put the asterisk in column 7, the indicator column, so the line is a
			// COBOL comment.
			newLine("      * " + comment.Text);
		}

		protected override void GenerateConditionStatement(CodeConditionStatement condition)
		{
			return;
		}

		protected override void GenerateConstructor(CodeConstructor constructor, CodeTypeDeclaration type)
		{
			// Constructors go through GenerateMethod, which renames .ctor to NEW.
			GenerateMethod(constructor, type);
		}

		protected override void GenerateDelegateCreateExpression(CodeDelegateCreateExpression exp)
		{
			CodeTypeReference t = exp.DelegateType;
			// Marks the delegate type's reference with the Delegate metaclass before
			// OutputTypeReference registers it. Its repository line then says Delegate rather than
			// CLASS, even if the type was first met as an ordinary class. The mark is stored on
			// the tree's CodeTypeReference and stays there.
			if (!t.UserData.Contains(COBOL_META_CLASS)) 
			{
				t.UserData.Add(COBOL_META_CLASS, "Delegate");
			}
			else 
			{
				t.UserData[COBOL_META_CLASS] = "Delegate";
			}
			string targetObj;
			// The target becomes a variable name, self, the type's repository name for a static
			// target, or nothing for any other expression.
			CodeExpression ce = exp.TargetObject;
			if (ce is CodeVariableReferenceExpression) 
			{
				CodeVariableReferenceExpression cvre = (CodeVariableReferenceExpression)ce;
				targetObj = cvre.VariableName;
			}
			else if (ce is CodeThisReferenceExpression) 
			{
				targetObj = "self";
			}
			else if (ce is CodeTypeReferenceExpression) 
			{
				targetObj = ToCOBOLTypeName(((CodeTypeReferenceExpression)ce).Type);
			}
			else 
			{
				targetObj = "";
			}
			outString(COBOL_PREFIX_1);
			OutputTypeReference(t);
			// The output has the form REPOS-3::"NEW" (self::"OnClick"), indented by
			// COBOL_PREFIX_1.
			outString("::\"NEW\" (" + targetObj + "::\"" + exp.MethodName + "\")");
		}

		protected override void GenerateDelegateInvokeExpression(CodeDelegateInvokeExpression exp)
		{
			outString("GenerateDelegateInvokeExpression\n");
		}

		protected override void GenerateEntryPointMethod(CodeEntryPointMethod method, CodeTypeDeclaration type)
		{
			GenerateMethod(method, type);
		}

		protected override void GenerateEvent(CodeMemberEvent mevent, CodeTypeDeclaration type)
		{
			// Events produce only a comment line.
			newLine("      * Cannot generate event " + mevent.Name);
		}

		protected override void GenerateEventReferenceExpression(CodeEventReferenceExpression exp)
		{
			outString("GenerateEventReferenceExpression\n");
		}

		protected override void GenerateExpressionStatement(CodeExpressionStatement statement)
		{
			// Only method invocations, written as invoke ..., and delegate creations produce text;
			// any other expression statement leaves just an empty line.
			CodeExpression ce = statement.Expression;
			if (ce.GetType() == typeof(CodeMethodInvokeExpression))
			{
				outString("           invoke ");
				GenerateMethodInvokeExpression((CodeMethodInvokeExpression)ce);
			}
			if (ce is CodeDelegateCreateExpression) 
			{
				GenerateDelegateCreateExpression((CodeDelegateCreateExpression)ce);
			}
			newLine();
		}

		protected override void GenerateField(CodeMemberField field)
		{
			// Produces a level-01 item such as 01 count  object reference REPOS-1. The two spaces
			// appear because OutputType supplies its own leading space outside statements;
			// COBOL_DATA types print their BaseType instead.
			outString("       01 ");
			outString(CreateEscapedIdentifier(field.Name) + " ");
			OutputType(field.Type);
			newLine(".");
		}

		protected override void GenerateFieldReferenceExpression(CodeFieldReferenceExpression exp)
		{
			// With a target, the field is accessed as target::"Name" using the unescaped name.
			// Without one, it is a local data name and is escaped.
			if (exp.TargetObject != null) 
			{
				GenerateExpression(exp.TargetObject);
				outString("::\"" + exp.FieldName + "\"");
			}
			else 
			{
				outString(CreateEscapedIdentifier(exp.FieldName));
			}
		}

		protected override void GenerateGotoStatement(CodeGotoStatement statement)
		{
			newLine("           go to " + statement.Label);
		}

		protected override void GenerateIndexerExpression(CodeIndexerExpression exp)
		{
			GenerateExpression(exp.TargetObject);
			
			outString("::\"Item\"(");
			// Indices are separated by spaces inside the parentheses, and backSpace drops the
			// space after the last one, giving for example obj::"Item"(i j).
			foreach (CodeExpression ce in exp.Indices)
			{
				GenerateExpression(ce);
				outSpace();
			}
			backSpace();
			outString(")");
		}

		protected override void GenerateIterationStatement(CodeIterationStatement statement)
		{
		}

		protected override void GenerateLabeledStatement(CodeLabeledStatement cls)
		{
			// The label becomes a paragraph name at column 8, and the labelled statement follows
			// through genStatement, which does not touch m_bInStatements.
			newLine(COBOL_PREFIX + cls.Label + ".");
			genStatement(cls.Statement);
		}

		protected override void GenerateLinePragmaEnd(CodeLinePragma pragma)
		{
			return;
		}

		protected override void GenerateLinePragmaStart(CodeLinePragma pragma)
		{
			return;
		}

		protected override void GenerateMethod(CodeMemberMethod method, CodeTypeDeclaration typedecl)
		{
			string methodName = method.Name;
			// A nameless method becomes Main and .ctor becomes NEW. The quoted external name is
			// unescaped, while method-id and end method use the escaped form.
			if (methodName == null || methodName == "") 
			{
				methodName = "Main";
			}
			if (methodName == ".ctor") 
			{
				methodName = "NEW";
			}
			newLine("       method-id. " + CreateEscapedIdentifier(methodName) + " as \"" + methodName + "\".");
			// Sections are written in this order: local-storage for declared variables, then
			// linkage for parameters and the return value, then the procedure division and its
			// statements.
			GenMethodWorkingStorage(method.Statements);
			genLinkage(method.Parameters, method.ReturnType);
			genPdiv(method.Parameters, method.ReturnType);
			genStatements(method.Statements);
			newLine("       end method " + CreateEscapedIdentifier(methodName) +  ".");
		}

		protected void GenMethodWorkingStorage(CodeStatementCollection csc)
		{
			bool headerWritten = false;
			// Only the top level of the collection is scanned, so variables declared inside nested
			// statements get no storage. The header is written once, on the first declaration, and
			// not at all when there is none.
			foreach (CodeStatement cs in csc)
			{
				if (cs is CodeVariableDeclarationStatement)
				{
					CodeVariableDeclarationStatement cvds = (CodeVariableDeclarationStatement)cs;
					if (!headerWritten)
					{
						newLine("       local-storage section.");
						headerWritten = true;
					}
					GenerateVariableDeclarationStatement(cvds);
				}
			}
		}

		protected void genStatements(CodeStatementCollection csc)
		{
			// OutputType checks this flag, so types named in statements, such as cast targets, are
			// written without object reference.
			m_bInStatements = true;
			foreach (CodeStatement cs in csc)
			{
				genStatement(cs);
			}
			m_bInStatements = false;
		}

		protected void genStatement(CodeStatement s)
		{
			// Dispatch uses exact runtime types; statement kinds not handled here, such as
			// conditions, loops and try blocks, produce no output.
			if (s.GetType() == typeof(System.CodeDom.CodeExpressionStatement)) GenerateExpressionStatement((CodeExpressionStatement)s);
			if (s.GetType() == typeof(System.CodeDom.CodeMethodReturnStatement)) GenerateMethodReturnStatement((CodeMethodReturnStatement)s);
			if (s.GetType() == typeof(System.CodeDom.CodeAssignStatement)) GenerateAssignStatement((CodeAssignStatement)s);
			// The declaration itself was already written by GenMethodWorkingStorage, so here only
			// an initialiser is turned into an assignment; COBOLCodeVariableDeclaration statements
			// are skipped entirely.
			if (s is CodeVariableDeclarationStatement && !(s is COBOLCodeVariableDeclaration))
			{
				CodeVariableDeclarationStatement cvds = (CodeVariableDeclarationStatement)s;
				if (cvds.InitExpression != null)
				{
					// Plain data goes through RecurseVariableDeclarationAssignments, which marks
					// the target so GenerateAssignStatement emits move; anything else becomes set
					// <name> to <init>.
					if (cvds.UserData.Contains(COBOL_DATA))
					{
						RecurseVariableDeclarationAssignments(cvds);
					}
					else
					{
						CodeVariableReferenceExpression cvre = new CodeVariableReferenceExpression(cvds.Name);
						CodeAssignStatement cas = new CodeAssignStatement(cvre, cvds.InitExpression);
						GenerateAssignStatement(cas);
					}
				}
			}
			// A snippet that does not end its own line is ended here, so the next statement starts
			// on a line of its own.
			if (s is CodeSnippetStatement) outString(((CodeSnippetStatement)s).Value);
			if (s is CodeSnippetStatement && !((CodeSnippetStatement)s).Value.EndsWith("\n")) newLine();
		}

		protected void RecurseVariableDeclarationAssignments(CodeVariableDeclarationStatement cvds)
		{
			// For a group item the children are processed first, depth first, and then the item
			// itself. Each target is marked COBOL_DATA, so only a literal initialiser produces a
			// move, and a missing initialiser writes nothing. For example, a group with children a
			// = 1 and b without an initialiser yields just move 1 to a.
			if (cvds is COBOLCodeVariableDeclaration)
			{
				COBOLCodeVariableDeclaration cvdec = (COBOLCodeVariableDeclaration)cvds;
				if (cvdec.IsGroup) 
				{
					System.Collections.IEnumerator enumr = cvdec.GetChildren();
					enumr.Reset();
					while (enumr.MoveNext())
					{
						RecurseVariableDeclarationAssignments((CodeVariableDeclarationStatement)enumr.Current);
					}
					// don't worry about data group initialisers, assumes that there are none.
				}
			}
			CodeVariableReferenceExpression cvre = new CodeVariableReferenceExpression(cvds.Name);
			cvre.UserData.Add(COBOL_DATA, true);
			CodeAssignStatement cas = new CodeAssignStatement(cvre, cvds.InitExpression);
			GenerateAssignStatement(cas);
		}

		protected void genLinkage(CodeParameterDeclarationExpressionCollection expcoll, CodeTypeReference type)
		{
			// A System.Void return counts as no return, so the section is written only when there
			// are parameters or a real return type.
			if (type!=null && type.BaseType.Equals("System.Void"))
				type=null;
			if (expcoll.Count!=0 || type != null) 
			{
				newLine("       linkage section.");
				foreach (CodeParameterDeclarationExpression cpde in expcoll)
				{
					// Each parameter is an 01 item. The return value is declared under the fixed
					// name return-item, which genPdiv and GenerateMethodReturnStatement also use.
					outString("       01 " + CreateEscapedIdentifier(cpde.Name) + " ");
					OutputType(cpde.Type);
					newLine(".");
				}
				if (type != null)
				{
					outString("       01 return-item ");
					OutputType(type);
					newLine(".");
				}
			}
		}

		protected void genPdiv(CodeParameterDeclarationExpressionCollection expcoll, CodeTypeReference type)
		{
			// bByReference records the passing mode currently in force, starting as reference. A mode
			// keyword is written only when it changes. For example, (In a, Ref b, In c) yields by
			// value a, by reference b, by value c. Out parameters count as by reference.
			bool bByReference = true;
			outString("       procedure division");
			// With no parameters the using phrase is left out, giving procedure division. or
			// procedure division returning return-item.
			if (expcoll.Count != 0) 
			{
				outString(" using ");
				foreach(CodeParameterDeclarationExpression expr in expcoll)
				{
					if (expr.Direction == FieldDirection.In) 
					{
						if (bByReference) 
						{
							outString(" by value ");
							bByReference = false;
						}
					}
					else 
					{
						if (!bByReference) 
						{
							outString(" by reference ");
							bByReference = true;
						}
					}
					// Keywords and names are joined with extra spaces, for example procedure
					// division using  by value  a.
					outSpace();
					outString(CreateEscapedIdentifier(expr.Name));
				}
			}
			if (type != null) 
			{
				if (!type.BaseType.Equals("System.Void"))
					outString(" returning return-item");
			}
			outDot();
			newLine();
		}

		protected override void GenerateMethodInvokeExpression(CodeMethodInvokeExpression exp)
		{
			GenerateMethodReferenceExpression(exp.Method);
			// Parentheses are written only when there are arguments, so backSpace always removes
			// the space after the last argument, giving for example self::"Add"(x y).
			if (exp.Parameters.Count != 0) 
			{
				outString("(");
				foreach (CodeExpression ce in exp.Parameters)
				{
					GenerateExpression(ce);
					outSpace();
				}
				backSpace();
				outString(")");
			}
		}

		protected override void GenerateMethodReferenceExpression(CodeMethodReferenceExpression exp)
		{
			GenerateExpression(exp.TargetObject);
			// The method name is quoted as given, without escaping.
			outString("::\"" + exp.MethodName +"\"");
		}

		protected override void GenerateMethodReturnStatement(CodeMethodReturnStatement statement)
		{
			// A return value is stored in return-item first. goback is written in every case, so a
			// void return produces only goback.
			if (statement.Expression != null) 
			{
				outString("           set return-item to ");
				GenerateExpression(statement.Expression);
				newLine();
			}
			newLine("           goback");
		}

		protected override void GenerateNamespaceImport(CodeNamespaceImport import)
		{
		}

		protected override void GenerateNamespaceStart(CodeNamespace namesp)
		{
			return;
		}

		protected override void GenerateNamespaceEnd(CodeNamespace namesp)
		{
			return;
		}

		protected override void GenerateObjectCreateExpression(CodeObjectCreateExpression exp)
		{
			// Arguments follow NEW separated by spaces, with no parentheses, for example
			// REPOS-0::NEW 5 x.
			OutputType(exp.CreateType);
			outString("::NEW");
			foreach (CodeExpression ce in exp.Parameters)
			{
				outSpace();
				GenerateExpression(ce);
			}
		}

		protected override void GenerateProperty(CodeMemberProperty prop, CodeTypeDeclaration type)
		{
			// A property with both accessors becomes two separate methods, the getter first.
			if (prop.HasGet) genProperty(prop, true);
			if (prop.HasSet) genProperty(prop, false);
		}

		protected void genProperty(CodeMemberProperty prop, bool isGet)
		{
			// The method name appends Property to the property name, while the quoted external
			// name keeps it plain; neither is escaped.
			newLine("       method-id. " + (isGet ? "get" : "set") + " property " + prop.Name + "Property as \"" + prop.Name +"\".");
			// Linkage is based on the property type, so a setter's section also declares
			// return-item when that type is not System.Void. x-value, the setter's incoming value,
			// is added after it.
			genLinkage(prop.Parameters, prop.Type);
			if (!isGet) 
			{
				outString("       01 x-value ");
				OutputType(prop.Type);
				newLine(".");
			}
			outString("       procedure division");
			// A getter without parameters gives procedure division returning return-item., and a
			// setter without parameters gives procedure division using by value x-value.
			if (isGet && prop.Parameters.Count == 0) 
			{
				// no parameters
			}
			else 
			{
				outString(" using by value");
			}
			foreach (CodeParameterDeclarationExpression cpde in prop.Parameters)
			{
				outSpace();
				outString(CreateEscapedIdentifier(cpde.Name));
			}
			if (isGet)
			{
				outString(" returning return-item");
			}
			else 
			{
				outString(" x-value");
			}
			newLine(".");
			// Only the matching accessor's statements are emitted, with m_bInStatements set.
			genStatements(isGet ? prop.GetStatements : prop.SetStatements);
			newLine("       end method.");
		}

		protected override void GeneratePropertyReferenceExpression(CodePropertyReferenceExpression exp)
		{
			GenerateExpression(exp.TargetObject);
			outString("::\"" + exp.PropertyName + "\"");
		}

		protected override void GeneratePropertySetValueReferenceExpression(CodePropertySetValueReferenceExpression exp)
		{
			outString("GeneratePropertySetValueReferenceExpression\n");
		}

		protected override void GenerateRemoveEventStatement(CodeRemoveEventStatement statement)
		{
		}

		protected override void GenerateSnippetExpression(CodeSnippetExpression exp)
		{
			outString(exp.Value);
		}

		protected override void GenerateSnippetMember(CodeSnippetTypeMember typemember)
		{
			outString(typemember.Text);
		}

		protected override void GenerateThisReferenceExpression(CodeThisReferenceExpression exp)
		{
			outString("self");
		}	

		protected override void GenerateThrowExceptionStatement(CodeThrowExceptionStatement statement)
		{
			return;
		}

		protected override void GenerateTryCatchFinallyStatement(CodeTryCatchFinallyStatement statement)
		{
			return;
		}

		protected override void GenerateTypeConstructor(CodeTypeConstructor constructor)
		{
			return;
		}

		protected override void GenerateTypeEnd(CodeTypeDeclaration typedecl)
		{
			// End markers mirror GenerateTypeStart: delegates close by their own name, and classes
			// by the name with Class appended.
			if (typedecl is CodeTypeDelegate)
			{
				outString("       end delegate " + typedecl.Name);
				newLine(".");
			}
			else
			{
				newLine("       end class " + typedecl.Name + "Class.");
			}
		}

		protected override void GenerateTypeStart(CodeTypeDeclaration typedecl)
		{
			// An exact type test picks out delegates; every other declaration is written as a
			// class.
			if (typedecl.GetType() == typeof(System.CodeDom.CodeTypeDelegate))
			{
				outString("       Delegate-id. " + typedecl.Name + " as \"" + typedecl.Name + "\"");
				newLine(".");
			}
			else
			{
				// The COBOL class name is the declared name plus Class, and the quoted external
				// name stays as declared. Base types are listed by repository name, which
				// registers them in m_htTypeList before the silent pass runs.
				outString("       class-id. " + typedecl.Name + "Class as \"" + typedecl.Name + "\"");
				if (typedecl.BaseTypes.Count != 0)
				{
					outString(" inherits");
					foreach (CodeTypeReference base_item in typedecl.BaseTypes)
					{
						outSpace();
						OutputTypeReference(base_item);
					}
				}
				newLine(".");
			}
		}

		protected override void GenerateVariableDeclarationStatement(CodeVariableDeclarationStatement statement)
		{
			GenerateCOBOLVariableDeclarationStatement(statement, 1);
		}

		protected void GenerateCOBOLVariableDeclarationStatement(CodeVariableDeclarationStatement statement, int level)
		{
			// A group item writes its own line at the given level and its children two levels
			// deeper, so a group at 01 holds 03 items and those hold 05. Anything that is not a
			// group goes to GenerateDataDeclaration.
			if (statement is COBOLCodeVariableDeclaration)
			{
				// by casting it and testing, we can confirm our assumptions of its makeup
				COBOLCodeVariableDeclaration cdstmt = (COBOLCodeVariableDeclaration)statement;
				if (cdstmt.IsGroup)
				{
					System.Collections.IEnumerator ie = cdstmt.GetChildren();
					if (ie!=null) 
					{
						newLine(GenerateDataItemLevel(level) + CreateEscapedIdentifier(statement.Name) + ".");
						ie.Reset();
						while (ie.MoveNext())
						{
							CodeVariableDeclarationStatement c = (CodeVariableDeclarationStatement) ie.Current;
							GenerateCOBOLVariableDeclarationStatement(c,level+2);
						}
						return;
					}
				}
				else
				{
					GenerateDataDeclaration(statement,level);
					return;
				}
			}
			else
			{
				GenerateDataDeclaration(statement,level);
				return;
			}
		}

		protected void GenerateDataDeclaration(CodeVariableDeclarationStatement statement, int level)
		{
			CodeTypeReference t = statement.Type;
			// Keeps the COBOL_DATA mark on the statement and on its type in step: whichever
			// carries it, both end up with it. The type's mark makes OutputType print BaseType
			// verbatim. The statement's mark later routes its initialiser through
			// RecurseVariableDeclarationAssignments in genStatement.
			if(statement.UserData.Contains(COBOL_DATA)) 
			{
				if (!t.UserData.Contains(COBOL_DATA)) 
				{
					t.UserData.Add(COBOL_DATA, t.BaseType); // might as well place the "real" type name, in case we ever need it
				}
			} 
			else if (t.UserData.Contains(COBOL_DATA)) 
			{
				if (!statement.UserData.Contains(COBOL_DATA))
				{
					statement.UserData.Add(COBOL_DATA, true);
				}
			} 
			outString(GenerateDataItemLevel(level) + CreateEscapedIdentifier(statement.Name) + " ");
			OutputType(t);
			newLine(".");
		}

		protected string GenerateDataItemLevel(int level)
		{
			StringBuilder sb = new StringBuilder(COBOL_PREFIX);
			// One space is added for every two levels above 1, after the seven-space prefix: level
			// 1 puts 01 at column 8, level 3 puts 03 at column 9, and level 5 puts 05 at column
			// 10.
			for (int i=level; i>1; i-=2) // start by adding filler if not level one
			{
				sb.Append(" ");
			}
			// The two-digit format writes level 3 as 03.
			sb.Append(level.ToString("00") + " ");
			return sb.ToString();
		}

		protected override void GeneratePrimitiveExpression(CodePrimitiveExpression cpe)
		{
			object val = cpe.Value;
			if (val == null) 
			{
				outString(NullToken);
				return;
			}
			else if (val is string || val is char) 
			{
				// Strings and chars are quoted with embedded quotes doubled, so a value a"b is
				// written "a""b".
				outString("\"" + val.ToString().Replace("\"", "\"\"") + "\"");
				return;
			}
			else if (val is short || val is int || val is long || val is float || val is double || val is decimal) 
			{
				// Numbers use the invariant culture, so 1.5 is written 1.5 whatever the current
				// culture.
				outString(Convert.ToString(val, System.Globalization.CultureInfo.InvariantCulture));
				return;
			}
			else if (val is bool) 
			{
				// Booleans become the one-bit literals B"1" and B"0".
				outString((bool)val ? "B\"1\"" : "B\"0\"");
				return;
			}
			else 
			{
				// Any other type, such as byte or uint, is written as low-values.
				outString("low-values");
				return;
			}
		}

		protected override void GenerateVariableReferenceExpression(CodeVariableReferenceExpression exp)
		{
			// Variable names are written unescaped, unlike arguments and fields.
			outString(exp.VariableName);
		}

		protected override string GetTypeOutput(CodeTypeReference typeref)
		{
			return "hello3";
		}


		
		protected override bool IsValidIdentifier(string s) 
		{
			// A name is valid unless it has an entry in the reserved-word resources.
			string ec = GetIdentifierEscapeCode(s);
			if (ec != null) 
			{
				return false;
			}
			return true;
		}

		protected override string NullToken
		{
			get {return "null";}
		}

		protected override void OutputType(CodeTypeReference typeref)
		{
			// COBOL_DATA types print their BaseType text directly, with no repository entry.
			if (typeref.UserData.Contains(COBOL_DATA))
			{
				outString(typeref.BaseType);
				return;
			}
			// Outside statements the object reference phrase, with spaces on both sides, comes
			// before the repository name.
			if (!m_bInStatements) outString(" object reference ");
			outString(ToCOBOLTypeName(typeref));
		}

		/// <summary>
		/// Same as OutputType, but never adds the object reference phrase; used where a bare class
		/// name is needed, such as inherits lists and delegate creation.
		/// </summary>
		protected void OutputTypeReference(CodeTypeReference typeref)
		{
			if (typeref.UserData.Contains(COBOL_DATA))
			{
				outString(typeref.BaseType);
				return;
			}
			outString(ToCOBOLTypeName(typeref));
		}

		protected override string QuoteSnippetString(string s)
		{
			return "\"" + s + "\"";
		}

		protected override bool Supports(GeneratorSupport support)
		{
			return true;
		}

		protected string ToCOBOLTypeName(CodeTypeReference ctr)
		{
			string s = ctr.BaseType;
			int i;
			// The key is BaseType plus one [] per array rank, so BaseType System.Int32 with
			// ArrayRank 2 gives System.Int32[][].
			for (i = 0; i < ctr.ArrayRank; i++)
			{
				s += "[]";
			}
			if (m_htTypeList.Contains(s))
			{
				COBOLTypeMetaData tmd = (COBOLTypeMetaData)m_htTypeList[s];
				// A metaclass carried by this reference replaces the stored one. COBOLTypeMetaData
				// is a struct, so the changed copy must be written back to the table or the change
				// would be lost.
				if (ctr.UserData.Contains(COBOL_META_CLASS))
				{
					tmd.metaclass = (string)ctr.UserData[COBOL_META_CLASS]; // override by adding classes
					m_htTypeList[s] = tmd;
				}
				return tmd.repositoryMapping;
			}
			// New types take the next counter value: the first is REPOS-0, the next REPOS-1.
			string value = "REPOS-" + reposCount++;
			//hashtable is to contain listing of cobol object types, and their corresponding repository items, 
			// or delegate prototypes
			COBOLTypeMetaData typeMetaData;
			if (ctr.UserData.Contains(COBOL_META_CLASS))
			{
				typeMetaData.metaclass = (string)ctr.UserData[COBOL_META_CLASS];
			}
			else
			{
				typeMetaData.metaclass = "CLASS";
			}
			typeMetaData.repositoryMapping = value;
			m_htTypeList.Add(s,typeMetaData);
			return value;
		}



		/// <summary>
		/// Holds the metaclass word and the REPOS name written on a type's repository line.
		/// </summary>
		private struct COBOLTypeMetaData
		{
			public string metaclass;
			public string repositoryMapping;
		}

		/// <summary>
		/// Each generator instance has its own phase. newLine and correctPhase both read it.
		/// </summary>
		private int phase = PHASE_ALL;

		// output functions

		protected void outString(string s)
		{
			outputLine.Append(s);
		}

		protected void outSpace()
		{
			outString(" ");
		}

		protected void outDot()
		{
			outString(".");
		}

		// flush whatever is in outputLine, and start afresh!
		protected void newLine()
		{
			// In PHASE_NONE the line is dropped instead of written; either way the buffer is
			// emptied so the next line starts clean.
			if(phase != PHASE_NONE)
				Output.WriteLine(outputLine);
			outputLine.Length = 0;
		}

		// additionally output " s" in current line, before actual flush
		protected void newLine(string s)
		{
			outString(s);
			newLine();
		}

		// cut off last char
		protected void backSpace()
		{
			outputLine.Length = outputLine.Length-1;
		}

		protected bool correctPhase(MemberAttributes ma)
		{
			// Static members are admitted in every phase except PHASE_OBJECT, and instance members
			// in every phase except PHASE_STATIC, so PHASE_NONE and PHASE_ALL admit both. For
			// example, a static method is generated in the silent and static passes but not in the
			// object pass.
			if ((((ma & MemberAttributes.ScopeMask) == MemberAttributes.Static) && (phase != PHASE_OBJECT))
				|| (((ma & MemberAttributes.ScopeMask) != MemberAttributes.Static) && (phase != PHASE_STATIC))
				)
				return true;
			else 
			{
				return false;
			}
		}
	}
}
