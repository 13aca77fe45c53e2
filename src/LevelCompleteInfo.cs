/// <summary>
/// Holds the progress record of one level, keyed by the index given to the constructor, which sets
/// nothing else. Completion and skipping are stored as ints where zero means no and any other value
/// means yes. Completed, Skipped and Completed_Or_Skipped reduce them to bools; for example,
/// completed_Int 0 with skipped_Int 5 makes Completed_Or_Skipped true. canPlay, firstNotPlayed and
/// canSkipByButton are plain public flags. DebugStr lists every field, one per line ending in
/// StrMy.CRLF. The overloaded operators make a non-null instance true in a condition and make !
/// true only for null.
/// </summary>
public class LevelCompleteInfo {
    public int levelIndex;
	public int completed_Int; //0=false; other = true (datetime level was completed)
    public int skipped_Int; //0=false; other = true (datetime level was skipped)
	public int crystals_Int; //only Int while I move to new crystal algorithm
	public bool canPlay; //if canPlay_Normal - can play
	public bool firstNotPlayed;
	public bool canSkipByButton;

    public LevelCompleteInfo(int levelIndex_Param) {
        levelIndex = levelIndex_Param;
    }
    //methods
    public bool Completed() {
        return completed_Int != 0;
    }
    public bool Skipped() {
        return skipped_Int != 0;
    }
    public bool Completed_Or_Skipped() {
        if (completed_Int != 0) { return true; }
        if (skipped_Int  != 0) { return true; }
        return false;
    }

    public string DebugStr() {
        string str = "LevelCompleteInfo: levelIndex = " + levelIndex  + "; "                + StrMy.CRLF;
        str +=       "    completed_Int = "              + completed_Int + "; "              + StrMy.CRLF;
        str +=       "    skipped_Int = "                + skipped_Int + "; "                + StrMy.CRLF;
        str +=       "    crystals_Int = "               + crystals_Int + "; "               + StrMy.CRLF;
        str +=       "    " + StrMy.CRLF;
        str +=       "    canPlay = "                    + canPlay + "; "                    + StrMy.CRLF;
        str +=       "    firstNotPlayed = "             + firstNotPlayed + "; "             + StrMy.CRLF;
        str +=       "    canSkipByButton = "            + canSkipByButton + "; "            + StrMy.CRLF;
        return str;
    }

    public static bool operator true(LevelCompleteInfo p) {
        if (p == null) { return false; }
        return true; //always true, because if p != null it would be used
    }
    public static bool operator false(LevelCompleteInfo p) {
        if (p == null) { return false; }
        return true;
    }
    public static bool operator !(LevelCompleteInfo p) {
        if (p != null) { return false; }
        return true;
    }
}
