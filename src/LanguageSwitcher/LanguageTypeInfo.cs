/*
 * Describes one language and converts texture names to that language's variant. TextureName first
 * cuts a name back to its base at the first separator, so a name already carrying any language's
 * postfix converts directly. The default language gets the bare base; others get the separator
 * plus their postfix. Operators true and ! let a reference be tested for null in conditions.
 */
using System;
using UnityEngine;

//
public class LanguageTypeInfo
{
  public LanguageType language;
  //
  public String shortCodeName;  //Rus
  public String guiName;        //Russian
  //
  public bool textureDefault;           //in default only
  public String texturePostfix;         //_Rus
  //
  //
  //
  public LanguageTypeInfo
    (LanguageType language_Param, String shortCodeName_Param, String guiName_Param, bool textureDefault_Param, String texturePostfix_Param)
  {
    language = language_Param;
    shortCodeName = shortCodeName_Param;
    guiName = guiName_Param;
    textureDefault = textureDefault_Param;
    texturePostfix = texturePostfix_Param;
  }
  //
  //
  static public String Texture_Postfix_SeparatorString = "###";
  //
  public String TextureName(String oldName_AnyLanguage)
  {
    String ret = oldName_AnyLanguage;
    int index = oldName_AnyLanguage.IndexOf(Texture_Postfix_SeparatorString);
    if (index != -1)
    {
      // Remove(index) drops the separator and everything after it, so "Door###_Rus" with index 4
      // gives "Door".
      ret = ret.Remove(index);
    }

    //Eng
    if (textureDefault)
      return ret;
    //
    //
    if (string.IsNullOrEmpty(texturePostfix))
    {
      Debug.LogError("LanguageTypeInfo TextureName. texturePostfix is empty in non-default language. " +
        "lang = " + language + ". " +
        "[LanguageTypeInfo. ]");
    }
    // With postfix "_Ger", "Door" becomes "Door###_Ger"; an empty postfix still leaves a trailing
    // separator.
    return ret + Texture_Postfix_SeparatorString + texturePostfix;
  }

  public static bool operator true(LanguageTypeInfo p) { if (p == null) { return false; } return true; }//v1.02
  public static bool operator false(LanguageTypeInfo p) { if (p == null) { return false; } return true; }
  public static bool operator !(LanguageTypeInfo p) { if (p != null) { return false; } return true; }

}//class LanguageTypeInfo
