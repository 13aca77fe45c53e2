/*
 * Holds the private data layouts for plain and shop message boxes, plus the bool-returning
 * callback delegate that all their button callbacks share.
 */
using UnityEngine;

public partial class GamePlay: GamePlayMono {
	#region MESSAGE BOX
	/// <summary>
	/// Being a struct, each assignment or pass copies every field, so edits made to a copy do not
	/// change the stored instance.
	/// </summary>
	private struct MessageBoxStruct{
		public string				messageObjectName;
		public bool					buttons_YesNo;
		public bool					buttons_Back;
		public bool					buttons_More;
		/// <summary>
		/// Each button's GameObject sits beside its own callback.
		/// </summary>
		public GameObject			button_Yes_Obj; public MessageBox_CallBack_Button callback_Yes;
		public GameObject			button_No_Obj; public MessageBox_CallBack_Button callback_No;
		public GameObject			button_Back_Obj; public MessageBox_CallBack_Button callback_Back;
		public GameObject			button_More_Obj; public MessageBox_CallBack_Button callback_More;
		public string				additionalText; public string additionalText_To_GUIText_Name;
		public bool					webTab_Enabled;
		public bool					timerTab_Enabled; public float timerTab_CountDown,timerTab_Realtime_Last; public bool timerTab_Finished_Is;
		public bool					emulate_ButtonBack_Press;
	}
	/// <summary>
	/// All three floats default to 0, so a callback can be invoked with no arguments.
	/// </summary>
	public delegate bool MessageBox_CallBack_Button(float float_Param_1 = 0, float float_Param_2 = 0, float float_Param_3 = 0);
	#endregion
	#region SHOP MESSAGE BOX
	private struct ShopMessageBoxStruct{
		public ShopItem			shopItem;
		public MessageBox_CallBack_Button callback_Buy,callback_Close,callback_GetMoreStars;
	}
	#endregion
}
