/*
 * Reads the YAML file's apiRules list once, at construction, and includes a uid unless the first
 * rule whose uidRegex matches it is keyed exclude.
 */
using System.Text.RegularExpressions;
using Unity.XmlDoc.Filter.Common;
using YamlDotNet.Serialization;

namespace Unity.XmlDoc.Filter;

public class FilterYaml(string path) : IFilterProvider
{
    readonly Dictionary<string, dynamic>[] rules = new Deserializer().Deserialize<Dictionary<string, Dictionary<string, dynamic>[]>>(File.ReadAllText(path))["apiRules"];

    /// <summary>
    /// If no rule matches, the default pair has a null key, so the uid is included.
    /// </summary>
    public bool Includes(string uid) => rules.SelectMany(r => r).FirstOrDefault(r => Regex.IsMatch(uid, r.Value["uidRegex"])).Key != "exclude";
}
