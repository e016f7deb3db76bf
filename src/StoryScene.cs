/*
 * Plays a sequence of story images with dialog lines and then leaves for a menu scene. Each step
 * runs CountingLastDialogTime (fade out, wait, fade in), then SetStoryIndex, which shows the next
 * texture and opens the dialog panel. Update shows lines until all are read, then starts the next
 * step. The PlayerPrefs "Special" key chooses the exit scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StoryScene : MonoBehaviour {
	
	public string gameLevel;
	public GameObject dialogPanel;
	public UILabel dialogLabel;
	public Material storyMat;
	public Material fadescreen;
	public TweenAlpha fader;
	
	public GameObject loadingImg;
	private DataManager dataManager;
	
	private string dialogID;
	private int countingStory;
	private int countingDialog;
	private int dialogCount;
	private bool changeNext;
	private bool fadeIn;
	private bool fadeOut;
	
	public List<Texture> storyList = new List<Texture>();
	public List<float> storyTimeLastDialog = new List<float>();
	#region CodeList
	void Start () {
		dataManager = GameObject.Find("DatabaseListener").GetComponent<DataManager>();
		
		countingStory = 0;
		countingDialog = 0;
		// Text keys take the form story{StoryID}-{panel}-{line}, so with StoryID 2 the first line
		// of panel 1 is "story2-1-1".
		dialogID = "story" + PlayerPrefs.GetInt("StoryID") + "-";
		
		Color t = fadescreen.color;
		t.a = 1f;
		fadescreen.color = t;
		
		StartCoroutine(FadeIn());
		StartCoroutine(CountingLastDialogTime(0f));
	}
	
	void Update () {
		if (fadeIn) {
			if (fadescreen.color.a > 0f) {
				Color t = fadescreen.color;
				// At 3 per second a full fade takes about a third of a second, well inside the one
				// second that FadeIn and FadeOut keep their flag set.
				t.a -= Time.deltaTime*3;
				fadescreen.color = t;
			}
		}
		if (fadeOut) {
			if (fadescreen.color.a < 1f) {
				Color t = fadescreen.color;
				t.a += Time.deltaTime*3;
				fadescreen.color = t;
			}
		}
		
		if (dialogPanel.active) {
			if (countingDialog < dialogCount) {
				dialogLabel.text = TextManager.GetText(dialogID + countingStory + "-" + (countingDialog+1).ToString());
			} else {
				dialogPanel.SetActiveRecursively(false);
				// changeNext stops the transition from starting more than once.
				// CountingLastDialogTime clears it after it starts SetStoryIndex.
				if (!changeNext) {
					changeNext = true;
					StartCoroutine(CountingLastDialogTime(1f));
				}
			}
		}
	}
	
	public IEnumerator FadeIn () {
		fadeIn = true;
		fadeOut = false;
		yield return new WaitForSeconds(1f);
		fadeIn = false;
	}
	
	public IEnumerator FadeOut () {
		fadeOut = true;
		fadeIn = false;
		yield return new WaitForSeconds(1f);
		fadeOut = false;
	}
	
	public void SetStoryActive () {
		storyMat.mainTexture = storyList[countingStory-1];
	}
	
	public IEnumerator CountingLastDialogTime(float seconds) {
		if (!fadeOut) {
			StartCoroutine (FadeOut ());
		}
		
		yield return new WaitForSeconds (seconds);
		
		if (!fadeIn) {
			StartCoroutine (FadeIn ());
		}

		StartCoroutine (SetStoryIndex());
		changeNext = false;
	}
	
	public IEnumerator SetStoryIndex () {
		countingStory ++;
		countingDialog = 0;
		// countingStory is 1-based and indexes storyList[countingStory-1]. With three textures,
		// the fourth call fades out, shows the loading image and loads a scene.
		if (countingStory > storyList.Count) {
			if (!fadeOut) {
				fadeOut = true;
				fader.enabled = true;
			}

			yield return new WaitForSeconds (1f);
			loadingImg.SetActiveRecursively(true);
			yield return new WaitForSeconds (0.5f);
			
			if (!PlayerPrefs.HasKey("Special")) {
				Application.LoadLevel("NewMenu");
			} else {
				PlayerPrefs.DeleteKey("Special");
				Application.LoadLevel("1_Title");
			}
		} else {
			// The "-0" entry holds the panel's line count and must parse as an integer, or
			// int.Parse throws.
			dialogCount = int.Parse (TextManager.GetText(dialogID + countingStory + "-0"));
			SetStoryActive();
			
			yield return new WaitForSeconds (0.5f);
			dialogPanel.SetActiveRecursively(true);
		}
	}
	
	public IEnumerator PressSkip() {
		// The fadeOut check stops a second press from loading the scene twice.
		if (countingStory <= storyList.Count && !fadeOut) {
			fadeOut = true;
			fader.enabled = true;
			
			yield return new WaitForSeconds (1f);
			loadingImg.SetActiveRecursively(true);
			yield return new WaitForSeconds (0.5f);
			
			if (!PlayerPrefs.HasKey("Special")) {
				Application.LoadLevel("NewMenu");
			} else {
				PlayerPrefs.DeleteKey("Special");
				Application.LoadLevel("1_Title");
			}
		}
	}
	
	public void PressNext () {
		if (dialogPanel.active) {
			if (Input.GetMouseButtonUp(0)) {
				countingDialog ++;
			}
		}
	}
	#endregion
}
