/// <summary>
/// Forms the player can take; each value indexes GameController.forms and BalanceBar.skinSprites.
/// </summary>
public enum PolymorphType {
	Human, Bear, Rabbit, Owl
}
