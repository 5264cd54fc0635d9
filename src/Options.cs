/*
 * Uses reflection to find the fields of types marked ProgramOptions and sets them from
 * --name=value arguments, or prints a help line for each field.
 */
using System.Reflection;

namespace Unity.Options;

public class ProgramOptionsAttribute : Attribute;

public class HelpDetailsAttribute(string text) : Attribute
{
    public string Text => text;
}

public static class OptionsParser
{
    static IEnumerable<FieldInfo> Fields(Assembly assembly) => assembly.GetTypes().Where(t => t.IsDefined(typeof(ProgramOptionsAttribute))).SelectMany(t => t.GetFields());

    public static bool HelpRequested(string[] args) => args.Contains("--help");

    public static void DisplayHelp(Assembly assembly) => Fields(assembly).ToList().ForEach(field => Console.WriteLine($"--{field.Name}= {field.GetCustomAttribute<HelpDetailsAttribute>()?.Text}"));

    public static void Prepare(string[] args, Assembly assembly)
    {
        foreach (var field in Fields(assembly))
            foreach (var value in args.Where(a => a.StartsWith($"--{field.Name}=")).Select(a => a.Split('=', 2)[1]))
                field.SetValue(null, field.FieldType == typeof(string) ? value : value.Split(','));
    }

    /// <summary>
    /// Each line of the file acts as one argument.
    /// </summary>
    public static void PrepareFromFile(string path, Assembly assembly) => Prepare(File.ReadAllLines(path), assembly);
}
