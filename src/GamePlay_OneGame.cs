/*
 * Applies jet-flame damage to a monster that stays inside the flame's trigger, scaling it down as
 * health drops and launching it as a dead physics body once health reaches the death threshold. A
 * killed monster moves to the not-traced layer, which stops it being damaged again here and stops
 * it killing the ball in Ball_AndTrigger. Each death also places a free star bonus at the
 * monster's position.
 */
using UnityEngine;



public partial class GamePlay : GamePlayMono {
	
	public void OneGame_AndTrigger ( OneGameObj oneGameUs, Collider other, bool itStay ) {
		if ( ! Ball_Is_InGamePlay() )  return;
		
		ObjOne oneUs = oneGameUs.one;
		// The effect needs three things: flame-layer contact, an object that belongs to one of the
		// launchable monster types, and a monster not already dead.
		if ( ( other.gameObject.layer == Layer_JetFlame_Num )      &&      ObjType.Arr_IsHaveOne ( obstacleMonsters_Arr2Launch, oneUs )    &&      ( oneUs.obj.layer != Layer_Not_Traced_Num )   ) {
			// JetFlame_Damage is a per-second rate. At 50 per second and a 0.02 s frame, the
			// monster loses 1 health.
			float damage = JetFlame_Damage * Time.deltaTime;
			oneGameUs.health -= damage;
			if( oneGameUs.health <= JetFlame_Health_Monster_Die ) {
				statistic_MonstersHit ++;
				
				if( oneUs.animator ) {
					oneUs.animator.Off();
				}
				
				
				Rigidbody har = oneUs.obj.GetComponent<Rigidbody>();
			    har.useGravity = true;
				har.isKinematic = false;
			    float speedAng = Random.Range ( JetFlame_Monster_Die_AngSpeed_Rnd_Min, JetFlame_Monster_Die_AngSpeed_Rnd_Max );
				
				float speedX = Random.Range ( JetFlame_Monster_Die_Speed_X_Rnd_Min, JetFlame_Monster_Die_Speed_X_Rnd_Max );
				// The monster flies off with the ball's horizontal speed when the ball moves
				// faster than 0.1 sideways, and with a random speed otherwise.
				if( Mathf.Abs( ballRig.velocity.x ) > 0.1 ) {
					speedX = ballRig.velocity.x;
				}
				
				float speedY = Random.Range ( JetFlame_Monster_Die_Speed_Y_Rnd_Min, JetFlame_Monster_Die_Speed_Y_Rnd_Max );
				
			    har.velocity = new Vector3 ( speedX, speedY, 0 );
				har.angularVelocity = new Vector3 ( 0, 0, ballRig.angularVelocity.z + speedAng );
				
				ProcsUnityMy.ObjectAndChildren_ToLayer ( har.gameObject, Layer_Not_Traced_Num );
				
				Audio_PlayClipAtPoint ( monster_Die_Sound, ballTr.position, false, 1   );
				
				ObjOne bonusStar = bonusStar_Type.GetFree_SetUsedSetActiveTrue ( false );
				if( ! bonusStar ) {
					Debug.LogError ( "GamePlay OneGame_AndTrigger. Cant get free star. obj = "+DebugMy.Hier( this.gameObject ) + ". [GamePlay. ]" );
					return;
				}
				// The star takes the monster's current position.
				bonusStar.transf.position =  oneGameUs.transform.position;
			}
			else {
				// Health is read as a percentage of the initial scale, so health 60 shrinks the
				// monster to 0.6 of its initial scale.
				Vector3 newScale = oneUs.ot.scale_Initial * ( oneGameUs.health/100 );
				oneGameUs.transform.localScale = newScale;
			}
			
		}

	}
	
	/// <summary>
	/// Both callbacks do nothing unless playingNow is set, and then forward to the shared routine.
	/// </summary>
	public void OneGame_OnTriggerEnter ( OneGameObj oneUs, Collider other )   {
		if( ! playingNow ) { return; }
		OneGame_AndTrigger ( oneUs, other, false );
	}

	public void OneGame_OnTriggerStay ( OneGameObj oneUs, Collider other )   {
		if( ! playingNow ) { return; }
		OneGame_AndTrigger ( oneUs, other, true );
	}

}
