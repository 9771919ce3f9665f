/*
 * Describes a generated object with an ID, a name and a settable Generate toggle, plus a factory
 * for its persistent creator.
 */
using Welvevio.DataLayerGenerator.DataLayer.Storages;

namespace Welvevio.DataLayerGenerator.BusinessLayer
{
	public interface IGeneratedObject
    {
        string ID
        {
            get;
        }

        string Name
        {
            get;
        }

        bool Generate
        {
            get;
            set;
        }

        IPersistentCreator GetPersistentCreator(Settings Settings, Template template);
	}
}
