// Tag of a log line: "[Class. Method]", as the game writes it by hand ("[GamePlay. " + ... + "]").
public static class Lg
{
	public static string Get_In_Brackets(string className, string methodName)
	{
		return "[" + className + ". " + methodName + "]";
	}

	public static string Get_In_Brackets(System.Type type, string methodName = "")
	{
		return Get_In_Brackets(type.Name, methodName);
	}
}
