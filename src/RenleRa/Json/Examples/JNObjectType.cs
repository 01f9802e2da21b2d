namespace RenleRa.Json.Examples
{
	/// <summary>
	/// Kinds of sample model.
	/// </summary>
	public enum JNObjectType
	{
		BaseClass
	}
}
