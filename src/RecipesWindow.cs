using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Lists the recipes from Resources/Recipes (result;ingredient:count,...) and marks those the
/// backpack can make.
/// </summary>
public class RecipesWindow : MonoBehaviour {
	public Transform recipesGrid;
	public List<CraftingRecipe> recipes;

	private static RecipesWindow _instance;
	public static RecipesWindow Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<RecipesWindow>();
			}
			return _instance;
		}
	}

	private void Awake () {
		foreach (string line in Resources.Load<TextAsset>("Recipes").text.Split('\n')) {
			string[] f = line.Trim().Split(';');
			if (f.Length < 2 || f[0].StartsWith("#")) {
				continue;
			}
			GameObject go = new GameObject("Recipe" + f[0]);
			go.transform.parent = recipesGrid;
			go.AddComponent<Image>();
			CraftingRecipe recipe = go.AddComponent<CraftingRecipe>();
			recipe.result = ItemsSetup.Instance.GetType(f[0]);
			foreach (string part in f[1].Split(',')) {
				string[] p = part.Split(':');
				recipe.ingredients.Add(new CraftingIngredient { type = ItemsSetup.Instance.GetType(p[0]), count = int.Parse(p[1]) });
			}
			recipes.Add(recipe);
		}
	}

	public static bool CanMake (CraftingRecipe recipe) {
		foreach (CraftingIngredient ingredient in recipe.ingredients) {
			if (Have(ingredient.type) < ingredient.count) {
				return false;
			}
		}
		return true;
	}

	public static int Have (ItemType type) {
		return InventoryBackpack.Instance.HaveItem(type) ? InventoryBackpack.Instance.itemsDictionary[type].count : 0;
	}

	/// <summary>
	/// A recipe the backpack can make is shown in full, the others faded.
	/// </summary>
	public void UpdateAvailability () {
		foreach (CraftingRecipe recipe in recipes) {
			recipe.GetComponent<Image>().color = new Color(1, 1, 1, CanMake(recipe) ? 1f : 0.5f);
		}
	}
}
