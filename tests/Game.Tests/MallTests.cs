/*
 * Tests the shop screens against the test peer: the discount page's offers, the copper exchange
 * against gold, and a real-money purchase. InitMore calls FBSdkHelper.Ins.InitFB before the
 * connection is made, and FillPlayer gives the player 100 gold. Each test clicks buttons, reads
 * the request the game sends through peer.Read, and replies by its session. It then pumps frames
 * until the reply has been handled, using the loading tip's visibility or the player's gold as the
 * sign.
 */
using System;
using System.Collections.Generic;
using SprotoType;
using UnityEngine;
using Xunit;
using Payments = SprotoType.s2c.system_notify_player_avilable_payment.request;

public class MallTests : ConnectedGame
{
	protected override void InitMore()
	{
		FBSdkHelper.Ins.InitFB(null);
	}

	// The player: 100 gold, never paid.
	protected override void FillPlayer(s2c.system_notify_player_base_info.request.player_base_info player)
	{
		player.gold = 100;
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
		// The index picks an offer row in container order, and its button opens the detail panel
		// that the page holds as detPanel.
		page.MallCopperContainer.GetComponentsInChildren<MallCopperItem>()[index].JumpToBuyBtn.onClick.Invoke();
		return page.detPanel;
	}

	// The discount page asks for its offers; the server answers with these, without time limit.
	private MallSpeSaleItem[] ShowOffers(MallSpeSalePanel page, params int[] tags)
	{
		page.Show(true);
		var offers = new List<c2s.fetch_shop_discount_item.response.shop_discount_item>();
		foreach (int tag in tags)
			offers.Add(new c2s.fetch_shop_discount_item.response.shop_discount_item { shop_item_tag = tag, available_start_time = -1, available_end_time = -1, discount = 100, player_remain_count = 1 });
		// The page's fetch request is answered with these offers, by its session.
		peer.Reply(peer.Read().session, new c2s.fetch_shop_discount_item.response { shop_special_sale_item = offers });
		// The loading tip coming down marks the reply as handled.
		RunUntil(() => !LoadingTip.IsShowing);
		return page.MallSpeSaleContainer.GetComponentsInChildren<MallSpeSaleItem>();
	}

	[Fact]
	public void ReopenedDiscountPageListsTheServersNewOffersInOrder()
	{
		var page = new GameObject("discounts").AddComponent<MallSpeSalePanel>();
		// The first open shows offer 11. Reopening with 12 and 13 must replace it rather than add
		// to it, and must keep the server's order.
		ShowOffers(page, 11);

		MallSpeSaleItem[] rows = ShowOffers(page, 12, 13);

		Assert.Equal(new[] { 12, 13 }, Array.ConvertAll(rows, row => row.info.ShopItemTag));
	}

	[Fact]
	public void CopperExchangeSendsTheChosenOfferAndItsReplyTakesThePriceOffTheGold()
	{
		ChooseCopper(1).CopperBuyBtn.onClick.Invoke(); // offer 2: 5500 copper for 50 gold

		var (_, session, request) = peer.Read();
		var buy = Assert.IsType<c2s.shop_buy_normal_item.request>(request);
		// Offer id 2, quantity 1, money type 2.
		Assert.Equal((2L, 1L, 2L), (buy.shop_item_id, buy.num, buy.money_type));
		// Result 1 accepts the exchange, and the wait ends when the gold changes: 100 minus 50
		// gives 50.
		peer.Reply(session, new c2s.shop_buy_normal_item.response { result = 1 });
		RunUntil(() => Player.Gold != 100);

		Assert.Equal(50, Player.Gold);
	}

	[Fact]
	public void RefusedExchangeLeavesTheGold()
	{
		ChooseCopper(1).CopperBuyBtn.onClick.Invoke();

		// Result 0 refuses the exchange.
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
		// The pack links product mall_tests_gold_60 on the googleiap channel to payment 7, with a
		// reward of 60 gold.
		pack.produce_id = new List<Payments.payment_produce_id> { new Payments.payment_produce_id { channel = "googleiap", produce_id = "mall_tests_gold_60" } };
		pack.payment_reward = new List<s2c.item_info> { new s2c.item_info { item_tag = (long)GameConst.ServerSystemItemType.Gold, item_count = 60 } };
		peer.Push<Protocol.s2c.system_notify_player_avilable_payment>(new Payments { available_payment = new List<Payments.payment_info> { pack } });
		// The wait ends once UnityIAP knows the product from the handled push.
		RunUntil(() => UnityIAP.Instance.GetProduct("mall_tests_gold_60") != null);

		var bank = new GameObject("bank").AddComponent<MallBankPanel>();
		bank.Show(true);
		bank.BankItemLayout.GetComponentInChildren<MallBankItem>().BuyItemBtn.onClick.Invoke();
		bank.detPanel.BuyGoldBtn.onClick.Invoke();
		var (_, session, request) = peer.Read();
		// The start request carries payment 7, and the reply's payment number 7-1 is then tracked
		// against the product.
		Assert.Equal(7, Assert.IsType<c2s.payment_request_start.request>(request).payment_id);
		peer.Reply(session, new c2s.payment_request_start.response { result = true, payment_no = "7-1", payment_info = "" });
		RunUntil(() => Payment.GetPaymentNo("mall_tests_gold_60") == "7-1"); // the purchase goes to the store
		StandInEngine.RunFrame(); // which answers on its next update

		// Declined: the failure path took the loading tip down, and nothing was credited.
		Assert.False(LoadingTip.IsShowing);
		// Gold stays at 100, and both first-charge values stay unset.
		Assert.Equal(100, Player.Gold);
		Assert.False(Player.IsFirstCharge);
		Assert.Equal(0, Player.FirstRechargePokemonMark);
	}
}
