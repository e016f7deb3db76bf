// The story: StoryScene with its dialog panel and label, materials, fader, loading image and blank
// pictures, and a button that sends PressNext on each tap's release.
using System;
using UnityEngine;

namespace Example
{
	public class StoryPlayer
	{
		public StoryScene storyScene;
		public UILabel dialogLabel;

		public static StoryPlayer Build(int storyId, int pictures)
		{
			StoryPlayer story = new StoryPlayer();
			PlayerPrefs.SetInt("StoryID", storyId);
			Program.Make("DatabaseListener", Vector3.zero).AddComponent<DataManager>();
			GameObject scene = Program.Make("StoryScene", Vector3.zero);
			story.storyScene = scene.AddComponent<StoryScene>();
			story.storyScene.dialogPanel = Program.Make("DialogPanel", Vector3.zero);
			story.dialogLabel = Program.Make("DialogLabel", Vector3.zero, story.storyScene.dialogPanel).AddComponent<UILabel>();
			story.storyScene.dialogLabel = story.dialogLabel;
			story.storyScene.dialogPanel.SetActiveRecursively(false);
			story.storyScene.storyMat = new Material();
			story.storyScene.fadescreen = new Material();
			story.storyScene.fader = Program.Make("Fader", Vector3.zero).AddComponent<TweenAlpha>();
			story.storyScene.fader.enabled = false;
			story.storyScene.loadingImg = Program.Make("Loading", Vector3.zero);
			story.storyScene.loadingImg.SetActive(false);
			for (int i = 0; i < pictures; i++) story.storyScene.storyList.Add(new Texture { name = "Picture" + (i + 1) });
			ButtonMessage next = Program.Make("NextButton", Vector3.zero).AddComponent<ButtonMessage>();
			next.target = scene;
			next.functionName = "PressNext";
			return story;
		}

		/// <summary>Runs frames with a tap each second, or with PressSkip once after the first caption,
		/// until a level loads (60 s at most), calling shown(caption) for each caption shown.</summary>
		public void Play(bool skip, Action<string> shown)
		{
			string caption = string.Empty;
			bool skipped = false;
			for (int frame = 1; frame < 60 * 30 && Application.loadedLevelName == null; frame++)
			{
				if (!skip && frame % 30 == 0) EngineHost.Tap(new Vector2(0f, 0f));
				EngineHost.RunFrame(Program.FrameTime);
				if (!storyScene.dialogPanel.activeSelf || dialogLabel.text == caption) continue;
				shown(caption = dialogLabel.text);
				if (skip && !skipped) storyScene.gameObject.SendMessage("PressSkip");
				skipped = skip;
			}
		}

		public static void Run(int storyId, int pictures, bool skip)
		{
			EngineHost.Restart();
			Build(storyId, pictures).Play(skip, caption => Console.WriteLine("caption: " + caption));
		}
	}
}
