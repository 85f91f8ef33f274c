/*
 * Checks that activePanel creates a panel under GameDriver.Container, that its close button
 * destroys it and that reopening builds a new one. The assembly attribute turns off parallel tests
 * because all tests share static singletons.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class UIManagerTests
{
	[Fact]
	public void OpeningAPanelLoadsItsPrefabAndClosingDestroysIt()
	{
		var game = Play.Boot();
		UIManager ui = UIManager.getInstance();

		ui.activePanel("ExitGamePanel", true);
		game.Wait(0.1f);
		GameObject first = GameDriver.FindObject("ExitGamePanel");
		Assert.NotNull(first);
		Assert.Same(GameDriver.Container, first.transform.parent);
		Assert.True(ui.isPanelActive("ExitGamePanel"));

		game.Click("ExitGamePanel/PauseBg/ResureBtn");
		Assert.False(ui.isPanelActive("ExitGamePanel"));
		// Unity's == returns true for a destroyed object, so this confirms that the panel was
		// destroyed.
		Assert.True(first == null);

		ui.activePanel("ExitGamePanel", true);
		game.Wait(0.1f);
		GameObject second = GameDriver.FindObject("ExitGamePanel");
		Assert.NotNull(second);
		Assert.NotSame(first, second);
		Assert.Empty(Engine.Exceptions);
	}
}
