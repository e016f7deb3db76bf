using UnityEngine;

/// <summary>
/// The menu's receiver on "UI Root (2D)": opens the social panel and plays a button's press.
/// </summary>
public class MenuManager : MonoBehaviour {

	public GameObject socialPanel;

	public void OpenSocial(){
		socialPanel.SetActive(true);
	}

	public void ActionButton(GameObject button){
		button.GetComponent<Animation>().Play("Press");
	}
}
