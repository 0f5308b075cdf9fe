// Build-time stand-in, not part of the application: adapts System.Data.SQLite.EF6 1.0.115.5 to
// System.Data.SQLite 2.0.4, the only System.Data.SQLite that runs on these machines. It changes
// two sites and nothing else: calls of SQLiteConnection.ParseConnectionString(string, bool, bool)
// get the fourth argument that 2.0.4 takes (strict, false), and the SQL function
// last_rows_affected(), which stock SQLite lacks, becomes changes().
// Usage: mono SQLiteEF6Patch.exe <System.Data.SQLite.EF6.dll> <patched copy>
using System;
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;

namespace SQLiteEF6Patch
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var module = ModuleDefinition.ReadModule(args[0]);
            int calls = 0, texts = 0;
            foreach (var method in module.Types.SelectMany(AllTypes).SelectMany(t => t.Methods).Where(m => m.HasBody))
            {
                var il = method.Body.GetILProcessor();
                foreach (var instruction in method.Body.Instructions.ToList())
                {
                    var callee = instruction.Operand as MethodReference;
                    if (instruction.OpCode == OpCodes.Call && callee != null
                        && callee.DeclaringType.FullName == "System.Data.SQLite.SQLiteConnection"
                        && callee.Name == "ParseConnectionString" && callee.Parameters.Count == 3)
                    {
                        var parse = new MethodReference(callee.Name, callee.ReturnType, callee.DeclaringType);
                        foreach (var parameter in callee.Parameters)
                            parse.Parameters.Add(new ParameterDefinition(parameter.ParameterType));
                        parse.Parameters.Add(new ParameterDefinition(module.TypeSystem.Boolean));
                        instruction.Operand = parse;
                        il.InsertBefore(instruction, il.Create(OpCodes.Ldc_I4_0));
                        calls++;
                    }
                    var text = instruction.Operand as string;
                    if (instruction.OpCode == OpCodes.Ldstr && text.Contains("last_rows_affected()"))
                    {
                        instruction.Operand = text.Replace("last_rows_affected()", "changes()");
                        texts++;
                    }
                }
            }
            if (calls == 0 || texts == 0)
            {
                Console.Error.WriteLine("SQLiteEF6Patch: sites not found in " + args[0]);
                return 1;
            }
            module.Write(args[1]);
            return 0;
        }

        private static System.Collections.Generic.IEnumerable<TypeDefinition> AllTypes(TypeDefinition type)
        {
            return new[] { type }.Concat(type.NestedTypes.SelectMany(AllTypes));
        }
    }
}
