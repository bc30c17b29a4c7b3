using SprotoType;
using UnityEngine;
using Xunit;

public class ErrorTests : KernelGame
{
	// The text of the tip shown, once the tip has gone.
	private static string Tip()
	{
		DialogTips tip = Shown<DialogTips>();
		string text = tip.LabelContent.text;
		tip.DestroySelf();
		RunUntil(() => UnityEngine.Object.FindObjectOfType<DialogTips>() == null);
		return text;
	}

	// A lost-connection error (-1) only tells the player; a login elsewhere (-2) tells the player
	// and restarts the client at the login scene.
	[Fact]
	public void ErrorPushesShowTheirTextAndALoginElsewhereRestarts()
	{
		EnterMainScene(NewPlayer());
		peer.Push<Protocol.s2c.system_error>(new s2c.system_error.request { error_code = -1 });
		Assert.Equal("Connection to the server was lost.", Tip());

		peer.Push<Protocol.s2c.system_error>(new s2c.system_error.request { error_code = -2 });
		RunUntil(() => SceneManager.Instance.CurrentScene == "LoginScene" && SceneManager.Instance.LoadingScene == "None");
		Assert.False(Kernel.Instance.IsPlayerLogined);
		Assert.Equal("Your account logged in on another device.", Tip());
	}

	// A friend search that finds no one, or a friend, tells the player so in the player's
	// language.
	[Fact]
	public void ASearchThatFindsNoOneOrAFriendSaysSoInThePlayersLanguage()
	{
		GlobalChatPanel chat = Open<GlobalChatPanel>(EnterMainScene(NewPlayer()).BtnFriend);
		chat.CurFriendPanel.InputSearch.text = "nobody";
		chat.CurFriendPanel.BtnSearch.onClick.Invoke();
		peer.Reply(peer.Read().session, new c2s.relation_search_player.response { result = -2 });
		Assert.Equal("No player has that name or ID.", Tip());

		chat.CurFriendPanel.BtnSearch.onClick.Invoke();
		peer.Reply(peer.Read().session, new c2s.relation_search_player.response { result = -1 });
		Assert.Equal("This player is already your friend.", Tip());
	}
}
