/// <summary>
/// Holds one shared, static display string for the Russian language name.
/// </summary>
public class U8_UNIX_Str
{
  public static string Language_Russian_GUIName = "Русский (Russian)";
}
