/*
 * Handles the player's real-time input and the recommendation prompts around level results.
 * RealTime_Input_Set_Type picks the live input panel: one of two touch layouts, or tilt. The fade,
 * reset and update methods then work through the shared input_Panel_Obj and related fields, so
 * Set_Type must run before them. The button and slider (virtual joystick) panels are resolved into
 * shared inputButtons_* and inputSlider_* fields before RealTime_Input_Update reads them each
 * frame. RealTime_Input_Update merges panel taps, accelerometer, slider, on-screen buttons and
 * keyboard into a ramped axis_Horizontal in [-1, 1] and an axis_Vertical_Raw of -1, 0 or 1. The
 * remaining methods register loading stages, decide which recommendation panel opens after a level
 * completes or ends in game over, and serve as shop message-box callbacks for those panels.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Reflection;
using System.Linq;

public partial class GamePlay : GamePlayMono {

/////////////////////////// Игровой процесс подготовка при загрузке

private void LoadingProgress_Init_AllParts_CoolBean(ArrayList listToAdd) {
// A null list is logged and the method returns, so no stage is registered at all.
if ( listToAdd == null ) {
Debug.LogError("GamePlay. LoadingProgress_Init_AllParts_CoolBean. !listToAdd. [GamePlay. " + MethodBase.GetCurrentMethod().Name + "]");
return; }
// Stages are appended in a fixed order, each pairing a label with a float; the "Static levels" and
// "Monsters" entries also pass an extra integer argument.
listToAdd.Add(new LoadingProgress_Part("ScreenForGame. Initialize", 0.1422093f));
listToAdd.Add(new LoadingProgress_Part("camera with ScreenForGame", 0.365525f));
listToAdd.Add(new LoadingProgress_Part("GamePrefs.Initialize", 0.01427364f));
listToAdd.Add(new LoadingProgress_Part("GamePrefs.OptionsAndStats_Load", 0.2880211f));
listToAdd.Add(new LoadingProgress_Part("LanguageUpdate_Scene_All", 0.01493239f));
listToAdd.Add(new LoadingProgress_Part("Skins_InitializeAtStart", 0.04786444f));
listToAdd.Add(new LoadingProgress_Part("hero eyes", 0.1161301f));
listToAdd.Add(new LoadingProgress_Part("hero over", 0.04670215f));
listToAdd.Add(new LoadingProgress_Part("backs", 0.0200386f));
listToAdd.Add(new LoadingProgress_Part("menu_Background_Parent_Obj", 0.03101206f));
listToAdd.Add(new LoadingProgress_Part("levelCompleteGame_Background_Parent_Obj", 0.01480198f));
listToAdd.Add(new LoadingProgress_Part("levelFinished_Background_Parent_Obj", 0.02080274f));
listToAdd.Add(new LoadingProgress_Part("gamePlay_Panel_Obj", 0.03244042f));
listToAdd.Add(new LoadingProgress_Part("tutorial classic", 0.0240531f));
listToAdd.Add(new LoadingProgress_Part("InitializeAtStart_Reload 1", 0.02025962f));
listToAdd.Add(new LoadingProgress_Part("InitializeAtStart_Reload 2", 0.03071713f));
listToAdd.Add(new LoadingProgress_Part("InitializeAtStart_Reload 3. Static levels", 0.080173016f, 5));
listToAdd.Add(new LoadingProgress_Part("InitializeAtStart_Reload 3", 0.02378392f));
listToAdd.Add(new LoadingProgress_Part("world_fx", 0.01534915f));
listToAdd.Add(new LoadingProgress_Part("sounds", 0.03104877f));
listToAdd.Add(new LoadingProgress_Part("InitializeAtStart_GUI", 0.2893734f));
listToAdd.Add(new LoadingProgress_Part("inputButtons", 0.02596521f));
listToAdd.Add(new LoadingProgress_Part("scores", 0.01861858f));
listToAdd.Add(new LoadingProgress_Part("boundaries set", 0.01932955f));
listToAdd.Add(new LoadingProgress_Part("platform. Usual", 0.09677505f));
listToAdd.Add(new LoadingProgress_Part("platforms animated", 0.1096873f));
listToAdd.Add(new LoadingProgress_Part("platform. Breaking", 0.1127796f));
listToAdd.Add(new LoadingProgress_Part("platform. OneTime", 0.09638071f));
listToAdd.Add(new LoadingProgress_Part("platform. OneTime falling", 0.1037292f));
listToAdd.Add(new LoadingProgress_Part("platform. Narrow", 0.09670115f));
listToAdd.Add(new LoadingProgress_Part("bonuses", 0.1491742f));
listToAdd.Add(new LoadingProgress_Part("obstacle. HoleInTheUniverse", 0.03466988f));
listToAdd.Add(new LoadingProgress_Part("obstacle. Pinball", 0.02887678f));
listToAdd.Add(new LoadingProgress_Part("obstacle. Propellers", 0.08333826f));
listToAdd.Add(new LoadingProgress_Part("obstacle. Pin", 0.06296444f));
listToAdd.Add(new LoadingProgress_Part("obstacle. Pin Do", 0.05455351f));
listToAdd.Add(new LoadingProgress_Part("obstacle. Pin Le", 0.05716753f));
listToAdd.Add(new LoadingProgress_Part("obstacle. Pin Ri", 0.05699253f));
listToAdd.Add(new LoadingProgress_Part("obstacle. Monsters", 0.5444765f, 9));
listToAdd.Add(new LoadingProgress_Part("field_InWorld", 0.02397728f));
listToAdd.Add(new LoadingProgress_Part("RealTime_OptionsInputSelection_Reset", 0.02564716f));
listToAdd.Add(new LoadingProgress_Part("GamePrefs.LevelsComplete", 0.1398048f));
listToAdd.Add(new LoadingProgress_Part("UnloadUnusedAssets", 0.04774618f));
}

/////////////////////////// Взаимодействие

public void RealTime_Input_Set_Type(InputType type, InputType_Touch type_Touch) {
// Both types are stored before validation, so an invalid value still replaces the fields while the
// panel references keep what an earlier call set.
inputType = type;
inputType_Touch = type_Touch;
// Each branch binds the shared input_* fields to one prepared set of panel, child transforms and
// blocking data; the alpha and update methods only ever use these shared fields.
switch ( inputType ) {
case InputType.Touch:
switch ( inputType_Touch ) {
case InputType_Touch.Usual:
input_Panel_Obj = inputTouch_Panel_Obj;
input_ChildrenTrComp = inputTouch_ChildrenTrComp;
input_PauseEtcHold_Blocks_Up = inputTouch_PauseEtcHold_Blocks_Up;
break;
case InputType_Touch.LRNear:
input_Panel_Obj = inputTouch_LRNear_Panel_Obj;
input_ChildrenTrComp = inputTouch_LRNear_ChildrenTrComp;
input_PauseEtcHold_Blocks_Up = inputTouch_LRNear_PauseEtcHold_Blocks_Up;
break;
// An unknown touch layout returns before the child lookups below, so the direction objects stay as
// an earlier call left them.
default: Debug.LogError("Invalide type_Touch=" + type_Touch); return; }
// The four direction objects are found by child name under the chosen panel; RealTime_Input_Update
// hit-tests them in Touch mode.
input_Left_Obj_Touch = ProcsUnityMy.Object_Find_In_Children(input_Panel_Obj, "Left");
input_Right_Obj_Touch = ProcsUnityMy.Object_Find_In_Children(input_Panel_Obj, "Right");
input_Up_Obj_Touch = ProcsUnityMy.Object_Find_In_Children(input_Panel_Obj, "Up");
input_Down_Obj_Touch = ProcsUnityMy.Object_Find_In_Children(input_Panel_Obj, "Down");
break;
// Tilt mode resolves no direction children, because the update reads inputTilt_Up_Obj and the
// accelerometer instead.
case InputType.Tilt:
input_Panel_Obj = inputTilt_Panel_Obj;
input_ChildrenTrComp = inputTilt_ChildrenTrComp;
input_PauseEtcHold_Blocks_Up = inputTilt_PauseEtcHold_Blocks_Up;
break;
default: Debug.LogError("Invalide inputType = " + inputType); return; }
}

private void RealTime_Input_Panel_Alpha_Set(float a) {
// The value is stored so RealTime_Input_Panel_Update can keep fading from it on later frames.
input_Panel_Alpha = a;
// At zero the panel and all its children are deactivated, and then the panel alone is given back
// the active state it had. This hides only its children.
if ( a == 0 ) {
bool on = input_Panel_Obj.activeInHierarchy;
ProcsUnityMy.ObjectAndChildren_Active(input_Panel_Obj, false);
input_Panel_Obj.SetActive(on);
return; }
switch ( inputType ) {
case InputType.Touch:
// Touch layouts fade every child to the same alpha.
ProcsUnityMy.Alpha_Set_AllChildren(input_Panel_Obj, input_ChildrenTrComp, a, false);
break;
case InputType.Tilt:
// In tilt mode the Up object is always fully transparent. The info children get min(1, 2a) and
// stay opaque until a drops below 0.5; for example, a = 0.3 gives them 0.6.
ProcsUnityMy.Alpha_Set(inputTilt_Up_Obj, 0, -1);
ProcsUnityMy.Alpha_Set(inputTilt_Info_Obj, a, -1);
ProcsUnityMy.Alpha_Set_AllChildren(inputTilt_Info_Obj, inputTilt_Info_ChildrenTrComp, Mathf.Min(1, a*2), false);
break;
default: Debug.LogError("Invalide inputType = " + inputType); return; }
}

private void RealTime_Input_Panel_Update() {
 // The fade runs only while the panel is visible in the hierarchy and fading is enabled.
 if ( !input_Panel_Obj.activeInHierarchy ) return;
if ( !input_Panel_AlphaSpeed_On ) return;
// Alpha drops by speed × deltaTime and is clamped at 0, after which the > 0 test stops further
// calls. For example, alpha 1, speed 0.5 and deltaTime 0.02 give 0.99.
if ( input_Panel_Alpha > 0 ) {
input_Panel_Alpha -= input_Panel_Alpha_Speed * Time.deltaTime;
if ( input_Panel_Alpha < 0 ) input_Panel_Alpha = 0;
RealTime_Input_Panel_Alpha_Set(input_Panel_Alpha); }
}

private void RealTime_Input_Panel_Reset() {
// Restoring the start alpha lets the fade begin again; this is skipped when fading is disabled,
// leaving alpha as it was.
if ( input_Panel_AlphaSpeed_On ) RealTime_Input_Panel_Alpha_Set(input_Panel_Alpha_AtStart);
// Optionally hides two subtrees found by name; a lookup that finds nothing is skipped.
if ( input_Panel_MakeInvisibleSome_On ) {
GameObject parentObj = ProcsUnityMy.Object_Find_In_Children(input_Panel_Obj, input_Panel_MakeInvisible_OfParentName_1, true);
if ( parentObj ) ProcsUnityMy.ObjectAndChildren_Active(parentObj, false);
parentObj = ProcsUnityMy.Object_Find_In_Children(input_Panel_Obj, input_Panel_MakeInvisible_OfParentName_2, true);
if ( parentObj ) ProcsUnityMy.ObjectAndChildren_Active(parentObj, false); }
}

public void RealTime_Input_Buttons_Reset__Varibales() {
// The null checks let this run before RealTime_Input_Buttons_Panel_SwitchByBool has found the
// elements; each button returns to its idle look (usu on, act off).
if ( inputButtons_ButtonLe_Elem ) {
inputButtons_ButtonLe_Elem.usu.SetActive(true);
inputButtons_ButtonLe_Elem.act.SetActive(false); }
if ( inputButtons_ButtonRi_Elem ) {
inputButtons_ButtonRi_Elem.usu.SetActive(true);
inputButtons_ButtonRi_Elem.act.SetActive(false); }
}

private void RealTime_Input_Buttons_Panel_SwitchByBool() {
// Cleared first so that the check below detects when neither flag selected a panel.
inputButtons_Panel_Obj = null;
if ( input_Buttons_Use ) {
Panel_Off(inputButtonsTablet_Panel_Obj, false);
inputButtons_Panel_Obj = inputButtonsPhones_Panel_Obj; }
// The tablet test comes second, so the tablet panel wins when both flags are set.
if ( input_ButtonsTablet_Use ) {
Panel_Off(inputButtonsPhones_Panel_Obj, false);
inputButtons_Panel_Obj = inputButtonsTablet_Panel_Obj; }
// With no button panel, both panels are switched off and the zone and element fields keep their
// earlier values.
if ( !inputButtons_Panel_Obj ) {
Panel_Off(inputButtonsPhones_Panel_Obj, false);
Panel_Off(inputButtonsTablet_Panel_Obj, false);
return; }
// The touch zones and buttons are looked up by child name in the chosen panel; the GUI_Element
// wrappers expose the usu and act children used for the idle and pressed looks.
inputButtons_FlyZone_Obj = ProcsUnityMy.Object_Find_In_Children(inputButtons_Panel_Obj, "rightHanded - Button Zone_To_Fly");
inputButtons_FlyZone2_Obj = ProcsUnityMy.Object_Find_In_Children(inputButtons_Panel_Obj, "rightHanded - Button Zone_To_Fly_2");
inputButtons_ButtonLe_Zone_Obj = ProcsUnityMy.Object_Find_In_Children(inputButtons_Panel_Obj, "rightHanded - Button Le Zone_To_Touch");
inputButtons_ButtonLe_Obj = ProcsUnityMy.Object_Find_In_Children(inputButtons_Panel_Obj, "rightHanded - Button Le");
inputButtons_ButtonLe_Elem = GUI_Element.Get(inputButtons_ButtonLe_Obj, false);
inputButtons_ButtonRi_Zone_Obj = ProcsUnityMy.Object_Find_In_Children(inputButtons_Panel_Obj, "rightHanded - Button Ri Zone_To_Touch");
inputButtons_ButtonRi_Obj = ProcsUnityMy.Object_Find_In_Children(inputButtons_Panel_Obj, "rightHanded - Button Ri");
inputButtons_ButtonRi_Elem = GUI_Element.Get(inputButtons_ButtonRi_Obj, false);
}

private void RealTime_Input_Buttons_Panel_Reset() {
// Touch zones are shown only with input_Debug_ShowAllZones. The element accesses below have no
// null checks, so SwitchByBool must already have found both buttons.
ProcsUnityMy.ObjectAndChildren_Active(inputButtons_FlyZone_Obj, input_Debug_ShowAllZones);
ProcsUnityMy.ObjectAndChildren_Active(inputButtons_FlyZone2_Obj, input_Debug_ShowAllZones);
ProcsUnityMy.ObjectAndChildren_Active(inputButtons_ButtonLe_Zone_Obj, input_Debug_ShowAllZones);
inputButtons_ButtonLe_Elem.usu.SetActive(true);
inputButtons_ButtonLe_Elem.act.SetActive(false);
ProcsUnityMy.ObjectAndChildren_Active(inputButtons_ButtonRi_Zone_Obj, input_Debug_ShowAllZones);
inputButtons_ButtonRi_Elem.usu.SetActive(true);
inputButtons_ButtonRi_Elem.act.SetActive(false);
}

public void RealTime_Input_Slider_Reset__Varibales() {
if ( inputSlider_Joystick_Elem ) {
// Recentres the joystick at the middle of the zone before showing its idle look.
RealTime_Input_Slider_JoystickPlace(0.5f, 0.5f);
inputSlider_Joystick_Elem.usu.SetActive(true);
inputSlider_Joystick_Elem.act.SetActive(false); }
sliderZone_Touching_Is = false;
// Clearing the tracked touch stops the next frame's zone test from following a stale finger.
sliderZone_Touching_Touch = new Touch();
}

private void RealTime_Input_Slider_Panel_Reset() {
// Copies the right- or left-handed objects into the shared inputSlider_* fields read by the update
// and placement methods.
if ( input_Slider_Righthanded ) {
inputSlider_SliderZone_Obj = inputSlider_Righthanded_SliderZone_Obj;
inputSlider_SliderZoneMax_Obj = inputSlider_Righthanded_SliderZoneMax_Obj;
inputSlider_FlyZone_Obj = inputSlider_Righthanded_FlyZone_Obj;
inputSlider_FlyZone2_Obj = inputSlider_Righthanded_FlyZone2_Obj;
inputSlider_Background_Obj = inputSlider_Righthanded_Background_Obj;
inputSlider_Joystick_Elem = inputSlider_Righthanded_Joystick_Elem; }
else {
inputSlider_SliderZone_Obj = inputSlider_Lefthanded_SliderZone_Obj;
inputSlider_SliderZoneMax_Obj = inputSlider_Lefthanded_SliderZoneMax_Obj;
inputSlider_FlyZone_Obj = inputSlider_Lefthanded_FlyZone_Obj;
inputSlider_FlyZone2_Obj = inputSlider_Lefthanded_FlyZone2_Obj;
inputSlider_Background_Obj = inputSlider_Lefthanded_Background_Obj;
inputSlider_Joystick_Elem = inputSlider_Lefthanded_Joystick_Elem; }
inputSlider_Joystick_Elem.usu.SetActive(true);
inputSlider_Joystick_Elem.act.SetActive(false);
// Touch zones appear only for the active hand and only with the debug flag; the background and
// joystick appear for the active hand alone.
ProcsUnityMy.ObjectAndChildren_Active(inputSlider_Righthanded_SliderZone_Obj, input_Slider_Righthanded && input_Debug_ShowAllZones);
ProcsUnityMy.ObjectAndChildren_Active(inputSlider_Righthanded_SliderZoneMax_Obj, input_Slider_Righthanded && input_Debug_ShowAllZones);
ProcsUnityMy.ObjectAndChildren_Active(inputSlider_Righthanded_FlyZone_Obj, input_Slider_Righthanded && input_Debug_ShowAllZones);
ProcsUnityMy.ObjectAndChildren_Active(inputSlider_Righthanded_FlyZone2_Obj, input_Slider_Righthanded && input_Debug_ShowAllZones);
ProcsUnityMy.ObjectAndChildren_Active(inputSlider_Righthanded_Background_Obj, input_Slider_Righthanded);
ProcsUnityMy.ObjectAndChildren_Active(inputSlider_Righthanded_Joystick_Obj, input_Slider_Righthanded);
ProcsUnityMy.ObjectAndChildren_Active(inputSlider_Lefthanded_SliderZone_Obj, ! input_Slider_Righthanded && input_Debug_ShowAllZones);
ProcsUnityMy.ObjectAndChildren_Active(inputSlider_Lefthanded_SliderZoneMax_Obj, ! input_Slider_Righthanded && input_Debug_ShowAllZones);
ProcsUnityMy.ObjectAndChildren_Active(inputSlider_Lefthanded_FlyZone_Obj, ! input_Slider_Righthanded && input_Debug_ShowAllZones);
ProcsUnityMy.ObjectAndChildren_Active(inputSlider_Lefthanded_FlyZone2_Obj, ! input_Slider_Righthanded && input_Debug_ShowAllZones);
ProcsUnityMy.ObjectAndChildren_Active(inputSlider_Lefthanded_Background_Obj, ! input_Slider_Righthanded);
ProcsUnityMy.ObjectAndChildren_Active(inputSlider_Lefthanded_Joystick_Obj, ! input_Slider_Righthanded);
// The zone rectangle is converted to screen pixels by offsetting pixelInset by localPosition
// scaled by the screen size. For example, localPosition.x 0.8 on a 1000-pixel width adds 800, so
// an inset min.x of -50 becomes 750.
sliderZone_PixInset = inputSlider_SliderZone_Obj.GetComponent<GUITexture>().pixelInset;
Vector3 localPos = inputSlider_SliderZone_Obj.transform.localPosition;
localPos.x *= ScreenForGame.Screen_Width;
localPos.y *= ScreenForGame.Screen_Height;
Vector2 vecTemp = sliderZone_PixInset.min;
vecTemp.x += localPos.x;
vecTemp.y += localPos.y;
sliderZone_PixInset.min = vecTemp;
vecTemp = sliderZone_PixInset.max;
vecTemp.x += localPos.x;
vecTemp.y += localPos.y;
sliderZone_PixInset.max = vecTemp;
// The joystick is centred only after sliderZone_PixInset holds pixel coordinates, because
// placement reads it.
RealTime_Input_Slider_JoystickPlace(0.5f, 0.5f);
}

private void RealTime_Input_Slider_JoystickPlace(float coeff_Inside_Zone__X_0_1, float coeff_Inside_Zone__Y_0_1) {
 // The joystick x is the zone's left edge plus width × coeff, divided by the screen width to give
 // a 0–1 local position. For example, min.x 750, width 200 and coeff 0.25 give 800 / 1000 = 0.8.
 float num = sliderZone_PixInset.min.x;
num += sliderZone_PixInset.width * coeff_Inside_Zone__X_0_1;
num /= Screen.width;
 Vector3 newPos = inputSlider_Joystick_Elem.transform.localPosition;
newPos.x = num;
inputSlider_Joystick_Elem.transform.localPosition = newPos;
 // The background is always placed at the horizontal centre of the zone, whatever the
 // coefficients.
 num = sliderZone_PixInset.min.x;
num += sliderZone_PixInset.width * 0.5f;
num /= ScreenForGame.Screen_Width;
 newPos = inputSlider_Background_Obj.transform.localPosition;
newPos.x = num;
inputSlider_Background_Obj.transform.localPosition = newPos;
}

private void RealTime_Input_Reset() {
// Zeroes both axes so no ramped value carries over from before the reset.
axis_Horizontal = 0;
axis_Vertical_Raw = 0; }

private void RealTime_Input_Update() {
// Each source below only sets these flags to true, except the slider and button modes, which
// replace the Up flag. The flags become axis values at the end.
bool directInput_Left = false;
bool directInput_Right = false;
bool directInput_Up = false;
bool directInput_Down = false;
if ( inputByPanels ) {
switch ( inputType ) {
case InputType.Touch:
// Touch mode hit-tests the four direction objects of the current panel.
if ( ProcsUnityMy.LEGACY_HitTest_AllInput(input_Left_Obj_Touch, true, false, false) ) directInput_Left = true;
if ( ProcsUnityMy.LEGACY_HitTest_AllInput(input_Right_Obj_Touch, true, false, false) ) directInput_Right = true;
if ( ProcsUnityMy.LEGACY_HitTest_AllInput(input_Up_Obj_Touch, true, false, false) ) directInput_Up = true;
if ( ProcsUnityMy.LEGACY_HitTest_AllInput(input_Down_Obj_Touch, true, false, false) ) directInput_Down = true;
break;
case InputType.Tilt:
// Tilt mode reads the Up object and stores the accelerometer vector in tilt.
if ( ProcsUnityMy.LEGACY_HitTest_AllInput(inputTilt_Up_Obj, true, false, false) ) directInput_Up = true;
tilt = Input.acceleration;
// With tilt_TakeCare_Of_ScreenDown set and z positive, x and y are negated. Each component then
// passes through a dead zone, so any component below its threshold becomes 0.
if ( tilt_TakeCare_Of_ScreenDown && tilt.z > 0 ) {
tilt.x *= -1;
tilt.y *= -1; }
if ( Mathf.Abs(tilt.x) < tilt_DeltaToStayStill.x ) tilt.x = 0;
if ( Mathf.Abs(tilt.y) < tilt_DeltaToStayStill.y ) tilt.y = 0;
if ( Mathf.Abs(tilt.z) < tilt_DeltaToStayStill.z ) tilt.z = 0;
break;
default: Debug.LogError("Invalide inputType = " + inputType); return; }
}
sliderPressed = false;
// Slider mode defaults to the zone centre (0.5, 0.5) and zeroes tilt, so the slider replaces any
// accelerometer value.
if ( input_Slider_Use ) {
float xNormalized = 0.5f;
float yNormalized = 0.5f;
tilt = Vector3.zero;
Vector3 tapPosition = Vector3.zero;
bool sliderHolding = false;
// The inner zone is tested first with the remembered touch, so the same finger is followed. On a
// miss, the larger max zone is tested without it. A hit stores the touch and its screen
// coordinates.
if ( Input_AdvancedLegacy.ADVANCED_LEGACY_HitTest_AllInput(inputSlider_SliderZone_Obj, false, new Touch(), sliderZone_Touching_Is, sliderZone_Touching_Touch, true, sliderHolding, true, false, false) ) {
sliderPressed = true;
sliderZone_Touching_Is = Input_AdvancedLegacy.advancedLegacy_HitTest_AllInput__Last_TouchWas;
sliderZone_Touching_Touch = Input_AdvancedLegacy.advancedLegacy_HitTest_AllInput__Last_TouchUnity;
tapPosition = Input_AdvancedLegacy.advancedLegacy_HitTest_Coord__Last_ScreenCoordinates; }
if ( ! sliderPressed ) {
if ( Input_AdvancedLegacy.ADVANCED_LEGACY_HitTest_AllInput(inputSlider_SliderZoneMax_Obj, false, new Touch(), false, new Touch(), true, sliderHolding, true, false, false) ) {
sliderPressed = true;
sliderZone_Touching_Is = Input_AdvancedLegacy.advancedLegacy_HitTest_AllInput__Last_TouchWas;
sliderZone_Touching_Touch = Input_AdvancedLegacy.advancedLegacy_HitTest_AllInput__Last_TouchUnity;
tapPosition = Input_AdvancedLegacy.advancedLegacy_HitTest_Coord__Last_ScreenCoordinates; } }
// With no hit on either zone, the tracked touch is dropped.
if ( ! sliderPressed ) sliderZone_Touching_Is = false;
if ( sliderPressed ) {
// The tap is mapped to 0–1 inside the zone, clamped, centred and scaled as tilt = max × (n − 0.5).
// For example, with min.x 750 and width 200, a tap at 900 gives n = 0.75 and tilt.x = 0.25 ×
// max.x, then the dead zone applies.
Vector3 localTapPos = tapPosition;
localTapPos.x -= sliderZone_PixInset.min.x;
localTapPos.y -= sliderZone_PixInset.min.y;
float num = localTapPos.x / sliderZone_PixInset.width;
float num2 = localTapPos.y / sliderZone_PixInset.height;
if ( num < 0 ) num = 0;
if ( num > 1 ) num = 1;
if ( num2 < 0 ) num2 = 0;
if ( num2 > 1 ) num2 = 1;
tilt.x = slider_TiltEmulation_Maximum.x * (num - 0.5f);
tilt.y = slider_TiltEmulation_Maximum.y * (num2 - 0.5f);
if ( Mathf.Abs(tilt.x) < slider_TiltEmulation_DeltaToStayStill.x ) tilt.x = 0;
if ( Mathf.Abs(tilt.y) < slider_TiltEmulation_DeltaToStayStill.y ) tilt.y = 0;
if ( Mathf.Abs(tilt.z) < slider_TiltEmulation_DeltaToStayStill.z ) tilt.z = 0;
xNormalized = num;
yNormalized = num2; }
// In slider mode any Up set earlier is discarded; only the two fly zones can set it, and the
// second is tested only if the first missed.
directInput_Up = false;
if ( Input_AdvancedLegacy.ADVANCED_LEGACY_HitTest_AllInput(inputSlider_FlyZone_Obj, sliderZone_Touching_Is, sliderZone_Touching_Touch, false, new Touch(), false, sliderHolding, true, false, false) ) directInput_Up = true;
if ( ! directInput_Up ) if ( Input_AdvancedLegacy.ADVANCED_LEGACY_HitTest_AllInput(inputSlider_FlyZone2_Obj, sliderZone_Touching_Is, sliderZone_Touching_Touch, false, new Touch(), false, sliderHolding, true, false, false) ) directInput_Up = true;
// The joystick shows its pressed look while the zone is held and moves to the normalized touch
// position, or back to centre when released.
inputSlider_Joystick_Elem.usu.SetActive(! sliderPressed);
inputSlider_Joystick_Elem.act.SetActive(sliderPressed);
RealTime_Input_Slider_JoystickPlace(xNormalized, yNormalized); }
sliderPressed = false;
// Button mode zeroes tilt, and each left or right zone hit both sets its direction flag and
// switches that button's visual.
if ( input_Buttons_Use || input_ButtonsTablet_Use ) {
tilt = Vector3.zero;
if ( ProcsUnityMy.LEGACY_HitTest_AllInput(inputButtons_ButtonLe_Zone_Obj, true, false, false) ) directInput_Left = true;
inputButtons_ButtonLe_Elem.usu.SetActive(! directInput_Left);
inputButtons_ButtonLe_Elem.act.SetActive(directInput_Left);
if ( ProcsUnityMy.LEGACY_HitTest_AllInput(inputButtons_ButtonRi_Zone_Obj, true, false, false) ) directInput_Right = true;
inputButtons_ButtonRi_Elem.usu.SetActive(! directInput_Right);
inputButtons_ButtonRi_Elem.act.SetActive(directInput_Right);
// As with the slider, any Up set earlier is replaced: only the two fly zones decide it.
directInput_Up = false;
if ( ProcsUnityMy.LEGACY_HitTest_AllInput(inputButtons_FlyZone_Obj, true, false, false) ) directInput_Up = true;
if ( ProcsUnityMy.LEGACY_HitTest_AllInput(inputButtons_FlyZone2_Obj, true, false, false) ) directInput_Up = true; }
// Keyboard input adds to the flags from the other sources; the AZERTY Up button and Jump also
// count as Up.
if ( inputByKeyboard ) {
if ( Input.GetButton("DirectButton_Left") ) directInput_Left = true;
if ( Input.GetButton("DirectButton_Right") ) directInput_Right = true;
if ( Input.GetButton("DirectButton_Up") ) directInput_Up = true;
if ( Input.GetButton("DirectButton_Down") ) directInput_Down = true;
if ( Input.GetButton("DirectButton_Up_AZERTY") ) directInput_Up = true;
if ( Input.GetButton("Jump") ) directInput_Up = true; }
float deltaTime = Time.deltaTime;
// Holding a direction first snaps an opposite value to 0, then ramps by speed × deltaTime up to
// the ±1 limit. With both directions held, right runs last, so for speed 5 and deltaTime 0.02 the
// axis sits at 0.1 every frame.
if ( directInput_Left ) {
if ( axis_Horizontal > 0 ) axis_Horizontal = 0;
axis_Horizontal -= axis_Horizontal_Speed * deltaTime;
if ( axis_Horizontal < -1 ) axis_Horizontal = -1; }
if ( directInput_Right ) {
if ( axis_Horizontal < 0 ) axis_Horizontal = 0;
axis_Horizontal += axis_Horizontal_Speed * deltaTime;
if ( axis_Horizontal > 1 ) axis_Horizontal = 1; }
// With neither direction held, the axis returns to 0 at the same speed without passing it; for
// example, 0.3 with speed 5 and deltaTime 0.02 becomes 0.2.
if ( axis_Horizontal != 0 && ! directInput_Left && ! directInput_Right ) {
if ( axis_Horizontal < 0 ) {
axis_Horizontal += axis_Horizontal_Speed * deltaTime;
if ( axis_Horizontal > 0 ) axis_Horizontal = 0; }
if ( axis_Horizontal > 0 ) {
axis_Horizontal -= axis_Horizontal_Speed * deltaTime;
if ( axis_Horizontal < 0 ) axis_Horizontal = 0; } }
// The vertical axis has no ramp, and Up is assigned last, so it wins over Down.
if ( directInput_Down ) axis_Vertical_Raw = -1;
if ( directInput_Up ) axis_Vertical_Raw = 1;
if ( ! directInput_Down && ! directInput_Up ) axis_Vertical_Raw = 0;
}

///////////////////////////

private void GUI_Recommendation_Standard_Open__SkipLevel_And_After_StartCurrentLevel() {
// The follow-up event given here starts the current level again once the skip-level panel is dealt
// with.
GUI_Recommendation_Open(recommend_SkipLevel_Levels, EventWhat.Level_Start_Current);
}

private bool GUI_Recommendation_On_LevelComplete_And_ShowFinishPanel__Is() {
 // The rate prompt is updated and checked first. When it opens, the method returns true before the
 // other three prompts are updated, so their counters do not advance on that completion.
 recommend_Rate_Levels.UpdateStep_Save_On_LevelComplete();
if ( recommend_Rate_Levels.ShowNowIs_Save() ) {
GUI_Recommendation_Open(recommend_Rate_Levels, EventWhat.GUI_Panel_On_DoNow_LevelFinished);
return true; }
 recommend_Jetpack_Levels.UpdateStep_Save_On_LevelComplete();
recommend_Flame_Levels.UpdateStep_Save_On_LevelComplete();
recommend_SkipLevel_Levels.UpdateStep_Save_On_LevelComplete();
// Returns false when no prompt opened.
return false;
}

private bool GUI_Recommendation_On_Level_GameOver_And_ReplayCurrent__Is() {
 // On game over the rate prompt is only updated, never shown. Jetpack, flame and skip level follow
 // in priority order. Each is updated only when no earlier one opened, and the first to open
 // returns true.
 recommend_Rate_Levels.UpdateStep_Save_On_GameOver();
recommend_Jetpack_Levels.UpdateStep_Save_On_GameOver();
if ( recommend_Jetpack_Levels.ShowNowIs_Save() ) {
GUI_Recommendation_Open(recommend_Jetpack_Levels, EventWhat.Level_Start_Current);
return true; }
recommend_Flame_Levels.UpdateStep_Save_On_GameOver();
if ( recommend_Flame_Levels.ShowNowIs_Save() ) {
GUI_Recommendation_Open(recommend_Flame_Levels, EventWhat.Level_Start_Current);
return true; }
recommend_SkipLevel_Levels.UpdateStep_Save_On_GameOver();
if ( recommend_SkipLevel_Levels.ShowNowIs_Save() ) {
GUI_Recommendation_Standard_Open__SkipLevel_And_After_StartCurrentLevel();
return true; }
return false;
}

public bool RecommendationGUI___StdItem___Shop_MessageBox_CallBack_Button__Yes__Buy(float float_Param_1 = 0, float float_Param_2 = 0, float float_Param_3 = 0) {
string processFinally_NeedMessageBox = String.Empty;
// Completes the purchase of the recommended shop item. A non-empty message-box request is only
// logged, not shown.
ShopItem_InShop_ProcessFinally_ShopItem(recommendGUI_Recommendation.shopItem, out processFinally_NeedMessageBox, false);
if ( ! String.IsNullOrEmpty(processFinally_NeedMessageBox) ) Debug.LogError("GamePlay. Not empty processFinally_NeedMessageBox. Why here? processFinally_NeedMessageBox = " + processFinally_NeedMessageBox + ". [GamePlay. " + MethodBase.GetCurrentMethod().Name + "]");
// The direct-close flag is set only in Classic mode; the callback always returns true.
if ( gameIs == GameIs.Classic ) shopMessageBox_Button_Pressed__CloseDirectly_No_Switch = true;
return true; }

public bool RecommendationGUI___StdItem___Shop_MessageBox_CallBack_Button__No(float float_Param_1 = 0, float float_Param_2 = 0, float float_Param_3 = 0) {
// Closes the recommendation; as with Yes, the direct-close flag depends on Classic mode.
GUI_Recommendation_Close();
if ( gameIs == GameIs.Classic ) shopMessageBox_Button_Pressed__CloseDirectly_No_Switch = true;
return true; }

public bool RecommendationGUI___StdItem___Shop_MessageBox_CallBack_Button__GetMoreStars(float float_Param_1 = 0, float float_Param_2 = 0, float float_Param_3 = 0) {
// Opens the shop with the stored return event and parameter; unlike the other callbacks it returns
// false.
GUI_Shop_Open(recommendGUI_Switch_Back_Event, recommendGUI_Switch_Back_Event_Param_Float_1, false, gameIs == GameIs.Classic);
return false; }

public bool RecommendationGUI___SkipLevel___Shop_MessageBox_CallBack_Button__Yes__BuySkipping(float float_Param_1 = 0, float float_Param_2 = 0, float float_Param_3 = 0) {
// Unlike the standard item callbacks, the skip-level callbacks set the direct-close flag in every
// game mode.
Shop_MessageBox_CallBack_BuySkipping_Common();
shopMessageBox_Button_Pressed__CloseDirectly_No_Switch = true;
return true; }
public bool RecommendationGUI___SkipLevel___Shop_MessageBox_CallBack_Button__No(float float_Param_1 = 0, float float_Param_2 = 0, float float_Param_3 = 0) {
// Declining closes the recommendation and sets the same direct-close flag unconditionally.
GUI_Recommendation_Close();
shopMessageBox_Button_Pressed__CloseDirectly_No_Switch = true;
return true; }

}
