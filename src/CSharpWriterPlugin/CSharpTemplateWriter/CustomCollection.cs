/*
 * A plain Collection of strings with no added behavior.
 */
using System.Collections.ObjectModel;

namespace Welvevio.DataLayerGenerator.CSharpWriterPlugin
{
    internal class CustomCollection : Collection<string>
    {


        public CustomCollection()
        {
        }
    }

}
