/*
 * Ways an item can be used; NotSet is -1, so None is 0.
 */
using System;
[Serializable]
public enum ItemUsingType {
    NotSet = -1,
    None,
    Eat,
    Use,

    Equip,

    PlayPhrase,
    Loot,
    Poot,

    Wear
}
