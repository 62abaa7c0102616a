using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shown recipe: have/need of each ingredient, and its craft button.
/// </summary>
public class RecipeDetails : MonoBehaviour {
	public CraftingRecipe recipe;
	public Text countText;

	private static RecipeDetails _instance;
	public static RecipeDetails Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<RecipeDetails>();
			}
			return _instance;
		}
	}

	public void Show (CraftingRecipe shown) {
		recipe = shown;
		UpdateCount();
	}

	public void UpdateCount () {
		if (recipe == null) {
			return;
		}
		string s = recipe.result.ToString() + ":";
		foreach (CraftingIngredient ingredient in recipe.ingredients) {
			s += " " + ingredient.type + " " + RecipesWindow.Have(ingredient.type) + "/" + ingredient.count;
		}
		countText.text = s;
	}

	public void Craft () {
		if (recipe != null && RecipesWindow.CanMake(recipe)) {
			GameController.Instance.CraftItem(recipe);
		}
	}
}
