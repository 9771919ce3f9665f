/*
 * Produces one object's persistent output as a single string.
 */
namespace Welvevio.DataLayerGenerator.BusinessLayer
{
	public interface IPersistentCreator
    {
        string GetPersistent();
    }
}
