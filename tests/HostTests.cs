/*
 * Drives the menus through the text host. It reads the main menu, taps handlers to open the guns
 * shop and the episode map, and checks the gems, episode levels and lock states shown there.
 */
using Xunit;

public class HostTests
{
	[Fact]
	public void MenusShowThePlayersDataAndTapsRunHandlers()
	{
		using TestHost host = new TestHost();
		Assert.Contains("MainMenu/MainMenuPanel/PlayButton/Text: PLAY", host.Run("show"));

		string shop = host.Run("tap MainMenu OnGunsPressed", "wait 1", "show");
		Assert.Contains("tapped MainMenu MainMenuManager.OnGunsPressed()", shop);
		Assert.Contains("MainMenu/GunsMenu/GemsInHand: 100", shop);

		string map = host.Run("tap GunsMenu OnBackPressed", "tap MainMenu OnPlayPressed", "wait 1", "show");
		Assert.Contains("MainMenu/EpisodeMenu/Episode1/DayLevel: 1", map);
		Assert.Contains("MainMenu/EpisodeMenu/Episode2/SelectButton/Text: Locked", map);

		// Carriage returns are stripped so the exact compare does not depend on the writer's line
		// ending, and a name no active object has is reported as text rather than thrown.
		Assert.Equal("unknown object: Nope (no active object of that name)\n", host.Run("tap Nope OnPlayPressed").Replace("\r", ""));
	}
}
