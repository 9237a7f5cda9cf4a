/*
 * Checks that the COBOL CodeDom generator turns CodeDom trees into COBOL source text. Each test
 * builds one class declaration and passes it to Generate, which wraps it in namespace Bank inside
 * a compile unit and writes it with COBOLCodeProvider's generator into a string. The test then
 * asserts on fragments of that text. Between them, the tests cover escaping of a reserved-word
 * field name, method headers, base and property types written as REPOS entries, and verbatim
 * snippets. They also cover literals of several primitive types and COBOL snippet members with
 * their own declarations and returning item.
 */
using System.CodeDom;
using System.CodeDom.Compiler;
using System.IO;
using QuabeVex.CodeDom;
using Xunit;

namespace QuabeVex.Tests
{
    public class CodeDomTests
    {
        [Fact]
        public void ClassComesOutAsCobolWithReservedWordsEscaped()
        {
            CodeTypeDeclaration cls = new CodeTypeDeclaration("Account");
            // DISPLAY is a COBOL reserved word, so this field name must come out prefixed as
            // RW-display.
            cls.Members.Add(new CodeMemberField(typeof(int), "display"));
            CodeMemberMethod m = new CodeMemberMethod();
            m.Name = "Deposit";
            m.Attributes = MemberAttributes.Public;
            m.Parameters.Add(new CodeParameterDeclarationExpression(typeof(int), "amount"));
            cls.Members.Add(m);

            string cobol = Generate(cls);
            // Lower-cased so the case the generator gives the keyword does not matter; the other
            // checks keep the case given.
            Assert.Contains("class-id", cobol.ToLower());
            Assert.Contains("RW-display", cobol);
            Assert.Contains("method-id. Deposit", cobol);
        }

        static string Generate(CodeTypeDeclaration cls)
        {
            CodeNamespace ns = new CodeNamespace("Bank");
            ns.Types.Add(cls);
            CodeCompileUnit unit = new CodeCompileUnit();
            unit.Namespaces.Add(ns);
            StringWriter w = new StringWriter();
            new COBOLCodeProvider().CreateGenerator(w).GenerateCodeFromCompileUnit(unit, w, new CodeGeneratorOptions());
            return w.ToString();
        }

        /// <summary>
        /// Builds name = value as an assignment of a primitive literal to a variable, so each
        /// literal type goes through the generator's primitive-expression path.
        /// </summary>
        static CodeAssignStatement Set(string name, object value)
        {
            return new CodeAssignStatement(new CodeVariableReferenceExpression(name), new CodePrimitiveExpression(value));
        }

        [Fact]
        public void BasesPropertySetterSnippetsAndLiteralsComeOutWhole()
        {
            CodeTypeDeclaration cls = new CodeTypeDeclaration("Rate");
            cls.BaseTypes.Add("System.Object");
            cls.BaseTypes.Add("System.IComparable");
            CodeMemberProperty prop = new CodeMemberProperty();
            prop.Name = "Percent";
            prop.Type = new CodeTypeReference(typeof(string));
            prop.Attributes = MemberAttributes.Public;
            prop.HasSet = true;
            cls.Members.Add(prop);
            CodeMemberMethod m = new CodeMemberMethod();
            m.Name = "Reset";
            m.Attributes = MemberAttributes.Public;
            // The snippet carries its own leading spaces; the assertion below expects its text
            // unchanged, followed directly by the next statement.
            m.Statements.Add(new CodeSnippetStatement("           display \"resetting\""));
            m.Statements.Add(Set("wsRate", 1.5));
            m.Statements.Add(Set("wsFlag", true));
            m.Statements.Add(Set("wsChar", 'Y'));
            m.Statements.Add(Set("wsDec", 2.25m));
            cls.Members.Add(m);

            string cobol = Generate(cls);
            // Base types are numbered in the order they were added, System.Object as REPOS-0 and
            // System.IComparable as REPOS-1. The property's string type takes the next entry,
            // REPOS-2, as the regex below expects.
            Assert.Contains("inherits REPOS-0 REPOS-1.", cobol);
            // The setter's value item, x-value, is declared as an object reference; the run of
            // spaces between is not fixed, hence the regex.
            Assert.Matches(@"01 x-value +object reference REPOS-2\.", cobol);
            // Either line ending is accepted between the snippet and the next statement.
            Assert.Matches(@"display ""resetting""\r?\n +set wsRate to 1\.5\r?\n", cobol);
            // Boolean true comes out as the bit literal B"1", a char as a one-character string and
            // a decimal in plain notation.
            Assert.Contains("set wsFlag to B\"1\"", cobol);
            Assert.Contains("set wsChar to \"Y\"", cobol);
            Assert.Contains("set wsDec to 2.25", cobol);
        }

        [Fact]
        public void SnippetMemberWritesItsNameDeclarationsAndProcedureLine()
        {
            CodeTypeDeclaration cls = new CodeTypeDeclaration("Counter");
            COBOLCodeSnippetTypeMember tick = new COBOLCodeSnippetTypeMember("Tick");
            tick.Attributes = MemberAttributes.Public;
            tick.Statements.Add(new COBOLCodeVariableDeclaration("pic x(4) comp-5", "wsCount"));
            tick.Statements.Add(new CodeSnippetStatement("           add 1 to wsCount"));
            cls.Members.Add(tick);
            COBOLCodeSnippetTypeMember total = new COBOLCodeSnippetTypeMember("Total");
            total.Attributes = MemberAttributes.Public;
            // A ReturnType given as a parameter declaration should yield both a level-01 item and
            // a returning clause naming it.
            total.ReturnType = new CodeParameterDeclarationExpression("pic x(4) comp-5", "lnkTotal");
            cls.Members.Add(total);

            string cobol = Generate(cls);
            // The method-id repeats the member's name in quotes after as.
            Assert.Contains("method-id. Tick as \"Tick\".", cobol);
            // The picture was passed first to the constructor, but the item is written name first:
            // 01 wsCount pic x(4) comp-5.
            Assert.Contains("01 wsCount pic x(4) comp-5.", cobol);
            Assert.Contains("procedure division.", cobol);
            Assert.DoesNotContain("%", cobol);
            Assert.Contains("01 lnkTotal pic x(4) comp-5.", cobol);
            Assert.Contains("procedure division returning lnkTotal.", cobol);
        }
    }
}
