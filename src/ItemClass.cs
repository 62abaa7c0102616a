/*
 * Item categories; the first three take 0 to 2, while Clothes is fixed at 100.
 */
using System;
[Serializable]
public enum ItemClass {
    Weapon,
    Food,
    Others,
    Clothes = 100
}
