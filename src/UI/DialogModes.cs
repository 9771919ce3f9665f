/*
 * Tells a dialog whether it creates a new item or edits an existing one.
 */
namespace Welvevio.DataLayerGenerator.UI
{
	public enum DialogModes
	{
		New,
		Edit
	}
}
