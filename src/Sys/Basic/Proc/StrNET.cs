/*
 * Static helpers that return the first index of a substring, case-sensitively or by upper-casing
 * both strings first.
 */
using System;
using UnityEngine;



public class StrNET
{
    public static int String_IndexOf(string s, string subStr)
    {
        return s.IndexOf(subStr); 
    }

    public static int String_IndexOf_NotCaseSens(string s, string subStr) 
    {
        // ToUpper follows the current culture, so results can differ between locales.
        string s2 = s.ToUpper();
        string subStr2 = subStr.ToUpper(); 
        return s2.IndexOf(subStr2); 
    }

}
