// Simplified DES (S-DES): 8-bit block, 10-bit key as a string of '0'/'1' (checked by Encription.SDES_Key_Check), two rounds
public class SDES
{
	static readonly int[] P10 = { 3, 5, 2, 7, 4, 10, 1, 9, 8, 6 };
	static readonly int[] P8 = { 6, 3, 7, 4, 8, 5, 10, 9 };
	static readonly int[] IP = { 2, 6, 3, 1, 4, 8, 5, 7 };
	static readonly int[] IP_Inverse = { 4, 1, 3, 5, 7, 2, 8, 6 };
	static readonly int[] EP = { 4, 1, 2, 3, 2, 3, 4, 1 };
	static readonly int[] P4 = { 2, 4, 3, 1 };
	static readonly int[,] S0 = { { 1, 0, 3, 2 }, { 3, 2, 1, 0 }, { 0, 2, 1, 3 }, { 3, 1, 3, 2 } };
	static readonly int[,] S1 = { { 0, 1, 2, 3 }, { 2, 0, 1, 3 }, { 3, 0, 1, 0 }, { 2, 1, 0, 3 } };

	private int key_1;
	private int key_2;

	public SDES(string key)
	{
		int key10 = 0;
		for (int i=0; i<10; ++i)
		{
			key10 = (key10 << 1) | (key[i] == '1' ? 1 : 0);
		}

		// K1 = P8(LS-1(P10(key))), K2 = P8(LS-2(LS-1(P10(key)))), shifts on each 5-bit half
		key10 = Permute(key10, P10, 10);
		int left = key10 >> 5;
		int right = key10 & 0x1F;
		left = RotateLeft_5Bits(left, 1);
		right = RotateLeft_5Bits(right, 1);
		key_1 = Permute((left << 5) | right, P8, 10);
		left = RotateLeft_5Bits(left, 2);
		right = RotateLeft_5Bits(right, 2);
		key_2 = Permute((left << 5) | right, P8, 10);
	}

	public byte Encrypt(byte plain)
	{
		return Crypt(plain, key_1, key_2);
	}

	public byte Decrypt(byte cipher)
	{
		return Crypt(cipher, key_2, key_1);
	}

	// IP^-1(fK2(SW(fK1(IP(b))))); decryption takes the subkeys in reverse order
	private static byte Crypt(byte b, int keyFirst, int keySecond)
	{
		int bits = Permute(b, IP, 8);
		bits = Round_fK(bits, keyFirst);
		bits = ((bits & 0x0F) << 4) | (bits >> 4);
		bits = Round_fK(bits, keySecond);
		return (byte)Permute(bits, IP_Inverse, 8);
	}

	// fK(L, R) = (L XOR F(R, subKey), R); F = P4(S0, S1 of EP(R) XOR subKey)
	private static int Round_fK(int bits, int subKey)
	{
		int left = bits >> 4;
		int right = bits & 0x0F;
		int ep = Permute(right, EP, 4) ^ subKey;
		int s = (SBox(S0, ep >> 4) << 2) | SBox(S1, ep & 0x0F);
		return ((left ^ Permute(s, P4, 4)) << 4) | right;
	}

	// Row from bits 1 and 4, column from bits 2 and 3 of the 4-bit input
	private static int SBox(int[,] sBox, int in4)
	{
		int row = ((in4 >> 2) & 0x2) | (in4 & 0x1);
		int col = (in4 >> 1) & 0x3;
		return sBox[row, col];
	}

	// Output bit i is input bit table[i]; bits are numbered from 1 at the left (most significant) of inputBits
	private static int Permute(int input, int[] table, int inputBits)
	{
		int output = 0;
		for (int i=0; i<table.Length; ++i)
		{
			output = (output << 1) | ((input >> (inputBits - table[i])) & 1);
		}
		return output;
	}

	private static int RotateLeft_5Bits(int x, int shift)
	{
		return ((x << shift) | (x >> (5 - shift))) & 0x1F;
	}
}
