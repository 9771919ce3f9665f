/*
 * Bit flags that combine, so DontInsert | DontUpdate has the value 3.
 */
using System;

namespace Welvevio.DataLayerGenerator.DataLayer.Storages
{
	[Flags,Serializable()]
	public enum PersistBehaviours
    {
        None = 0,
        DontInsert = 1,
        DontUpdate = 2
	}
}
