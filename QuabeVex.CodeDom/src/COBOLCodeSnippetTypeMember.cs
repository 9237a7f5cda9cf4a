using System;
using System.CodeDom;
using System.Collections;
using System.Text;

namespace QuabeVex.CodeDom
{
	/// <summary>
    /// Represents a COBOL PROGRAM-ID by extending
    /// <see cref="System.CodeDom.CodeMemberMethod"/>. Users can supply a single
    /// COBOL PROGRAM-ID block of code by assigning a <see cref="CodeSnippet"/>
    /// object to the <see cref="Statements"/> property inherited from the
    /// <see cref="System.CodeDom.CodeMemberMethod">CodeMemberMethod</see> 
	/// class. Users can also retrieve the text of the snippet using the
	/// <see cref="Text"/> property. In addition, this class provide COBOL 
	/// specific WORKING-STORAGE and LINKAGE representation for parameters and
	/// variable declarations. The generator will place them in the proper
	/// sections of the PROGRAM-ID division.
	/// </summary>
	public class COBOLCodeSnippetTypeMember : CodeMemberMethod
	{
		#region private members
		private CodeParameterDeclarationExpression m_returning = null; 
		#endregion private members

		#region constructors
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="COBOLCodeSnippetTypeMember"/> class.
		/// </summary>
		public COBOLCodeSnippetTypeMember() {}

		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="COBOLCodeSnippetTypeMember"/> class using the
		/// supplied PROGRAM-ID name.
		/// </summary>
		/// <param name="name">The name to use for the PROGRAM-ID.</param>
		public COBOLCodeSnippetTypeMember(string name)
		{
			this.Name = name;
		}
		#endregion constructors


		#region public properties and methods

		/// <summary>
		/// Represents the data type of the COBOL program's returning element.
		/// The default value is <see langword="null"/>.
		/// </summary>
		public CodeParameterDeclarationExpression ReturnType 
		{
			get { return m_returning; }
			set { m_returning = value; }
		}

		/// <summary>
		/// Returns a <see langword="string"/> containing the COBOL code.
		/// </summary>
		public string text
		{
			get { return GetText();}
		}

		/// <summary>
		/// Returns a <see langword="string"/> containing the COBOL code.
		/// </summary>
		public string Text
		{
			get	{ return this.text;	}
		}

		#endregion public properties and methods

		#region protected members
		/// <summary>
		/// Provides the code to return chopped up source for the TYPE-DECLARATION
		/// section of the SOURCE-UNIT.
		/// </summary>
		/// <returns></returns>
		protected string GetText()
		{
			StringBuilder buf = new StringBuilder(@"        method-id. %NAME% as ""%NAME%"". 
       %WORKING-STORAGE%
       %LINKAGE% 
       procedure division %PARAMS% %RETURNING%. 
	   %PROCEDURE%
           exit method. 
       end method %NAME%.
");
			// The name fills all three %NAME% slots, so method-id, its "as" clause and end method
			// always match.
			buf.Replace("%NAME%", this.Name);
			if (this.Parameters.Count > 0 || null != this.ReturnType)
			{
				// The linkage section is built only when there are parameters or a return value;
				// otherwise %LINKAGE% is replaced with an empty string.
				StringBuilder lsbuf =
								new StringBuilder("linkage section.\n");
				StringBuilder paramsbuf =
								new StringBuilder("using\n");
				StringBuilder returnbuf =
								new StringBuilder("returning ");
				if (null != this.ReturnType)
				{
					// The returning item is written to linkage before the parameters.
					lsbuf.Append("        01 " + this.ReturnType.Name
									+ " " + this.ReturnType.Type.BaseType + ".\n");
					returnbuf.Append(this.ReturnType.Name);
				}
				IEnumerator enumerator = this.Parameters.GetEnumerator();
				enumerator.Reset();
				while (enumerator.MoveNext())
				{                    
                    CodeParameterDeclarationExpression s = 
                (CodeParameterDeclarationExpression)enumerator.Current;
					lsbuf.Append("       01 " + s.Name + " "
								+ s.Type.BaseType + ".\n");
					// Only FieldDirection.Ref gives "by reference"; In and Out both give "by
					// value".
					if (FieldDirection.Ref != s.Direction)
					{
						paramsbuf.Append("        by value ");
					}
					else
					{
						paramsbuf.Append("        by reference ");
					}
					// Each parameter follows the previous one with no newline between them, so
					// several parameters end up on one line.
					paramsbuf.Append(s.Name);
				}
				buf.Replace("%LINKAGE%", lsbuf.ToString());
				if (this.Parameters.Count > 0)
				{
					buf.Replace("%PARAMS%", paramsbuf.ToString());
				}
				else
				{
					// The leading space is removed along with the token, so "procedure division
					// %PARAMS% %RETURNING%." becomes "procedure division %RETURNING%." rather than
					// leaving a double space.
					buf.Replace(" %PARAMS%", "");
				}
				if (null != this.ReturnType)
				{
					buf.Replace("%RETURNING%", returnbuf.ToString());
				}
				else
				{	//methods do not have to return anything
					buf.Replace(" %RETURNING%", "");
				}
			}
			else
			{
				// With neither, the procedure division line is left with no using or returning.
				buf.Replace("%LINKAGE%", "");
				buf.Replace(" %PARAMS%", "");
				buf.Replace(" %RETURNING%", "");
			}
			StringBuilder wsbuf = new StringBuilder();
			StringBuilder procbuf = new StringBuilder();
			IEnumerator stenum = this.Statements.GetEnumerator();
			stenum.Reset();

			while (stenum.MoveNext())
			{
				CodeStatement cs = (CodeStatement)stenum.Current;
                // Subclasses such as COBOLCodeVariableDeclaration are written the same way, as one
                // 01 line; a group's children are not emitted here.
                if (cs is CodeVariableDeclarationStatement)
				{
                    CodeVariableDeclarationStatement csvds = (CodeVariableDeclarationStatement)cs;
					wsbuf.Append("01 " + csvds.Name + " " +
						csvds.Type.BaseType + ".\n");
				}
                else if (cs.GetType() == typeof(CodeSnippetStatement))
				{
					//must be a procedure snippet
					CodeSnippetStatement css = (CodeSnippetStatement)cs;
					// Snippets that do not start with seven spaces are indented by seven, which
					// keeps code clear of the sequence and indicator columns; snippets already
					// indented are written unchanged.
					if (!css.Value.StartsWith("       ", StringComparison.Ordinal))
					{
						procbuf.Append("       ");
					}
					procbuf.Append(css.Value + "\n");
				}
				else
				{
					// Any other statement kind is replaced by a COBOL comment line, so unsupported
					// statements are dropped silently instead of raising an error.
					procbuf.Append("       * only CodeSnippetStatements"
						+ " and CodeVariableDeclarationStatements\n"); 
				}
			}
			// There is no WORKING-STORAGE SECTION header, so declarations appear as bare 01 lines.
			buf.Replace("%WORKING-STORAGE%", wsbuf.ToString());
			buf.Replace("%PROCEDURE%", procbuf.ToString());
			return buf.ToString();
		}
		#endregion protected members
	}
}
