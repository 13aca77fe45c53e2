using System;
using System.Reflection;
using UnityEngine;


[System.Serializable]
public class LanguageSwitchInfo
{
  public LanguageType language;
  public string textSwitch = string.Empty;

  [Tooltip("'Eng' must be filled also.")]
  public int textSize;

  //FALSE - DISABLED IT -  I dont know any game which would use with LL_Ato. Also - memory ram LEAK bug if many switches MAY be
  //TRUE - NEED !SAVE!.TEXTURE - NO !ORIGINAL. NAME. ENG.png !! IMPORTANT.
  private bool textureSwitch;


  public LanguageSwitchInfo(LanguageType language_Param)
  {
    language = language_Param;
  }

  /// <summary>
  /// Currently not eready
  /// </summary>
  public bool TextureSwitch_Get()
  {
    if (textureSwitch)
    {
      Debug.LogError("LanguageSwitchInfo. textureSwitch must be false. Disable cous of LoadUnload. Debug. [LanguageSwitchInfo. " + MethodBase.GetCurrentMethod().Name + "]");
      return false;
    }
    return false;
  }
  //
  //
  public static bool operator true(LanguageSwitchInfo p) { if (p == null) { return false; } return true; }//v1.02
  public static bool operator false(LanguageSwitchInfo p) { if (p == null) { return false; } return true; }
  public static bool operator !(LanguageSwitchInfo p) { if (p != null) { return false; } return true; }
}
