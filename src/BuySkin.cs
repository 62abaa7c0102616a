using UnityEngine;
using UnityEngine.UI;
public class BuySkin : MonoBehaviour {
	public SkinnedMeshRenderer mesh;
	public Material mat;
	public GameController gc;
	public Image imgRes;
	public Text txtRes;
	public Text txtCount;
	public Text txtCost;
public bool sold;
	public int cost;
	public string txt;
	public int ident;
	public string category;
	public Sprite sp;
	public GameObject coinImage;
	public Image buttonImage;
	public Image background;
	void Awake(){
		imgRes.sprite = sp;
		txtRes.text = txt;
		txtCost.text = cost.ToString();
		txtCount.text = string.Empty;
	}
	void Start(){

		// A skin marked sold in the inspector is stored as owned, so it stays owned across runs.
		if(sold){ PlayerPrefs.SetInt(category + ident,1);}
		sold = PlayerPrefs.GetInt(category + ident,0)==1;
		if(sold){SetSold();}
	}
	public void BuyR(){

		// Points are spent only for an unsold skin. A skin already owned is just equipped again
		// for free.
		if (!sold && gc.scores >= cost){
			gc.scores -= cost;
			sold = true;
			PlayerPrefs.SetInt(category + ident,1);
		}
		if(sold){
			// Until one is chosen, the current skin is the shop's first entry, named by its ident.
			int currentskin = PlayerPrefs.GetInt("current_" + category,int.Parse(this.transform.parent.GetChild(0).name));
			// The shop entry for the current skin is found by a sibling named with its ident.
			Transform current = this.transform.parent.FindChild(currentskin.ToString());
			current.gameObject.GetComponent<BuySkin>().background.color = Color.white;
			mesh.material = mat;
			PlayerPrefs.SetInt("current_" + category,ident);
			SetSold();

		}
	}
	void SetSold(){
		txtCount.text = string.Empty;
		txtCost.text = "Sold";
		buttonImage.enabled = false;
		if(PlayerPrefs.GetInt("current_" + category,int.Parse(this.transform.parent.GetChild(0).name)) == ident){background.color = Color.green;}
		coinImage.SetActive(false);
	}
}
