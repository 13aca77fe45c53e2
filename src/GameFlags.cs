/// <summary>
/// Builds or tests the lite-version bit 0x1 in a uint flag word: from a bool, in given flags, or in
/// the flags App.GPA_GameFlags_EvenEditor returns.
/// </summary>
public static class GameFlags {
	public static uint Lite_Version = 0x1;

    public static uint Lite_Version_Bool(bool flgIs) {
        return (flgIs ? Lite_Version : 0);
    }
    public static bool Lite_Version_Is(uint flags) {
        return (FlagsUint.Is(flags, Lite_Version));
    }
    public static bool GPA_EvenEditor_Lite_Version_Is() {
        return Lite_Version_Is(App.GPA_GameFlags_EvenEditor());
    }
}
