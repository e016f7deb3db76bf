/*
 * Drives the Cheer pop-up and StoryPlayer through their Review, Social and News answers and
 * through a played or skipped story. News comes from a local HTTP server that ServeNews starts;
 * the WWW stub sends every request there because WWW_BASE_URL replaces each URL's scheme and host.
 * Dispose stops that server and clears the variable so the next test's requests are not
 * redirected.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Example;
using UnityEngine;
using Xunit;

public class PopUpAndStoryTests : IDisposable
{
	private HttpListener server;

	public PopUpAndStoryTests()
	{
		Fresh.Start();
	}

	public void Dispose()
	{
		server?.Close();
		Environment.SetEnvironmentVariable("WWW_BASE_URL", null);
	}

	/// <summary>A news server on this machine: the reply for the news, a few bytes for any .png.</summary>
	private void ServeNews(string reply)
	{
		// Binding to port 0 lets the system choose a free port, which is read and released so
		// HttpListener can take it.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		string baseUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Environment.SetEnvironmentVariable("WWW_BASE_URL", baseUrl);
		// With no reply the variable still points at the released port, so each request fails to
		// connect and WWW reports an error.
		if (reply == null) return;
		server = new HttpListener();
		server.Prefixes.Add(baseUrl + "/");
		server.Start();
		Task.Run(() =>
		{
			while (server.IsListening)
			{
				HttpListenerContext context;
				// Closing the listener in Dispose makes GetContext throw, which ends this loop.
				try { context = server.GetContext(); } catch (HttpListenerException) { return; }
				// Any path ending in .png gets the bytes 1, 2, 3, which the image test compares
				// with the texture.
				byte[] body = context.Request.Url.AbsolutePath.EndsWith(".png") ? new byte[] { 1, 2, 3 } : Encoding.UTF8.GetBytes(reply);
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		});
	}

	/// <summary>
	/// In order: message label, image label, image texture, each by its own active flag.
	/// </summary>
	private static bool[] Shown(Cheer cheer)
	{
		return new[] { cheer.msgLabel.gameObject.activeSelf, cheer.imageLabel.gameObject.activeSelf, cheer.imageTexture.gameObject.activeSelf };
	}

	[Fact]
	public void ReviewYesRemembersTheReviewAndOpensTheStore()
	{
		Cheer cheer = Cheer.Build();
		cheer.Open("Review");
		Assert.Equal("Enjoying the shop? Please leave us a review!", cheer.msgLabel.text);

		string output = Fresh.Output(() => cheer.Answer(true));

		Assert.Equal(1, PlayerPrefs.GetInt("GameReviewed"));
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.bookstoredash", output);
		// Find returns only active objects, so null means the pop-up is closed or gone.
		Assert.Null(GameObject.Find("CheerPopUp"));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void SocialPressesTheButtonAndYesOpensTheSocialPanel(bool yes)
	{
		Cheer cheer = Cheer.Build();
		cheer.Open("Social");

		cheer.Answer(yes);

		Assert.True(cheer.buttonSocial.IsPlaying("Press"));
		Assert.Equal(yes, cheer.socialPanel.activeSelf);
		Assert.Null(GameObject.Find("CheerPopUp"));
		// GetInt gives 0 for a missing key, so this also holds when Answer never wrote
		// GameReviewed.
		Assert.Equal(0, PlayerPrefs.GetInt("GameReviewed"));
	}

	[Fact]
	public void NewsWithAnImageShowsItAndYesOpensItsUrl()
	{
		ServeNews("{\"message\": \"Sale today\", \"url\": \"https://news.example/sale\", \"image\": \"https://news.example/banner.png\"}");
		Cheer cheer = Cheer.Build();

		cheer.Open("News");

		Assert.Equal("Sale today", cheer.imageLabel.text);
		Assert.Equal(new[] { false, true, true }, Shown(cheer));
		Assert.Equal(new byte[] { 1, 2, 3 }, cheer.imageTexture.mainTexture.bytes);
		Assert.Contains("OpenURL: https://news.example/sale", Fresh.Output(() => cheer.Answer(true)));
	}

	[Theory]
	[InlineData("{\"message\": \"Open late\", \"url\": \"https://news.example/late\"}", true)]
	[InlineData("{\"code\": 404}", false)]
	[InlineData(null, false)]
	public void NewsWithoutAnImageShowsOnlyTheMessageAndFailedNewsNothing(string reply, bool shown)
	{
		ServeNews(reply);
		Cheer cheer = Cheer.Build();

		cheer.Open("News");

		// A reply without an image shows only the message; an error body or no server shows
		// nothing and leaves the label empty.
		Assert.Equal(new[] { shown, false, false }, Shown(cheer));
		Assert.Equal(shown ? "Open late" : string.Empty, cheer.msgLabel.text);
		Assert.Null(cheer.imageTexture.mainTexture);
	}

	[Theory]
	[InlineData(false, "NewMenu")]
	[InlineData(true, "1_Title")]
	public void StoryShowsACaptionATapThenLoadsTheNextLevel(bool special, string level)
	{
		// With Special set the story leads to 1_Title and the key is deleted; without it the level
		// is NewMenu.
		if (special) PlayerPrefs.SetInt("Special", 1);
		StoryPlayer story = StoryPlayer.Build(1, 2);
		List<string> captions = new List<string>();

		story.Play(false, captions.Add);

		Assert.Equal(new[] { "Grandpa left me his old bookshop.", "It is dusty, but it is mine.", "Time to open the doors!" }, captions);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.False(PlayerPrefs.HasKey("Special"));
		// The material ends on the second picture of the story's list.
		Assert.Same(story.storyScene.storyList[1], story.storyScene.storyMat.mainTexture);
	}

	[Fact]
	public void StorySkipLoadsAtOnce()
	{
		StoryPlayer story = StoryPlayer.Build(1, 2);
		List<string> captions = new List<string>();

		story.Play(true, captions.Add);

		// Skipping stops after the first caption and turns the fader on.
		Assert.Equal(new[] { "Grandpa left me his old bookshop." }, captions);
		Assert.Equal("NewMenu", Application.loadedLevelName);
		Assert.True(story.storyScene.fader.enabled);
	}
}
