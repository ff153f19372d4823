/// <summary>
/// Distinguishes localizing by GameObject name from localizing by text-field name.
/// </summary>
public enum LocalizationType
{
	GameObjectName,
	TextFieldName
}
