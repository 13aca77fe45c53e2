/*
 * Turns float arrays into bytes and back through a chain of steps chosen by Complex_Type:
 * password-based Rijndael, the SDES class applied byte by byte under a ten-character binary key,
 * and a keyed per-byte pass of XOR and rotations driven by a string of 'x', 'r' and 'l'. The
 * decrypt entry point undoes the encrypt entry point's steps in reverse order with the same keys,
 * so both ends must agree on the type, the three passwords and the operation string. The SDES and
 * XRL passes overwrite the array they receive and return it. Conversion, concatenation, random
 * fill and a round-trip self-test support these paths.
 */
using UnityEngine;
using System;
using System.Reflection;
using System.IO;
using System.Security.Cryptography;

public class AES128
{
	/// <summary>
	/// Fixed salt shared by Encrypt and Decrypt, so the same password always derives the same key
	/// and IV.
	/// </summary>
	static readonly byte[] SALT = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

	public static byte[] Encrypt(byte[] plain, string password)
	{
		Debug.LogError("AES128. Encrypt. Was 'BAD PCKS' in last build on iOS 2015.03.15, Unity 5.0.0f4");

		var rijndael = Rijndael.Create();
		// PBKDF2 derivation: the first 32 bytes become the key and the next 16 the IV; Decrypt
		// must draw them in the same order to match.
		var pdb = new Rfc2898DeriveBytes(password, SALT);
		rijndael.Key = pdb.GetBytes(32);
		rijndael.IV = pdb.GetBytes(16);
		var ms = new MemoryStream();
		var cs = new CryptoStream(ms, rijndael.CreateEncryptor(), CryptoStreamMode.Write);
		cs.Write(plain, 0, plain.Length);
		// Closing the CryptoStream writes the final padded block into ms, so ToArray must come
		// after it.
		cs.Close();
		return ms.ToArray();
	}

	public static byte[] Decrypt(byte[] cipher, string password)
	{
		Debug.LogError("AES128. Encrypt. Was 'BAD PCKS' in last build on iOS 2015.03.15, Unity 5.0.0f4");

		var rijndael = Rijndael.Create();
		var pdb = new Rfc2898DeriveBytes(password, SALT);
		rijndael.Key = pdb.GetBytes(32);
		rijndael.IV = pdb.GetBytes(16);
		var ms = new MemoryStream();
		var cs = new CryptoStream(ms, rijndael.CreateDecryptor(), CryptoStreamMode.Write);
		cs.Write(cipher, 0, cipher.Length);
		// Close flushes and removes the padding, so 16 bytes made from 12 come back as 12.
		cs.Close();
		return ms.ToArray();
	}

	/// <summary>
	/// Shared by both pass-through methods, so only the first call of either warns.
	/// </summary>
	static bool aes128_Not_Avalable_Warning_Once_Was = false;
	public static byte[] Encrypt_When_NOT_Available (byte[] plain, string password)
	{
		if (!aes128_Not_Avalable_Warning_Once_Was)
		{
			Debug.LogWarning ("AES128 NOT AVALABLE. Sam! Remeber to update :)");
			aes128_Not_Avalable_Warning_Once_Was = true;
		}
		// Returns the same array object, unencrypted.
		return plain;
	}

	public static byte[] Decrypt_When_NOT_Available(byte[] cipher, string password)
	{
		if (!aes128_Not_Avalable_Warning_Once_Was)
		{
			Debug.LogWarning ("AES128 NOT AVALABLE. Sam! Remeber to update :)");
			aes128_Not_Avalable_Warning_Once_Was = true;
		}
		return cipher;
	}
}

public class Encription
{
	public enum Complex_Type
	{
		SDES_AES_SDES = 1,
		Only_AES = 2,
		AES_AES = 3,
		SimpleDES_Only = 4,
		X3_XRL_SDES_XRL = 5,
		X3_XRL_XRL = 6,

		DEBUG_Nothing = 99 // Next type for debug ONLY
	}

	/// <summary>
	/// Mask on each key byte: rotation counts are 1 + (keyByte &amp; 3), so 1 to 4 bits. Changing
	/// it stops data written earlier from decrypting.
	/// </summary>
	static int XRL_Rotate_By_Amount_Of_This_And = 3;
	
	public static void FloatArray_Randomize(float[] fa)
	{
		for (int i=0; i<fa.Length; ++i)
		{
			// Each value is Random.value (0 to 1) times an integer from MathUnityMy drawn between
			// the two bounds.
			fa[i] = UnityEngine.Random.value * MathUnityMy.Random_Range_Integer_MaxIncludes(-218374621, 218374621);
		}
	}

	public static byte[] Bytes_Add(byte[] b1, byte[] b2)
	{
		if (b1 == null)
		{
			Debug.LogError("Bytes_Add. b1 is Null");
			return null;
		}
		if (b1.Length <= 0)
		{
			Debug.LogError("Bytes_Add. b1.Lengh is 0.");
			return null;
		}
		if (b2 == null)
		{
			Debug.LogError("Bytes_Add. b2 is Null");
			return null;
		}
		if (b2.Length <= 0)
		{
			Debug.LogError("Bytes_Add. b2.Lengh is 0.");
			return null;
		}

		// Plain concatenation; both inputs must be non-null and non-empty, else null. Lengths 3
		// and 2 give 5 bytes, with b2 starting at index 3.
		byte[] b_ret = new byte[b1.Length + b2.Length];
		for (int i=0; i<b1.Length; ++i)
			b_ret[i] = b1[i];

		for (int i=0; i<b2.Length; ++i)
			b_ret[b1.Length + i] = b2[i];

		return b_ret;
	}
	
	public static byte[] Floats_To_Bytes(float[] fa)
	{
		// INFO: 4 bytes for float.
		byte[] ba = new byte[fa.Length * 4];
		for (int i=0; i<fa.Length; ++i)
		{
			// BitConverter uses the machine's byte order, so float i fills bytes i*4 to i*4+3; 3
			// floats give 12 bytes.
			byte[] baOneFloat = System.BitConverter.GetBytes(fa[i]);
			for (int j=0; j<baOneFloat.Length; ++j)
			{
				ba[i*4 + j] = baOneFloat[j];
			}
		}

		return ba;
	}
	
	public static float[] Bytes_To_Floats(byte[] ba)
	{
		// A length that is not a multiple of 4 (say 10 bytes) yields null instead of a partial
		// array.
		if (ba.Length % 4 != 0)
		{
			Debug.LogError("Encription. ((ba.Length % 4) != 0). ba.Length = " + ba.Length + ". [Encription. " + MethodBase.GetCurrentMethod().Name + "]");
			return null;
		}

		float[] fa = new float[ba.Length / 4];
		for (int i=0; i<fa.Length; ++i)
		{
			fa[i] = System.BitConverter.ToSingle(ba, i*4);
		}
		
		return fa;
	}

	public static byte[] AES128_ByteArray_Encrypt(byte[] ba, string password)
	{
		ba = AES128.Encrypt(ba, password);
		if (ba == null)
		{
			Debug.LogError("Encription. !AES128.Encrypt. [Encription. " + MethodBase.GetCurrentMethod().Name + "]");
			return null;
		}

		return ba;
	}

	public static byte[] AES128_ByteArray_Decrypt(byte[] ba, string password)
	{
		ba = AES128.Decrypt(ba, password);
		if (ba == null)
		{
			Debug.LogError("Encription. !AES128.Decrypt(ba). [Encription. " + MethodBase.GetCurrentMethod().Name + "]");
			return null;
		}

		return ba;
	}

	public static byte[] Complex_FloatArray_Encrypt_ToByte(Complex_Type type, float[] faInit,
	                                                   string SDES_key, string AES_Password, string password_3, string xrlOperation)
	{
		// Each case works on a fresh byte array made by Floats_To_Bytes or the float-level SDES,
		// so faInit is not changed.
		switch(type)
		{
		case Complex_Type.SDES_AES_SDES:
		{
			// Float-level SDES converts to bytes, encrypts each byte and rebuilds floats, so the
			// result is a new float array whose bits are the SDES output.
			float[] faTmp = SDES_FloatArray_Encrypt(faInit, SDES_key);
			byte[] ba = Floats_To_Bytes(faTmp);
			// Rijndael pads, so the byte count grows to a multiple of 16 (12 bytes become 16)
			// before the final byte-wise SDES pass.
			ba = AES128_ByteArray_Encrypt(ba, AES_Password);
			ba = SDES_ByteArray_Encrypt__SELF_ARRAY(ba, SDES_key);
			return ba;
		}
		case Complex_Type.Only_AES:
		{
			byte[] ba = Floats_To_Bytes(faInit);
			ba = AES128_ByteArray_Encrypt(ba, AES_Password);
			return ba;
		}
		case Complex_Type.AES_AES:
		{
			byte[] ba = Floats_To_Bytes(faInit);
			// The SDES_key string serves as the inner Rijndael password here; decryption must peel
			// AES_Password first.
			ba = AES128_ByteArray_Encrypt(ba, SDES_key);
			ba = AES128_ByteArray_Encrypt(ba, AES_Password);
			return ba;
		}
		case Complex_Type.SimpleDES_Only:
		{
			byte[] ba = Floats_To_Bytes(faInit);
			ba = SDES_ByteArray_Encrypt__SELF_ARRAY(ba, SDES_key);
			return ba;
		}
		case Complex_Type.X3_XRL_SDES_XRL:
		{
			byte[] ba = Floats_To_Bytes(faInit);
			// The first pass uses the fixed operation "xx", that is XOR only with password_3;
			// later passes use the caller's operation string.
			ba = XRL_ByteArray_Encrypt__SELF_ARRAY(ba, password_3, "xx");
			ba = XRL_ByteArray_Encrypt__SELF_ARRAY(ba, SDES_key, xrlOperation);
			ba = SDES_ByteArray_Encrypt__SELF_ARRAY(ba, SDES_key);
			ba = XRL_ByteArray_Encrypt__SELF_ARRAY(ba, AES_Password, xrlOperation);
			return ba;
		}
		case Complex_Type.X3_XRL_XRL:
		{
			byte[] ba = Floats_To_Bytes(faInit);
			ba = XRL_ByteArray_Encrypt__SELF_ARRAY(ba, password_3, "xx");
			ba = XRL_ByteArray_Encrypt__SELF_ARRAY(ba, SDES_key, xrlOperation);
			ba = XRL_ByteArray_Encrypt__SELF_ARRAY(ba, AES_Password, xrlOperation);
			return ba;
		}
		case Complex_Type.DEBUG_Nothing:
		{
			// Leaves the bytes unchanged and only reports its use, on screen if the error text
			// object exists and in the device log.
			if(GamePlay.menu_ErrorOnce_Obj)
				GamePlay.menu_ErrorOnce_Obj.GetComponent<GUIText>().text += "Encription. DEBUG_Nothing";

			DebugDeviceLog.Log("! Encription. DEBUG_Nothing");

			byte[] ba = Floats_To_Bytes(faInit);
			return ba;
		}
		default:
			Debug.LogError("Encription. Invalide Complex_Type. [Encription. " + MethodBase.GetCurrentMethod().Name + "]");
			return null;
		}
	}

	public static float[] Complex_ByteArray_Decrypt_ToFloat(Complex_Type type, byte[] baInit,
	                                                        string SDES_key, string AES_Password, string password_3, string xrlOperation)
	{
		// Empty input returns an empty array before any step, so it never reaches Rijndael or the
		// length checks.
		if (baInit.Length == 0)
		{
			return new float[0];
		}

		switch(type)
		{
		case Complex_Type.SDES_AES_SDES:
		{
			// Steps run in reverse of encryption, and this SDES pass overwrites baInit in place,
			// as the XRL cases below also do.
			byte[] ba = SDES_ByteArray_Decrypt__SELF_ARRAY(baInit, SDES_key);
			ba = AES128_ByteArray_Decrypt(ba, AES_Password);
			float[] fa = Bytes_To_Floats(ba);
			fa = SDES_FloatArray_Decrypt(fa, SDES_key);
			return fa;
		}
		case Complex_Type.Only_AES:
		{
			byte[] ba = baInit;
			ba = AES128_ByteArray_Decrypt(ba, AES_Password);
			float[] fa = Bytes_To_Floats(ba);
			return fa;
		}
		case Complex_Type.AES_AES:
		{
			byte[] ba = baInit;
			// Inner and outer passwords are applied in the opposite order from AES_AES encryption.
			ba = AES128_ByteArray_Decrypt(ba, AES_Password);
			ba = AES128_ByteArray_Decrypt(ba, SDES_key);
			float[] fa = Bytes_To_Floats(ba);
			return fa;
		}
		case Complex_Type.SimpleDES_Only:
		{
			byte[] ba = baInit;
			float[] fa = Bytes_To_Floats(ba);
			// SDES_FloatArray_Decrypt converts these floats back to bytes, decrypts each byte and
			// rebuilds floats, mirroring the byte-only encryption.
			fa = SDES_FloatArray_Decrypt(fa, SDES_key);
			return fa;
		}
		case Complex_Type.X3_XRL_SDES_XRL:
		{
			byte[] ba = baInit;
			// Undoes the last encryption pass first, ending with the fixed "xx" pass under
			// password_3.
			ba = XRL_ByteArray_Decrypt__SELF_ARRAY(ba, AES_Password, xrlOperation);
			ba = SDES_ByteArray_Decrypt__SELF_ARRAY(ba, SDES_key);
			ba = XRL_ByteArray_Decrypt__SELF_ARRAY(ba, SDES_key, xrlOperation);
			ba = XRL_ByteArray_Decrypt__SELF_ARRAY(ba, password_3, "xx");
			float[] fa = Bytes_To_Floats(ba);
			return fa;
		}
		case Complex_Type.X3_XRL_XRL:
		{
			byte[] ba = baInit;
			ba = XRL_ByteArray_Decrypt__SELF_ARRAY(ba, AES_Password, xrlOperation);
			ba = XRL_ByteArray_Decrypt__SELF_ARRAY(ba, SDES_key, xrlOperation);
			ba = XRL_ByteArray_Decrypt__SELF_ARRAY(ba, password_3, "xx");
			float[] fa = Bytes_To_Floats(ba);
			return fa;
		}
		case Complex_Type.DEBUG_Nothing:
		{
			if(GamePlay.menu_ErrorOnce_Obj)
				GamePlay.menu_ErrorOnce_Obj.GetComponent<GUIText>().text += "Encription. DEBUG_Nothing";

			DebugDeviceLog.Log("! Encription. DEBUG_Nothing");

			byte[] ba = baInit;
			float[] fa = Bytes_To_Floats(ba);
			return fa;
		}
		default:
			Debug.LogError("Encription. Invalide Complex_Type. [Encription. " + MethodBase.GetCurrentMethod().Name + "]");
			return null;
		}
	}

	public static bool SDES_Key_Check(string key)
	{
		// A valid key is exactly ten '0'/'1' characters, such as "1010000010"; "101" or
		// "10100000a0" fails and is logged.
		if (key.Length != 10)
		{
			Debug.LogError("SDES. Key is invalide = " + key);
			return false;
		}
		for (int i=0; i<key.Length; ++i)
		{
			if (!((key[i] == '1') || (key[i] == '0')))
			{
				Debug.LogError("SDES. Key is invalide = " + key);
				return false;
			}
		}
		
		return true;
	}
	public static byte[] SDES_ByteArray_Encrypt__SELF_ARRAY(byte[] ba, string key)
	{
		// A bad key returns null, not the input.
		if (!SDES_Key_Check(key))
			return null;
		
		SDES uSdes = new SDES(key);
		for (int i=0; i<ba.Length; ++i)
		{
			// Each byte is replaced independently, so output length equals input length.
			ba[i] = uSdes.Encrypt(ba[i]);
		}

		return ba;
	}
	
	public static byte[] SDES_ByteArray_Decrypt__SELF_ARRAY(byte[] ba, string key)
	{
		if (!SDES_Key_Check(key))
			return null;
		
		SDES uSdes = new SDES(key);
		for (int i=0; i<ba.Length; ++i)
		{
			ba[i] = uSdes.Decrypt(ba[i]);
		}

		return ba;
	}

	public static float[] SDES_FloatArray_EncryptDecrypt(float[] fa, string key, bool isEncrypt)
	{
		// Both directions go through bytes: 2 floats become 8 bytes, each byte is transformed, and
		// 8 bytes become 2 floats again.
		byte[] ba = Floats_To_Bytes(fa);

		if (isEncrypt)
		{
			ba = SDES_ByteArray_Encrypt__SELF_ARRAY(ba, key);
		}
		else
		{
			ba = SDES_ByteArray_Decrypt__SELF_ARRAY(ba, key);
		}

		fa = Bytes_To_Floats(ba);
		
		return fa;
	}
	public static float[] SDES_FloatArray_Encrypt(float[] fa, string key)
	{
		return SDES_FloatArray_EncryptDecrypt(fa, key, true);
	}
	
	public static float[] SDES_FloatArray_Decrypt(float[] fa, string key)
	{
		return SDES_FloatArray_EncryptDecrypt(fa, key, false);
	}
	
	public static bool XRL_OperationXRL_Check(string operationXRL)
	{
		// The operation string may contain only 'x', 'r' and 'l'; "xrl" passes, while "xra" or an
		// empty string fails.
		if (string.IsNullOrEmpty(operationXRL))
		{
			Debug.LogError("Encription. Null or empty operationXRL. [Encription. " + MethodBase.GetCurrentMethod().Name + "]");
			return false;
		}

		for (int i=0; i<operationXRL.Length; ++i)
		{
			switch(operationXRL[i])
			{
			case 'x': break;
			case 'r': break;
			case 'l': break;
			default:
				Debug.LogError("Encription. Invalide symbol in operationXRL: " + operationXRL + ". [Encription. " + MethodBase.GetCurrentMethod().Name + "]");
				return false;
			}
		}

		return true;
	}
	public static byte[] XRL_ByteArray_Encrypt__SELF_ARRAY(byte[] ba, string key, string operationXRL)
	{
		// An invalid operation string or an empty key returns ba unchanged.
		if (!XRL_OperationXRL_Check(operationXRL))
		{
			Debug.LogError("Encription. Invalide xrl: " + operationXRL + ". [Encription. " + MethodBase.GetCurrentMethod().Name + "]");
			return ba;
		}

		if (string.IsNullOrEmpty(key))
		{
			Debug.LogError("Encription. Null or empty key. [Encription. " + MethodBase.GetCurrentMethod().Name + "]");
			return ba;
		}

		int keyIndex = 0;
		int operationXRLIndex = 0;
		for (int i=0; i<ba.Length; ++i)
		{
			byte b = ba[i];
			// The cast keeps only the low 8 bits of the key character.
			byte keyByte = (byte)key[keyIndex];
			// With key char '5' (code 53), 53 & 3 = 1, so the rotation is 2 bits.
			int rorRolInt = 1 + (keyByte & XRL_Rotate_By_Amount_Of_This_And);

			switch(operationXRL[operationXRLIndex])
			{
			case 'x': b = MathMy.Xor_Byte(b, keyByte); break;
			case 'r': b = MathMy.ROR_Byte(b, rorRolInt); break;
			case 'l': b = MathMy.ROL_Byte(b, rorRolInt); break;
			default:
				Debug.LogError("Encription. Invalide symbol in operationXRL: " + operationXRL + ". [Encription. " + MethodBase.GetCurrentMethod().Name + "]");
				break;
			}

			ba[i] = b;

			// Key and operation indexes wrap independently: with a 3-char key and "xr", byte 3
			// uses key[0] with 'r'.
			keyIndex ++;
			if (keyIndex >= key.Length)
				keyIndex = 0;

			operationXRLIndex ++;
			if (operationXRLIndex >= operationXRL.Length)
				operationXRLIndex = 0;
		}
		return ba;
	}

	public static byte[] XRL_ByteArray_Decrypt__SELF_ARRAY(byte[] ba, string key, string operationXRL)
	{
		if (!XRL_OperationXRL_Check(operationXRL))
		{
			Debug.LogError("Encription. Invalide xrl: " + operationXRL + ". [Encription. " + MethodBase.GetCurrentMethod().Name + "]");
			return ba;
		}

		if (string.IsNullOrEmpty(key))
		{
			Debug.LogError("Encription. Null or empty key. [Encription. " + MethodBase.GetCurrentMethod().Name + "]");
			return ba;
		}

		int keyIndex = 0;
		int operationXRLIndex = 0;
		for (int i=0; i<ba.Length; ++i)
		{
			byte b = ba[i];
			byte keyByte = (byte)key[keyIndex];
			int rorRolInt = 1 + (keyByte & XRL_Rotate_By_Amount_Of_This_And);

			// XOR with the same key byte undoes itself, and each byte depends only on its own
			// position, so bytes are restored in the same forward order.
			switch(operationXRL[operationXRLIndex])
			{
			case 'x': b = MathMy.Xor_Byte(b, keyByte); break;
			case 'r': b = MathMy.ROL_Byte(b, rorRolInt); break;	// reverse of ROR
			case 'l': b = MathMy.ROR_Byte(b, rorRolInt); break;	// reverse of ROL
			default:
				Debug.LogError("Encription. Invalide symbol in operationXRL: " + operationXRL + ". [Encription. " + MethodBase.GetCurrentMethod().Name + "]");
				break;
			}
			
			ba[i] = b;

			keyIndex ++;
			if (keyIndex >= key.Length)
				keyIndex = 0;

			operationXRLIndex ++;
			if (operationXRLIndex >= operationXRL.Length)
				operationXRLIndex = 0;
		}		
		return ba;
	}
	
	public static bool XRL_Test(bool initialArray_OneNumber_Is = false, byte initialArray_OneNumber = 1)
	{
		Debug.Log("====================================== XRL_Test");

		// A long mixed key and operation string exercise wrapping of both indexes over 1024 bytes.
		string key = "1234567890qwertyuiopasdfghjklzxcvbnm" + "QWERTYUIOPASDFGHJKLZXCVBNM" + "!@#$%^&*()-=_+[]|{};';><,.?`~";
		string xrlOperation = "xrlxxxrrrlllrlxrlrlxrrllxxrrlrlrxxrlrl";

		Debug.Log("   key = " + key);
		Debug.Log("   xrlOperation = " + xrlOperation);

		int init_Count = 1024;
		byte[] ba_Init = new byte[init_Count];
		byte[] ba = new byte[init_Count];

		string init_INFO = "Init: ";
		for (int i=0; i<init_Count; ++i)
		{
			byte initByte = initialArray_OneNumber;
			if (!initialArray_OneNumber_Is)
			{
				// Default fill is 0..255 repeating; with the flag set, every byte equals
				// initialArray_OneNumber.
				initByte = (byte)(i & 0xFF);
			}
			ba_Init[i] = ba[i] = initByte;

			init_INFO += "" + ba_Init[i] + ", ";
		}
		Debug.Log(init_INFO);

		ba = XRL_ByteArray_Encrypt__SELF_ARRAY(ba, key, xrlOperation);
		string encr_INFO = "Encrypted: ";
		for (int i=0; i<init_Count; ++i)
		{
			encr_INFO += "" + ba[i] + ", ";
		}
		Debug.Log(encr_INFO);

		ba = XRL_ByteArray_Decrypt__SELF_ARRAY(ba, key, xrlOperation);
		string decr_INFO = "Decrypted: ";
		// True only when every decrypted byte matches its original; each mismatch is logged with
		// its index.
		bool ok = true;
		for (int i=0; i<init_Count; ++i)
		{
			if (ba_Init[i] != ba[i])
			{
				Debug.LogError("     Mismatch in decrypted i =  " + i);
				ok = false;
			}

			decr_INFO += "" + ba[i] + ", ";
		}
		Debug.Log(decr_INFO);
		
		Debug.Log(ok ? "Result: OK" : "Result: MISMATCH");
		Debug.Log("====================================== end. XRL_Test");

		return ok;
	}
}
