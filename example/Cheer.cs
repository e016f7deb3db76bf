// The cheer pop-up under its anchor, with the "Camera", the menu's "UI Root (2D)" and its social
// panel, and "ButtonSocial".
using System;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Builds the cheer pop-up's scene and drives it from outside. Build wires the widgets into the
	/// CheerInterfaceManager, Open and Answer feed it a mode and a reply, and Run prints what the
	/// pop-up shows and what the reply changed.
	/// </summary>
	public class Cheer
	{
		public CheerInterfaceManager popUp;
		public UILabel msgLabel;
		public UILabel imageLabel;
		public UITexture imageTexture;
		public GameObject socialPanel;
		public Animation buttonSocial;

		public static Cheer Build()
		{
			Cheer cheer = new Cheer();
			// This camera's tag is never set to MainCamera, so Camera.main, which requires that
			// tag, does not return it.
			Program.Make("Camera", Vector3.zero).AddComponent<Camera>();
			GameObject anchor = Program.Make("Anchor", Vector3.zero);
			anchor.AddComponent<UIAnchor>();
			cheer.popUp = Program.Make("CheerPopUp", Vector3.zero, anchor).AddComponent<CheerInterfaceManager>();
			cheer.msgLabel = Program.Make("MessageLabel", Vector3.zero, cheer.popUp.gameObject).AddComponent<UILabel>();
			cheer.imageLabel = Program.Make("ImageLabel", Vector3.zero, cheer.popUp.gameObject).AddComponent<UILabel>();
			cheer.imageTexture = Program.Make("ImageTexture", Vector3.zero, cheer.popUp.gameObject).AddComponent<UITexture>();
			cheer.popUp.msgLabel = cheer.msgLabel;
			cheer.popUp.imageLabel = cheer.imageLabel;
			cheer.popUp.imageTexture = cheer.imageTexture;
			// MessageLabel, ImageLabel, ImageTexture and Frame become the pop-up's children in
			// this order, because setting a parent appends to its child list, and Run prints them
			// in that order.
			cheer.popUp.frameTexture = Program.Make("Frame", Vector3.zero, cheer.popUp.gameObject).AddComponent<UISprite>();
			GameObject root = Program.Make("UI Root (2D)", Vector3.zero);
			cheer.socialPanel = Program.Make("SocialPanel", Vector3.zero, root);
			// The panel starts hidden so that Run's last lines show whether the answer opened it.
			cheer.socialPanel.SetActive(false);
			root.AddComponent<MenuManager>().socialPanel = cheer.socialPanel;
			cheer.buttonSocial = Program.Make("ButtonSocial", Vector3.zero).AddComponent<Animation>();
			return cheer;
		}

		/// <summary>Sets the mode and runs frames until the news, if any, has arrived (5 s at most).</summary>
		public void Open(string mode)
		{
			popUp.SetMode(mode);
			EngineHost.RunFrame(Program.FrameTime);
			// With realTime set, each frame also sleeps 1/30 s of wall-clock time, so work outside
			// the frames gets up to about 5 real seconds to finish.
			Program.RunFramesUntil(() => EngineHost.RunningCoroutines == 0, 5f, true);
		}

		/// <summary>Yes or No, as NGUI's buttons send them.</summary>
		public void Answer(bool yes)
		{
			popUp.gameObject.SendMessage(yes ? "PressYes" : "PressNo");
			// Press goes before Click, as a tap sends them. The frame after both lets whatever
			// they start run once before Run reads the results.
			popUp.gameObject.SendMessage(yes ? "ClickYes" : "ClickNo");
			EngineHost.RunFrame(Program.FrameTime);
		}

		public static void Run(string mode, bool yes)
		{
			EngineHost.Restart();
			Cheer cheer = Build();
			cheer.Open(mode);
			Console.WriteLine("message: " + cheer.msgLabel.text);
			Console.WriteLine("image label: " + cheer.imageLabel.text);
			for (int i = 0; i < cheer.popUp.transform.childCount; i++)
			{
				GameObject part = cheer.popUp.transform.GetChild(i).gameObject;
				Console.WriteLine("{0} shown: {1}", part.name, part.activeSelf);
			}
			Texture texture = cheer.imageTexture.mainTexture;
			Console.WriteLine("texture: " + (texture == null ? "none" : texture.bytes.Length + " bytes"));
			cheer.Answer(yes);
			Console.WriteLine("GameReviewed: " + PlayerPrefs.GetInt("GameReviewed"));
			Console.WriteLine("pop-up gone: " + (GameObject.Find("CheerPopUp") == null));
			Console.WriteLine("social panel open: " + cheer.socialPanel.activeSelf);
			// A clip that neither loops nor clamps counts as playing for one second of host time
			// after Play, so a press started while answering still shows after the single 1/30 s
			// frame.
			Console.WriteLine("ButtonSocial pressed: " + cheer.buttonSocial.IsPlaying("Press"));
		}
	}
}
