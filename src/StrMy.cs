using UnityEngine;
using System;
using System.Collections;
using System.Reflection;
using System.Globalization;

public class StrMy 
{
	/// <summary>
	/// Every check is optional: Condition_Is skips a null or empty string field and a null array.
	/// </summary>
	public struct ConditionParameters 
	{
		public bool trimBefore; // single bool - предобработаем(тримим пробелы с начала и с конца) входящую строку 
		
		// Если строка пустая - не учитываем.
		public string prefixMust;

		public string[] prefixMustAny_Arr; // Одна из них "или" - must быть

		// Если строка пустая - не учитываем.
		public string prefix_Not;
		public string[] prefix_Not_Arr; // массив префиксов не должно быть

		// Множество подстрок внутри строки - встречаемся, когда префиксы не катят.
		public string delimiters; // string - symbols delimiters

		public string partMust;// string - одна подстрока

		public string[] partMust_Arr; // множество обязательных подстрок
		
		public string partMust_Any;

		public string[] partMust_Any_Arr; // "ИЛИ"
		
		public string part_Not; // string one part forbidden
		
		public string[] part_Not_Arr; //не должно быть
		
		public bool error_If_False;	// single bool if condition is false - log about it
		public string error_If_False_Messagse; // single string error messge
	
		// Заполнитель
		public static ConditionParameters Create_PartsAny(string delimiters_Param, 
		                                      string[] partMust_Any_Arr_Param, bool error_If_False_Param = false, string error_If_False_Messagse_Param = null)
		{
			// Only delimiters, partMust_Any_Arr and the error fields are set. trimBefore stays
			// false and every other check stays off.
			ConditionParameters res = new ConditionParameters();
			res.delimiters = delimiters_Param;
			res.partMust_Any_Arr = partMust_Any_Arr_Param;
			
			res.error_If_False = error_If_False_Param;
			res.error_If_False_Messagse = error_If_False_Messagse_Param;
			return res;
		}
		
		/// <summary>
		/// trimBefore is always listed; the other fields appear only when non-null, each on its own
		/// line.
		/// </summary>
		public string DebugStr()
		{
			string res = "StrMy.ConditionParameters: ";
			
			res += "trimBefore = " + trimBefore + StrMy.CRLF;
			if (prefixMust != null)
				res += "; prefixMust = " + prefixMust + StrMy.CRLF;
			if (prefixMustAny_Arr != null)
				res += "; prefixMustAny_Arr = " + StrMy.Arr_ToStr_Debug(prefixMustAny_Arr) + StrMy.CRLF;
			if (prefix_Not != null)
				res += "; prefix_Not = " + prefix_Not + StrMy.CRLF;
			if (prefix_Not_Arr != null)
				res += "; prefix_Not_Arr = " + StrMy.Arr_ToStr_Debug(prefix_Not_Arr) + StrMy.CRLF;
			if (delimiters != null)
				res += "; delimiters = " + delimiters + StrMy.CRLF;
			if (partMust != null)
				res += "; partMust = " + partMust + StrMy.CRLF;
			if (partMust_Arr != null)
				res += "; partMust_Arr = " + StrMy.Arr_ToStr_Debug(partMust_Arr) + StrMy.CRLF;
			if (partMust_Any_Arr != null)
				res += "; partMust_Any_Arr = " + StrMy.Arr_ToStr_Debug(partMust_Any_Arr) + StrMy.CRLF;
			if (part_Not != null)
				res += "; part_Not = " + part_Not + StrMy.CRLF;
			if (part_Not_Arr != null)
				res += "; part_Not_Arr = " + StrMy.Arr_ToStr_Debug(part_Not_Arr) + StrMy.CRLF;
			
			return res;
		}
	}


	/// <summary>
	/// '-' and '+' are delimiters here, so "-5" splits into an empty part and "5".
	/// </summary>
	public const string Delimiters_Default = " ,.-+";
	/// <summary>
	/// Because '.' is a delimiter, "x 1.5" splits into "x", "1" and "5".
	/// </summary>
	public const string Part_Simple_Delimiters_Std = " .,"; // часто используемый сепаратор для псевдофраз: все пробелы, запятые, точки - есть координаты
	
	/// <summary>
	/// These are public and assignable; changing CRLF changes every debug string built with it.
	/// </summary>
	public static string CRLF;
	public static string DoubleQuote;
	public static string DQ;
	public static string BackSlash;
	
	/// <summary>
	/// This is the upper bound on fraction digits written by Double_ToString.
	/// </summary>
	private static int Double_ToString_AfterPoint_Digit = 50;

	private static int Float_ToString_AfterPoint_Digit = 50;
	private static int Float_ToString_MiniFloat_Digits = 2;
	 
	
	public StrMy ()
	{
	
		
	}
	
	static StrMy()
	{
		CRLF = "" + '\r' + '\n';
		DoubleQuote = "\"";
		DQ = DoubleQuote;
		
		
		BackSlash = "\\";
	}
	
	// --------------------------------------------------------------- My functiones - Strings
	
	// строки в C# - иммутабельны (те, которые нельзя изменить)
	
	public static string Toggle_String(bool toggle, string vTrue, string vFalse)
	{
		if (toggle)
			return vTrue;
		else
			return vFalse;
	}
	
	// В дальнейшем, возможно, добавится игнорирование других примесей в символах
	public static bool Char_Equal(char c1, char c2, bool caseSensitive)
	{
		if (caseSensitive)
		{
			if (c1 == c2)
				return true;
		}
		else
		{
			// Case is folded by lowercasing one-character strings with the current culture.
			if (ToLowerCase("" + c1) == ToLowerCase("" + c2))
				return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Both strings must be non-null, since Length is read before any comparison.
	/// </summary>
	public static bool Equal(string s1, string s2, bool caseSensitive)
	{
		if (s1.Length != s2.Length)
			return false;
		
		if (s1.Length == 0)
			return true;
		
		if (caseSensitive)
		{
			if (s1 != s2)
				return false;
		}
		else
		{
			if (ToLowerCase(s1) != ToLowerCase(s2))
				return false;
		}
		
		return true;
	}
	
	// Обычное сравнение строк
	public static bool IsSame(string s1, string s2)
	{
		// Case is ignored, because caseSensitive is passed as false.
		return Equal(s1, s2, false);
	}
	
	public static string ToLowerCase(string s)
	{
		if (s == null)
			return s;
		
		return s.ToLower();
	}
	
	public static string ToUpperCase(string s)
	{
		if (s == null)
			return s;

		return s.ToUpper();
	}
		
	/// <summary>
	/// Обрезает пробелы слева
	/// </summary>
	/// <returns>The spaces left.</returns>
	/// <param name="s">S.</param>
	public static string TrimSpaces_Left(string s)
	{
		if (s == null)
			return s;

		int symbolsToDelete_Num = 0;

		for (int i = 0; i < s.Length; i ++)
		{
			// Only the space character is trimmed, not tabs, '\r' or '\n'.
			if (s[i] == ' ')
			{
				symbolsToDelete_Num ++;
			}
			else
				break;
		}
		
		// A string of only spaces becomes empty, as does an empty input.
		if (symbolsToDelete_Num == s.Length)
		{
			return string.Empty;
		}
		else
		{
			return StrMy.GetPart_By_StartInc_EndNotInc(s, symbolsToDelete_Num, s.Length);
		}
	}
	
	/// <summary>
	/// Обрезает пробелы справа
	/// </summary>
	/// <returns>The spaces right.</returns>
	/// <param name="s">S.</param>
	public static string TrimSpaces_Right(string s)
	{
		if (s == null)
			return s;

		int symbolsToDelete_Num = 0;
		
		for (int i = s.Length - 1; i >= 0 ; i --)
		{
			if (s[i] == ' ')
			{
				symbolsToDelete_Num ++;
			}
			else
				break;
		}
		
		if (symbolsToDelete_Num == s.Length)
		{
			return string.Empty;
		}
		else
		{
			return StrMy.GetPart_By_StartInc_EndNotInc(s, 0, s.Length - symbolsToDelete_Num);
		}
	}

	
	public static string TrimSpaces(string s)
	{
		string ss = TrimSpaces_Left(s);
		return TrimSpaces_Right(ss);
	}
	

	
	public static string GetPart_By_StartInc_EndNotInc(string s, int start, int end)
	{
		// Идем от start включительно, до end не включительно. Формируем string
		
		string res = string.Empty;
		
		// end is clamped to s.Length, and start >= end gives an empty string.
		for (int i = start; i < s.Length && i < end; i ++) 
		{
			res += s[i];			
		}
			
		return res;
	}
	
	public static string MultiplyPart(string part, int multiplyTimes, 
	                                  bool partMustBe_One_Char = false)
	{
		if (string.IsNullOrEmpty(part))
		{
			Debug.LogError("StrMy. IsNullOrEmpty(part). [StrMy. " + MethodBase.GetCurrentMethod().Name + "]");
			return string.Empty;
		}
		
		if (partMustBe_One_Char)
		{
			if (part.Length != 1)
			{
				Debug.LogError("StrMy. (part.Length != 1). part = " + part + 
				               ". [StrMy. " + MethodBase.GetCurrentMethod().Name + "]");
				
				return string.Empty;
			}
		}
		
		string res = string.Empty;
		
		// Zero or negative multiplyTimes gives an empty string without an error.
		for (int count = 0; count < multiplyTimes; count ++)
		{
			res += part;
		}
		
		return res;
	}
	
	// ------------------------------------- String Array Utils
	public static int StrArr_IndexOf(string[] arr, string s, bool caseSensitive = true)
	{	// Can return -1
		// Null elements are skipped, so a null s is never found.
		for (int i = 0; i < arr.Length; i ++)
		{
			if (arr[i] == null)
				continue;
			
			if (caseSensitive)
			{
				if (s == arr[i])
					return i;
			}
			else
			{
				if (ToLowerCase(s) == ToLowerCase(arr[i]))
					return i;
			}
		}
		
		return -1;
	}
	
	public static string Arr_ToStr_Debug(string[] arr)
	{
		// The format is "[count]{a,<CRLF>b}", with "<null element>" shown for nulls.
		string res = "[" + arr.Length + "]{";
			
			for (int i = 0; i < arr.Length; i ++)
			{	
				if (arr[i] == null)
					res += "<null element>";
				else
					res += arr[i];
				
				if (i != arr.Length - 1)
					res += "," + CRLF;
			}
			
		res += "}";
		
		return res;
	}

	public static string Arr_ToStr_Debug(Vector2[] arr)
	{
		string res = "[" + arr.Length + "]{";
		
		for (int i = 0; i < arr.Length; i ++)
		{	
			res += " (" + Float_ToString(arr[i].x) + ", " + Float_ToString(arr[i].y) + ")";
			
			if (i != arr.Length - 1)
				res += "," + CRLF;
		}
		
		res += "}";
		
		return res;
	}
	
	public static string Arr_ToStr_Debug(Vector3[] arr)
	{
		string res = "[" + arr.Length + "]{";
		
		for (int i = 0; i < arr.Length; i ++)
		{	
			res += " (" + Float_ToString(arr[i].x) + ", " + Float_ToString(arr[i].y) + ", " + Float_ToString(arr[i].z) + ")";
			
			if (i != arr.Length - 1)
				res += "," + CRLF;
		}
		
		res += "}";
		
		return res;
	}
	
	public static string Arr_ToStr_Debug(Component[] arr)
	{
		string res = SystemProcs.Array_Component_DebugStr(arr);
	 
		return res;
	}
	
	/// <summary>
	/// Текст как строка. Удаляет однострочные комментарии (от comments до конца строки).
	/// </summary>
	/// <returns>The text delete all comments.</returns>
	/// <param name="txt">Text.</param>
	/// <param name="comments">Comments.</param>
	public static string Text_Delete_All_Comments(string txt, string comments = ";;")
	{
		// The marker must be exactly two characters. Anything else logs an error and returns an
		// empty string, not the input.
		if (comments.Length != 2)
		{
			Debug.LogError("StrMy.Text_Delete_All_Comments. Only 2-char comments supported. comments = " + comments);
			return string.Empty;
		}
		
		string res = string.Empty;
		
		int i = 0;
		
		while (i < txt.Length)
		{
			if (txt[i] == '\r')
			{
				
			}
			else
			{	
				if (txt[i] == '\n')
				{
				}
				else
				{
					// A marker runs from its first character to the next '\r' or '\n'. Text before
					// it on the line is kept, trailing spaces included: with ";;", "a ;;
					// note\r\nb" becomes "a \r\nb". A lone ';' is kept.
					if (txt[i] == comments[0] && (i + 1) < txt.Length && txt[i + 1] == comments[1])
					{
						// Пропускаем комментарий до конца строки; разделитель строк остается
						while (i < txt.Length)
						{
							if (txt[i] == '\r')
								break;
							
							if (txt[i] == '\n')
								break;
							
							i ++;
						}
						
						if (i >= txt.Length)
							break;	// Комментарий до конца текста
					}
				}
			}
			
			// This is reached for ordinary characters and for the '\r' or '\n' that ended a
			// comment, so the line structure is preserved.
			res += txt[i];
			
			i ++;
		}
		
		return res;
	}

	/// <summary>
	/// Текст в ArrayList. Автоматом удаляет комментарии и пустые строки.
	/// </summary>
	public static System.Collections.ArrayList Text_2_ArrayList(string txt_Param, bool removeAllEmpty_And_Trim = true,
	                                                            bool deleteAllCommentsBefore = true, string comments = ";;")
	{
		System.Collections.ArrayList res = new ArrayList();

		string txt = txt_Param; // Param можем подменять

		// Comments are stripped before splitting, so a line holding only a comment becomes empty.
		// It is then dropped when removeAllEmpty_And_Trim is on.
		if (deleteAllCommentsBefore)
			txt = StrMy.Text_Delete_All_Comments(txt_Param, comments);

		int i = 0;
		
		string curStr = string.Empty;
		
		while (i < txt.Length)
		{
			// A break is one '\r' or '\n', optionally followed by the other one. So "\r\n" and
			// "\n\r" each end a single line, while "\n\n" or "\r\r" end two. Example: "a\r\n\r\nb"
			// gives "a", "", "b" before empty lines are dropped.
			if (txt[i] == '\r' || txt[i] == '\n')
			{	// Старый или Новый формат строки
				i ++;
				
				// Обрабатываем еще 
				if (i < txt.Length && txt[i] != txt[i - 1] && (txt[i] == '\r' || txt[i] == '\n'))
				{
					i ++;
				}

			}
			else
			{
				curStr += txt[i];
				i ++;
				
				continue;
			}
			
			// With this flag on, only spaces are trimmed and blank lines are dropped. With it off,
			// every line, empty ones included, is kept as is.
			if (removeAllEmpty_And_Trim) // Можно включить обработку 
			{
				curStr = StrMy.TrimSpaces(curStr);
				
				if (curStr != string.Empty)
					res.Add(curStr);
			}
			else
			{
				res.Add (curStr);
			}

			curStr = string.Empty; // Очистка предыдущей строки	

		}		
		
		// Text that does not end with a break leaves its last line here. That line is kept only
		// when non-empty, even with removeAllEmpty_And_Trim off.
		if (curStr != string.Empty)
		{	// Последняя строка без перевода строки
			if (removeAllEmpty_And_Trim)
				curStr = StrMy.TrimSpaces(curStr);
			
			if (curStr != string.Empty)
				res.Add(curStr);
		}
		
		return res;
	}
	
	/// <summary>
	/// В формат "...Параметр = значение..."
	/// </summary>
	/// <returns>The variable_ get.</returns>
	/// <param name="strList">String list.</param>
	public static string ArrayList_Variable_Get(System.Collections.ArrayList strList, string variable,
	                                            string defaultValue = null, string errorAddition = null, string delimiter = "=",
	                                            bool noErrorIfNotFound = false)
	{
		// This finds the first entry whose text before the first delimiter, trimmed of spaces,
		// equals variable exactly, case included. Non-string entries are skipped.
		for (int iStr = 0; iStr < strList.Count; iStr ++)
		{
			string curS1 = strList[iStr] as string;
			
			if (curS1 == null)
				continue;
			
			// Парсим имя параметра
			string pName = StrMy.Parameter_Get_TrimSpaces(curS1, delimiter, 0);
			
			if (pName == null)
				continue;
			
			if ((pName != variable))
			{
				continue;
			}
			
			// The value is parameter 1 only: with "=", "a = b = c" gives "b", not "b = c".
			string res = StrMy.Parameter_Get_TrimSpaces(curS1, delimiter, 1);
			
			if (res == null)
			{
				Debug.LogWarning("ArrayList_Variable_Get. final value is NULL. Why?. [StrMy. " + MethodBase.GetCurrentMethod().Name + "]");
			}
						
			return res;
		}
		
		// defaultValue applies only when no entry matched, so a found empty value is returned as
		// empty. A non-null default also suppresses the not-found error, even without
		// noErrorIfNotFound.
		if (defaultValue != null)
			return defaultValue;
		
		if (! noErrorIfNotFound)
		{	// Debug info
			Debug.LogError("StrMy. ArrayList_Variable_Get. Not found variable = " + variable + ". Error add = " + errorAddition);
			ArrayList_Log(strList);
		}
		
		return null;
	}
	
	public static System.Collections.ArrayList ArrayList_StringArray_Get(System.Collections.ArrayList strList, 
	                                                                     string prefix,  
	                                                                     string delimiter = "=",
	                                                                     bool noErrorIfNotFound = false)
	{
		System.Collections.ArrayList res = new ArrayList();
		
		// Считаем последовательно секции с обозначением Key + Num
		
		int strNumber = 0;
		
		// This reads prefix + "0", prefix + "1" and so on, and stops at the first missing number:
		// keys k0, k1, k3 give two items. Each lookup rescans the whole list.
		while (true)
		{
			string curString = StrMy.ArrayList_Variable_Get(strList, prefix + strNumber, null, null, delimiter, true);
			
			if (curString == null)
			{	// Пытались и ничего не нашли. Дольше искать смысла нет
				if (strNumber == 0)
				{
					if (! noErrorIfNotFound)
					{
						Debug.LogError("StrMy. ArrayList_StringArray_Get. Not found at all prefix = " + prefix);
					}
				}
				
				break;	// (из while)
			}
			else
			{
				res.Add(curString);
			}
			
			
			strNumber ++;
		}
				
		return res;
	}
				
	public static void ArrayList_Log(System.Collections.ArrayList list)
	{
		foreach (string currentString in list)
		{
			Debug.Log(currentString);
		}
	}
	
	public static int ArrayList_StringIndex(System.Collections.ArrayList arr, string s, bool caseSensitive)
	{
		for (int i = 0; i < arr.Count; i ++)
		{
			if (caseSensitive)
			{
				// A null s matches the first null element. Every element must be a string or null,
				// or the cast throws.
				if (s == (string)arr[i])
					return i;
			}
			else
			{
				if (ToLowerCase(s) == ToLowerCase((string)arr[i]))
					return i;
			}
		}
		
		return -1;
	}
	
	public static int ArrayList_StringIndex(System.Collections.ArrayList arr, string s)
	{
		return StrMy.ArrayList_StringIndex(arr, s, false);
	}
	
	// GameObject's name
	public static int ArrayList_Of_GameObjects_Name_ContainingString_Index(System.Collections.ArrayList arr, string sToContain)
	{
		for (int i = 0; i < arr.Count; i ++)
		{
			GameObject curGO = (GameObject) arr[i];
			
			// An empty sToContain matches the first element. Every element must be a GameObject.
			if (curGO.name.IndexOf(sToContain) != -1)
			{	// Нашли; иначе - индекс не меняется на -1
				return i;
			}
		}
		
		return -1;
	}

	/// <summary>
	/// Ищет нужную строку в массиве строк, отсортированном по алфавиту, по началу строки.
	/// </summary>
	/// <returns>The sorted_ search nearest_ by_ string start.</returns>
	/// <param name="arr">Arr.</param>
	/// <param name="sStart">S start.</param>
	/// <param name="caseSensitive">If set to <c>true</c> case sensitive.</param>
	public static int ArrayList_Sorted_SearchNearest_By_StringStart(System.Collections.ArrayList arr, string sStart, bool caseSensitive)
	{	// -1 or with index. Search by string start
		
		// -1 For Empty wanted string
		if (sStart == string.Empty)
			return -1;
		
		// Walks the sorted list once, with i as the number of characters of sStart matched so far.
		// Each element can advance i by at most one character. The walk returns the last advancing
		// element as soon as an element no longer shares the first i characters. Example:
		// ["apple", "apricot", "banana"] with "apr": "apple" matches 'a', "apricot" matches 'p',
		// and "banana" fails the "ap" check, so 1 is returned. With ["abd", "abz"] and "abd" the
		// result is also 1, because the second element still matches 'b'.
		int index = -1;
		
		int i = 0; // coutning of charater

		for (int iArrStr = 0; iArrStr < arr.Count; iArrStr ++)
		{
			string curStrFromArr = (string)arr[iArrStr];

			// Check for curStrFromArr string - is it better then previous on the sStart?
			if (i > 0)
			{	// Check for parameters of the already searched chars
				
				// The element's part is cut short when the element has fewer than i characters, so
				// a shorter element fails this comparison and ends the walk.
				string curStrFromArrAtChar = StrMy.GetPart_By_StartInc_EndNotInc(curStrFromArr, 0, i);
				string sStartAtChar = StrMy.GetPart_By_StartInc_EndNotInc(sStart, 0, i);
				
				if (! caseSensitive)
				{
					curStrFromArrAtChar = StrMy.ToLowerCase(curStrFromArrAtChar);
					sStartAtChar = StrMy.ToLowerCase(sStartAtChar);
				}
				
				// если в прошлой строке все совпало, а в текущей - нет, то возвращаем найденный индекс
				if (curStrFromArrAtChar != sStartAtChar)
				{
					return index;
				}
			}
			
			// This is reached with an element exactly i characters long, or an empty one while i
			// is 0. Such an element cannot supply character i, so it is skipped without changing
			// index.
			if (i >= curStrFromArr.Length)
				continue;
			
			bool equ = StrMy.Char_Equal(curStrFromArr[i], sStart[i], caseSensitive);
			
			if (equ)
			{
				index = iArrStr;
				// The walk returns as soon as every character of sStart has been matched across
				// the elements seen so far.
				i ++;
				
				// Проверяем после инкремента, чтобы брать максимум индексов
				if (i == sStart.Length)
					return index;
			}
		}
		
		return index;
	}
	
	public static int ArrayList_Sorted_SearchNearest_By_StringStart(System.Collections.ArrayList arr, string sStart)
	{
		return StrMy.ArrayList_Sorted_SearchNearest_By_StringStart(arr, sStart, false);
	}
	
	
	// --------------------------------------------------------------- Date & Time
	
	public static string DateTime_Now_Get(bool forFileName)
	{
		// DateTime.ToString uses the current culture, so the layout varies by device. For file
		// names, slashes, backslashes, ':', '*' and '?' become '-'; spaces stay.
		string res = DateTime.Now.ToString();
		
		if (forFileName)
		{
			// Rept all "/" + ":" + "*" + "?"
			
			res = res.Replace(StrMy.BackSlash, "-");
			
			res = res.Replace("/", "-");
			res = res.Replace(":", "-");
			res = res.Replace("*", "-");
			res = res.Replace("?", "-");
		}
			
		return res;
	}


	// -------------------- Int's
	
	public static int Int_FormFirstCharsOfString(string s, int default_Value)
	{
		string nums = string.Empty;
		
		string allowedChars = "1234567890";
		
		// Only leading digits are taken: "12ab" gives 12, while "-5", "ab12" or a run too large
		// for int give default_Value.
		for (int i = 0; i < s.Length; i ++)
		{
			if (allowedChars.IndexOf(s[i]) == -1)
				break;

			nums += s[i];
		}
		
		if (nums == string.Empty)
			return default_Value;
		
		int parsed;
		if (! int.TryParse(nums, out parsed))
			return default_Value;
		
		return parsed;
	}
	
	public static string Double_ToString(double d, string divider = ",")
	{
		// Часть после точки собираем сами, цифра за цифрой.
		// Нам нужно захватывать _все_ символы после разделителя.
		
		if (double.IsNaN(d))
			return "NaN";
		
		if (double.IsPositiveInfinity(d))
			return "PositiveInfinity";
		
		if (double.IsNegativeInfinity(d))
			return "NegativeInfinity";
		
		if (double.IsInfinity(d))
			return "infinity (C#)";

		if (MathMy.EquDouble(d, double.PositiveInfinity, 0d))
			return "infinity (my)";
		
		int afterPointDigits = 0;
		
		string afPointStr = string.Empty;
		
		// Fraction digits are taken one at a time from the remainder times 10, floored, so they
		// are truncated, never rounded. At most Double_ToString_AfterPoint_Digit (50) are written.
		// The loop also ends when the remainder compares equal to 0 with zero tolerance.
		for (double afpoint = MathMy.Double_GetAfterPoint(d); (! MathMy.EquDouble(afpoint, 0d, 0d)) && (afterPointDigits < Double_ToString_AfterPoint_Digit); afterPointDigits ++, afpoint = MathMy.Double_GetAfterPoint(afpoint * 10))
		{
			int lastDig = (int) Math.Floor (afpoint * 10);
			
			if (lastDig > 10 || lastDig < 0)
			{
				// Strange bug
				lastDig = 0;
				Debug.LogWarning("StrMy.Double_ToString. lastDig > 10 or < 0. Why? Set to 0 and break. d = " + d + ". afPoint = " + afpoint + ". afPointDigits = " + afterPointDigits);
				
				if (afterPointDigits == 0)	// Добавить, возможно, что-то нужно - чтобы не было ""
					afPointStr += "0";
				
				break;
			}
			
			afPointStr += lastDig;
		}
		
		// When no digit was produced, "0" is written, so the divider is always followed by at
		// least one digit.
		if (afterPointDigits == 0)
			afPointStr = "0";
		
		string res = string.Empty;
		
		// The sign is written separately and the integer part comes from the absolute value, so
		// values between -1 and 0 keep their sign: -0.5 starts with "-0".
		if (d < 0)
			res = "-";
		
		res += (int) Math.Floor (Math.Abs(d));
		
		res += divider;
		
		res += afPointStr;
		
		if (afPointStr.Length > Double_ToString_AfterPoint_Digit)
		{
			Debug.Log("************************************ " + afPointStr);
			
			Debug.LogWarning("StrMy.Double_ToString. Huge afpointStr. Why? d = " + d + ". afpointStr = " + afPointStr);
		}
		
		return res;
	}
	
	public static string Double_ToDebugString(double d)
	{
		return Double_ToString(d, ",");
	}
	
	
	// С точкой - потому что возможно использовать StrMy.Arr_ToStr
	public static string Float_ToString(float f, string divider, bool miniFloat = false)
	{
		if (float.IsNaN(f))
			return "NaN";
		
		if (float.IsPositiveInfinity(f))
			return "PositiveInfinity";
		
		if (float.IsNegativeInfinity(f))
			return "NegativeInfinity";
		
		if (float.IsInfinity(f))
			return "infinity (C#)";
				
		if (MathMy.Equ(f, float.PositiveInfinity, 0f))
			return "infinity (my)";
		
		int afterPointDigits = 0;
		
		string afPointStr = string.Empty;
		
		// Нельзя сравнивать флоаты на равенство
		for (float afpoint = MathMy.Float_GetAfterPoint(f); (! MathMy.EquDouble(afpoint, 0d, 0d)) && (afterPointDigits < Float_ToString_AfterPoint_Digit); afterPointDigits ++, afpoint = MathMy.Float_GetAfterPoint(afpoint * 10))
		{
			int lastDig = Mathf.FloorToInt (afpoint * 10);		// Mathf.Floor - возвращает Ближайшее меньшее целое число.
			
			if (lastDig > 10 || lastDig < 0)
			{
				// Strange bug
				lastDig = 0;
				Debug.LogWarning("StrMy.Double_ToString. lastDig > 10 or < 0. Why? Set to 0 and break. f = " + f + ". afPoint = " + afpoint + ". afPointDigits = " + afterPointDigits);
				
				if (afterPointDigits == 0)	// Добавить, возможно, что-то нужно - чтобы не было ""
					afPointStr += "0";
				
				break;
			}
			
			afPointStr += lastDig;
		}
		
		if (afterPointDigits == 0)
			afPointStr = "0";
		
		// This cuts to Float_ToString_MiniFloat_Digits (2) digits without rounding: fraction
		// digits "239" become "23".
		if (miniFloat)
		{
			// Only float_Mini_Point_Digits after point. Cut string and don't round.
			if (afPointStr.Length > Float_ToString_MiniFloat_Digits)
				afPointStr = afPointStr.Substring(0, Float_ToString_MiniFloat_Digits);
		}
		
		string res = string.Empty;
		
		if (f < 0)
			res = "-";
		
		res += Mathf.FloorToInt (Mathf.Abs (f));
		
		res += divider;
		
		res += afPointStr;
		
		if (afPointStr.Length > Float_ToString_AfterPoint_Digit)
		{
			Debug.LogWarning("StrMy.Float_ToString. Huge afpointStr. Why? f = " + f + ". afpointStr.len = " + afPointStr.Length);
			Debug.Log("      afpointStr = " + afPointStr);
		}
		
		return res;
	}
	
	/// <summary>
	/// Создан для того, чтобы при сохранении и погрузке объекта получить ту же точку
	/// </summary>
	/// <returns>The string_ safe.</returns>
	/// <param name="s">S.</param>
	public static float Float_FromString_Safe(string s)
	{	// FloatToStringSave
		Debug.LogWarning("Float_FromString_Safe. Not safe. Just.");
		// InvariantCulture expects '.' as the decimal separator whatever the device locale. Text
		// that does not parse throws.
		return float.Parse(s, CultureInfo.InvariantCulture);
	}
	
	public static string Float_ToString(float f, bool miniFloat = false)
	{
		// '.' is used so the output can be read back by Float_FromString_Safe and
		// Vector3_FromString, which parse with InvariantCulture. Double_ToString defaults to ','
		// instead.
		return Float_ToString(f, ".", miniFloat);
	}
	
	public static string Float_ToDebugString(float f, bool miniFloat = false)
	{
		return Float_ToString(f, miniFloat);
	}
	
	public static string Float_Vector3_ToDebugString(Vector3 v, bool miniFloat = false)
	{
		return 
			"(" + StrMy.Float_ToString(v.x, miniFloat) + ", " +
				StrMy.Float_ToString(v.y, miniFloat) + ", " + 
				StrMy.Float_ToString(v.z, miniFloat) + ")";
	}
	
	public static string Vector3_ToDebugString(Vector3 v, bool miniFloat = false)
	{
		return Float_Vector3_ToDebugString(v, miniFloat);
	}
	
	public static string Float_Vector2_ToDebugString(Vector2 v, bool miniFloat = false)
	{
		return 
			"(" + StrMy.Float_ToString(v.x, miniFloat) + ", " +
				StrMy.Float_ToString(v.y, miniFloat) + ")";
	}
	
	public static string Vector2_ToDebugString(Vector2 v, bool miniFloat = false)
	{
		return Float_Vector2_ToDebugString(v, miniFloat);
	}
	
	public static string Float_Rect_ToDebugString(Rect r, bool miniFloat = false)
	{
		return 
			"(xMin=" + StrMy.Float_ToString(r.xMin, miniFloat) + ", yMin=" + StrMy.Float_ToString(r.yMin, miniFloat) + 
				", width=" + StrMy.Float_ToString(r.width, miniFloat) + ", height=" + StrMy.Float_ToString(r.height, miniFloat) + ")";
	}
	
	public static string Rect_ToDebugString(Rect r, bool miniFloat = false)
	{
		return Float_Rect_ToDebugString(r, miniFloat);
	}
	
	public static string DebugStr(float f, bool miniFloat = false)
	{
		return Float_ToString(f, miniFloat);
	}
	
	public static string DebugStr_V3(Vector3 v, bool miniFloat = false)
	{
		return Float_Vector3_ToDebugString(v, miniFloat);
	}
	
	public static string DebugStr_V2(Vector2 v, bool miniFloat = false)
	{
		return Float_Vector2_ToDebugString(v, miniFloat);
	}
	
	public static string DebugStr(Rect r, bool miniFloat = false)
	{
		return Float_Rect_ToDebugString(r, miniFloat);
	}
	
	/// <summary>
	/// Строка для лога: null - "null", пустая - empty_NOTNull_Use_This (если задан), слишком длинная - заменяется сообщением.
	/// </summary>
	/// <returns>The string.</returns>
	/// <param name="s">S.</param>
	public static string DebugStr(string s, string empty_NOTNull_Use_This = null, int lengthToLog_Max = 1000)
	{
		if (s == null)
			return "null";
		
		if (s == string.Empty)
		{
			if (empty_NOTNull_Use_This != null)
				return empty_NOTNull_Use_This;
			
			return string.Empty;
		}
		
		// A longer string is replaced by a notice rather than cut, so none of it is logged.
		if (s.Length > lengthToLog_Max)
			return "<Length os string too long (more then " + lengthToLog_Max + ")>";
		
		return s;
	}
	
	/// <summary>
	/// Int_FromString_Safe
	/// </summary>
	public static int Int_FromString_Safe(string s, 
	                                      int valueOnError = -1, 
	                                      string errorString = null)
	{
		// valueOnError defaults to -1, which a caller cannot tell apart from a parsed "-1". Pass
		// another value when -1 is a valid result.
		if (s == null)
		{
			Debug.LogError("Int_FromString_Safe. s is NULL.");
			
			if (errorString != null)
				Debug.LogError("    " + errorString);
			
			return valueOnError;
		}
		
		// Only spaces are trimmed, so a tab makes the character check below fail.
		string trimmed = TrimSpaces(s);
		
		if (trimmed == string.Empty)
		{
			Debug.LogError("Int_FromString_Safe. s is empty.");
			
			if (errorString != null)
				Debug.LogError("    " + errorString);
			
			return valueOnError;
		}		
		
		string allowedChars = "1234567890";
		for (int i = 0; i < trimmed.Length ; i ++)
		{
			if (allowedChars.IndexOf(trimmed[i]) == -1) 
			{
				// A lone "-" passes this check and then fails TryParse below.
				if (i == 0 && trimmed[i] == '-')
					continue;	// Минус допустим только первым символом

				Debug.LogError("Int_FromString_Safe. s have bad characters = " + s);

				if (errorString != null)
					Debug.LogError("    " + errorString);
				
				return valueOnError;
			}
		}
		
		int parsed;
		// TryParse runs on the untrimmed s. Its default style allows leading and trailing
		// whitespace, so the spaces trimmed above do not matter here. Digit strings outside the
		// int range fail here and return valueOnError.
		if (! int.TryParse(s, out parsed))
		{
			Debug.LogError("Int_FromString_Safe. s can't be parsed = " + s);
			
			if (errorString != null)
				Debug.LogError("    " + errorString);
			
			return valueOnError;
		}
		
		return parsed;
	}
	
	// --------------------------------------------------------------- Vector3
	
	public static string Vector3_ToString(Vector3 v, string delimiter)
	{
		// Output has the form "x; y; z", with a space after each delimiter. Vector3_FromString
		// accepts that space because float.Parse allows leading whitespace.
		string res = Float_ToString(v.x, false) + delimiter + " " + 
						Float_ToString(v.y, false) + delimiter + " " + 
						Float_ToString(v.z, false);
		
		return res;
	}
	
	public static string Vector3_ToString(Vector3 v)
	{
		return Vector3_ToString(v, ";"); // 	delimiter.Length = 1.
	}
	
	public static Vector3 Vector3_FromString(string s, string delimiter)
	{
		Vector3 res;
		
		// Missing or empty components default to "0", so "1.5" alone gives (1.5, 0, 0). delimiter
		// is a set of single characters, as in Parameter_Get.
		string vx = Parameter_Get_NullOrEmpty_Default(s, delimiter, 0, "0");
		
		res.x = float.Parse(vx, CultureInfo.InvariantCulture);

		res.y = float.Parse(Parameter_Get_NullOrEmpty_Default(s, delimiter, 1, "0"), CultureInfo.InvariantCulture);
		res.z = float.Parse(Parameter_Get_NullOrEmpty_Default(s, delimiter, 2, "0"), CultureInfo.InvariantCulture);
		
		return res;
	}
	
	public static Vector3 Vector3_FromString(string s)
	{
		return Vector3_FromString(s, ";");
	}
	// --------------------------------------------------------------- Parameters in cFormatted string: p1,p2,p3	- All (substring)s are virtually delimited by split symbol
	
	/// <summary>
	/// Internal - base for search delimiter concretely by its index.
	/// </summary>
	/// <returns>The for_ delimiter</returns>
	/// <param name="s">S.</param>
	/// <param name="delimiters">Delimiters.</param>
	/// <param name="delimiterIndex">Delimiter index.</param>
	public static int ScanFor_Delimiter___(string s, int startFrom, string delimiters, int delimiterIndex)
	{
		if (string.IsNullOrEmpty(delimiters))
		{
			Debug.LogError("ScanForDelimiter. Ivalide delimiters.");
			return -1; // Ошибка BadParams
		}		
		
		// delimiterIndex counts delimiter occurrences from startFrom, starting at 0. In "a,b;c"
		// with ",;", index 0 is at 1 and index 1 is at 3.
		for (int i = startFrom; i < s.Length; i ++)
		{
			if (delimiters.IndexOf(s[i]) != -1)
			{
				if (delimiterIndex == 0)
					return i;
				else
					delimiterIndex --;
			}
		}
		
		return -1; // Больше не найдено
	}
	
	/// <summary>
	/// Returns -1 if didn't find
	/// </summary>
	/// <returns>The for_ delimiter_ index.</returns>
	/// <param name="s">S.</param>
	/// <param name="delimiterIndex">Delimiter index to find.</param>
	public static int ScanFor_DelimiterIndex(string s, string delimiters, int delimiterIndex)
	{
		return ScanFor_Delimiter___(s, 0, delimiters, delimiterIndex);
	}
	
	/// <summary>
	/// Scan for first delimiter starting from startFrom.
	/// </summary>
	/// <returns>From 0.</returns>
	/// <param name="s">S.</param>
	/// <param name="delimiters">Delimiters.</param>
	public static int ScanFor_FirstDelimiter(string s, int startFrom, string delimiters)
	{
		return ScanFor_Delimiter___(s, startFrom, delimiters, 0);
	}
	
	/// <summary>
	/// Возвращяет string или null, если не прочитал.
	/// </summary>
	/// <param name="s">S.</param>
	/// <param name="delimiters">Delimiters.</param>
	/// <param name="paramIndex">Param index.</param>
	private static string Parameter_Get(string s, string delimiters, int paramIndex, 
	                                    out int startChar_Index, out int afterChar_Index)
	{
		// Both out indexes stay 0 on every early null return. On success, startChar_Index is the
		// first character of the parameter and afterChar_Index is one past its end.
		// Parameter_StringPart_BetweenParams relies on this to cut the original text.
		startChar_Index = 0;
		afterChar_Index = 0;
		
		if (s == null)
		{
			Debug.LogError("StrMy. s in null. [StrMy. " + MethodBase.GetCurrentMethod().Name + "]");
			return null;
		}
		
		if (string.IsNullOrEmpty(delimiters))
		{
			Debug.LogError("Parameter_Get. Ivalide delimiter");
			return null;
		}
		
		int first = 0;

		// Every character of delimiters is a separate one-character delimiter, and adjacent
		// delimiters give empty parameters: "a,,b" with "," has parameters "a", "", "b". A
		// negative paramIndex is handled like 0.
		if (paramIndex > 0)
		{	// Execute if need to scan "sub" names
			
			// Find heading (предыдущий) symbol (delimiter)
			first = ScanFor_DelimiterIndex(s, delimiters, paramIndex - 1);
			
			if (first == -1)
			{
				return null; // Нет такого параметра
			}
			else
			{	//  Handle symbol after Delimiter
				// Parameter n starts right after the delimiter with index n-1, counted from 0.
				first ++; // Don't use that symbol
			}
		}

		int last = ScanFor_FirstDelimiter(s, first, delimiters); // Find closest delimiter
		
		if (last == -1)
		{
			// With no delimiter at all, parameter 0 is the whole string. For a later parameter, a
			// missing closing delimiter means it runs to the end of the string.
			if (paramIndex == 0)
			{	// Разделителей нет - вся строка и есть первый параметр
				afterChar_Index = s.Length;
				return s;
			}
			
			// Последний параметр - до конца строки
			last = s.Length;
		}
		
		string res = GetPart_By_StartInc_EndNotInc(s, first, last);
		
		startChar_Index = first;
		afterChar_Index = last;
		
		return res;
	}
	
	public static string Parameter_Get(string s, string delimiters, int paramIndex)
	{
		int s_i_1 = 0; int s_i_2 = 0;
		
		return Parameter_Get(s, delimiters, paramIndex, 
		                     out s_i_1, out s_i_2);
	}
	
	#region Parameters
			
	public static string Parameter_Get_Last(string s, string delimiters, bool noErrorIf_No_AtAll)
	{		
		if (s == null)
		{
			Debug.LogError("StrMy. s is null. [StrMy. " + MethodBase.GetCurrentMethod().Name + "]");
			return null;
		}
		
		if (string.IsNullOrEmpty(delimiters))
		{
			Debug.LogError("StrMy. delimiters is invalide. [StrMy. " + MethodBase.GetCurrentMethod().Name + "]");
			return null;
		}
		
		// s and delimiters were checked above, so the count is at least 1 here. The last parameter
		// is the text after the last delimiter, which is empty for "a,b,".
		int parCount = Parameter_Count(s, delimiters);
		
		if (parCount <= 0)
		{
			if (noErrorIf_No_AtAll)
			{
				return string.Empty;
			}
			else
			{
				Debug.LogError("StrMy. No parameters at all in: s = " + s + ". delimiters = " + delimiters + ". [StrMy. " + MethodBase.GetCurrentMethod().Name + "]");
			
				return null;
			}
		}
		
		int trash_1 = 0; 
		int trash_2 = 0;
		
		return Parameter_Get(s, delimiters, parCount - 1, 
		                            out trash_1, out trash_2);
	}
	
	public static string Parameter_Get_NullOrEmpty_Default(string s, string delimiters, int paramIndex, string defaultValue)
	{
		string res = Parameter_Get(s, delimiters, paramIndex); // Can be null or empty
		
		if (res == null)
			return defaultValue;
		
		// An empty parameter, as between two adjacent delimiters, also falls back to defaultValue.
		if (res == string.Empty)
			return defaultValue;
		
		return res;
	}
	
	/// <summary>
	/// Параметр, обрезанный от пробелов
	/// </summary>
	/// <returns>The get time.</returns>
	/// <param name="s">S.</param>
	/// <param name="delimiters">Delimiters.</param> // На случай, если параметры разделяются не только пробелом, а еще, например, ';'
	/// <param name="paramIndex">Param index.</param>
	public static string Parameter_Get_TrimSpaces(string s, string delimiters, int paramIndex)
	{
		string res = Parameter_Get(s, delimiters, paramIndex);
		
		if (res == null)
			return null;
		
		res = StrMy.TrimSpaces(res);
		
		return res;
	}
	
	/// <summary>
	/// Составляет строку из параметров [paramFrom; paramTo]
	/// </summary>
	/// <param name="s">S.</param>
	public static string Parameter_StringPart_BetweenParams(string s, string delimiters, int paramFrom_Include, int paramTo_Include)
	{
		if (s == null)
		{
			Debug.LogError("StrMy. s in null. [StrMy. " + MethodBase.GetCurrentMethod().Name + "]");
			return null;
		}
		
		int parCount = Parameter_Count(s, delimiters);
		
		if (paramFrom_Include < 0)
		{
			Debug.LogError("StrMy. Invalide paramFrom_Include = " + paramFrom_Include + 
			               ". s = " + s + 
			               ". [StrMy. " + MethodBase.GetCurrentMethod().Name + "]");

			return null;
		}
		
		if (paramTo_Include < 0)
		{
			Debug.LogError("StrMy. Invalide paramFrom_Include = " + paramTo_Include + 
			               ". s = " + s + 
			               ". [StrMy. " + MethodBase.GetCurrentMethod().Name + "]");
			
			return null;
		}
		
		if (paramFrom_Include > paramTo_Include)
		{
			Debug.LogError("StrMy. Invalide paramFrom_Include > paramTo_Include = " + paramFrom_Include + 
			               ". paramTo_Include = " + paramTo_Include + 
			               ". s = " + s + 
			               ". [StrMy. " + MethodBase.GetCurrentMethod().Name + "]");
			
			return null;
		}
		
		if (paramFrom_Include >= parCount)
		{
			Debug.LogError("StrMy. Invalide paramFrom_Include >= parCount = " + paramFrom_Include + 
			               ". parCount = " + parCount + 
			               ". s = " + s + 
			               ". [StrMy. " + MethodBase.GetCurrentMethod().Name + "]");
			
			return null;
		}
		
		
		if (paramTo_Include >= parCount)
		{
			Debug.LogError("StrMy. Invalide paramTo_Include >= parCount = " + paramTo_Include + 
			               ". parCount = " + parCount + 
			               ". s = " + s + 
			               ". [StrMy. " + MethodBase.GetCurrentMethod().Name + "]");
			
			return null;
		}
		
		int s_i_1, s_i_2;
		
		string beginString = Parameter_Get(s, delimiters, paramFrom_Include, out s_i_1, out s_i_2);
		
		if (beginString == null)
		{
			Debug.LogError("StrMy. Cant Parameter_Get paramFrom_Include = " + paramFrom_Include + ". s = " + s + ". [StrMy. " + MethodBase.GetCurrentMethod().Name + "]"); 
			return null;															
		}
		
		int f_i_1, f_i_2;
		
		string finalString = Parameter_Get(s, delimiters, paramTo_Include, out f_i_1, out f_i_2);
		
		if (finalString == null)
		{
			Debug.LogError("StrMy. Cant Parameter_Get paramTo_Include = " + paramTo_Include + ". s = " + s + ". [StrMy. " + MethodBase.GetCurrentMethod().Name + "]"); 
			return null;															
		}
		
		// This cuts from the start of the first parameter to the end of the last, keeping the
		// delimiters between them: "a b c d" with " ", 1 and 2 gives "b c".
		string res = GetPart_By_StartInc_EndNotInc(s, s_i_1, f_i_2);
		
		return res;
	}
	
	/// <summary>
	/// Строка начиная с начала строки, с конца параметра
	/// </summary>
	/// <returns>The string_ to before param.</returns>
	/// <param name="s">S.</param>
	/// <param name="delimiters">Delimiters.</param>
	/// <param name="paramTo_Include">Param to_ include.</param>
	public static string Parameter_StringPart_FromStartToParam(string s, string delimiters, int paramTo_Include)
	{
		return Parameter_StringPart_BetweenParams(s, delimiters, 0, paramTo_Include);
	}

	/// <summary>
	/// Строка с начала параметра - до конца строки
	/// </summary>
	/// <returns>The string_ to begin from param.</returns>
	/// <param name="s">S.</param>
	/// <param name="delimiters">Delimiters.</param>
	/// <param name="paramFrom_Include">Param from_ include.</param>
	public static string Parameter_StringPart_FromParamToEnd(string s, string delimiters, int paramFrom_Include)
	{
		// If s is null, the count is 0 and paramTo_Include becomes -1, so the call below logs an
		// error and returns null.
		int parCount = Parameter_Count(s, delimiters);
		
		return Parameter_StringPart_BetweenParams(s, delimiters, paramFrom_Include, parCount - 1);
	}

	/// <summary>
	/// Parameters count
	/// </summary>
	/// <returns>The get time.</returns>
	/// <param name="s">Strict fromatted</param> 
	/// <param name="delimiters">Delimiters.</param>
	public static int Parameter_Count(string s, string delimiters)
	{
		if (s == null)
		{
			Debug.LogError("Parameter_Count. s is null.");
			return 0;
		}
		
		if (string.IsNullOrEmpty(delimiters))
		{
			Debug.LogError("Parameter_Count. Ivalide delimiter");
			return 0;
		}
		
		// The count is the number of delimiter characters plus one, so an empty string has one
		// empty parameter and "a," has two. 0 is returned only on the error paths above.
		int res = 1;
		
		for (int iS = 0; iS < s.Length; iS ++)
		{
			if (delimiters.IndexOf(s[iS]) != -1)
			{
				res ++;
			}
		}

		return res;
	}
	
	/// <summary>
	/// Parameter_Find
	/// </summary>
	/// <returns>The find.</returns>
	/// <param name="s">S.</param>
	/// <param name="delimiters">Delimiters.</param>
	/// <param name="parameter">Parameter.</param>
	/// <param name="startFromParamNumber">Start from param number.</param>
	public static int Parameter_Find(string s, string delimiters, string parameter, int startFromParamNumber)
	{
		int num = Parameter_Count(s, delimiters);
		
		for (int iPar = startFromParamNumber; iPar < num; iPar ++)
		{
			string curParam = Parameter_Get(s, delimiters, iPar);
			
			if (curParam == null)
			{
				Debug.LogError("StrMy. curParam is null. iParam = " + iPar + ". [StrMy. " + MethodBase.GetCurrentMethod().Name + "]");
				return -1;
			}
			
			// This is an exact, case-sensitive comparison with the untrimmed parameter. The result
			// is a parameter number, not a character position.
			if (curParam == parameter)
				return iPar;
		}
		
		return -1;		
	}
	
	/// <summary>
	/// Find position of parameter
	/// </summary>
	/// <returns>The find.</returns>
	/// <param name="s">S.</param>
	/// <param name="delimiters">Delimiters.</param>
	/// <param name="parameter">Parameter.</param>
	public static int Parameter_Find(string s, string delimiters, string parameter)
	{
		return StrMy.Parameter_Find(s, delimiters, parameter, 0);
	}
	
	#endregion
	
	// --------------- File/Directory path and misc
	
	public static string Path_SlashAdd(string path)
	{	// "А в конце пути поможет слэш" null if null, string.Empty if string empty.
		
		if (path == null)
			return null;
		
		if (path == string.Empty)
			return string.Empty;
		
		string trimmed = TrimSpaces(path);
		
		if (trimmed == string.Empty)
			return string.Empty;
		
		// Only '/' counts as a trailing separator, so a path ending in a backslash still gets '/'
		// appended. Leading and trailing spaces are removed first.
		if (trimmed[trimmed.Length - 1] == '/')
			return trimmed;
		
		return trimmed + "/";
	}
	
	// Результат = все, что до последнего слэша
	public static string Path_NoFileName(string pathName)
	{
		// The result has no trailing slash: "dir/sub/file.txt" gives "dir/sub", and a name without
		// '/' gives an empty string.
		int lastSlashIndex = pathName.LastIndexOf("/");
		
		if (lastSlashIndex == -1)
			return string.Empty;
		
		return pathName.Substring(0, lastSlashIndex);
	}
	
	// Результат - только имя файла без пути (если было)
	public static string FileName_FromPath(string pathName)
	{
		int lastSlashIndex = pathName.LastIndexOf("/");
		
		if (lastSlashIndex == -1)
			return pathName;

		// "a/b/c.txt" gives "c.txt", and a path ending in '/' gives an empty name.
		return pathName.Substring(lastSlashIndex + 1, pathName.Length - lastSlashIndex - 1);
	}
	
	// Результат - имя без расширения
	public static string FileName_NoExt(string fileName)
	{
		int lastDotIndex = fileName.LastIndexOf(".");
		
		if (lastDotIndex == -1)
			return fileName;
		
		int lastSlashIndex = fileName.LastIndexOf("/");
		
		// A dot before the last '/' belongs to a directory, so "v1.2/readme" is returned
		// unchanged.
		if ((lastSlashIndex != -1) && (lastSlashIndex > lastDotIndex))
			return fileName;	// dot is not extention -> path is "bad".
		
		return fileName.Substring(0, lastDotIndex);
	}
	
	// Результат - расширение ("string" без точки)
	public static string Ext_OfFileName(string fileName)
	{
		int lastDotIndex = fileName.LastIndexOf(".");
		
		if (lastDotIndex == -1)
			return string.Empty;
		
		int lastSlashIndex = fileName.LastIndexOf("/");

		// As in FileName_NoExt, a dot inside a directory name is not an extension.
		if ((lastSlashIndex != -1) && (lastSlashIndex > lastDotIndex))
			return string.Empty;
		
		// Only the part after the last dot is returned: "file.tar.gz" gives "gz", and "file."
		// gives an empty string.
		return fileName.Substring(lastDotIndex + 1, fileName.Length - lastDotIndex - 1);
	}
	
	public static string Ext_NoDot(string ext)
	{
		if (ext == null)
			return string.Empty;
		
		// Unlike TrimSpaces, string.Trim removes all leading and trailing whitespace.
		string extTrim = ext.Trim();
		int extLen = extTrim.Length;
		
		if (extLen <= 0)
		{
			Debug.LogWarning("StrMy. Ext_NoDot. Strange ext = " + ext);
			return string.Empty;
		}
		
		// ".txt" gives "txt", and a lone "." gives an empty string with a warning.
		if (extTrim[0] == '.')
		{
			if (extLen <= 1)
			{
				Debug.LogWarning("StrMy. Ext_NoDot. Strange ext = " + ext);
				return string.Empty;
			}
			
			return extTrim.Substring(1, extLen - 1);
		}
		
		return ext;
	}
	
	/// <summary>
	/// Равенство строк или s2 - префикс s1
	/// </summary>
	/// <returns><c>true</c>, if equal_ possible prefix was ised, <c>false</c> otherwise.</returns>
	/// <param name="s1">S1.</param>
	/// <param name="s2">S2.</param>
	/// <param name="s2_Is_Prefix">If set to <c>true</c> s2_ is possible prefix.</param>
	public static bool Equal_PossiblePrefix(string s1, string s2, bool s2_Is_Prefix)
	{
		if (! s2_Is_Prefix)
		{
			return (s1 == s2);
		}
		else
		{
			// This checks that s1 starts with s2, without logging when it does not.
			return Prefix_IsIn(s1, s2, true);
		}
	}
	
	/// <summary>
	/// No error if not found and noErrorIfNotFound is set
	/// </summary>
	/// <returns><c>true</c>, if yes <c>false</c> otherwise.</returns>
	/// <param name="s">Full string to check.</param>
	/// <param name="prefix">Prefix.</param>
	public static bool Prefix_IsIn(string s, string prefix, 
	                               bool noErrorIfNotFound = false)
	{
		// An empty prefix always logs an error and returns false, even with noErrorIfNotFound.
		if (prefix.Length == 0)
		{
			Debug.LogError("Prefix_IsIn. Prefix is empty. String is '" + s + "'");
			
			return false;
		}
		
		// IndexOf searches the whole string and is culture-sensitive; only a match at position 0
		// counts.
		int ind = s.IndexOf(prefix);
		
		if (ind == -1)
		{
			if (! noErrorIfNotFound)
			{
				Debug.LogError("Prefix_IsIn. No prefix = '" + prefix + "' in '" + s + "'");
			}

			return false;
		}
		
		if (ind != 0)
		{
			if (! noErrorIfNotFound)
			{				
				Debug.LogError("Prefix_IsIn. Prefix = '" + prefix + "' in '" + s + "' is not on zero place.");
			}
			
			return false;
		}
		
		return true; // Успех
	}
	
	/// <summary>
	/// Истина, если хотя бы один из префиксов есть в начале строки
	/// </summary>
	/// <returns><c>true</c>, if is in_ arr was ised, <c>false</c> otherwise.</returns>
	/// <param name="s">S.</param>
	/// <param name="prefixes">Prefixes.</param>
	public static bool Prefix_IsIn(string s, string[] prefixes, bool noErrorIfNotFound = false)
	{
		if (prefixes == null)
		{
			Debug.LogError("Prefix_IsIn. prefixes == null. String is '" + s + "'");
			
			return false;
		}
		
		// Each element goes through the single-prefix check, so every element must be non-null and
		// non-empty.
		foreach (string curPrefix in prefixes) 
		{
			if (StrMy.Prefix_IsIn(s, curPrefix, noErrorIfNotFound))
				return true;
		}
		
		if (! noErrorIfNotFound)
		{
			Debug.LogError("Prefix_IsIn. For array. No prefixes = '" + StrMy.Arr_ToStr_Debug(prefixes) + "' in '" + s + "'");
			
			return false;
		}
		else
			return false;
	}
	

	
	/// <summary>
	/// "After prefix some data to take".
	/// </summary>
	/// <returns>The get_ parameter.</returns>
	/// <param name="s">S.</param>
	/// <param name="prefix">Prefix.</param>
	public static string Prefix_GetParam(string s, string prefix)
	{	
		// An empty string is returned both when the prefix is missing, with an error logged, and
		// when s equals the prefix.
		if (! Prefix_IsIn(s, prefix, false))
			return string.Empty;
		
		return StrMy.GetPart_By_StartInc_EndNotInc(s, prefix.Length, s.Length);
	}
	
	/// <summary>
	/// Есть ли part среди частей строки, разделенных delimiters
	/// </summary>
	public static bool Part_IsIn_Delimited(string s, string part, bool noErrorIfNotFound = false, string delimiters = StrMy.Part_Simple_Delimiters_Std)
	{
		// Whole delimited parts are matched exactly. With the default " .,", "x 1.5" has parts
		// "x", "1" and "5", so "1.5" is not found.
		if (Parameter_Find(s, delimiters, part, 0) == -1)
		{
			if (! noErrorIfNotFound)
			{
				Debug.LogError("StrMy. Part not found. part = '" + part + "'. In string = '" + s + "'. Delimiters = '" + delimiters + 
				               "'. [StrMy. " + MethodBase.GetCurrentMethod().Name + "]");
			}
			
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Checks run in a fixed order: required prefixes, forbidden prefixes, required parts,
	/// any-part, forbidden parts. After the first failure, later checks are skipped, so the logged
	/// reason names only that failure. A default ConditionParameters, with every field null or
	/// false, passes. par is taken by ref but never changed.
	/// </summary>
	public static bool Condition_Is(string sToWork, ref ConditionParameters par,
	                                bool override_Error_If_False = false,
	                                bool override_Error_If_False_ToThis = false)
	{
		// Локальные атрибуты обработки библиотечного/скриптового параметра - задаем тут
		string rusn = string.Empty;
		
		bool error_If_False = par.error_If_False;
		
		// The override replaces par.error_If_False for this call only.
		if (override_Error_If_False)
		{
			error_If_False = override_Error_If_False_ToThis;
		}
		
		bool inCondition = true;
		
		// Analyze string
		string curString = sToWork;
		
		// Only spaces are trimmed. All checks use the trimmed text, while the error log shows the
		// original sToWork.
		if (par.trimBefore)
			curString = TrimSpaces(curString);
		
		if (! string.IsNullOrEmpty(par.prefixMust))
		{	// Must prefix part condition
			if (! Prefix_IsIn(curString, par.prefixMust, true))
			{
				if (error_If_False)
				{
					rusn = "No prefix but must: " + par.prefixMust;
				}
				inCondition = false;
			}
		}
		
		// Один из префиксов должен быть в строке
		if (inCondition && par.prefixMustAny_Arr != null)
		{
			bool anyPresenntAmongAll = false;
			
			foreach (string selectedArr in par.prefixMustAny_Arr) 
			{
				// Empty entries are skipped here and in the other array loops, because Prefix_IsIn
				// logs an error for an empty prefix even when noErrorIfNotFound is set.
				if (! string.IsNullOrEmpty(selectedArr))
				{
					if (Prefix_IsIn(curString, selectedArr, true))
					{
						anyPresenntAmongAll = true;
						break;
					}
				}
			}
			
			// A non-null array with no non-empty entries, a zero-length one included, fails this
			// check.
			if (! anyPresenntAmongAll)
			{
				if (error_If_False)
				{
					rusn = "No ant prefix from prefixMustAny_Arr: " + Arr_ToStr_Debug(par.prefixMustAny_Arr);
				}
				inCondition = false;
			}
		}
		
		if (inCondition && ! string.IsNullOrEmpty(par.prefix_Not))
		{
			if (Prefix_IsIn(curString, par.prefix_Not, true))
			{
				if (error_If_False)
				{
					rusn = "There is prefix but must _not_: " + par.prefix_Not;
				}
				inCondition = false;
			}
		}
		
		if (inCondition && par.prefix_Not_Arr != null)
		{
			foreach (string selectedArr in par.prefix_Not_Arr) 
			{
				if (! string.IsNullOrEmpty(selectedArr))
				{
					if (Prefix_IsIn(curString, selectedArr, true))
					{
						if (error_If_False)
						{
							rusn = "There is prefix but must _not_: " + selectedArr;
						}
						inCondition = false;
						break;
					}
				}
			}
		}
		
		// Part conditions
		
		if (inCondition && ! string.IsNullOrEmpty(par.partMust))
		{
			// Part checks compare whole parameters split by par.delimiters, not substrings. With
			// null or empty delimiters, Parameter_Count logs an error and reports no parameters.
			// Every required part then counts as missing and forbidden parts are never found.
			if (Parameter_Find(curString, par.delimiters, par.partMust) == -1)
			{
				if (error_If_False)
				{
					rusn = "No part of string but must: " + par.partMust;
				}
				inCondition = false;
			}
		}
		
		if (inCondition && par.partMust_Arr != null)
		{
			foreach (string selectedArr in par.partMust_Arr) 
			{
				if (! string.IsNullOrEmpty(selectedArr))
				{
					if (Parameter_Find(curString, par.delimiters, selectedArr) == -1)
					{
						if (error_If_False)
						{
							rusn = "No part of string but must: " + selectedArr;
						}
						inCondition = false;
						break;
					}
				}
			}
		}
		
		// one-at-least part
		
		if (inCondition && par.partMust_Any_Arr != null)
		{
			bool allMissed = true;
			
			foreach (string selectedArr in par.partMust_Any_Arr) 
			{
				if (! string.IsNullOrEmpty(selectedArr))
				{
					if (Parameter_Find(curString, par.delimiters, selectedArr) != -1)
					{
						allMissed = false;
						break;
					}
				}
			}
			
			// As with prefixMustAny_Arr, an array without non-empty entries fails.
			if (allMissed)
			{
				if (error_If_False)
				{
					rusn = "No one part of string but must be any: " + Arr_ToStr_Debug(par.partMust_Any_Arr);
				}

				inCondition = false;
			}
		}
		
		if (inCondition && ! string.IsNullOrEmpty(par.part_Not))
		{
			if (Parameter_Find(curString, par.delimiters, par.part_Not) != -1)
			{
				if (error_If_False)
				{
					rusn = "There is part of string but must _not_: " + par.part_Not;
				}

				inCondition = false;
			}
		}
		
		if (inCondition && par.part_Not_Arr != null)
		{
			foreach (string selectedArr in par.part_Not_Arr) 
			{
				if (! string.IsNullOrEmpty(selectedArr))
				{
					if (Parameter_Find(curString, par.delimiters, selectedArr) != -1)
					{
						if (error_If_False)
						{
							rusn = "There is part of string but must _not_: " + selectedArr;
						}
						inCondition = false;
						break;
					}
				}
			}
		}

		if (inCondition)
			return true;
		
		if (error_If_False)
		{
			Debug.LogError("StrMy. String not in condition. String (initial): " + sToWork + 
			               ". [StrMy. " + MethodBase.GetCurrentMethod().Name + "]");
			
			Debug.LogError("    Condition = " + par.DebugStr());
			
			if (par.error_If_False_Messagse != null)
			{
				Debug.LogError("    Addition message: " + par.error_If_False_Messagse);
			}
			
			Debug.LogError("    Reason: " + rusn);
		}

		return false;
	}
	
	/// <summary>
	/// Simple condition: string equals strToFind, or (if strToFind is empty) any of partMust_Any_Arr is among its parts
	/// </summary>
	/// <param name="sToWork">String to work.</param>
	/// <param name="partMust_Any_Arr">Part must_ any_ arr.</param>
	public static bool Condition_Is_Simple(string sToWork, string strToFind, string[] partMust_Any_Arr, string delimiters = StrMy.Delimiters_Default)
	{
		// A non-empty strToFind means plain case-sensitive equality, and partMust_Any_Arr is
		// ignored. Otherwise only the any-part check runs, with error logging off.
		if (string.IsNullOrEmpty(strToFind))
		{
			if (partMust_Any_Arr == null)
			{
				Debug.LogError("StrMy. nameToFind and partMust_Any_Arr is null or empty.. [StrMy. " + MethodBase.GetCurrentMethod().Name + "]");
				return false;
			}
			
			ConditionParameters par = ConditionParameters.Create_PartsAny(delimiters, partMust_Any_Arr, false, null);
			
			return Condition_Is(sToWork, ref par, false, false);
		}
		
		if (sToWork == strToFind)
			return true;
		
		return false;
	}
}
