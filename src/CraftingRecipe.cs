using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One recipe of the recipes window; a press shows it in the recipe details.
/// </summary>
public class CraftingRecipe : MonoBehaviour {
	public ItemType result;
	public List<CraftingIngredient> ingredients;

	public void OnClick () {
		RecipeDetails.Instance.Show(this);
	}
}
