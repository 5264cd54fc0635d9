/*
 * Parses each .cs file under the root into one compilation, skipping files whose relative path
 * starts with an excluded prefix and honouring the given preprocessor symbols. It then lazily
 * reports each publicly reachable declared symbol that has no doc comment and passes the filter.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Unity.XmlDoc.Filter.Common;

namespace Unity.XmlDoc.FindMissingDocs;

public static class FindMissingDocs
{
    public static IEnumerable<string> ComputeErrorsForTypesIn(string rootPath, string[] excludedPaths, string[] defines, IFilterProvider filterProvider)
    {
        var compilation = CSharpCompilation.Create(null, Directory.GetFiles(rootPath, "*.cs", SearchOption.AllDirectories)
            .Where(file => !(excludedPaths ?? []).Any(Path.GetRelativePath(rootPath, file).StartsWith))
            .Select(file => CSharpSyntaxTree.ParseText(File.ReadAllText(file), new(preprocessorSymbols: defines), file)));
        // Nodes without a declared symbol fail IsPublic, and property and event accessors are
        // skipped. The first two characters of the documentation id are dropped before filtering.
        return from tree in compilation.SyntaxTrees
               let model = compilation.GetSemanticModel(tree)
               from node in tree.GetRoot().DescendantNodes()
               let symbol = model.GetDeclaredSymbol(node)
               where symbol is not (INamespaceSymbol or IMethodSymbol { AssociatedSymbol: not null }) && IsPublic(symbol) && symbol.GetDocumentationCommentXml() == "" && filterProvider.Includes(symbol.GetDocumentationCommentId()[2..])
               select $"{tree.FilePath}: {symbol}";
    }

    /// <summary>
    /// A symbol counts as public only if every containing symbol, up to the namespace, is also
    /// public.
    /// </summary>
    static bool IsPublic(ISymbol symbol) => symbol is INamespaceSymbol || symbol?.DeclaredAccessibility == Accessibility.Public && IsPublic(symbol.ContainingSymbol);
}
