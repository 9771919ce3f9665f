/*
 * Bit flags for persistence operations; All (15) combines Load, Insert, Update, Delete.
 */
using System;

namespace Welvevio.DataLayerGenerator.DataLayer.Storages
{
	[Flags,Serializable()]
	public enum PersistentRights
    {
        None = 0,
        Load = 1,
        Insert = 2,
        Update = 4,
        Delete = 8,
        All = 15
	}
}
