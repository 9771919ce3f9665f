/*
 * Enumerates three helper class kinds, from generic collection to parameter cache.
 */
namespace Welvevio.DataLayerGenerator.CSharpWriterPlugin
{
    public enum HelperClassType
    {
        GenericCollection,
        DatabaseHelper,
        ParameterCache
    }
}
