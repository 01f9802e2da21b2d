using UnityEngine;

/// <summary>
/// One script serves two roles. The object named SwitchScene starts the menu, and any other copy
/// acts as a trigger that offers an area switch.
/// </summary>
public class SwitchScene : MonoBehaviour {
	
	EventHandler eventHandler;
	
	void Start() {
		// For menu screens.
		if (gameObject.name.Equals("SwitchScene")){
			// Switch to menu.
			SingeltonBase<MenuManager>.Instance.StartMenu();
			SingeltonBase<SoundManager>.Instance.setGameLevelSounds(GameManager.SoundState.MENUSOUND);
		}
		// For Episode screens.
		else{
			eventHandler = GameObject.FindWithTag("Manager").GetComponent<EventHandler>();
		}
	}
	
	// If the player enters the trigger, show the switch button.
	void OnTriggerEnter (Collider obj) {
		if(obj.CompareTag("Player")){
			// Variables.envSwitch tracks whether the switch button is shown. Entering sets it and
			// leaving clears it.
			Variables.envSwitch = true;
			eventHandler.showTriggerButton();
		}
	}
	
	void OnTriggerExit (Collider obj){
		if(obj.CompareTag("Player")){
			Variables.envSwitch = false;
			eventHandler.hideTriggerButton();
	
		}
			
	}
}
