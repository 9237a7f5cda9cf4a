/*
 * Assembles the tree from the bottom up. The Account type gets an int field and a public
 * Deposit(int) method, it goes into namespace Bank, and Bank goes into the compile unit, so one
 * generator call receives everything.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using QuabeVex.CodeDom;

// Builds a small CodeDom compile unit and prints the COBOL that COBOLCodeProvider writes for it.
class Program
{
    static void Main()
    {
        CodeTypeDeclaration account = new CodeTypeDeclaration("Account");
        account.Members.Add(new CodeMemberField(typeof(int), "balance"));
        CodeMemberMethod deposit = new CodeMemberMethod();
        deposit.Name = "Deposit";
        deposit.Attributes = MemberAttributes.Public;
        deposit.Parameters.Add(new CodeParameterDeclarationExpression(typeof(int), "amount"));
        account.Members.Add(deposit);

        CodeNamespace bank = new CodeNamespace("Bank");
        bank.Types.Add(account);
        CodeCompileUnit unit = new CodeCompileUnit();
        unit.Namespaces.Add(bank);

        // The same Console.Out is both the writer passed to CreateGenerator and the target of
        // GenerateCodeFromCompileUnit, and the options are left at their defaults.
        new COBOLCodeProvider().CreateGenerator(Console.Out).GenerateCodeFromCompileUnit(unit, Console.Out, new CodeGeneratorOptions());
    }
}
