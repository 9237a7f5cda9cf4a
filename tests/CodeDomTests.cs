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
            cls.Members.Add(new CodeMemberField(typeof(int), "display"));
            CodeMemberMethod m = new CodeMemberMethod();
            m.Name = "Deposit";
            m.Attributes = MemberAttributes.Public;
            m.Parameters.Add(new CodeParameterDeclarationExpression(typeof(int), "amount"));
            cls.Members.Add(m);
            CodeNamespace ns = new CodeNamespace("Bank");
            ns.Types.Add(cls);
            CodeCompileUnit unit = new CodeCompileUnit();
            unit.Namespaces.Add(ns);

            StringWriter w = new StringWriter();
            new COBOLCodeProvider().CreateGenerator(w).GenerateCodeFromCompileUnit(unit, w, new CodeGeneratorOptions());
            string cobol = w.ToString();
            Assert.Contains("class-id", cobol.ToLower());
            Assert.Contains("RW-display", cobol);
            Assert.Contains("method-id. Deposit", cobol);
        }
    }
}
