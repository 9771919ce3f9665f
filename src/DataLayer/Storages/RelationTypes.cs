/*
 * Names the cardinality of a relation: one-to-many, one-to-one or many-to-many.
 */
namespace Welvevio.DataLayerGenerator.DataLayer.Storages
{
	public enum RelationTypes
    {
        OneToMany,
        OneToOne,
        ManyToMany
	}
}
