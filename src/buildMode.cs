/*
 * Serializable build modes: none, normal, or floor-crafting only.
 */
using System;

[Serializable]
public enum buildMode {
    None,
    Normal,
    OnlyFloorCraft
}
