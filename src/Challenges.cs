/// <summary>
/// Objective indexes that the animals and the pet compare with the saved challenge index: the
/// puppy's quests (area 4), the kitten's (area 5) and the pet's own (area 0).
/// </summary>
public enum Challenges {
	MEAT = 0,
	FETCH = 1,
	CATCH = 2,
	SLEEP = 4,
	EAT = 5
}
