/*
 * Turns a triggering game object into a challenge report: the object's name is read as a decimal
 * objective id, and registerForChallenge passes that id on to ChallengeManager.updateChallenge.
 * Names whose value is not one of the listed ids produce no call. ChallengeManager then decides
 * whether the id matches the active challenge.
 */
using UnityEngine;

public class ChallengeManagerInterface : SingletonForScripts<ChallengeManagerInterface> {

	/// <summary>
	/// obj.name is parsed with int.Parse in each test, so a name that is not an integer throws a
	/// FormatException at the first comparison, before any branch runs. The branches are checked
	/// top to bottom and the first match wins. Each branch forwards the same number it tested, so
	/// for a listed id the result is the same as passing the parsed value directly.
	/// </summary>
	public void registerForChallenge(GameObject obj){

		// Example: an object named "9215" fails the first test, matches the second and reports
		// 9215; a name of "042" parses as 42, matches no branch and reports nothing.
		if(int.Parse(obj.name).Equals(9218)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(9218);
		}else if(int.Parse(obj.name).Equals(9215)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(9215);
		}else if(int.Parse(obj.name).Equals(9221)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(9221);
		}else if(int.Parse(obj.name).Equals(9211)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(9211);
		}else if(int.Parse(obj.name).Equals(9218)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(9218);
		}else if(int.Parse(obj.name).Equals(9216)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(9216);
		}else if(int.Parse(obj.name).Equals(9220)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(9220);
		}else if(int.Parse(obj.name).Equals(9219)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(9219);
		}else if(int.Parse(obj.name).Equals(9213)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(9213);
		}else if(int.Parse(obj.name).Equals(1)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(1);
		}else if(int.Parse(obj.name).Equals(9223)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(9223);
		}else if(int.Parse(obj.name).Equals(2)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(2);
		}else if(int.Parse(obj.name).Equals(121)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(121);
		}else if(int.Parse(obj.name).Equals(9222)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(9222);
		}else if(int.Parse(obj.name).Equals(6)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(6);
		}else if(int.Parse(obj.name).Equals(17)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(17);
		}else if(int.Parse(obj.name).Equals(18)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(18);
		}else if(int.Parse(obj.name).Equals(15)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(15);
		}else if(int.Parse(obj.name).Equals(9212)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(9212);
		}else if(int.Parse(obj.name).Equals(9214)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(9214);
		}else if(int.Parse(obj.name).Equals(9217)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(9217);
		}else if(int.Parse(obj.name).Equals(9)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(9);
		}else if(int.Parse(obj.name).Equals(10)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(10);
		}else if(int.Parse(obj.name).Equals(11)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(11);
		}else if(int.Parse(obj.name).Equals(12)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(12);
		}else if(int.Parse(obj.name).Equals(13)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(13);
		}else if(int.Parse(obj.name).Equals(14)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(14);
		}else if(int.Parse(obj.name).Equals(801)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(801);
		}else if(int.Parse(obj.name).Equals(802)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(802);
		}else if(int.Parse(obj.name).Equals(803)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(803);
		}else if(int.Parse(obj.name).Equals(804)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(804);
		}else if(int.Parse(obj.name).Equals(805)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(805);
		}else if(int.Parse(obj.name).Equals(806)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(806);
		}else if(int.Parse(obj.name).Equals(807)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(807);
		}else if(int.Parse(obj.name).Equals(808)){
			SingletonForScripts<ChallengeManager>.Instance.updateChallenge(808);
		}
	}
}
