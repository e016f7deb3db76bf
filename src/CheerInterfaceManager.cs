using UnityEngine;
using System.Collections;
using MiniJSONDecode;
using System.Collections.Generic;

public class CheerInterfaceManager : MonoBehaviour
{
	public UILabel msgLabel;
	public UILabel imageLabel;
	public UITexture imageTexture;
	public UISprite frameTexture;
	
	private string mode;
	private string targetURL;
	private string imageURL;
	
	private static Dictionary<string, int> dx;
	
	void Start ()
	{
		gameObject.transform.parent.GetComponent<UIAnchor>().uiCamera = GameObject.Find("Camera").GetComponent<Camera>();
	}
	
	public void SetMode(string val)
	{
		Vector3 tempPos = transform.localPosition;
		transform.localPosition = new Vector3(tempPos.x,tempPos.y,-10.0f);
		
		mode = val;
		if(mode != "News") 
		{
			imageLabel.gameObject.SetActive(false);
			imageTexture.gameObject.SetActive(false);
			frameTexture.gameObject.SetActive(false);
			msgLabel.text = TextManager.GetText( "Cheer_" + mode );
		}
		else
		{
			for (int i=0; i<transform.childCount; ++i)
			{
				transform.GetChild(i).gameObject.SetActive(false);
			}
			StartCoroutine(GetNews());
		}
	}
	
	
	public void ClickYes()
	{
		switch(mode)
		{
		case "Review":  
			Debug.Log("Go to review site"); 
			PlayerPrefs.SetInt("GameReviewed",1);
			Destroy(gameObject);
			string storeURL = string.Empty;
			#if UNITY_IPHONE
			storeURL = "https://itunes.apple.com/us/app/appname/id"+Application.appId;
			#else
			storeURL = "https://play.google.com/store/apps/details?id=com.example.bookstoredash";
			#endif
			Application.OpenURL(storeURL);
			break;
			
		case "Social":  
			Debug.Log("Go to social screen"); 
			Destroy(gameObject);
			GameObject go =  GameObject.Find("UI Root (2D)");
			go.SendMessage("OpenSocial");
			break;
		case "News":
			Destroy(gameObject);
			Application.OpenURL(targetURL);
			break;
		}
	}
	
	public void ClickNo()
	{
		Destroy(gameObject);
	}
	
	public IEnumerator GetNews()
	{
		string URL = "https://news.example/appnews/?app_id=YOUR_APP_ID";
		
		WWW www = new WWW(URL);
		yield return www;
		if (!string.IsNullOrEmpty(www.error)) 
		{
			yield break;
		}
		
		IDictionary response = Json.Deserialize(www.text) as IDictionary;
		
		if (response["code"] != null) 
		{
			yield break;
		}
		else
		{
			for (int i=0; i<transform.childCount; ++i)
			{
				transform.GetChild(i).gameObject.SetActive(true);
			}
		}
		
		targetURL = response["url"].ToString();
		
		if (response["image"] != null)
		{
			msgLabel.gameObject.SetActive(false);
			imageURL = response["image"].ToString();
			
			imageLabel.text = response["message"].ToString();
			WWW request = new WWW(response["image"].ToString());
			yield return request;
			if (!string.IsNullOrEmpty(request.error)) 
			{
				yield break;
			}
			imageTexture.mainTexture = request.texture;
		}
		else
		{
			imageLabel.gameObject.SetActive(false);
			imageTexture.gameObject.SetActive(false);
			frameTexture.gameObject.SetActive(false);
			msgLabel.text = response["message"].ToString();
		}
		
	}
	
	public void PressYes()
	{
		if(mode == "Social")
		{
			GameObject go =  GameObject.Find("UI Root (2D)");
			GameObject buttonSocial = GameObject.Find("ButtonSocial");
			go.SendMessage("ActionButton",buttonSocial);
		}
	}
	
	public void PressNo()
	{
		if(mode == "Social")
		{
			GameObject go =  GameObject.Find("UI Root (2D)");
			GameObject buttonSocial = GameObject.Find("ButtonSocial");
			go.SendMessage("ActionButton",buttonSocial);
		}
	}
}
