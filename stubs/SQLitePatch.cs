// Build-time patch of System.Data.SQLite.EF6 1.0.115.5 so that it runs on System.Data.SQLite 2.0.4, the two
// packages as served here: (1) ParseConnectionString(string, bool, bool) became (string, bool, bool, bool strict)
// in 2.0.4, so its calls pass strict = false; (2) its INSERT reads the new key back with last_rows_affected(),
// a function of the SQLite.Interop build only, which stock SQLite has as changes().
// Usage: mono SQLitePatch.exe IN.dll OUT.dll
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;

class SQLitePatch
{
    static void Main(string[] args)
    {
        var module = ModuleDefinition.ReadModule(args[0]);
        foreach (var body in module.GetTypes().SelectMany(t => t.Methods).Where(m => m.HasBody).Select(m => m.Body))
        {
            var il = body.GetILProcessor();
            foreach (var instruction in body.Instructions.ToList())
            {
                var method = instruction.Operand as MethodReference;
                var text = instruction.Operand as string;
                if (text != null)
                    instruction.Operand = text.Replace("last_rows_affected()", "changes()");
                if (method == null || method.Name != "ParseConnectionString" || method.Parameters.Count != 3)
                    continue;
                var strict = new MethodReference(method.Name, method.ReturnType, method.DeclaringType);
                foreach (var parameter in method.Parameters)
                    strict.Parameters.Add(new ParameterDefinition(parameter.ParameterType));
                strict.Parameters.Add(new ParameterDefinition(module.TypeSystem.Boolean));
                instruction.Operand = strict;
                il.InsertBefore(instruction, il.Create(OpCodes.Ldc_I4_0));
            }
        }
        module.Write(args[1]);
    }
}
