/*
 * Plain data record for one cat: unlock flags for 6 hats, 5 glasses and 5 shoes, with equipped
 * indices starting at -1.
 */
using UnityEngine;

public class Cat {

	public Cat()
	{
		catNo = 0;
		currHat = -1;
		currGlasses = -1;
		currShoes = -1;
		catUnlocked = false;
	}

	public int catNo {get;set;}
	public bool[] unlockedHats = new bool[6];
	public bool[] unlockedGlasses = new bool[5];
	public bool[] unlockedShoes = new bool[5];
	public int currHat {get;set;}
    public int currGlasses { get; set; }
    public int currShoes { get; set; }
    public bool catUnlocked { get; set; }
}
