/*
 * Serializable recipe list identifiers, numbered 0 to 6 in order from Main through Clothes.
 */
using System;

[Serializable]
public enum RecipeList {
    //====================== THINGS ==================
    Main,
    Weapons,
    Foods,
    //=============Другое==========
    Chemistry,

    Buildings,
    
    //========================= CONSTRUCTIONS =========================
    
    Cook,

    Clothes
}
