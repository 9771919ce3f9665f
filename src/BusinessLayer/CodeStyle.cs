namespace Welvevio.DataLayerGenerator.BusinessLayer
{
	/// <summary>
	/// The coding style that names the generated fields after the column's object field name.
	/// </summary>
	public static class CodeStyle
	{
		public const int CamelCase = Settings.CODING_STYLE_PASCAL;
	}

	/// <summary>
	/// The code format that names the generated method values after the column's object field name.
	/// </summary>
	public static class CodeFormats
	{
		public const int Default = Settings.CODING_STYLE_PASCAL;
	}
}
