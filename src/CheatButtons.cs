/*
 * Records presses on four buttons as a rolling code that callers can test against a cheat string.
 * The constructor finds the buttons under a panel by name and clears the code, and GUI_On_Panel_On
 * clears it again and hides the buttons unless Log is set. GUI_Update hit-tests the buttons in a
 * fixed order and passes the first pressed one's letter to Code_Add. Code_Add shifts that letter
 * into every slot of the codes array, so Code_Check can tell whether the latest presses end with a
 * given string.
 */
using System;
using UnityEngine;
using System.Reflection;

// For test devices.
// Visible only on test devices.
public class CheatButtons{

  public static bool Log;

  // Code_Length_Max - must be more than 1.
  // I need it only for a limited code string. It is not essential.
  public static int Code_Length_Max = 12;
  
  public GameObject panelObj;
  GameObject button_LeUp, button_RiUp, button_LeDo, button_RiDo;
  
  /// <summary>
  /// Slot i holds the last i+1 symbols entered, or fewer until that many have arrived, so there is
  /// one slot for each code length up to Code_Length_Max.
  /// </summary>
  string[] codes = new string[Code_Length_Max];
  
  // Constructor 
  public CheatButtons(GameObject param_panelObj){
    panelObj = param_panelObj;   
    button_LeUp = ProcsUnityMy.Object_Find_In_Children(panelObj, "Cheat Button. LeUp", false);
    button_RiUp = ProcsUnityMy.Object_Find_In_Children(panelObj, "Cheat Button. RiUp", false);
    button_LeDo = ProcsUnityMy.Object_Find_In_Children(panelObj, "Cheat Button. LeDo", false);
    button_RiDo = ProcsUnityMy.Object_Find_In_Children(panelObj, "Cheat Button. RiDo", false);

    Code_Reset();
  }
  
  
  public void Code_Reset(){
    for(int i = 0; i < Code_Length_Max; i++){
      codes[i] = String.Empty;
    }
  }
  public void Code_Add(string symbol){
    if(String.IsNullOrEmpty(symbol)){
      Debug.LogError("CheatButtons. symbol is null or empty.. [CheatButtons. " + MethodInfo.GetCurrentMethod().Name + "]");
      return;
    }
    if(symbol.Length != 1){
      Debug.LogError("CheatButtons. symbol.Length != 1. " + symbol + ". [CheatButtons. " + MethodInfo.GetCurrentMethod().Name + "]");
      return;
    }
    // Example with presses L, R, l: slot 0 becomes "l", slot 1 drops the first symbol of "LR" and
    // becomes "Rl", and slot 2 has only two symbols, so it simply grows to "LRl".
    for(int i = 0; i < Code_Length_Max; i++){
      if(i == 0){
        codes[i] = String.Empty;
      } else if(codes[i].Length >= 2 && codes[i].Length > i){
        codes[i] = codes[i].Substring(1, codes[i].Length - 1); // Remove 1st symbol
      }
      codes[i] += symbol;
    }
    if(Log){
      Debug.Log("Chead add: '" + symbol + "'");
      for(int i = 0; i < Code_Length_Max; i++){
        Debug.Log("      " + codes[i]);
     }
    }
    
    
  } // Code_Add
  
  
  public bool Code_Check(string checkCode){
    if(String.IsNullOrEmpty(checkCode)){
      Debug.LogError("CheatButtons. checkCode is null or empty.. [CheatButtons. " + MethodInfo.GetCurrentMethod().Name + "]");
      return false;
    }
    if(checkCode.Length > Code_Length_Max){
      Debug.LogError("CheatButtons. checkCode is too long = " + checkCode + ". [CheatButtons. " + MethodInfo.GetCurrentMethod().Name + "]");
      return false;
    }
    for(int i = 0; i < Code_Length_Max; i++){
      if(codes[i] == checkCode) return true;
    }
    return false;
  } // Code_Check
  
  
  public void GUI_On_Panel_On(){
    Code_Reset();
    
    if (!Log){
      button_LeUp.SetActive(false);
      button_RiUp.SetActive(false);
      button_LeDo.SetActive(false);
      button_RiDo.SetActive(false);
    }
  }
  
  
  // Return true, if something new have pressed
  public bool GUI_Update(bool onlyUpdate){ // Returns true if clicked something.
    // Each hit test runs before onlyUpdate is checked, so the buttons are updated even when
    // presses are ignored, and only the first pressed button adds a symbol on a call.
    if(GUIMy.Button_HitTest_And_Update(button_LeUp, false, true) && !onlyUpdate){Code_Add("L"); return true;}
    if(GUIMy.Button_HitTest_And_Update(button_RiUp, false, true) && !onlyUpdate){Code_Add("R"); return true;}
    if(GUIMy.Button_HitTest_And_Update(button_LeDo, false, true) && !onlyUpdate){Code_Add("l"); return true;}
    if(GUIMy.Button_HitTest_And_Update(button_RiDo, false, true) && !onlyUpdate){Code_Add("r"); return true;}
    return false;
  }
  
} // Class CheatButtons
