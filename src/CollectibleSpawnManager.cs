/*
 * Randomly reveals a capped number of pre-placed coins and gems when the scene starts, after
 * resetting the collected counters in Variables. Each spawn method walks its inspector-assigned
 * array in order, gives every entry a 50% chance to be shown, and stops once its cap is reached: 5
 * bronze, 3 gold, 2 platinum and 2 gems.
 */
using UnityEngine;

public class CollectibleSpawnManager : MonoBehaviour {


	public GameObject[] coinsBronze;
	public GameObject[] coinsGold;
	public GameObject[] coinsPlatinum;
	public GameObject[] gems;


	void Start () {
		UserPrefs.Load();
		Variables.bronzeCoinsCollected = 0;
		Variables.goldCoinsCollected = 0;
		Variables.platinumCoinsCollected = 0;
		Variables.gemsCollected = 0;

		spawnBronzeCoins();
		spawnGoldCoins();
		spawnPlatinumCoins();
		spawnGems();
	}

	/// <summary>
	/// Random.Range(0,2) returns 0 or 1, so each coin has an even chance. Because the walk stops at
	/// the cap, earlier array entries are more likely to appear, and fewer than five may show if
	/// the array runs out first.
	/// </summary>
	public void spawnBronzeCoins(){
		int totalCoinsSpawned = 0;
		bool[] isSpawnd = new bool[coinsBronze.Length];
		for(int i=0; i<coinsBronze.Length; i++){
			if(Random.Range(0,2) == 0){
				isSpawnd[i] = true;
				coinsBronze[i].GetComponent<Coin>().showCoin();
				totalCoinsSpawned++;
			}

			if(totalCoinsSpawned == 5){
				break;
			}
		}
	}

	public void spawnGoldCoins(){
		int totalCoinsSpawned = 0;
		bool[] isSpawnd = new bool[coinsGold.Length];
		for(int i=0; i<coinsGold.Length; i++){
			if(Random.Range(0,2) == 0){
				isSpawnd[i] = true;
				coinsGold[i].GetComponent<Coin>().showCoin();
				totalCoinsSpawned++;
			}
			
			if(totalCoinsSpawned == 3){
				break;
			}
		}
	}

	public void spawnPlatinumCoins(){
		int totalCoinsSpawned = 0;
		bool[] isSpawnd = new bool[coinsPlatinum.Length];
		for(int i=0; i<coinsPlatinum.Length; i++){
			if(Random.Range(0,2) == 0){
				isSpawnd[i] = true;
				coinsPlatinum[i].GetComponent<Coin>().showCoin();
				totalCoinsSpawned++;
			}
			
			if(totalCoinsSpawned == 2){
				break;
			}
		}
	}
	
	public void spawnGems(){
		
		int totalGemsSpawned = 0;
		bool[] isSpawnd = new bool[gems.Length];
		for(int i=0; i<gems.Length; i++){
			if(Random.Range(0,2) == 0){
				isSpawnd[i] = true;
				gems[i].GetComponent<Gem>().showGem();
				totalGemsSpawned++;
			}
			
			if(totalGemsSpawned == 2){
				break;
			}
		}
	}
}
