/*
 * Defines a uid inclusion check; the pass-through filter includes every uid.
 */
namespace Unity.XmlDoc.Filter.Common;

public interface IFilterProvider
{
    bool Includes(string uid);
}

public class PassThroughFilter : IFilterProvider
{
    public bool Includes(string uid) => true;
}
