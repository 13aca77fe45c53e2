/// <summary>
/// Bit-mask helpers: Is tests for any shared bit; Clear removes flag's bits.
/// </summary>
public static class FlagsUint
{
	public static bool Is(uint flags, uint flag)
	{
		return (flags & flag) != 0;
	}

	public static uint Clear(uint flags, uint flag)
	{
		return flags & ~flag;
	}
}
