public class ShopItem {
  public bool disabled; // possibly, a testing device.

  // i.e. "Stars_Buy_Item_0", "Stars_80"
  public string shopMessageBox_Name;
  
  // i.e. "Content_Item_0", "Content_Premium"
  public string panel_Content_Name;

  // i.e. "Button_Item_0", "Button_Premium"
  public string panel_Button_Name;
  public string recommendationPanel;
  public int price_Stars;
  public float price_USD;

  // Icon of present that user allready has.
  public bool allredyHave_Icon_Present; 
  // If true then a user allready has this item in shopping cart and is not allowed to buy it again.
  public bool allreadyHave;
  // some items may be bought only once
  public bool onceDo_Item; 

  public bool shop_Present = true;
  public bool shopMessageBox_Present = true;
  public bool allreadyHave_Active = true; // Examples - premium user is not allow to buy a premium repeatedly.

  // param_recommendationPanel - the name of recommendation panel. 
  //  During loading it may be replaced with "Premium Offer" or "Best offer!" label.
  // shopMessageBox_Name - name of MessageBox, if not null, than present
  
  public static string Panel_Button_Name_Replace_In_ConTentName_This = "Content";
  /// <summary>
  /// Both strings are read only in the constructor, so changing them affects only items built
  /// afterwards.
  /// </summary>
  public static string Panel_Button_Name_Replace_In_ConTentName_By = "Button";
  
  public ShopItem(
    string shopMessageBox_Name_Param, int price_Stars_Param, float price_USD_Param, 
    string panel_Content_Name_Param, string recommendationPanel_Param = null, 
    bool shop_Present_Param = true){
    shopMessageBox_Name = shopMessageBox_Name_Param;
    price_Stars = price_Stars_Param;
    price_USD = price_USD_Param;
    panel_Content_Name = panel_Content_Name_Param;
    panel_Button_Name = panel_Content_Name;
    // panel_Content_Name must not be null, or Replace throws. Every occurrence of the search text
    // is replaced, not just the first.
    panel_Button_Name = panel_Button_Name.Replace(Panel_Button_Name_Replace_In_ConTentName_This, Panel_Button_Name_Replace_In_ConTentName_By); // "Content_Premium" -> "Button_Premium"
    recommendationPanel = recommendationPanel_Param;
    shop_Present = shop_Present_Param;
  }


  /// <summary>
  /// Lets if(item) test an item for non-null.
  /// </summary>
  public static bool operator true(ShopItem p) { // If p != null  
    if(p == null) return false; else return true;
  }
  public static bool operator false(ShopItem p) {
    if(p == null) return false; else return true;
  }
  /// <summary>
  /// !item is true only when item is null.
  /// </summary>
  public static bool operator !(ShopItem p) {
    if(p != null) return false; else return true;
  }
  
} // Class ShopItem
