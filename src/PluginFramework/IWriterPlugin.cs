/*
 * Contract for a writer plugin: it reports name, description and version, saves and restores its
 * settings as XML, and generates objects while raising events before and after each one.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Welvevio.DataLayerGenerator.BusinessLayer
{
	public interface IWriterPlugin
	{
		void GenerateObjects(Settings Settings);
        event EventHandler<GeneratingObjectEventArgs> GeneratingObject;
        event EventHandler<GeneratedObjectEventArgs> GeneratedObject;
		string Name { get; }
        string Description { get; }
        string Version { get; }
        void Deserialize(XmlDocument xml, XmlNode d);
        void InitializeDefaults(ref Settings Settings);
        void Serialize(XmlDocument xml, XmlNode d);
        void ProcessStorage(Settings Settings);
        List<IGeneratedObject> GetObjectsList();
    }
}
