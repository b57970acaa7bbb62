/*
 * Checks that adding GameApp to a GameObject sets Globals.gGameApp and creates the profile and
 * texts, and that the language postfix picks which text file is read.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameAppTests : GameTestBase
{
	[Fact]
	public void StartSetsGameAppWithUserAndTexts()
	{
		GameApp app = new GameObject("GameApp").AddComponent<GameApp>();

		Assert.Same(app, Globals.gGameApp);
		Assert.NotNull(app.User);
		Assert.Equal("Task", app.TextManager.GetGameText(1));
	}

	[Fact]
	public void TextsLoadForTheLanguagePostfix()
	{
		Globals.gLangPostfix = "_test";
		StartGame();
		GameTextManager texts = Globals.gGameApp.TextManager;
		StringWriter log = new StringWriter();
		TextWriter savedError = Console.Error;
		// The stub's Debug.LogError writes to Console.Error, so redirecting it captures the log
		// for the missing id 99; the finally block restores it so that later tests log normally.
		Console.SetError(log);
		try
		{
			Assert.Equal("Inner  spaces stay", texts.GetGameText(1));
			Assert.Equal("Plain", texts.GetGameText(2));
			Assert.Equal(" ", texts.GetGameText(5));
			Assert.Equal(string.Empty, texts.GetGameText(7));
			Assert.Equal(string.Empty, texts.GetGameText(99));
		}
		finally
		{
			Console.SetError(savedError);
		}
		Assert.Contains("TextId 99", log.ToString());
	}
}
