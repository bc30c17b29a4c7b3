using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using SprotoType;
using UnityEngine;
using Xunit;
using Payments = SprotoType.s2c.system_notify_player_avilable_payment.request;

public class MallTests : IDisposable
{
	private readonly string dataDir = Path.Combine(Path.GetTempPath(), "mall-tests-" + Guid.NewGuid().ToString("N"));
	private readonly TestPeer peer = new TestPeer();

	// Set up as Kernel.Init and EnterGameScene set the game up; then connected as the login
	// connects, and the player made from the base info the server pushes: 100 gold, never paid.
	public MallTests()
	{
		StandInEngine.Reset();
		StandInEngine.PersistentDataPath = dataDir;
		bool ready = false;
		ResourceManager.Instance.Init(() => ready = true);
		RunUntil(() => ready);
		NetworkManager.Instance.Init();
		UIManager.Instance.Init().Reset(); // no tip keys left by earlier tests
		LanguageManager.Instance.Init();
		InfoManager.Instance.Init();
		FBSdkHelper.Ins.InitFB(null);
		ready = false;
		Loom.Instance.StartCoroutine(ResourceManager.Instance.LoadInitialResource(() =>
		{
			UIManager.Instance.InitGlobalCanvas();
			GenericResourceManager.Init();
			ready = true;
		}));
		RunUntil(() => ready);
		// The main scene's red-dot keeper, which reward screens call; its dots (Start) need the
		// main screen, so it stays disabled.
		new GameObject("MainScene").AddComponent<RedPointController>().enabled = false;

		NetworkManager.Instance.ConnectServer("127.0.0.1", peer.Port, null);
		peer.Accept();
		var push = new s2c.system_notify_player_base_info.request();
		push.base_info = new s2c.system_notify_player_base_info.request.player_base_info();
		push.base_info.gold = 100;
		push.base_info.pokemon_list = new List<s2c.system_notify_player_base_info.request.pokemon_info>();
		push.base_info.item_box = new List<s2c.system_notify_player_base_info.request.player_item_info>();
		push.base_info.item_buff = new List<s2c.system_notify_player_base_info.request.item_buff_info>();
		push.base_info.pokemon_awake_quest = new List<s2c.awake_quest_info>();
		PlayerInfo before = InfoManager.Instance.CurPlayerInfo;
		peer.Push<Protocol.s2c.system_notify_player_base_info>(push);
		RunUntil(() => InfoManager.Instance.CurPlayerInfo != before);
	}

	public void Dispose()
	{
		NetworkManager.Instance.Disconnect();
		peer.Dispose();
		if (Directory.Exists(dataDir))
			Directory.Delete(dataDir, true);
	}

	// Frames, paced so that the game's network thread keeps up.
	private static void RunUntil(Func<bool> done)
	{
		var clock = Stopwatch.StartNew();
		while (!done())
		{
			Assert.True(clock.ElapsedMilliseconds < 5000, "timed out");
			StandInEngine.RunFrame();
			Thread.Sleep(1);
		}
	}

	private static PlayerInfo Player { get { return InfoManager.Instance.CurPlayerInfo; } }

	// Up while a request awaits its reply or a purchase its store's answer.
	private static LoadingTipAnimPanel LoadingTip
	{
		get { return UIManager.Instance.GlobalCanvas.Root.GetComponentInChildren<LoadingTipAnimPanel>(true); }
	}

	// The copper exchange page lists the config's offers; the player picks one, and its detail
	// panel opens.
	private static MallCopperDetailPanel ChooseCopper(int index)
	{
		var page = new GameObject("copper").AddComponent<MallCopperChangePanel>();
		page.Show(true);
		page.MallCopperContainer.GetComponentsInChildren<MallCopperItem>()[index].JumpToBuyBtn.onClick.Invoke();
		return page.detPanel;
	}

	[Fact]
	public void CopperExchangeSendsTheChosenOfferAndItsReplyTakesThePriceOffTheGold()
	{
		ChooseCopper(1).CopperBuyBtn.onClick.Invoke(); // offer 2: 5500 copper for 50 gold

		var (_, session, request) = peer.Read();
		var buy = Assert.IsType<c2s.shop_buy_normal_item.request>(request);
		Assert.Equal((2L, 1L, 2L), (buy.shop_item_id, buy.num, buy.money_type));
		peer.Reply(session, new c2s.shop_buy_normal_item.response { result = 1 });
		RunUntil(() => Player.Gold != 100);

		Assert.Equal(50, Player.Gold);
	}

	[Fact]
	public void RefusedExchangeLeavesTheGold()
	{
		ChooseCopper(1).CopperBuyBtn.onClick.Invoke();

		peer.Reply(peer.Read().session, new c2s.shop_buy_normal_item.response { result = 0 });
		RunUntil(() => !LoadingTip.IsShowing); // the reply has been handled

		Assert.Equal(100, Player.Gold);
	}

	[Fact]
	public void RealMoneyPurchaseEndsUnpaidInPaymentsFailurePath()
	{
		Payment.Init();
		var pack = new Payments.payment_info();
		pack.payment_id = 7;
		pack.fee = "0.99";
		pack.payment_type = (long)GameConst.PaymentType.Normal;
		pack.produce_id = new List<Payments.payment_produce_id> { new Payments.payment_produce_id { channel = "googleiap", produce_id = "mall_tests_gold_60" } };
		pack.payment_reward = new List<s2c.item_info> { new s2c.item_info { item_tag = (long)GameConst.ServerSystemItemType.Gold, item_count = 60 } };
		peer.Push<Protocol.s2c.system_notify_player_avilable_payment>(new Payments { available_payment = new List<Payments.payment_info> { pack } });
		RunUntil(() => UnityIAP.Instance.GetProduct("mall_tests_gold_60") != null);

		var bank = new GameObject("bank").AddComponent<MallBankPanel>();
		bank.Show(true);
		bank.BankItemLayout.GetComponentInChildren<MallBankItem>().BuyItemBtn.onClick.Invoke();
		bank.detPanel.BuyGoldBtn.onClick.Invoke();
		var (_, session, request) = peer.Read();
		Assert.Equal(7, Assert.IsType<c2s.payment_request_start.request>(request).payment_id);
		peer.Reply(session, new c2s.payment_request_start.response { result = true, payment_no = "7-1", payment_info = "" });
		RunUntil(() => Payment.GetPaymentNo("mall_tests_gold_60") == "7-1"); // the purchase goes to the store
		StandInEngine.RunFrame(); // which answers on its next update

		// Declined: the failure path took the loading tip down, and nothing was credited.
		Assert.False(LoadingTip.IsShowing);
		Assert.Equal(100, Player.Gold);
		Assert.False(Player.IsFirstCharge);
		Assert.Equal(0, Player.FirstRechargePokemonMark);
	}
}
