/*
 * Runs timed actions from a fixed-size ring buffer of EventOne objects that are allocated once and
 * reused. Add writes into the slot after the last queued event. Update_Do, called repeatedly, runs
 * events from eventCurrent for as long as each one's delay since the previous run has passed.
 * Times come from Time.realtimeSinceStartup, and eventLast_Time ties each event's delay to the one
 * before it.
 */
using UnityEngine;
using System.Diagnostics;

// Description
// A queue of events and actions on time.
public class EventsQueue{

  public float realTime_Last;
  public EventOne[] eventsArr;
  public int eventCurrent;
  public int eventsInQueue;
  public float eventLast_Time;
  
  // Constructor
	public EventsQueue(int events_Count_Max){
	  realTime_Last = Time.realtimeSinceStartup;
	  eventsArr = new EventOne[events_Count_Max];
	  for(int i = 0; i < eventsArr.Length; i++){
	    eventsArr[i] = new EventOne();
	  }
	  eventCurrent = 0;
	  eventsInQueue = 0;
	  eventLast_Time = Time.realtimeSinceStartup;
	}
	
	public void Reinit_Time(){
	  eventLast_Time = Time.realtimeSinceStartup;
	}
	public void Reinit_Time_While_ResourcesLoadUnload(){
	  realTime_Last = Time.realtimeSinceStartup;
	}

  // Add an event to queue
  // param_Float_1 and param_Float_2 : sound of explosion effect, for instance - effect power		
  public void Add(float timeAfterPrevious_Param, EventWhat what_Param, GameObject obj_Param, GUI_Anim guiAnim_Param,
    float param_Float_1 = 0, float param_Float_2 = 0){
    if(eventsInQueue >= eventsArr.Length){
      UnityEngine.Debug.LogError("Eventsqueue. Add. No more events!!");
      return;
    }
    // The new slot wraps around: with 8 slots, eventCurrent 6 and 3 events queued, it is (6+3)%8 =
    // 1.
    int eventNew = (eventCurrent + eventsInQueue) % eventsArr.Length;
    EventOne eventOneNew = eventsArr[eventNew];
    eventOneNew.timeAfterPrevious = timeAfterPrevious_Param;
    eventOneNew.what = what_Param;
    eventOneNew.obj = obj_Param;
    eventOneNew.guiAnim = guiAnim_Param;
    eventOneNew.float_1 = param_Float_1;
    eventOneNew.float_2 = param_Float_2;
    eventsInQueue++;
  }
  public void Add(float timeAfterPrevious_Param, EventWhat what_Param){
    Add(timeAfterPrevious_Param, what_Param, null, GUI_Anim.No, 0, 0);
  }
  public void Add(float timeAfterPrevious_Param, EventWhat what_Param, float param_Float_1_Param, float param_Float_2_Param){
    Add(timeAfterPrevious_Param, what_Param, null, GUI_Anim.No, param_Float_1_Param, param_Float_2_Param);
  }
	
	
  bool update_Do_NowDoing;
	public void Update_Do(){
	  // The flag makes any call that arrives while events are running, such as one from inside Do,
	  // return at once.
	  if(update_Do_NowDoing){
      return; // To avoid recurrence.
    } 
    update_Do_NowDoing = true;
    	
		realTime_Last = Time.realtimeSinceStartup;

		if(eventsInQueue <= 0){
		  update_Do_NowDoing = false;
		  return; 
		}
		
		while(eventsInQueue > 0){
		  EventOne eventCurrentProc = eventsArr[eventCurrent];
		  // The delay counts from when the previous event ran or Reinit_Time was called, not from
		  // when the event was added, and once one event is not yet due, later ones wait too.
		  if(Time.realtimeSinceStartup - eventLast_Time < eventCurrentProc.timeAfterPrevious) break;
		  
      eventCurrentProc.Do();
		  
      eventLast_Time = Time.realtimeSinceStartup;
      eventCurrent++;
      if(eventCurrent >= eventsArr.Length) eventCurrent = 0;
      eventsInQueue--;
      
      if(eventCurrentProc.what == EventWhat.ShowMessageBox) break; // while Message Box there is no reason to do a lot of events
		}
	
		realTime_Last = Time.realtimeSinceStartup;
		
		update_Do_NowDoing = false;
	}
	
} // Class EventsQueue
