/*
 * Serializable item identifiers in numeric blocks: weapons from 0, foods from 100, materials from
 * 300, and tools and every later group from 500.
 */
using System;
[Serializable]
public enum ItemType {
    
    //=========WEAPONS
    Fists,
    
    PickAxe,
    Knife,
    Club,
    Axe,
    Sword,
    Spear,
    Pistol,
    Bow,
    Arrow,
    Rifle,
    FishingPole,
    
    //=========FOODS
    Coconut = 100,
    Banana,
    Potatoes,
    Berries,
    HealthPack,
    Fish,
    Meat,
    FriedMeat,
    Chocolate,
    Soda,
    Water,
    Drugs,
    HealPotion,
    
    //=========OTHER
    Wood = 300,
    Stone,
    Iron,
    Flower,
    Bottle,
    Stick,
    Campfire,
    Matches,
    
    //======== TOOLS
    Map = 500,
    Daybook,
    Flashlight,
    Sunglasses,
    Sandwatches,
    TownSign,
    Newspaper,
    Radio,
    AntiRadSuit,
    AirTank,
    Portal,
    Cave,
    
    AnimalSkin,
    Charcoal,
    Flint,
    Fiber,
    Cloth,
    Leather,
    Rope,
    
    CornSeed,
    SunflowerSeed,
    CarrotSeed,
    Carrot,
    Oil,
    
    
    //==========ЦИВИЛИЗАЦИЯ
    //CLOTHES
    ClothShirt,
    ClothPlants,
    ClothBoots,
    FirstAidAdd,
    
    //====================== BUILDINGS FOR MULTIYA ================
    
    BFloor,
    BWall,
    BWallWW,
    BWallWD,
    BTable,
    BTableM,
    BTableS,
    BStair,
    BBox,
    BBed,
    BRoof,
    BTorch,
    BTableW,
    BTableA,
    BTableB,
    BMetalTrap,

    BWallS,
    BWallSWW,
    BWallSWD,
    BWallSWD2,
    BRoofS,
    BWallSWR,
    well,
    railing1,
    railing2,
    railing3,
    railing4,
    railing5,
    BFloor1,
    BFloor2,
    HTorch,

    //=========== RPG
    YHat,
    YBody,
    YHands,
    YLags,
    YSteps,

    //Рецепты RPG
    Nail,
    Boat,
    MHat,
    MChest,
    MBoots,
    MHands,
    MLags,
    Scrap,
    FriedFish,
    Bag,
    Slime,
    AntiRad,

    SWD,
    Knife_1,
    Hammer_s,
    Hammer_b,
    Bat,
    Plunger,
    CrowBar,
    Shovel,
    HockeyStick,
    Pipe,

    Ak,
    Pistol_01,
    Mp5,

    PistolBullet,
    RifleBullet,

    GunPowder,
    FlintPowder,
    BearBite,

}
