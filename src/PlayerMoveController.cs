/*
 * Drives the player character in a shop. Mouse clicks are raycast into the scene and turned into a
 * walk target plus a pending task (clearState). A per-frame state machine moves playerState from
 * Idle to Walk to Clear, then counts time at the task until its duration is reached and flags the
 * NPC as cleared. Start shortens task durations and raises speed from the shop's accessories and
 * the player's equipped items. Update starts a new PlayerStateChange coroutine every unpaused
 * frame, which in turn starts PlayerPlayAnimation, so both read and write the same state fields
 * across overlapping coroutines.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(CharacterBehaviour))]
public class PlayerMoveController : CharacterBehaviour {

	/// <summary>
	/// Task kinds the player can be assigned; they are stored as ints in clearState, so comparisons
	/// always go through a cast.
	/// </summary>
	public enum CState{
		None,
		Counter,
		Shelf,
		Ask,
		Delivery,
		Running,
		Sitting,
		Talking,
		Crying,

	}
	/// <summary>
	/// Movement phases; Clear means the player has arrived and is working on the task in
	/// clearState.
	/// </summary>
	public enum PState{
		Idle,
		Walk,
		Clear,
	}
	public int playerState = (int)PState.Idle;
	public int clearState = (int)CState.None;
	public GameManager getGameManager;
	public Vector3 destinationPos;
	public float timeClearCounter;
	public float timeClearShelf;
	public float timeClearAskInfo;
	public float timeClearDelivery;
	public float timeClearCrying;
	public float timeClearSitting;
	public float timeClearRunning;
	public float timeClearTalking;
	/// <summary>
	/// Seconds spent on the current task; it is compared with the matching timeClear field, and it
	/// is reset to zero on completion or on a new click made while not clearing.
	/// </summary>
	public float timeToClear;
	public NpcStandPoint getNPCStand;

	/// <summary>
	/// False while a task at an NPC is in progress, which blocks new clicks in PlayerInput and
	/// selects the Poke animation for Running.
	/// </summary>
	private bool  playerCanControl = true;


	private GameObject cashier;
	private GameObject getObj;

	private float idleTime;

	/// <summary>
	/// Set when the toy accessory is owned, which makes crying tasks play sentGift instead of
	/// Comfort.
	/// </summary>
	private bool haveToy;

	//auto set param
	private DataManager dataManager;
	private ShopProfile shopProfile;

	private Transform door;
	private Transform trans;

	private bool isGameEnd = false;
	/// <summary>
	/// True while a task animation is committed. PlayerMove ignores targets other than Floor while
	/// it is set, and most tasks clear it 0.5 s after they finish.
	/// </summary>
	private bool  isClearing;

	void Start(){
		dataManager = GameObject.Find("DatabaseListener").GetComponent<DataManager>();
		
		DataManager.LoadProfile();
		DataManager.LoadConfig();
		
		shopProfile = DataManager.shopProfile;
		
		cashier = GameObject.Find("Cashier");
		door = GameObject.Find("Sensor").transform;
		trans = transform;
		
		//------CHECK SHOP EQUIPMENT----------------
		for(int i=0;i<shopProfile.storeAccessories.Count;i++){
		 	// Only owned accessories (HasItem == 1) change settings; the camera entry is matched
		 	// but changes nothing here.
		 	if(shopProfile.storeAccessories[i].HasItem == 1){
				if(shopProfile.storeAccessories[i].id == "camera"){
				}else if(shopProfile.storeAccessories[i].id == "scanner"){
					// The scanner halves the counter time and doubles the cashier animation speed,
					// e.g. 4 s becomes 2 s.
					timeClearCounter /= 2;
					cashier.GetComponent<Animation>()["Cashier"].speed *= 2;
				}else if(shopProfile.storeAccessories[i].id == "toy"){
					timeClearCrying /= 2;
					haveToy = true;
				}else if(shopProfile.storeAccessories[i].id == "computer"){
					timeClearAskInfo /= 2;
				}
			}
		}
		
		//------CHECK PLAYER EQUIPMENT--------------

		
		for(int j=0;j<shopProfile.equipments.Count;j++){
		 	if(shopProfile.equipments[j].Type == "Head" && shopProfile.equipments[j].Status == 1){
			}
		 	if(shopProfile.equipments[j].Type == "Body" && shopProfile.equipments[j].Status == 1){
				// Body items subtract a fixed amount from each NPC task time; with timeClearCrying
				// at 3, Body3 leaves 2.1. Every equipped entry applies, and the result is not
				// clamped, so a time at or below zero makes that task finish on its first frame.
				if(shopProfile.equipments[j].id == "Body1"){
					timeClearCrying -= 0.3f;
					timeClearRunning -= 0.3f;
					timeClearSitting -= 0.3f;
					timeClearTalking -= 0.3f;
				}else if(shopProfile.equipments[j].id == "Body2"){
					timeClearCrying -= 0.6f;
					timeClearRunning -= 0.6f;
					timeClearSitting -= 0.6f;
					timeClearTalking -= 0.6f;
				}else if(shopProfile.equipments[j].id == "Body3"){
					timeClearCrying -= 0.9f;
					timeClearRunning -= 0.9f;
					timeClearSitting -= 0.9f;
					timeClearTalking -= 0.9f;
				}
			}
		 	if(shopProfile.equipments[j].Type == "Shoes" && shopProfile.equipments[j].Status == 1){
				if(shopProfile.equipments[j].id == "Shoes1"){
					// Shoes raise the base-class movement speed by 1, 2 or 3.
					charSetting.Speed ++;
				}else if(shopProfile.equipments[j].id == "Shoes2"){
					charSetting.Speed += 2;
				}else if(shopProfile.equipments[j].id == "Shoes3"){
					charSetting.Speed += 3;
				}
			}
		 	if(shopProfile.equipments[j].Type == "Acc" && shopProfile.equipments[j].Status == 1){
				if(shopProfile.equipments[j].id == "Acc1"){
					// Accessories cut counter time after any scanner halving, since the accessory
					// loop runs first: 4 s halves to 2, then Acc2 leaves 1.4.
					timeClearCounter -= 0.3f;
				}else if(shopProfile.equipments[j].id == "Acc2"){
					timeClearCounter -= 0.6f;
				}else if(shopProfile.equipments[j].id == "Acc3"){
					timeClearCounter -= 0.9f;
				}
			}
		}
	}

	/// <summary>
	/// A fresh PlayerStateChange coroutine is started on every unpaused frame, so the state machine
	/// advances once per frame, and any instance that is waiting keeps running alongside later
	/// ones.
	/// </summary>
	void Update () {
		if(!getGameManager.isPause && !getGameManager.isTimeUp){
			PlayerInput();
			StartCoroutine(PlayerStateChange());
		}
		// idleTime counts seconds spent idle and resets whenever the state is not Idle; both
		// branches play stand2.
		if(playerState == (int)PState.Idle){
			idleTime += Time.deltaTime;
			if(idleTime > 2){
				PlayAnimation("stand2");
			}else{
				PlayAnimation("stand2");
			}
		}else idleTime = 0.0f;
	}
	public void LateUpdate(){
	
		Vector3 relative = door.position - trans.position;
		
		// Within 5 units of the door sensor, the player triggers it every frame.
		if(relative.magnitude < 5.0){
			DoorSensor doorSensor = door.GetComponent("DoorSensor") as DoorSensor;
			doorSensor.GetHit();
		}
		
		// isGameEnd makes the deactivation happen once when time runs out.
		if(!isGameEnd && getGameManager.isTimeUp){
			isGameEnd = true;
			gameObject.SetActiveRecursively(false);
		}
	}
	
	
	public void PlayerInput(){
		if(Input.GetMouseButtonDown(0) && playerCanControl && !getGameManager.isPause ){
			// A click made outside a task restarts the task timer; while clearing, the accumulated
			// time is kept.
			if(!isClearing) timeToClear = 0f;
				StartCoroutine(PlayerMove(Input.mousePosition));
		}
	}
	
	/// <summary>
	/// Chooses the animation for the current playerState and clearState, starting a clip only when
	/// it is not already playing, so per-frame calls do not restart it.
	/// </summary>
	public IEnumerator PlayerPlayAnimation(){
		if(playerState == (int)PState.Idle && clearState == (int)CState.None){
			if(!GetComponent<Animation>().IsPlaying("stand2")) PlayAnimation("stand2");
		}else if(playerState == (int)PState.Walk && clearState != (int)CState.Running){
			
			if(!GetComponent<Animation>().IsPlaying("RunEdit") && !GetComponent<Animation>().IsPlaying("RunCatch")){
				PlayAnimation("RunEdit");
			}
			
		}else if(playerState == (int)PState.Walk && clearState == (int)CState.Running){
			if(!GetComponent<Animation>().IsPlaying("RunCatch")){
				PlayAnimation("RunCatch");
			}
		}else if(playerState == (int)PState.Clear && !isClearing){
			
			if(clearState ==  (int)CState.Ask && getGameManager.queueAsking.Count > 0){
				if(!GetComponent<Animation>().IsPlaying("talk")) PlayAnimation("talk");
			}else if(clearState == (int)CState.Counter && getGameManager.queueBuying.Count > 0){
				if(!GetComponent<Animation>().IsPlaying("thinkMoney")){
					PlayAnimation("thinkMoney");
					cashier.GetComponent<Animation>().Play("Cashier");
				}
			}else if(clearState == (int)CState.Crying){
				// Crying uses Comfort, or sentGift when the toy is owned, and sets isClearing so
				// the clip is started once per task.
				if(!haveToy){
					if(!GetComponent<Animation>().IsPlaying("Comfort") && !isClearing){
						isClearing = true;
						PlayAnimation("Comfort");
					}
				}else{
					if(!GetComponent<Animation>().IsPlaying("sentGift") && !isClearing){
						isClearing = true;
						PlayAnimation("sentGift");
					}
				}
			}else if(clearState == (int)CState.Delivery  && getGameManager.queueDeliver.Count > 0){
				
				// Delivery waits 1.75 s before opening the box, then holds the last frame through
				// ClampForever until openBox2 is played on completion.
				yield return new WaitForSeconds(1.75f);
				
				if(!isClearing && !GetComponent<Animation>().IsPlaying("openBox1")){
					GetComponent<Animation>()["openBox1"].wrapMode = WrapMode.ClampForever;
					PlayAnimation("openBox1");
				}
			}else if(clearState == (int)CState.Shelf){
				if(!GetComponent<Animation>().IsPlaying("talk") && !isClearing){
					isClearing = true;
					PlayAnimation("talk");
				}
			}else if(clearState == (int)CState.Sitting && !isClearing){
				if(!GetComponent<Animation>().IsPlaying("Poke")){
					isClearing = true;
					PlayAnimation("Poke");
				}
			}
			else if(clearState == (int)CState.Talking){
				if(!GetComponent<Animation>().IsPlaying("Poke") && !isClearing){
					isClearing = true;
					PlayAnimation("Poke");
				}
			}else if(clearState == (int)CState.Running){
				// While the player can still move, Running keeps the chase clip; once the task
				// locks control, it switches to Poke.
				if(playerCanControl){
					if(!GetComponent<Animation>().IsPlaying("RunCatch")){
						PlayAnimation("RunCatch");
					}
				}else if(!GetComponent<Animation>().IsPlaying("Poke") && !isClearing){
					isClearing = true;
					PlayAnimation("Poke");
				}
			}
			
		}
	}
	
	
	
	

	/// <summary>
	/// Advances playerState each frame. Idle becomes Walk when the base class reports walking, and
	/// Walk becomes Clear on reaching destinationPos. Clear adds frame time toward the task's
	/// duration, marks the NPC, returns to Idle and releases isClearing after a short wait.
	/// </summary>
	public IEnumerator PlayerStateChange(){
		if(playerState == (int)PState.Idle){
			if(charStatus.nowWalk){
				playerState = (int)PState.Walk;
				PlayAnimation("RunEdit");
			}
		}else if(playerState == (int)PState.Walk){
			bool playerWalk = true;
			// Arrival needs exact equality of x and z with destinationPos, which
			// PlayerGetDestination sets; a Floor click does not set it, so that path ends in Idle
			// when walking stops.
			if(destinationPos.x == gameObject.transform.position.x && destinationPos.z == gameObject.transform.position.z ){
				playerState = (int)PState.Clear;
				playerWalk = false;
				PlayAnimation("stand2");
			}else{
				if(clearState == (int)CState.Running){
					StartCoroutine(PlayerPlayAnimation());
				}else if(!charStatus.nowWalk && playerWalk){
				playerState = (int)PState.Idle;
				PlayAnimation("stand2");
				}
			}
		}else if(playerState == (int)PState.Clear ){
			// Ask and Counter serve the first NPC in the game manager's queue; at 60 frames per
			// second, a timeClearAskInfo of 2 is reached after about 120 frames.
			if(clearState == (int)CState.Ask && getGameManager.queueAsking.Count > 0){
					StartCoroutine(PlayerPlayAnimation());
					timeToClear += Time.deltaTime;
					GameObject firstQueueAskInfo =  getGameManager.queueAsking[0];
					NPCControl firstQueueAskInfoComponent = firstQueueAskInfo.GetComponent("NPCControl") as NPCControl;
					firstQueueAskInfoComponent.isClearing = true;
					if(timeToClear >= timeClearAskInfo){
						timeToClear = 0.0f;
						firstQueueAskInfoComponent.clearAskInfo = true;
						firstQueueAskInfoComponent.isClearing = false;
						playerState = (int)PState.Idle;
						clearState = (int)CState.None;
						// The state is reset before the wait, but isClearing stays set for 0.5 s,
						// which keeps PlayerMove's non-floor targets blocked briefly.
						yield return new WaitForSeconds(0.5f);
						isClearing = false; 
					}
			}else if(clearState == (int)CState.Counter &&  getGameManager.queueBuying.Count > 0){
					StartCoroutine(PlayerPlayAnimation());
					
					timeToClear += Time.deltaTime;
					GameObject firstQueueCounter =  getGameManager.queueBuying[0];
					NPCControl firstQueueCounterComponent = firstQueueCounter.GetComponent("NPCControl") as NPCControl;
					firstQueueCounterComponent.isClearing = true;
					if(timeToClear >= timeClearCounter){
						timeToClear = 0.0f;
						firstQueueCounterComponent.clearBuyBook = true;
						firstQueueCounterComponent.isClearing = false;
						playerState = (int)PState.Idle;
						clearState = (int)CState.None;
						PlayAnimation("stand2");
						yield return new WaitForSeconds(0.5f);
						isClearing = false; 
					}
			}else if(clearState == (int)CState.Crying && getObj.GetComponent<NPCControl>() != null && !getObj.GetComponent<NPCControl>().clearCrying){
					playerCanControl = false;
					StartCoroutine(PlayerPlayAnimation());
					timeToClear += Time.deltaTime;
					getObj.GetComponent<NPCControl>().isClearing = true;
					if(timeToClear >= timeClearCrying){
						playerCanControl = true;
						timeToClear = 0.0f;
						getObj.GetComponent<NPCControl>().clearCrying = true;
						getObj.GetComponent<NPCControl>().isClearing = false;
						playerState = (int)PState.Idle;
						PlayAnimation("stand2");
						yield return new WaitForSeconds(0.5f);
						isClearing = false; 
					}
			}else if(clearState == (int)CState.Delivery  && getGameManager.queueDeliver.Count > 0 && !isClearing){
					playerCanControl = false;
					StartCoroutine(PlayerPlayAnimation());
					timeToClear += Time.deltaTime;
					GameObject firstQueueDelivery =  getGameManager.queueDeliver[0];
					NPCControl firstQueueDeliveryComponent = firstQueueDelivery.GetComponent("NPCControl") as NPCControl;
					firstQueueDeliveryComponent.isClearing = true;
					if(timeToClear >= timeClearDelivery){
						timeToClear = 0.0f;
						firstQueueDeliveryComponent.clearDelivery = true;
						firstQueueDeliveryComponent.isClearing = false;
						isClearing = true;
						PlayAnimation("openBox2");
						yield return new WaitForSeconds(2f);
						// Delivery resets its state only after the 2 second openBox2 wait.
						playerState = (int)PState.Idle;
						clearState = (int)CState.None;
						PlayAnimation("stand2");
						playerCanControl = true;
						isClearing = false; 
					}
			}else if(clearState == (int)CState.Running && getObj.GetComponent<NPCControl>() != null && !getObj.GetComponent<NPCControl>().clearKidPlaying){
					playerCanControl = false;
					StartCoroutine(PlayerPlayAnimation());
					timeToClear += Time.deltaTime;
					getObj.GetComponent<NPCControl>().isClearing = true;
					if(timeToClear >= timeClearRunning){
						playerCanControl = true;
						timeToClear = 0.0f;
						getObj.GetComponent<NPCControl>().clearKidPlaying = true;
						getObj.GetComponent<NPCControl>().isClearing = false;
						playerState = (int)PState.Idle;
						PlayAnimation("stand2");
						yield return new WaitForSeconds(0.5f);
						isClearing = false;  
					}
			}else if(clearState == (int)CState.Shelf && getObj.GetComponent<NPCControl>() != null  && !getObj.GetComponent<NPCControl>().clearAskBook){
					playerCanControl = false;
					StartCoroutine(PlayerPlayAnimation());
					timeToClear += Time.deltaTime;
					getObj.GetComponent<NPCControl>().isClearing = true;
					if(timeToClear >= timeClearShelf){
						playerCanControl = true;
						timeToClear = 0.0f;
						getObj.GetComponent<NPCControl>().clearAskBook = true;
						getObj.GetComponent<NPCControl>().isClearing = false;
						playerState = (int)PState.Idle;
						PlayAnimation("stand2");
						yield return new WaitForSeconds(0.5f);
						isClearing = false; 
					}
			}else if(clearState == (int)CState.Sitting && getObj.GetComponent<NPCControl>() != null  && !getObj.GetComponent<NPCControl>().clearSitting){
					playerCanControl = false;
					StartCoroutine(PlayerPlayAnimation());
					timeToClear += Time.deltaTime;
					getObj.GetComponent<NPCControl>().isClearing = true;
					if(timeToClear >= timeClearSitting){
						playerCanControl = true;
						timeToClear = 0.0f;
						getObj.GetComponent<NPCControl>().clearSitting = true;
						getObj.GetComponent<NPCControl>().isClearing = false;
						playerState = (int)PState.Idle;
						PlayAnimation("stand2");
						yield return new WaitForSeconds(0.5f);
						isClearing = false; 
					}
			}else if(clearState == (int)CState.Talking && getObj.GetComponent<NPCControl>() != null  && !getObj.GetComponent<NPCControl>().clearTalking){
					playerCanControl = false;
					StartCoroutine(PlayerPlayAnimation());
					timeToClear += Time.deltaTime;
					getObj.GetComponent<NPCControl>().isClearing = true;
					if(timeToClear >= timeClearTalking){
						playerCanControl = true;
						timeToClear = 0.0f;
						getObj.GetComponent<NPCControl>().clearTalking = true;
						getObj.GetComponent<NPCControl>().isClearing = false;
						playerState = (int)PState.Idle;
						PlayAnimation("stand2");
						yield return new WaitForSeconds(0.5f);
						isClearing = false; 
					}
			}else if(clearState == (int)CState.Ask  ){
				clearState = (int)CState.Ask;
			}else if(clearState == (int)CState.Counter  ){
				clearState = (int)CState.Counter;
			}else if(clearState == (int)CState.Delivery  ){
			}else{
				playerState = (int)PState.Idle;
				clearState = (int)CState.None;
			}
		}
	}

	/// <summary>
	/// Raycasts the click into the scene. By the tag of what was hit, it sets the state,
	/// destination and task, stops any current move, and waits for the new move to finish.
	/// </summary>
	public IEnumerator PlayerMove(Vector2 inputPosition) {

		Ray ray = Camera.main.ScreenPointToRay(inputPosition);
		RaycastHit hit = new RaycastHit();
		// 1 << 9 is 512; inverting it makes the ray hit every layer except layer 9.
		int layerMask = 1 << 9;
		layerMask = ~layerMask;
		if (Physics.Raycast(ray, out hit, Mathf.Infinity, layerMask))
		{
			if (hit.collider.tag == "Floor")
			{
				// A floor click abandons any task and releases isClearing.
				isClearing = false;
				playerState = (int)PState.Walk;
				clearState = (int)CState.None;
				yield return StartCoroutine(StopCharacterMoveTo());
				
				yield return StartCoroutine(
					CharacterMoveTo(hit.collider.gameObject, gameObject, hit.point, false));
			}
			// Clicking the counter or the info desk again while already assigned to it is ignored,
			// so the walk is not restarted.
			if (hit.collider.tag == "Counter" && !isClearing && clearState != (int)CState.Counter){
				playerState = (int)PState.Walk;
				clearState = (int)CState.Counter;
				StandPointControl getComponentStandPoint = hit.collider.GetComponent("StandPointControl") as StandPointControl;
				PlayerGetDestination(getComponentStandPoint.standPlayerPoint);
				yield return StartCoroutine(StopCharacterMoveTo());
				
				yield return StartCoroutine(
					CharacterMoveTo(getComponentStandPoint.standPlayerPoint, gameObject, Vector3.zero, true));
			}
			if (hit.collider.tag == "AskInfo" && !isClearing && clearState != (int)CState.Ask){
				playerState = (int)PState.Walk;
				clearState = (int)CState.Ask;
				StandPointControl getComponentStandPoint = hit.collider.GetComponent("StandPointControl") as StandPointControl;
				PlayerGetDestination(getComponentStandPoint.standPlayerPoint);
				yield return StartCoroutine(StopCharacterMoveTo());
				
				yield return StartCoroutine(
					CharacterMoveTo(getComponentStandPoint.standPlayerPoint, gameObject, Vector3.zero, true));
			}
			// DeliveryPoint has no same-task check, so repeated clicks restart the walk.
			if (hit.collider.tag == "DeliveryPoint" && !isClearing){
				playerState = (int)PState.Walk;
				clearState = (int)CState.Delivery;
				StandPointControl getComponentStandPoint = hit.collider.GetComponent("StandPointControl") as StandPointControl;
				PlayerGetDestination(getComponentStandPoint.standPlayerPoint);
				yield return StartCoroutine(StopCharacterMoveTo());
				
				yield return StartCoroutine(
					CharacterMoveTo(getComponentStandPoint.standPlayerPoint, gameObject, Vector3.zero, true));
			}
			if (hit.collider.tag == "StandPoint" && !isClearing){
				playerState = (int)PState.Walk;
				getNPCStand = hit.collider.gameObject.GetComponent("NpcStandPoint") as NpcStandPoint;
				// Only a stand point occupied by an NPC starts a task; the player walks to the
				// NPC's BackPoint, and the task kind is decided after arrival.
				if(getNPCStand.GetNPC() != null){
					getObj = getNPCStand.GetNPC();
				
					PlayerGetDestination(getObj.transform.FindChild("BackPoint").gameObject);
					yield return StartCoroutine(StopCharacterMoveTo());
				
					yield return StartCoroutine(
						CharacterMoveTo(getObj.transform.FindChild("BackPoint").gameObject, gameObject, Vector3.zero, true));
					SetClearStateNpcOnShelf();
				}
			}
			if (hit.collider.tag == "PlayingPoint" && !isClearing){
				
				getNPCStand = hit.collider.gameObject.GetComponent("NpcStandPoint") as NpcStandPoint;
				
				getObj = getNPCStand.GetNPC();
				
				// clearable is cleared before walking so the same NPC is not taken twice; if the
				// NPC has stopped playing on arrival, the chase task is dropped.
				if(getObj != null && getObj.GetComponent<NPCControl>().clearable){
					getObj.GetComponent<NPCControl>().clearable = false;
					playerState = (int)PState.Walk;
					clearState = (int)CState.Running;
					
					if(getObj != null){
						
						PlayerGetDestination(getObj.transform.FindChild("BackPoint").gameObject);
						yield return StartCoroutine(StopCharacterMoveTo());
						yield return StartCoroutine(
							CharacterMoveTo(getObj.transform.FindChild("BackPoint").gameObject, gameObject, Vector3.zero, true));
								
						if(!getObj.GetComponent<NPCControl>().isPlaying) clearState = (int)CState.None;
					}
				}
			}
		}
	}

	/// <summary>
	/// Maps the NPC's current behaviour to a task kind and consumes its clearable flag; an NPC in
	/// any other behaviour leaves clearState unchanged.
	/// </summary>
	public void SetClearStateNpcOnShelf(){	
		NPCControl getNPCControl = getObj.GetComponent("NPCControl") as NPCControl;
	
		if(getNPCControl.clearable){
			getNPCControl.clearable = false;
			if(getObj != null && getNPCControl.npcState == NPCControl.StateBehaviour.AskBook){
				clearState = (int)CState.Shelf;
			}else if(getObj != null && getNPCControl.npcState == NPCControl.StateBehaviour.Crying){
				clearState = (int)CState.Crying;
			}else if(getObj != null && getNPCControl.npcState == NPCControl.StateBehaviour.Sitting){
				clearState = (int)CState.Sitting;
			}else if(getObj != null && getNPCControl.npcState == NPCControl.StateBehaviour.Talking){
				clearState = (int)CState.Talking;
			}
		}
	}

	/// <summary>
	/// Stores the target position that PlayerStateChange compares against for arrival.
	/// </summary>
	public void PlayerGetDestination(GameObject destinationObject){
		destinationPos = destinationObject.transform.position;
	} 

	/// <summary>
	/// Every clip change cross-fades over 0.1 s.
	/// </summary>
	public void PlayAnimation(string animationName){
    		GetComponent<Animation>().CrossFade(animationName,0.1f);
	}
} 
