/*
 * Shows short banners on a HUD panel when gameplay code reports events, switching the panel on and
 * off through its CanvasGroup alpha. Counters and one-shot flags live in static fields of
 * Variables, and Start clears them. Each event method shows its banner on every call, only while
 * its flag is still false, or only on the call that lifts a counter to its threshold. A banner
 * first calls showEventPanel, then writes rich-text markup into the label found by tag, then
 * schedules hideEventPanel after eventPanelTime; showEventPanel cancels any hide already
 * scheduled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreEventManager : SingletonForScripts<ScoreEventManager>
{
		
	/// <summary>
	/// Seconds a banner stays visible before its scheduled hide; every event method passes it to
	/// Invoke.
	/// </summary>
	private const float eventPanelTime = 4.0f;
	/// <summary>
	/// Public, but Start and both show and hide overwrite it with a fresh lookup, so an Inspector
	/// assignment is replaced as soon as Start runs.
	/// </summary>
	public CanvasGroup eventCanvasGroup;
	/// <summary>
	/// Set in Start, but the event methods look the label up by tag again each time instead of
	/// reading this field.
	/// </summary>
	public Text eventText;

	// Use this for initialization
	void Start ()
	{	
		// Start finds the panel by tag, while show and hide walk Hud/TopCenter/bg_Event by child
		// name; FindWithTag returns null for a missing or inactive object, and GetComponent on
		// that null throws.
		eventCanvasGroup = GameObject.FindWithTag("bg_Event").GetComponent<CanvasGroup>();
		eventText = GameObject.FindWithTag("lbl_EventDescription").GetComponent<Text>();
		// The panel starts hidden at alpha 0 before any event fires.
		hideEventPanel ();
		
		// Every counter and flag is cleared whenever this component starts, so thresholds and
		// one-time banners count afresh from that point.
		Variables.eventBooksDropped = 0;
		Variables.eventGlassesBroke = 0;
		Variables.eventBallsHit = 0;
		Variables.eventPlatesDropped = 0;
		Variables.eventVaseBroken = 0;
		Variables.eventTimesMGRSpun = 0;
		Variables.eventTimesScareChicken = 0;
		Variables.eventTimesSteakSmelled = 0;
		Variables.eventInterruptDance = false;
		Variables.eventCatchRat = false;
		Variables.eventLoseRat = false;
		Variables.eventGetAwayCat = false;
		Variables.eventHiddentCat = false;
		Variables.eventSpinMGR = false;
		Variables.eventSwing = false;
		Variables.eventLawnMower = false;
		Variables.eventDogHouseSneak = false;
		Variables.eventSandInFeet = false;
	}

	/// <summary>
	/// Makes the panel visible; callers write the label text after this call and then schedule
	/// their own hide.
	/// </summary>
	public void showEventPanel ()
	{
		// This child-name lookup runs on every show, so the object tagged Hud must keep TopCenter
		// and bg_Event beneath it under exactly these names.
		eventCanvasGroup = GameObject.FindWithTag("Hud").transform.FindChild("TopCenter").FindChild("bg_Event").GetComponent<CanvasGroup>();
		eventCanvasGroup.alpha = 1.0f;
		// A new banner drops the earlier banner's pending hide, so it stays its own full time.
		CancelInvoke ("hideEventPanel");
	}

	/// <summary>
	/// Schedules a hide two seconds out without showing anything; a later showEventPanel cancels it
	/// along with any other pending hide.
	/// </summary>
	public void HideScore ()
	{
		Invoke ("hideEventPanel", 2.0f);
	}
	
	/// <summary>
	/// Hides by alpha only, so the label keeps its last text and the object stays active.
	/// </summary>
	public void hideEventPanel ()
	{
		eventCanvasGroup = GameObject.FindWithTag("Hud").transform.FindChild("TopCenter").FindChild("bg_Event").GetComponent<CanvasGroup>();
		eventCanvasGroup.alpha = 0.0f;
	}

	//Tutorial Level Events
	public void bookDropEvent(){
		// The counter only rises while below 7, so the banner shows exactly once, on the seventh
		// drop: at 6 the call makes it 7 and shows the banner, and from then on calls do nothing
		// until Start clears it.
		if (Variables.eventBooksDropped < 7) {
			Variables.eventBooksDropped ++;
			if (Variables.eventBooksDropped >= 7) {
				showEventPanel ();
				// Unity UI Text renders the size and color tags only when rich text is enabled on
				// the label.
				GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=60><color=yellow>!DOG</color> <color=blue>SCHOLAR!</color></size>";
				// Invoke finds the method by its string name, so renaming hideEventPanel silently
				// stops the hide. Each banner schedules its own hide and cancels the earlier one:
				// after banners at 0 s and 3 s, the panel stays up until 7 s.
				Invoke ("hideEventPanel", eventPanelTime);
			}
		}
	}

	/// <summary>
	/// Shown on every call with no counter or flag; a repeat call restarts the four-second window.
	/// </summary>
	public void NewsPaperEvent(){
		showEventPanel ();
		GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=60><color=red>!Breaking News...!!!</color> <color=blue>Dog Catcher's Coming..!</color></size>";
		Invoke ("hideEventPanel", eventPanelTime);
	}

	public void DustbinEvent(){
		showEventPanel ();
		GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=60><color=red>!YekhhhH...!!!</color> <color=blue>SoO SmellyY..!</color></size>";
		Invoke ("hideEventPanel", eventPanelTime);
	}

	public void CoffeeJarEvent(){
		showEventPanel ();
		GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=60><color=red>!Aaahhhhh.....!!!</color> <color=blue>cappuccino...!</color></size>";
		Invoke ("hideEventPanel", eventPanelTime);
	}

	public void TapOnEvent(){
		showEventPanel ();
		GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=60><color=blue>!HoooOoo Yeahhh...!!!</color> <color=blue>Face Feel Fresh..!</color></size>";
		Invoke ("hideEventPanel", eventPanelTime);
	}

	public void BathEvent(){
		showEventPanel ();
		GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=60><color=blue>!Lalala ...!!!</color> <color=blue>Bath time..!</color></size>";
		Invoke ("hideEventPanel", eventPanelTime);
	}

	public void KeyFinderEvent(){
		showEventPanel ();
		GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=60><color=blue>!HurraaayyyY ...!!!</color> <color=yellow>Let's Drive..!</color></size>";
		Invoke ("hideEventPanel", eventPanelTime);
	}

	public void WashingMacEvent(){
		showEventPanel ();
		GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=60><color=blue>!BlaaaAa ...!!!</color> <color=yellow>So Dirty Clothes..!</color></size>";
		Invoke ("hideEventPanel", eventPanelTime);
	}

	public void PianoPlayEvent(){
		showEventPanel ();
		GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=60><color=blue>!Lalala ...!!!</color> <color=yellow>I am a Disco Dancer..!</color></size>";
		Invoke ("hideEventPanel", eventPanelTime);
	}

	public void HeaterEvent(){
		showEventPanel ();
		GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=60><color=blue>!OMG ...!!!</color> <color=yellow>Its too cold here..!</color></size>";
		Invoke ("hideEventPanel", eventPanelTime);
	}

	public void WaterPlantsEvents(){
		showEventPanel ();
		GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=60><color=blue>!OMG ...!!!</color> <color=yellow>Its too hot here..!</color></size>";
		Invoke ("hideEventPanel", eventPanelTime);
	}

	public void StartCarEvents(){
		showEventPanel ();
		GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=60><color=blue>!HOoo Yaaa ...!!!</color> <color=yellow>Feeling like a Driver..!</color></size>";
		Invoke ("hideEventPanel", eventPanelTime);
	}

	public void FountainEvents(){
		showEventPanel ();
		GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=60><color=blue>!Lets Enjoy !!!</color> <color=yellow>Its party time..!</color></size>";
		Invoke ("hideEventPanel", eventPanelTime);
	}

	public void LampLightEvents(){
		showEventPanel ();
		GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=60><color=blue>!Thank God ...!!!</color> <color=yellow>Its light here..!</color></size>";
		Invoke ("hideEventPanel", eventPanelTime);
	}

	public void DogCaughtEvent(){
		showEventPanel ();
		GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=60><color=blue>!OooHhh Naughty Dog ...!!!</color> <color=yellow> You are Caught ..!</color></size>";
		Invoke ("hideEventPanel", eventPanelTime);
	}

	//DJ Level Events
	public void interruptDanceEvent ()
	{
		// One-shot: the flag is set before showing, so only the first call shows the banner until
		// Start clears the flag.
		if (Variables.eventInterruptDance == false) {
			Variables.eventInterruptDance = true;
			showEventPanel ();
			GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=60><color=#ffa500ff>NEW DANCER IN THE ROOM</color></size>";
			Invoke ("hideEventPanel", eventPanelTime);
		}
	}
	
	public void breakGlassEvent ()
	{
		// Same threshold pattern as book drops, firing only on the sixth broken glass.
		if (Variables.eventGlassesBroke < 6) {
			Variables.eventGlassesBroke++;
			if (Variables.eventGlassesBroke >= 6) {
				showEventPanel ();
				GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=80><color=#add8e6ff>GLASS</color></size> <size=50><color=red>BREAKER</color></size>";
				Invoke ("hideEventPanel", eventPanelTime);
			}
		}
	}
	
	/// <summary>
	/// Shown on every call, unlike the catch and lose banners that follow.
	/// </summary>
	public void ratRunEvent ()
	{
		showEventPanel ();
		GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=40><color=red>CATCH THE </color></size><size=70><color=yellow>RAT</color></size>";
		Invoke ("hideEventPanel", eventPanelTime);
	}
	
	public void catchRatEvent ()
	{
		// Catch and lose keep separate flags, so each result banner can appear once, and showing
		// one does not block the other.
		if (Variables.eventCatchRat == false) {
			Variables.eventCatchRat = true;
			showEventPanel ();
			GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=40><color=#c0c0c0ff>DOG</color> <color=red>VS</color> <color=#c0c0c0ff>MOUSE</color>:</size> \n <size=80><color=#000080ff>DOG WON</color></size>";
			Invoke ("hideEventPanel", eventPanelTime);
		}
	}
	
	public void loseRatEvent ()
	{
		if (Variables.eventLoseRat == false) {
			Variables.eventLoseRat = true;
			showEventPanel ();
			GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=40><color=#c0c0c0ff>DOG</color> <color=red>VS</color> <color=#c0c0c0ff>MOUSE</color>:</size> \n <size=80><color=red>MOUSE WON</color></size>";
			Invoke ("hideEventPanel", eventPanelTime);
		}
	}
	
	public void ballHitEvent ()
	{
		//compare the balls number to determine if i should increment or not
		if (Variables.eventBallsHit < 2) {
			// Fires on the second hit: 0 to 1 shows nothing, 1 to 2 shows the banner, and later
			// calls leave the counter at 2.
			Variables.eventBallsHit ++;
			if(Variables.eventBallsHit>=2) {
				showEventPanel ();
				GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=60><color=#008080ff>DOG BATTER!!</color></size>";
				Invoke ("hideEventPanel", eventPanelTime);
			}
		}
	}

	public void ballToManEvent()
	{
	}
	
	//Family Party Level Events
	public void plateDropEvent ()
	{
		// Fires only on the fourth dropped plate.
		if (Variables.eventPlatesDropped < 4) {
			Variables.eventPlatesDropped ++;
			if (Variables.eventPlatesDropped >= 4) {
				showEventPanel ();
				GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=40><color=blue>DISHES</color></size> <size=80><color=yellow>SERVED!!!</color></size>";
				Invoke ("hideEventPanel", eventPanelTime);
			}
		}
	}
	
	public void vaseBreakEvent ()
	{
		// Fires only on the fifth broken vase.
		if (Variables.eventVaseBroken < 5) {
			Variables.eventVaseBroken ++;
			if(Variables.eventVaseBroken >= 5){
				showEventPanel ();
				GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=60><color=red>OOPS!!</color></size> \n <size=80><color=blue>CLUMSY DOG</color></size>";
				Invoke ("hideEventPanel", eventPanelTime);
			}
		}
	}
	
	public void getCatAwayEvent ()
	{
		if (Variables.eventGetAwayCat == false) {
			Variables.eventGetAwayCat = true;
			showEventPanel ();
			GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=60><color=yellow>SHOO DOG!!</color></size> <size=100><color=red>SHOO!!</color></size>";
			Invoke ("hideEventPanel", eventPanelTime);
		}
	}
	
	public void hiddenCatEvent ()
	{
		if (Variables.eventHiddentCat == false) {
			Variables.eventHiddentCat = true;
			showEventPanel ();
			GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=80><color=green>!!PEEK A BOO!!</color></size>";
			Invoke ("hideEventPanel", eventPanelTime);
		}
	}

	public void rotateMGREvent ()
	{
		// Two independent checks run on each call. The first call shows SPINNIN' through the flag
		// and also bumps the spin counter from 0 to 1. The fourth call shows SPIN FRENZY. The
		// second block only runs while the counter is below 4, so the frenzy banner never repeats.
		if (Variables.eventSpinMGR == false) {
			Variables.eventSpinMGR = true;
			showEventPanel ();
			GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=70><color=yellow>SPINNIN'!!!</color></size>";
			Invoke ("hideEventPanel", eventPanelTime);
		}

		if (Variables.eventTimesMGRSpun < 4) {
			Variables.eventTimesMGRSpun ++;
			if(Variables.eventTimesMGRSpun >= 4){
				showEventPanel ();
				GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=70><color=yellow>SPIN</color> <color=red>FRENZY</color></size>";
				Invoke ("hideEventPanel", eventPanelTime);
			}
		}
	}

	public void swingEvent ()
	{
		if (Variables.eventSwing == false) {
			Variables.eventSwing = true;
			showEventPanel ();
			GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=70><color=#ffa500ff>SWINGIN' DOG</color></size>";
			Invoke ("hideEventPanel", eventPanelTime);
		}
	}
	
	//Boys Room Level Events
	public void lawnMowerEvent ()
	{
		if (Variables.eventLawnMower == false) {
			Variables.eventLawnMower = true;
			showEventPanel ();
			GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=70><color=green>DOG WITH GARDENER SKILLS</color></size>";
			Invoke ("hideEventPanel", eventPanelTime);
		}
	}
	
	public void sneakDogHouseEvent ()
	{
		if (Variables.eventDogHouseSneak == false) {
			Variables.eventDogHouseSneak = true;
			showEventPanel ();
			GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=70><color=black>SNEAKY DOG!!!</color></size>";
			Invoke ("hideEventPanel", eventPanelTime);
		}
	}
	
	public void scareAwayChickenEvent ()
	{
		// Fires only on the third scare.
		if (Variables.eventTimesScareChicken < 3) {
			Variables.eventTimesScareChicken ++;
			if(Variables.eventTimesScareChicken >=3)
			{
				showEventPanel ();
				GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=70><color=#800000ff>HUH!!</color> <color=#ffa500ff>YOU CHICKENED OUT!!!</color></size>";
				Invoke ("hideEventPanel", eventPanelTime);
			}
		}
	}
	
	public void sandyFeetEvent ()
	{
		if (Variables.eventSandInFeet == false) {
			Variables.eventSandInFeet = true;
			showEventPanel ();
			GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=70><color=#ffa500ff>SANDY DOG</color></size>";
			Invoke ("hideEventPanel", eventPanelTime);
		}
	}
	
	public void smellSteakEvent ()
	{
		// Fires only on the fourth smell.
		if (Variables.eventTimesSteakSmelled < 4) {
			Variables.eventTimesSteakSmelled ++;
			if (Variables.eventTimesSteakSmelled >= 4) {
				showEventPanel ();
				GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=60><color=#800000ff>FINGER LICKING STEAK SMELL</color></size>";
				Invoke ("hideEventPanel", eventPanelTime);
			}
		}
	}

	//Boys Room Level Events
	public void teaseBoyEvent ()
	{
		// Reads totalTimesDistrubedBoy without changing it: at 0 the banner says MOM!!, at 1 it
		// says GO AWAY DOG!!!, and at 2 or above nothing is shown.
		if (Variables.totalTimesDistrubedBoy < 2) {
			showEventPanel ();
			if(Variables.totalTimesDistrubedBoy == 1)
				GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=60><color=blue>GO AWAY DOG!!!</color></size>";
			else
				GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=60><color=red>MOM!! THIS DOG IS TEASING ME!!!</color></size>";
			Invoke ("hideEventPanel", eventPanelTime);
		}
	}

	//Race Fence Quest Level Events
	public void dogRaceReadyEvent(){
		// Race banners show on every call; a GO shortly after READY cancels READY's pending hide,
		// so the panel stays up four seconds from GO.
		showEventPanel ();
		GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=60><color=blue>READY!!!</color></size>";
		Invoke ("hideEventPanel", eventPanelTime);
	}

	public void dogRaceGoEvent(){
		showEventPanel ();
		GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=80><color=red>GO!!!!</color></size>";
		Invoke ("hideEventPanel", eventPanelTime);
	}

	public void dogRaceWinEvent(){
		showEventPanel ();
		GameObject.FindWithTag ("lbl_EventDescription").GetComponent<Text> ().text = "<size=50><color=blue>YOU WON THE </color></size><size=70><color=red>RACE!!!</color></size>";
		Invoke ("hideEventPanel", eventPanelTime);
	}
}
