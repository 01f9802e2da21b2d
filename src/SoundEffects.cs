// The effect IDs that SoundManager's play methods take.

public enum CatSoundEffects { MEOW, EAT }

public enum HumanSoundEffects { MAN, BOY, GIRL }

public enum CollectibleSoundEffects { COIN1, COIN2, COIN3, GEM }

public enum BreakableSoundEffects { VASE, GLASS }

public enum NonLivingSoundEffects { BALL, BOX, BOOK, BLOCK, PLATE }

public enum OtherSoundEffects { CHALLENGEAREA }
