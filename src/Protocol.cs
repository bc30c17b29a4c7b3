/*
 * Registers every message this client exchanges over sproto, each under a numeric tag. The private
 * constructor calls the inherited SetProtocol, SetRequest and SetResponse helpers for each
 * message, always passing the same tag. SetProtocol receives a marker class from the nested c2s or
 * s2c group. SetRequest and SetResponse receive payload classes from the SprotoType namespace.
 * Each marker class holds its tag as a Tag constant, so callers can name a message either by type
 * or by number. The constructor runs once, when the static Instance field is initialized, and
 * client-to-server tags here stay at or below 535 while server-to-client tags start at 1001.
 */
using System;
using Sproto;

/// <summary>
/// SetProtocol, SetRequest and SetResponse are called through the Protocol type name without an
/// instance, so they are static members this class inherits from ProtocolBase. Apart from calling
/// them, Protocol adds only the constructor, the Instance field and the two nested groups of marker
/// classes that carry the tags.
/// </summary>
public class Protocol : ProtocolBase
{
	/// <summary>
	/// Each message follows the same shape. SetProtocol is called with the marker class and the
	/// tag, then SetRequest with the request payload class when the message has one, then
	/// SetResponse with the response payload class when it has one, and all three get the same
	/// number. For example, 402 goes to c2s.adventure_active_event and to its request and response
	/// classes. Entries are listed alphabetically by message name rather than by tag, so
	/// neighbouring lines rarely have neighbouring tags. To find an unused tag, search the numbers,
	/// not the nearby lines.
	/// </summary>
	private Protocol()		// singleton
	{
		// Tag 2 gets the marker class only. ack_hb is the one client-to-server entry with neither
		// a request nor a response type, and every other c2s entry below calls SetResponse. The
		// unqualified c2s here binds to the nested Protocol.c2s class, not to SprotoType.c2s,
		// which lets a marker class and its payload classes share one name under different
		// parents.
		Protocol.SetProtocol<c2s.ack_hb>(2);
		// Adventure messages use tags 401 to 414, and 405 is not assigned anywhere in this file.
		// Five of them register a request type: active_event 402, answer_question 406, begin_match
		// 401, buy_shop_item 414 and start_game 403. The rest, such as buy_strength at 407 or
		// fetch_shop_item at 412, register only a response type, so no request payload class is
		// linked to their tag.
		Protocol.SetProtocol<c2s.adventure_active_event>(402);
		Protocol.SetRequest<SprotoType.c2s.adventure_active_event.request>(402);
		Protocol.SetResponse<SprotoType.c2s.adventure_active_event.response>(402);
		Protocol.SetProtocol<c2s.adventure_answer_question>(406);
		Protocol.SetRequest<SprotoType.c2s.adventure_answer_question.request>(406);
		Protocol.SetResponse<SprotoType.c2s.adventure_answer_question.response>(406);
		Protocol.SetProtocol<c2s.adventure_begin_match>(401);
		Protocol.SetRequest<SprotoType.c2s.adventure_begin_match.request>(401);
		Protocol.SetResponse<SprotoType.c2s.adventure_begin_match.response>(401);
		Protocol.SetProtocol<c2s.adventure_buy_proportion_count>(410);
		Protocol.SetResponse<SprotoType.c2s.adventure_buy_proportion_count.response>(410);
		Protocol.SetProtocol<c2s.adventure_buy_shop_item>(414);
		Protocol.SetRequest<SprotoType.c2s.adventure_buy_shop_item.request>(414);
		Protocol.SetResponse<SprotoType.c2s.adventure_buy_shop_item.response>(414);
		Protocol.SetProtocol<c2s.adventure_buy_strength>(407);
		Protocol.SetResponse<SprotoType.c2s.adventure_buy_strength.response>(407);
		Protocol.SetProtocol<c2s.adventure_complete_game>(404);
		Protocol.SetResponse<SprotoType.c2s.adventure_complete_game.response>(404);
		Protocol.SetProtocol<c2s.adventure_earn_first_win_reward>(411);
		Protocol.SetResponse<SprotoType.c2s.adventure_earn_first_win_reward.response>(411);
		Protocol.SetProtocol<c2s.adventure_earn_season_reward>(409);
		Protocol.SetResponse<SprotoType.c2s.adventure_earn_season_reward.response>(409);
		Protocol.SetProtocol<c2s.adventure_fetch_shop_item>(412);
		Protocol.SetResponse<SprotoType.c2s.adventure_fetch_shop_item.response>(412);
		Protocol.SetProtocol<c2s.adventure_force_refrash_shop_item>(413);
		Protocol.SetResponse<SprotoType.c2s.adventure_force_refrash_shop_item.response>(413);
		Protocol.SetProtocol<c2s.adventure_get_predict_match_time>(408);
		Protocol.SetResponse<SprotoType.c2s.adventure_get_predict_match_time.response>(408);
		Protocol.SetProtocol<c2s.adventure_start_game>(403);
		Protocol.SetRequest<SprotoType.c2s.adventure_start_game.request>(403);
		Protocol.SetResponse<SprotoType.c2s.adventure_start_game.response>(403);
		// The two beginner messages, 533 and 534, fall in one small block of tags, 531 to 535,
		// that they share with practice_start_solo_game at 532 and the two train messages at 531
		// and 535. Because of the alphabetical order, those other three are registered much
		// further down. Both beginner entries register a request and a response type.
		Protocol.SetProtocol<c2s.beginner_earn_clear_reward>(534);
		Protocol.SetRequest<SprotoType.c2s.beginner_earn_clear_reward.request>(534);
		Protocol.SetResponse<SprotoType.c2s.beginner_earn_clear_reward.response>(534);
		Protocol.SetProtocol<c2s.beginner_start_solo_game>(533);
		Protocol.SetRequest<SprotoType.c2s.beginner_start_solo_game.request>(533);
		Protocol.SetResponse<SprotoType.c2s.beginner_start_solo_game.response>(533);
		// These four shop messages lack the shop_ prefix, so they sort here, far from the shop_
		// entries lower down, even though their tags interleave with them. buy_shop_discount_item
		// is 340 and buy_shop_item_specail is 337, and both take a request and a response. The two
		// fetch_ variants, 339 and 336, register only a response.
		Protocol.SetProtocol<c2s.buy_shop_discount_item>(340);
		Protocol.SetRequest<SprotoType.c2s.buy_shop_discount_item.request>(340);
		Protocol.SetResponse<SprotoType.c2s.buy_shop_discount_item.response>(340);
		Protocol.SetProtocol<c2s.buy_shop_item_specail>(337);
		Protocol.SetRequest<SprotoType.c2s.buy_shop_item_specail.request>(337);
		Protocol.SetResponse<SprotoType.c2s.buy_shop_item_specail.response>(337);
		// client_complete_order at 393 and fetch_payment_request_status at 392 belong numerically
		// with payment_request_start at 391 and payment_earn_first_payment_pokemon_reward at 394,
		// which are registered further down. Both of these take a request and a response type.
		Protocol.SetProtocol<c2s.client_complete_order>(393);
		Protocol.SetRequest<SprotoType.c2s.client_complete_order.request>(393);
		Protocol.SetResponse<SprotoType.c2s.client_complete_order.response>(393);
		// Tag 523 lies inside the 501 to 526 range used by the general_ entries, between
		// general_setup_research_queue at 522 and general_buy_gamefund at 525. Like
		// general_increase_pokemon_rank at 510, it registers both a request and a response type.
		Protocol.SetProtocol<c2s.debug_increase_pokemon_rank>(523);
		Protocol.SetRequest<SprotoType.c2s.debug_increase_pokemon_rank.request>(523);
		Protocol.SetResponse<SprotoType.c2s.debug_increase_pokemon_rank.response>(523);
		Protocol.SetProtocol<c2s.fetch_payment_request_status>(392);
		Protocol.SetRequest<SprotoType.c2s.fetch_payment_request_status.request>(392);
		Protocol.SetResponse<SprotoType.c2s.fetch_payment_request_status.response>(392);
		Protocol.SetProtocol<c2s.fetch_shop_discount_item>(339);
		Protocol.SetResponse<SprotoType.c2s.fetch_shop_discount_item.response>(339);
		Protocol.SetProtocol<c2s.fetch_shop_item_specail>(336);
		Protocol.SetResponse<SprotoType.c2s.fetch_shop_item_specail.response>(336);
		// In-game client messages fill every tag from 201 to 211, eleven entries in all. Six of
		// them carry a request type: assgin_card_position 207, change_init_card 202, select_card
		// 208, select_leader 203, select_row 210 and use_card 204. Five register only a response:
		// confirm_init_card 206, continue 205, standby 201, surrender 209, and
		// gameplayer_win_current_game 211.
		Protocol.SetProtocol<c2s.gameplay_assgin_card_position>(207);
		Protocol.SetRequest<SprotoType.c2s.gameplay_assgin_card_position.request>(207);
		Protocol.SetResponse<SprotoType.c2s.gameplay_assgin_card_position.response>(207);
		Protocol.SetProtocol<c2s.gameplay_change_init_card>(202);
		Protocol.SetRequest<SprotoType.c2s.gameplay_change_init_card.request>(202);
		Protocol.SetResponse<SprotoType.c2s.gameplay_change_init_card.response>(202);
		Protocol.SetProtocol<c2s.gameplay_confirm_init_card>(206);
		Protocol.SetResponse<SprotoType.c2s.gameplay_confirm_init_card.response>(206);
		Protocol.SetProtocol<c2s.gameplay_continue>(205);
		Protocol.SetResponse<SprotoType.c2s.gameplay_continue.response>(205);
		Protocol.SetProtocol<c2s.gameplay_select_card>(208);
		Protocol.SetRequest<SprotoType.c2s.gameplay_select_card.request>(208);
		Protocol.SetResponse<SprotoType.c2s.gameplay_select_card.response>(208);
		Protocol.SetProtocol<c2s.gameplay_select_leader>(203);
		Protocol.SetRequest<SprotoType.c2s.gameplay_select_leader.request>(203);
		Protocol.SetResponse<SprotoType.c2s.gameplay_select_leader.response>(203);
		Protocol.SetProtocol<c2s.gameplay_select_row>(210);
		Protocol.SetRequest<SprotoType.c2s.gameplay_select_row.request>(210);
		Protocol.SetResponse<SprotoType.c2s.gameplay_select_row.response>(210);
		Protocol.SetProtocol<c2s.gameplay_standby>(201);
		Protocol.SetResponse<SprotoType.c2s.gameplay_standby.response>(201);
		Protocol.SetProtocol<c2s.gameplay_surrender>(209);
		Protocol.SetResponse<SprotoType.c2s.gameplay_surrender.response>(209);
		Protocol.SetProtocol<c2s.gameplay_use_card>(204);
		Protocol.SetRequest<SprotoType.c2s.gameplay_use_card.request>(204);
		Protocol.SetResponse<SprotoType.c2s.gameplay_use_card.response>(204);
		// gameplayer_win_current_game sorts after gameplay_use_card because the underscore
		// character comes before the letter e. Its tag, 211, is the last one in the 201 to 211
		// block even though its name reads differently from the rest.
		Protocol.SetProtocol<c2s.gameplayer_win_current_game>(211);
		Protocol.SetResponse<SprotoType.c2s.gameplayer_win_current_game.response>(211);
		// The general_ entries use tags 501 to 526. Tag 523 goes to the debug entry above, and 524
		// is not assigned in this file. Four of them register only a response type: buy_gamefund
		// 525, buy_quest_max_num 515, refrash_player_quest 511 and reset_player_skin 516. Every
		// other general_ entry registers both a request and a response type under its tag.
		Protocol.SetProtocol<c2s.general_awake_pokemon>(509);
		Protocol.SetRequest<SprotoType.c2s.general_awake_pokemon.request>(509);
		Protocol.SetResponse<SprotoType.c2s.general_awake_pokemon.response>(509);
		Protocol.SetProtocol<c2s.general_break_pokemon_skill>(502);
		Protocol.SetRequest<SprotoType.c2s.general_break_pokemon_skill.request>(502);
		Protocol.SetResponse<SprotoType.c2s.general_break_pokemon_skill.response>(502);
		Protocol.SetProtocol<c2s.general_buy_gamefund>(525);
		Protocol.SetResponse<SprotoType.c2s.general_buy_gamefund.response>(525);
		Protocol.SetProtocol<c2s.general_buy_quest_max_num>(515);
		Protocol.SetResponse<SprotoType.c2s.general_buy_quest_max_num.response>(515);
		Protocol.SetProtocol<c2s.general_cancel_quest>(513);
		Protocol.SetRequest<SprotoType.c2s.general_cancel_quest.request>(513);
		Protocol.SetResponse<SprotoType.c2s.general_cancel_quest.response>(513);
		Protocol.SetProtocol<c2s.general_direct_earn_poke_ball_reward>(520);
		Protocol.SetRequest<SprotoType.c2s.general_direct_earn_poke_ball_reward.request>(520);
		Protocol.SetResponse<SprotoType.c2s.general_direct_earn_poke_ball_reward.response>(520);
		Protocol.SetProtocol<c2s.general_earn_gamefun_reward>(526);
		Protocol.SetRequest<SprotoType.c2s.general_earn_gamefun_reward.request>(526);
		Protocol.SetResponse<SprotoType.c2s.general_earn_gamefun_reward.response>(526);
		Protocol.SetProtocol<c2s.general_earn_quest_reward>(514);
		Protocol.SetRequest<SprotoType.c2s.general_earn_quest_reward.request>(514);
		Protocol.SetResponse<SprotoType.c2s.general_earn_quest_reward.response>(514);
		Protocol.SetProtocol<c2s.general_equip_pokemon_equipment>(504);
		Protocol.SetRequest<SprotoType.c2s.general_equip_pokemon_equipment.request>(504);
		Protocol.SetResponse<SprotoType.c2s.general_equip_pokemon_equipment.response>(504);
		Protocol.SetProtocol<c2s.general_finish_pokemon_awake_quest>(508);
		Protocol.SetRequest<SprotoType.c2s.general_finish_pokemon_awake_quest.request>(508);
		Protocol.SetResponse<SprotoType.c2s.general_finish_pokemon_awake_quest.response>(508);
		Protocol.SetProtocol<c2s.general_improve_poke_ball_rank>(519);
		Protocol.SetRequest<SprotoType.c2s.general_improve_poke_ball_rank.request>(519);
		Protocol.SetResponse<SprotoType.c2s.general_improve_poke_ball_rank.response>(519);
		Protocol.SetProtocol<c2s.general_increase_pokemon_rank>(510);
		Protocol.SetRequest<SprotoType.c2s.general_increase_pokemon_rank.request>(510);
		Protocol.SetResponse<SprotoType.c2s.general_increase_pokemon_rank.response>(510);
		Protocol.SetProtocol<c2s.general_normal_earn_poke_ball_reward>(521);
		Protocol.SetRequest<SprotoType.c2s.general_normal_earn_poke_ball_reward.request>(521);
		Protocol.SetResponse<SprotoType.c2s.general_normal_earn_poke_ball_reward.response>(521);
		Protocol.SetProtocol<c2s.general_process_new_quest>(512);
		Protocol.SetRequest<SprotoType.c2s.general_process_new_quest.request>(512);
		Protocol.SetResponse<SprotoType.c2s.general_process_new_quest.response>(512);
		Protocol.SetProtocol<c2s.general_refrash_player_quest>(511);
		Protocol.SetResponse<SprotoType.c2s.general_refrash_player_quest.response>(511);
		Protocol.SetProtocol<c2s.general_remove_pokemon_equipment>(505);
		Protocol.SetRequest<SprotoType.c2s.general_remove_pokemon_equipment.request>(505);
		Protocol.SetResponse<SprotoType.c2s.general_remove_pokemon_equipment.response>(505);
		Protocol.SetProtocol<c2s.general_reset_player_skin>(516);
		Protocol.SetResponse<SprotoType.c2s.general_reset_player_skin.response>(516);
		Protocol.SetProtocol<c2s.general_setup_research_queue>(522);
		Protocol.SetRequest<SprotoType.c2s.general_setup_research_queue.request>(522);
		Protocol.SetResponse<SprotoType.c2s.general_setup_research_queue.response>(522);
		Protocol.SetProtocol<c2s.general_start_pokemon_ball_research>(518);
		Protocol.SetRequest<SprotoType.c2s.general_start_pokemon_ball_research.request>(518);
		Protocol.SetResponse<SprotoType.c2s.general_start_pokemon_ball_research.response>(518);
		Protocol.SetProtocol<c2s.general_unlock_pokemon>(517);
		Protocol.SetRequest<SprotoType.c2s.general_unlock_pokemon.request>(517);
		Protocol.SetResponse<SprotoType.c2s.general_unlock_pokemon.response>(517);
		Protocol.SetProtocol<c2s.general_upgrade_equipment_item>(507);
		Protocol.SetRequest<SprotoType.c2s.general_upgrade_equipment_item.request>(507);
		Protocol.SetResponse<SprotoType.c2s.general_upgrade_equipment_item.response>(507);
		Protocol.SetProtocol<c2s.general_upgrade_pokemon_equipment>(506);
		Protocol.SetRequest<SprotoType.c2s.general_upgrade_pokemon_equipment.request>(506);
		Protocol.SetResponse<SprotoType.c2s.general_upgrade_pokemon_equipment.response>(506);
		Protocol.SetProtocol<c2s.general_upgrade_pokemon_skill>(501);
		Protocol.SetRequest<SprotoType.c2s.general_upgrade_pokemon_skill.request>(501);
		Protocol.SetResponse<SprotoType.c2s.general_upgrade_pokemon_skill.response>(501);
		Protocol.SetProtocol<c2s.general_upgrade_pokemon_strength>(503);
		Protocol.SetRequest<SprotoType.c2s.general_upgrade_pokemon_strength.request>(503);
		Protocol.SetResponse<SprotoType.c2s.general_upgrade_pokemon_strength.response>(503);
		// The four guide_ entries take tags 395 to 398, right after the payment-related block that
		// ends at 394. Each one registers both a request type and a response type.
		Protocol.SetProtocol<c2s.guide_set_guide_all_finished>(396);
		Protocol.SetRequest<SprotoType.c2s.guide_set_guide_all_finished.request>(396);
		Protocol.SetResponse<SprotoType.c2s.guide_set_guide_all_finished.response>(396);
		Protocol.SetProtocol<c2s.guide_set_guide_enable>(395);
		Protocol.SetRequest<SprotoType.c2s.guide_set_guide_enable.request>(395);
		Protocol.SetResponse<SprotoType.c2s.guide_set_guide_enable.response>(395);
		Protocol.SetProtocol<c2s.guide_set_guide_index>(397);
		Protocol.SetRequest<SprotoType.c2s.guide_set_guide_index.request>(397);
		Protocol.SetResponse<SprotoType.c2s.guide_set_guide_index.response>(397);
		Protocol.SetProtocol<c2s.guide_set_guild_battle_level>(398);
		Protocol.SetRequest<SprotoType.c2s.guide_set_guild_battle_level.request>(398);
		Protocol.SetResponse<SprotoType.c2s.guide_set_guild_battle_level.response>(398);
		// Tag 375 continues the ranked block of 371 to 374 numerically, although this name sorts
		// ahead of the normal_ entries. It registers only a response type.
		Protocol.SetProtocol<c2s.matchmaking_auto_increase_energy>(375);
		Protocol.SetResponse<SprotoType.c2s.matchmaking_auto_increase_energy.response>(375);
		// Normal matchmaking uses 321 to 324, and ranked matchmaking below uses 371 to 374 in the
		// same layout. begin_match comes first in each block and is the only one there with a
		// request type. leave_match, confim_agree and confim_reject follow in that tag order and
		// register only a response. For example, normal leave_match is 322 and ranked leave_match
		// is 372.
		Protocol.SetProtocol<c2s.matchmaking_normal_begin_match>(321);
		Protocol.SetRequest<SprotoType.c2s.matchmaking_normal_begin_match.request>(321);
		Protocol.SetResponse<SprotoType.c2s.matchmaking_normal_begin_match.response>(321);
		Protocol.SetProtocol<c2s.matchmaking_normal_confim_agree>(323);
		Protocol.SetResponse<SprotoType.c2s.matchmaking_normal_confim_agree.response>(323);
		Protocol.SetProtocol<c2s.matchmaking_normal_confim_reject>(324);
		Protocol.SetResponse<SprotoType.c2s.matchmaking_normal_confim_reject.response>(324);
		Protocol.SetProtocol<c2s.matchmaking_normal_leave_match>(322);
		Protocol.SetResponse<SprotoType.c2s.matchmaking_normal_leave_match.response>(322);
		Protocol.SetProtocol<c2s.matchmaking_ranked_begin_match>(371);
		Protocol.SetRequest<SprotoType.c2s.matchmaking_ranked_begin_match.request>(371);
		Protocol.SetResponse<SprotoType.c2s.matchmaking_ranked_begin_match.response>(371);
		Protocol.SetProtocol<c2s.matchmaking_ranked_confim_agree>(373);
		Protocol.SetResponse<SprotoType.c2s.matchmaking_ranked_confim_agree.response>(373);
		Protocol.SetProtocol<c2s.matchmaking_ranked_confim_reject>(374);
		Protocol.SetResponse<SprotoType.c2s.matchmaking_ranked_confim_reject.response>(374);
		Protocol.SetProtocol<c2s.matchmaking_ranked_leave_match>(372);
		Protocol.SetResponse<SprotoType.c2s.matchmaking_ranked_leave_match.response>(372);
		// Tournament matchmaking uses 361 to 370, and 366 is not assigned here. Unlike normal and
		// ranked begin_match, no tournament entry registers a request type, not even
		// matchmaking_tournament_begin_match at 361. All nine entries pass just a marker and a
		// response class.
		Protocol.SetProtocol<c2s.matchmaking_tournament_accept_selection>(368);
		Protocol.SetResponse<SprotoType.c2s.matchmaking_tournament_accept_selection.response>(368);
		Protocol.SetProtocol<c2s.matchmaking_tournament_begin_match>(361);
		Protocol.SetResponse<SprotoType.c2s.matchmaking_tournament_begin_match.response>(361);
		Protocol.SetProtocol<c2s.matchmaking_tournament_confim_agree>(363);
		Protocol.SetResponse<SprotoType.c2s.matchmaking_tournament_confim_agree.response>(363);
		Protocol.SetProtocol<c2s.matchmaking_tournament_confim_reject>(364);
		Protocol.SetResponse<SprotoType.c2s.matchmaking_tournament_confim_reject.response>(364);
		Protocol.SetProtocol<c2s.matchmaking_tournament_earn_reward>(370);
		Protocol.SetResponse<SprotoType.c2s.matchmaking_tournament_earn_reward.response>(370);
		Protocol.SetProtocol<c2s.matchmaking_tournament_giveup_game>(369);
		Protocol.SetResponse<SprotoType.c2s.matchmaking_tournament_giveup_game.response>(369);
		Protocol.SetProtocol<c2s.matchmaking_tournament_leave_match>(362);
		Protocol.SetResponse<SprotoType.c2s.matchmaking_tournament_leave_match.response>(362);
		Protocol.SetProtocol<c2s.matchmaking_tournament_random_next_card>(367);
		Protocol.SetResponse<SprotoType.c2s.matchmaking_tournament_random_next_card.response>(367);
		Protocol.SetProtocol<c2s.matchmaking_tournament_start_game>(365);
		Protocol.SetResponse<SprotoType.c2s.matchmaking_tournament_start_game.response>(365);
		// Mission messages fill 386 to 390: unlock_mission_legue 386, start_solo_game 387,
		// clear_reward 388, prefect_reward 389 and normal_reward 390. Each one registers a request
		// and a response type.
		Protocol.SetProtocol<c2s.mission_earn_mission_clear_reward>(388);
		Protocol.SetRequest<SprotoType.c2s.mission_earn_mission_clear_reward.request>(388);
		Protocol.SetResponse<SprotoType.c2s.mission_earn_mission_clear_reward.response>(388);
		Protocol.SetProtocol<c2s.mission_earn_mission_normal_reward>(390);
		Protocol.SetRequest<SprotoType.c2s.mission_earn_mission_normal_reward.request>(390);
		Protocol.SetResponse<SprotoType.c2s.mission_earn_mission_normal_reward.response>(390);
		Protocol.SetProtocol<c2s.mission_earn_mission_prefect_reward>(389);
		Protocol.SetRequest<SprotoType.c2s.mission_earn_mission_prefect_reward.request>(389);
		Protocol.SetResponse<SprotoType.c2s.mission_earn_mission_prefect_reward.response>(389);
		Protocol.SetProtocol<c2s.mission_start_solo_game>(387);
		Protocol.SetRequest<SprotoType.c2s.mission_start_solo_game.request>(387);
		Protocol.SetResponse<SprotoType.c2s.mission_start_solo_game.response>(387);
		Protocol.SetProtocol<c2s.mission_unlock_mission_legue>(386);
		Protocol.SetRequest<SprotoType.c2s.mission_unlock_mission_legue.request>(386);
		Protocol.SetResponse<SprotoType.c2s.mission_unlock_mission_legue.response>(386);
		// msgserver_send_message_req is the only client message at 381, with both a request and a
		// response type. Its server-side counterparts, msgserver_sync_message at 1371 and
		// msgserver_sync_system_message at 1372, are registered in the s2c part below.
		Protocol.SetProtocol<c2s.msgserver_send_message_req>(381);
		Protocol.SetRequest<SprotoType.c2s.msgserver_send_message_req.request>(381);
		Protocol.SetResponse<SprotoType.c2s.msgserver_send_message_req.response>(381);
		// The payment entries take 394 and 391. payment_earn_first_payment_pokemon_reward
		// registers only a response, and payment_request_start takes both. Together with
		// client_complete_order and fetch_payment_request_status above, they cover 391 to 394
		// without a gap.
		Protocol.SetProtocol<c2s.payment_earn_first_payment_pokemon_reward>(394);
		Protocol.SetResponse<SprotoType.c2s.payment_earn_first_payment_pokemon_reward.response>(394);
		Protocol.SetProtocol<c2s.payment_request_start>(391);
		Protocol.SetRequest<SprotoType.c2s.payment_request_start.request>(391);
		Protocol.SetResponse<SprotoType.c2s.payment_request_start.response>(391);
		// Tag 532 sits between train_start_solo_game at 531 and beginner_start_solo_game at 533,
		// and all three register a request and a response type in the same way.
		Protocol.SetProtocol<c2s.practice_start_solo_game>(532);
		Protocol.SetRequest<SprotoType.c2s.practice_start_solo_game.request>(532);
		Protocol.SetResponse<SprotoType.c2s.practice_start_solo_game.response>(532);
		// refrash_daily_mission has no task_ prefix, but its tag 354 lies inside the task block of
		// 351 to 356 registered later. It passes only a marker and a response class.
		Protocol.SetProtocol<c2s.refrash_daily_mission>(354);
		Protocol.SetResponse<SprotoType.c2s.refrash_daily_mission.response>(354);
		// Relation messages use every tag from 301 to 312. Two of them register only a response:
		// relation_invite_join_req_cancel at 309 and relation_extend_clean_invition at 312. The
		// other ten, from relation_search_player at 301 to relation_extend_invite_join_confirm at
		// 311, register both a request and a response type.
		Protocol.SetProtocol<c2s.relation_add_friend>(302);
		Protocol.SetRequest<SprotoType.c2s.relation_add_friend.request>(302);
		Protocol.SetResponse<SprotoType.c2s.relation_add_friend.response>(302);
		Protocol.SetProtocol<c2s.relation_add_friend_confirm>(303);
		Protocol.SetRequest<SprotoType.c2s.relation_add_friend_confirm.request>(303);
		Protocol.SetResponse<SprotoType.c2s.relation_add_friend_confirm.response>(303);
		Protocol.SetProtocol<c2s.relation_add_friend_refuse>(304);
		Protocol.SetRequest<SprotoType.c2s.relation_add_friend_refuse.request>(304);
		Protocol.SetResponse<SprotoType.c2s.relation_add_friend_refuse.response>(304);
		Protocol.SetProtocol<c2s.relation_del_friend>(305);
		Protocol.SetRequest<SprotoType.c2s.relation_del_friend.request>(305);
		Protocol.SetResponse<SprotoType.c2s.relation_del_friend.response>(305);
		Protocol.SetProtocol<c2s.relation_extend_clean_invition>(312);
		Protocol.SetResponse<SprotoType.c2s.relation_extend_clean_invition.response>(312);
		Protocol.SetProtocol<c2s.relation_extend_invate_game>(310);
		Protocol.SetRequest<SprotoType.c2s.relation_extend_invate_game.request>(310);
		Protocol.SetResponse<SprotoType.c2s.relation_extend_invate_game.response>(310);
		Protocol.SetProtocol<c2s.relation_extend_invite_join_confirm>(311);
		Protocol.SetRequest<SprotoType.c2s.relation_extend_invite_join_confirm.request>(311);
		Protocol.SetResponse<SprotoType.c2s.relation_extend_invite_join_confirm.response>(311);
		Protocol.SetProtocol<c2s.relation_invate_friend_for_game>(306);
		Protocol.SetRequest<SprotoType.c2s.relation_invate_friend_for_game.request>(306);
		Protocol.SetResponse<SprotoType.c2s.relation_invate_friend_for_game.response>(306);
		Protocol.SetProtocol<c2s.relation_invite_join_req_cancel>(309);
		Protocol.SetResponse<SprotoType.c2s.relation_invite_join_req_cancel.response>(309);
		Protocol.SetProtocol<c2s.relation_invite_join_req_confirm>(307);
		Protocol.SetRequest<SprotoType.c2s.relation_invite_join_req_confirm.request>(307);
		Protocol.SetResponse<SprotoType.c2s.relation_invite_join_req_confirm.response>(307);
		Protocol.SetProtocol<c2s.relation_invite_join_req_refuse>(308);
		Protocol.SetRequest<SprotoType.c2s.relation_invite_join_req_refuse.request>(308);
		Protocol.SetResponse<SprotoType.c2s.relation_invite_join_req_refuse.response>(308);
		Protocol.SetProtocol<c2s.relation_search_player>(301);
		Protocol.SetRequest<SprotoType.c2s.relation_search_player.request>(301);
		Protocol.SetResponse<SprotoType.c2s.relation_search_player.response>(301);
		// The remote console entries hold tags 3 and 4, the low numbers next to sync_time 1 and
		// ack_hb 2. get_cmd_list registers only a response type, and process_cmd registers a
		// request and a response.
		Protocol.SetProtocol<c2s.remote_console_get_cmd_list>(4);
		Protocol.SetResponse<SprotoType.c2s.remote_console_get_cmd_list.response>(4);
		Protocol.SetProtocol<c2s.remote_console_process_cmd>(3);
		Protocol.SetRequest<SprotoType.c2s.remote_console_process_cmd.request>(3);
		Protocol.SetResponse<SprotoType.c2s.remote_console_process_cmd.response>(3);
		// The shop_ entries use 331, 332, 333, 335 and 338. With the four unprefixed shop messages
		// above, they cover 331 to 340, and 334 is not taken by any client message.
		// shop_fetch_shop_active_pokeball at 338 is the only one of these five without a request
		// type.
		Protocol.SetProtocol<c2s.shop_buy_active_pokeball>(333);
		Protocol.SetRequest<SprotoType.c2s.shop_buy_active_pokeball.request>(333);
		Protocol.SetResponse<SprotoType.c2s.shop_buy_active_pokeball.response>(333);
		Protocol.SetProtocol<c2s.shop_buy_normal_item>(335);
		Protocol.SetRequest<SprotoType.c2s.shop_buy_normal_item.request>(335);
		Protocol.SetResponse<SprotoType.c2s.shop_buy_normal_item.response>(335);
		Protocol.SetProtocol<c2s.shop_buy_pokeball>(331);
		Protocol.SetRequest<SprotoType.c2s.shop_buy_pokeball.request>(331);
		Protocol.SetResponse<SprotoType.c2s.shop_buy_pokeball.response>(331);
		Protocol.SetProtocol<c2s.shop_buy_rotate_pokemon_ball>(332);
		Protocol.SetRequest<SprotoType.c2s.shop_buy_rotate_pokemon_ball.request>(332);
		Protocol.SetResponse<SprotoType.c2s.shop_buy_rotate_pokemon_ball.response>(332);
		Protocol.SetProtocol<c2s.shop_fetch_shop_active_pokeball>(338);
		Protocol.SetResponse<SprotoType.c2s.shop_fetch_shop_active_pokeball.response>(338);
		// sync_time owns tag 1, the lowest tag in this file, and registers both a request and a
		// response type.
		Protocol.SetProtocol<c2s.sync_time>(1);
		Protocol.SetRequest<SprotoType.c2s.sync_time.request>(1);
		Protocol.SetResponse<SprotoType.c2s.sync_time.response>(1);
		// System messages fill every tag from 101 to 117. Six of them register only a response:
		// get_test_item 107, earn_sign_reward 110, earn_total_sign_reward 113,
		// earn_auto_reward_box 114, read_all_player_mail 115 and notify_watch_playback 117. The
		// rest, including system_login at 101 and system_token_login at 112, also register a
		// request type.
		Protocol.SetProtocol<c2s.system_add_personal_card_set>(102);
		Protocol.SetRequest<SprotoType.c2s.system_add_personal_card_set.request>(102);
		Protocol.SetResponse<SprotoType.c2s.system_add_personal_card_set.response>(102);
		Protocol.SetProtocol<c2s.system_compose_card>(105);
		Protocol.SetRequest<SprotoType.c2s.system_compose_card.request>(105);
		Protocol.SetResponse<SprotoType.c2s.system_compose_card.response>(105);
		Protocol.SetProtocol<c2s.system_decompose_card>(106);
		Protocol.SetRequest<SprotoType.c2s.system_decompose_card.request>(106);
		Protocol.SetResponse<SprotoType.c2s.system_decompose_card.response>(106);
		Protocol.SetProtocol<c2s.system_earn_auto_reward_box>(114);
		Protocol.SetResponse<SprotoType.c2s.system_earn_auto_reward_box.response>(114);
		Protocol.SetProtocol<c2s.system_earn_sign_reward>(110);
		Protocol.SetResponse<SprotoType.c2s.system_earn_sign_reward.response>(110);
		Protocol.SetProtocol<c2s.system_earn_total_sign_reward>(113);
		Protocol.SetResponse<SprotoType.c2s.system_earn_total_sign_reward.response>(113);
		Protocol.SetProtocol<c2s.system_fetch_player_overview_info>(116);
		Protocol.SetRequest<SprotoType.c2s.system_fetch_player_overview_info.request>(116);
		Protocol.SetResponse<SprotoType.c2s.system_fetch_player_overview_info.response>(116);
		Protocol.SetProtocol<c2s.system_get_test_item>(107);
		Protocol.SetResponse<SprotoType.c2s.system_get_test_item.response>(107);
		Protocol.SetProtocol<c2s.system_login>(101);
		Protocol.SetRequest<SprotoType.c2s.system_login.request>(101);
		Protocol.SetResponse<SprotoType.c2s.system_login.response>(101);
		Protocol.SetProtocol<c2s.system_notify_watch_playback>(117);
		Protocol.SetResponse<SprotoType.c2s.system_notify_watch_playback.response>(117);
		Protocol.SetProtocol<c2s.system_read_all_player_mail>(115);
		Protocol.SetResponse<SprotoType.c2s.system_read_all_player_mail.response>(115);
		Protocol.SetProtocol<c2s.system_read_player_mail>(109);
		Protocol.SetRequest<SprotoType.c2s.system_read_player_mail.request>(109);
		Protocol.SetResponse<SprotoType.c2s.system_read_player_mail.response>(109);
		Protocol.SetProtocol<c2s.system_remove_mail>(108);
		Protocol.SetRequest<SprotoType.c2s.system_remove_mail.request>(108);
		Protocol.SetResponse<SprotoType.c2s.system_remove_mail.response>(108);
		Protocol.SetProtocol<c2s.system_remove_personal_card_set>(103);
		Protocol.SetRequest<SprotoType.c2s.system_remove_personal_card_set.request>(103);
		Protocol.SetResponse<SprotoType.c2s.system_remove_personal_card_set.response>(103);
		Protocol.SetProtocol<c2s.system_token_login>(112);
		Protocol.SetRequest<SprotoType.c2s.system_token_login.request>(112);
		Protocol.SetResponse<SprotoType.c2s.system_token_login.response>(112);
		Protocol.SetProtocol<c2s.system_update_personal_card_set>(104);
		Protocol.SetRequest<SprotoType.c2s.system_update_personal_card_set.request>(104);
		Protocol.SetResponse<SprotoType.c2s.system_update_personal_card_set.response>(104);
		Protocol.SetProtocol<c2s.system_update_player_name>(111);
		Protocol.SetRequest<SprotoType.c2s.system_update_player_name.request>(111);
		Protocol.SetResponse<SprotoType.c2s.system_update_player_name.response>(111);
		// The task entries use 351, 352, 353, 355 and 356, while 354 belongs to
		// refrash_daily_mission above. task_earn_achievement_level_reward at 355 is the only one
		// here that registers just a response. The others register both a request and a response
		// type.
		Protocol.SetProtocol<c2s.task_earn_achievement_level_reward>(355);
		Protocol.SetResponse<SprotoType.c2s.task_earn_achievement_level_reward.response>(355);
		Protocol.SetProtocol<c2s.task_earn_achievement_reward>(352);
		Protocol.SetRequest<SprotoType.c2s.task_earn_achievement_reward.request>(352);
		Protocol.SetResponse<SprotoType.c2s.task_earn_achievement_reward.response>(352);
		Protocol.SetProtocol<c2s.task_earn_active_task_reward>(356);
		Protocol.SetRequest<SprotoType.c2s.task_earn_active_task_reward.request>(356);
		Protocol.SetResponse<SprotoType.c2s.task_earn_active_task_reward.response>(356);
		Protocol.SetProtocol<c2s.task_earn_daily_active_reward>(353);
		Protocol.SetRequest<SprotoType.c2s.task_earn_daily_active_reward.request>(353);
		Protocol.SetResponse<SprotoType.c2s.task_earn_daily_active_reward.response>(353);
		Protocol.SetProtocol<c2s.task_earn_daily_mission_reward>(351);
		Protocol.SetRequest<SprotoType.c2s.task_earn_daily_mission_reward.request>(351);
		Protocol.SetResponse<SprotoType.c2s.task_earn_daily_mission_reward.response>(351);
		// train_buy_train_double_reward at 535 is the highest client-to-server tag, and it
		// registers only a response. train_start_solo_game at 531 takes a request and a response.
		// These two lines end the c2s registrations.
		Protocol.SetProtocol<c2s.train_buy_train_double_reward>(535);
		Protocol.SetResponse<SprotoType.c2s.train_buy_train_double_reward.response>(535);
		Protocol.SetProtocol<c2s.train_start_solo_game>(531);
		Protocol.SetRequest<SprotoType.c2s.train_start_solo_game.request>(531);
		Protocol.SetResponse<SprotoType.c2s.train_start_solo_game.response>(531);
		// From here on, every entry is server to client, with tags of 1001 and up. Each one passes
		// a marker class and at most a request payload class. No s2c entry calls SetResponse, so
		// no reply payload type is tied to any of these tags. The adventure notifications take
		// 1381 to 1383, and each has a request type.
		Protocol.SetProtocol<s2c.adventure_notify_event_reward>(1381);
		Protocol.SetRequest<SprotoType.s2c.adventure_notify_event_reward.request>(1381);
		Protocol.SetProtocol<s2c.adventure_notify_match_reward>(1382);
		Protocol.SetRequest<SprotoType.s2c.adventure_notify_match_reward.request>(1382);
		Protocol.SetProtocol<s2c.adventure_update_season_info>(1383);
		Protocol.SetRequest<SprotoType.s2c.adventure_update_season_info.request>(1383);
		// Tag 1379 completes a block of 1376 to 1379. The other three members are
		// mission_notify_complete_rank 1376, train_notify_complete_reward 1377 and
		// practice_notify_complete_reward 1378, and all four carry a request type.
		Protocol.SetProtocol<s2c.beginner_notify_complete_rank>(1379);
		Protocol.SetRequest<SprotoType.s2c.beginner_notify_complete_rank.request>(1379);
		// Server gameplay messages use 1201 to 1237, and 1217 and 1218 are not assigned in this
		// file. Every entry in the block registers a request type except gameplay_log_gamestart.
		// Among the first few, startup is 1201, require_confirm_init_card 1202,
		// require_select_leader 1203 and finish_operation 1204.
		Protocol.SetProtocol<s2c.gameplay_enter_idle>(1207);
		Protocol.SetRequest<SprotoType.s2c.gameplay_enter_idle.request>(1207);
		Protocol.SetProtocol<s2c.gameplay_finish_operation>(1204);
		Protocol.SetRequest<SprotoType.s2c.gameplay_finish_operation.request>(1204);
		Protocol.SetProtocol<s2c.gameplay_game_complete>(1214);
		Protocol.SetRequest<SprotoType.s2c.gameplay_game_complete.request>(1214);
		Protocol.SetProtocol<s2c.gameplay_log_add_buff>(1236);
		Protocol.SetRequest<SprotoType.s2c.gameplay_log_add_buff.request>(1236);
		Protocol.SetProtocol<s2c.gameplay_log_buff_affect>(1228);
		Protocol.SetRequest<SprotoType.s2c.gameplay_log_buff_affect.request>(1228);
		Protocol.SetProtocol<s2c.gameplay_log_card_preform>(1223);
		Protocol.SetRequest<SprotoType.s2c.gameplay_log_card_preform.request>(1223);
		Protocol.SetProtocol<s2c.gameplay_log_chill>(1230);
		Protocol.SetRequest<SprotoType.s2c.gameplay_log_chill.request>(1230);
		Protocol.SetProtocol<s2c.gameplay_log_damage>(1219);
		Protocol.SetRequest<SprotoType.s2c.gameplay_log_damage.request>(1219);
		Protocol.SetProtocol<s2c.gameplay_log_delay>(1231);
		Protocol.SetRequest<SprotoType.s2c.gameplay_log_delay.request>(1231);
		Protocol.SetProtocol<s2c.gameplay_log_discard_card>(1229);
		Protocol.SetRequest<SprotoType.s2c.gameplay_log_discard_card.request>(1229);
		Protocol.SetProtocol<s2c.gameplay_log_dispel>(1235);
		Protocol.SetRequest<SprotoType.s2c.gameplay_log_dispel.request>(1235);
		Protocol.SetProtocol<s2c.gameplay_log_draw_card>(1212);
		Protocol.SetRequest<SprotoType.s2c.gameplay_log_draw_card.request>(1212);
		Protocol.SetProtocol<s2c.gameplay_log_endround>(1224);
		Protocol.SetRequest<SprotoType.s2c.gameplay_log_endround.request>(1224);
		Protocol.SetProtocol<s2c.gameplay_log_gain_energy>(1220);
		Protocol.SetRequest<SprotoType.s2c.gameplay_log_gain_energy.request>(1220);
		Protocol.SetProtocol<s2c.gameplay_log_gamestart>(1209);
		// gameplay_log_gamestart at 1209 is the only gameplay server entry registered with its
		// marker alone. It has no request type, unlike its neighbours gameplay_log_gain_energy
		// 1220 and gameplay_log_lost 1233.
		Protocol.SetProtocol<s2c.gameplay_log_lost>(1233);
		Protocol.SetRequest<SprotoType.s2c.gameplay_log_lost.request>(1233);
		Protocol.SetProtocol<s2c.gameplay_log_pokemon_death>(1227);
		Protocol.SetRequest<SprotoType.s2c.gameplay_log_pokemon_death.request>(1227);
		Protocol.SetProtocol<s2c.gameplay_log_purify>(1234);
		Protocol.SetRequest<SprotoType.s2c.gameplay_log_purify.request>(1234);
		Protocol.SetProtocol<s2c.gameplay_log_recover>(1215);
		Protocol.SetRequest<SprotoType.s2c.gameplay_log_recover.request>(1215);
		Protocol.SetProtocol<s2c.gameplay_log_remove_buff>(1237);
		Protocol.SetRequest<SprotoType.s2c.gameplay_log_remove_buff.request>(1237);
		Protocol.SetProtocol<s2c.gameplay_log_startround>(1225);
		Protocol.SetRequest<SprotoType.s2c.gameplay_log_startround.request>(1225);
		Protocol.SetProtocol<s2c.gameplay_log_use_card>(1226);
		Protocol.SetRequest<SprotoType.s2c.gameplay_log_use_card.request>(1226);
		Protocol.SetProtocol<s2c.gameplay_log_use_finish>(1216);
		Protocol.SetRequest<SprotoType.s2c.gameplay_log_use_finish.request>(1216);
		Protocol.SetProtocol<s2c.gameplay_log_withered>(1232);
		Protocol.SetRequest<SprotoType.s2c.gameplay_log_withered.request>(1232);
		Protocol.SetProtocol<s2c.gameplay_notify_autopassed>(1208);
		Protocol.SetRequest<SprotoType.s2c.gameplay_notify_autopassed.request>(1208);
		Protocol.SetProtocol<s2c.gameplay_notify_show_time_end>(1222);
		Protocol.SetRequest<SprotoType.s2c.gameplay_notify_show_time_end.request>(1222);
		Protocol.SetProtocol<s2c.gameplay_notify_show_time_start>(1221);
		Protocol.SetRequest<SprotoType.s2c.gameplay_notify_show_time_start.request>(1221);
		Protocol.SetProtocol<s2c.gameplay_player_surrender>(1213);
		Protocol.SetRequest<SprotoType.s2c.gameplay_player_surrender.request>(1213);
		Protocol.SetProtocol<s2c.gameplay_require_confirm_init_card>(1202);
		Protocol.SetRequest<SprotoType.s2c.gameplay_require_confirm_init_card.request>(1202);
		Protocol.SetProtocol<s2c.gameplay_require_select_leader>(1203);
		Protocol.SetRequest<SprotoType.s2c.gameplay_require_select_leader.request>(1203);
		Protocol.SetProtocol<s2c.gameplay_response_to_event>(1211);
		Protocol.SetRequest<SprotoType.s2c.gameplay_response_to_event.request>(1211);
		Protocol.SetProtocol<s2c.gameplay_standby_complete>(1205);
		Protocol.SetRequest<SprotoType.s2c.gameplay_standby_complete.request>(1205);
		Protocol.SetProtocol<s2c.gameplay_startup>(1201);
		Protocol.SetRequest<SprotoType.s2c.gameplay_startup.request>(1201);
		Protocol.SetProtocol<s2c.gameplay_update_profile>(1206);
		Protocol.SetRequest<SprotoType.s2c.gameplay_update_profile.request>(1206);
		// gamplay_update_process_area, tag 1210, is spelled without the e, so it sorts after
		// gameplay_update_profile, 1206. In tag order it belongs between gameplay_log_gamestart
		// 1209 and gameplay_response_to_event 1211. The spelling has to match the nested s2c class
		// for the generic argument to compile.
		Protocol.SetProtocol<s2c.gamplay_update_process_area>(1210);
		Protocol.SetRequest<SprotoType.s2c.gamplay_update_process_area.request>(1210);
		// The general_ notifications take 1386 to 1388, with update_quest at 1387 and
		// research_solt_update at 1388, and each carries a request type.
		Protocol.SetProtocol<s2c.general_notify_new_quest>(1386);
		Protocol.SetRequest<SprotoType.s2c.general_notify_new_quest.request>(1386);
		Protocol.SetProtocol<s2c.general_notify_research_solt_update>(1388);
		Protocol.SetRequest<SprotoType.s2c.general_notify_research_solt_update.request>(1388);
		Protocol.SetProtocol<s2c.general_notify_update_quest>(1387);
		Protocol.SetRequest<SprotoType.s2c.general_notify_update_quest.request>(1387);
		// heartbeat at 1001, the lowest server tag, is registered with its marker only, mirroring
		// the client's ack_hb at 2.
		Protocol.SetProtocol<s2c.heartbeat>(1001);
		// Normal matchmaking notifications use 1321 to 1326. cancel_confirm_match 1324,
		// enter_match_queue 1321 and leave_match_queue 1325 pass only a marker. event_active 1326,
		// notify_match_status 1323 and require_confirm_match 1322 also register a request type.
		Protocol.SetProtocol<s2c.matchmaking_normal_cancel_confirm_match>(1324);
		Protocol.SetProtocol<s2c.matchmaking_normal_enter_match_queue>(1321);
		Protocol.SetProtocol<s2c.matchmaking_normal_event_active>(1326);
		Protocol.SetRequest<SprotoType.s2c.matchmaking_normal_event_active.request>(1326);
		Protocol.SetProtocol<s2c.matchmaking_normal_leave_match_queue>(1325);
		Protocol.SetProtocol<s2c.matchmaking_normal_notify_match_status>(1323);
		Protocol.SetRequest<SprotoType.s2c.matchmaking_normal_notify_match_status.request>(1323);
		Protocol.SetProtocol<s2c.matchmaking_normal_require_confirm_match>(1322);
		Protocol.SetRequest<SprotoType.s2c.matchmaking_normal_require_confirm_match.request>(1322);
		// The ranked notifications use 1351 to 1357. reset_energy 1357 and the cancel_confirm
		// 1354, enter_queue 1351 and leave_queue 1355 entries pass only a marker. game_reward
		// 1356, notify_match_status 1353 and require_confirm_match 1352 register a request type.
		// The two matchmaking_notify_ranked names sort ahead of the matchmaking_ranked ones.
		Protocol.SetProtocol<s2c.matchmaking_notify_ranked_game_reset_energy>(1357);
		Protocol.SetProtocol<s2c.matchmaking_notify_ranked_game_reward>(1356);
		Protocol.SetRequest<SprotoType.s2c.matchmaking_notify_ranked_game_reward.request>(1356);
		Protocol.SetProtocol<s2c.matchmaking_ranked_cancel_confirm_match>(1354);
		Protocol.SetProtocol<s2c.matchmaking_ranked_enter_match_queue>(1351);
		Protocol.SetProtocol<s2c.matchmaking_ranked_leave_match_queue>(1355);
		Protocol.SetProtocol<s2c.matchmaking_ranked_notify_match_status>(1353);
		Protocol.SetRequest<SprotoType.s2c.matchmaking_ranked_notify_match_status.request>(1353);
		Protocol.SetProtocol<s2c.matchmaking_ranked_require_confirm_match>(1352);
		Protocol.SetRequest<SprotoType.s2c.matchmaking_ranked_require_confirm_match.request>(1352);
		// Tournament notifications use 1361 to 1365 in the same pattern. cancel_confirm_match
		// 1364, enter_match_queue 1361 and leave_match_queue 1365 are markers only.
		// notify_match_status 1363 and require_confirm_match 1362 carry a request type.
		Protocol.SetProtocol<s2c.matchmaking_tournament_cancel_confirm_match>(1364);
		Protocol.SetProtocol<s2c.matchmaking_tournament_enter_match_queue>(1361);
		Protocol.SetProtocol<s2c.matchmaking_tournament_leave_match_queue>(1365);
		Protocol.SetProtocol<s2c.matchmaking_tournament_notify_match_status>(1363);
		Protocol.SetRequest<SprotoType.s2c.matchmaking_tournament_notify_match_status.request>(1363);
		Protocol.SetProtocol<s2c.matchmaking_tournament_require_confirm_match>(1362);
		Protocol.SetRequest<SprotoType.s2c.matchmaking_tournament_require_confirm_match.request>(1362);
		Protocol.SetProtocol<s2c.mission_notify_complete_rank>(1376);
		Protocol.SetRequest<SprotoType.s2c.mission_notify_complete_rank.request>(1376);
		Protocol.SetProtocol<s2c.msgserver_sync_message>(1371);
		Protocol.SetRequest<SprotoType.s2c.msgserver_sync_message.request>(1371);
		Protocol.SetProtocol<s2c.msgserver_sync_system_message>(1372);
		Protocol.SetRequest<SprotoType.s2c.msgserver_sync_system_message.request>(1372);
		Protocol.SetProtocol<s2c.practice_notify_complete_reward>(1378);
		Protocol.SetRequest<SprotoType.s2c.practice_notify_complete_reward.request>(1378);
		// Relation notifications use 1301 to 1308, and every one of these eight entries registers
		// a request type. The tags share their last digits with the client relation block, which
		// runs from 301 to 312.
		Protocol.SetProtocol<s2c.relation_add_new_friend>(1301);
		Protocol.SetRequest<SprotoType.s2c.relation_add_new_friend.request>(1301);
		Protocol.SetProtocol<s2c.relation_del_friend>(1305);
		Protocol.SetRequest<SprotoType.s2c.relation_del_friend.request>(1305);
		Protocol.SetProtocol<s2c.relation_friend_invite_join_game_del>(1308);
		Protocol.SetRequest<SprotoType.s2c.relation_friend_invite_join_game_del.request>(1308);
		Protocol.SetProtocol<s2c.relation_init_friend_info>(1303);
		Protocol.SetRequest<SprotoType.s2c.relation_init_friend_info.request>(1303);
		Protocol.SetProtocol<s2c.relation_invite_join_req>(1306);
		Protocol.SetRequest<SprotoType.s2c.relation_invite_join_req.request>(1306);
		Protocol.SetProtocol<s2c.relation_player_refuse_invite>(1307);
		Protocol.SetRequest<SprotoType.s2c.relation_player_refuse_invite.request>(1307);
		Protocol.SetProtocol<s2c.relation_refresh_friend_req_list>(1302);
		Protocol.SetRequest<SprotoType.s2c.relation_refresh_friend_req_list.request>(1302);
		Protocol.SetProtocol<s2c.relation_update_player_friend_status>(1304);
		Protocol.SetRequest<SprotoType.s2c.relation_update_player_friend_status.request>(1304);
		// Shop notifications use 1331 to 1335, and each of the five registers a request type.
		// shop_notify_open_package_card at 1331 and shop_require_select_package_card at 1332 open
		// the block.
		Protocol.SetProtocol<s2c.shop_notify_card_package_price>(1333);
		Protocol.SetRequest<SprotoType.s2c.shop_notify_card_package_price.request>(1333);
		Protocol.SetProtocol<s2c.shop_notify_open_package_card>(1331);
		Protocol.SetRequest<SprotoType.s2c.shop_notify_open_package_card.request>(1331);
		Protocol.SetProtocol<s2c.shop_notify_shop_normal_item_info>(1335);
		Protocol.SetRequest<SprotoType.s2c.shop_notify_shop_normal_item_info.request>(1335);
		Protocol.SetProtocol<s2c.shop_notify_vip_price>(1334);
		Protocol.SetRequest<SprotoType.s2c.shop_notify_vip_price.request>(1334);
		Protocol.SetProtocol<s2c.shop_require_select_package_card>(1332);
		Protocol.SetRequest<SprotoType.s2c.shop_require_select_package_card.request>(1332);
		// System notifications use 1002 to 1011, following heartbeat at 1001. system_error at 1002
		// registers a request type. system_notify_vip_daily_reward at 1007 and
		// system_require_player_name at 1006 pass only their marker. The other seven, up to
		// system_notify_payment_reward at 1011, all register a request type.
		Protocol.SetProtocol<s2c.system_error>(1002);
		Protocol.SetRequest<SprotoType.s2c.system_error.request>(1002);
		Protocol.SetProtocol<s2c.system_notify_active_event_list>(1009);
		Protocol.SetRequest<SprotoType.s2c.system_notify_active_event_list.request>(1009);
		Protocol.SetProtocol<s2c.system_notify_last_card_reward_pool>(1005);
		Protocol.SetRequest<SprotoType.s2c.system_notify_last_card_reward_pool.request>(1005);
		Protocol.SetProtocol<s2c.system_notify_payment_reward>(1011);
		Protocol.SetRequest<SprotoType.s2c.system_notify_payment_reward.request>(1011);
		Protocol.SetProtocol<s2c.system_notify_player_avilable_payment>(1008);
		Protocol.SetRequest<SprotoType.s2c.system_notify_player_avilable_payment.request>(1008);
		Protocol.SetProtocol<s2c.system_notify_player_base_info>(1003);
		Protocol.SetRequest<SprotoType.s2c.system_notify_player_base_info.request>(1003);
		Protocol.SetProtocol<s2c.system_notify_player_evaluate_url>(1010);
		Protocol.SetRequest<SprotoType.s2c.system_notify_player_evaluate_url.request>(1010);
		Protocol.SetProtocol<s2c.system_notify_player_mail_box>(1004);
		Protocol.SetRequest<SprotoType.s2c.system_notify_player_mail_box.request>(1004);
		Protocol.SetProtocol<s2c.system_notify_vip_daily_reward>(1007);
		Protocol.SetProtocol<s2c.system_require_player_name>(1006);
		// The last three task notifications, 1391 to 1393, register a request type, and so does
		// train_notify_complete_reward at 1377. These are the final registrations.
		Protocol.SetProtocol<s2c.task_notify_achievement_update>(1391);
		Protocol.SetRequest<SprotoType.s2c.task_notify_achievement_update.request>(1391);
		Protocol.SetProtocol<s2c.task_notify_active_task_update>(1393);
		Protocol.SetRequest<SprotoType.s2c.task_notify_active_task_update.request>(1393);
		Protocol.SetProtocol<s2c.task_notify_daily_mission>(1392);
		Protocol.SetRequest<SprotoType.s2c.task_notify_daily_mission.request>(1392);
		Protocol.SetProtocol<s2c.train_notify_complete_reward>(1377);
		Protocol.SetRequest<SprotoType.s2c.train_notify_complete_reward.request>(1377);
	}
	/// <summary>
	/// The initializer is the only shown call to the private constructor. C# runs it during the
	/// type initialization of Protocol, which completes before Instance is first read. Reading
	/// Protocol.Instance is therefore what ensures every registration above has happened.
	/// </summary>
	public static Protocol Instance = new Protocol();
	/// <summary>
	/// Marker classes for client-to-server messages carry no fields other than their tag and serve
	/// as the type arguments passed to SetProtocol. Because Tag is const, the compiler copies its
	/// value into any code that reads it. Reading c2s.x.Tag therefore does not run the constructor,
	/// and changing a value means rebuilding the code that reads it. The constructor passes plain
	/// literals rather than Tag, so each literal there must be edited together with the matching
	/// constant here.
	/// </summary>
	public class c2s
	{
		/// <summary>
		/// Tag 2 here is the same number passed with c2s.ack_hb in the constructor. A mismatch
		/// between the two would compile without complaint.
		/// </summary>
		public class ack_hb
		{
			public const Int32 Tag = 2;
		}
		public class adventure_active_event
		{
			public const Int32 Tag = 402;
		}
		public class adventure_answer_question
		{
			public const Int32 Tag = 406;
		}
		public class adventure_begin_match
		{
			public const Int32 Tag = 401;
		}
		public class adventure_buy_proportion_count
		{
			public const Int32 Tag = 410;
		}
		public class adventure_buy_shop_item
		{
			public const Int32 Tag = 414;
		}
		public class adventure_buy_strength
		{
			public const Int32 Tag = 407;
		}
		public class adventure_complete_game
		{
			public const Int32 Tag = 404;
		}
		public class adventure_earn_first_win_reward
		{
			public const Int32 Tag = 411;
		}
		public class adventure_earn_season_reward
		{
			public const Int32 Tag = 409;
		}
		public class adventure_fetch_shop_item
		{
			public const Int32 Tag = 412;
		}
		public class adventure_force_refrash_shop_item
		{
			public const Int32 Tag = 413;
		}
		public class adventure_get_predict_match_time
		{
			public const Int32 Tag = 408;
		}
		public class adventure_start_game
		{
			public const Int32 Tag = 403;
		}
		public class beginner_earn_clear_reward
		{
			public const Int32 Tag = 534;
		}
		public class beginner_start_solo_game
		{
			public const Int32 Tag = 533;
		}
		public class buy_shop_discount_item
		{
			public const Int32 Tag = 340;
		}
		public class buy_shop_item_specail
		{
			public const Int32 Tag = 337;
		}
		public class client_complete_order
		{
			public const Int32 Tag = 393;
		}
		public class debug_increase_pokemon_rank
		{
			public const Int32 Tag = 523;
		}
		public class fetch_payment_request_status
		{
			public const Int32 Tag = 392;
		}
		public class fetch_shop_discount_item
		{
			public const Int32 Tag = 339;
		}
		public class fetch_shop_item_specail
		{
			public const Int32 Tag = 336;
		}
		/// <summary>
		/// The gameplay markers run from 201 to 211. For example, gameplay_use_card holds 204, the
		/// same literal used in its three constructor calls.
		/// </summary>
		public class gameplay_assgin_card_position
		{
			public const Int32 Tag = 207;
		}
		public class gameplay_change_init_card
		{
			public const Int32 Tag = 202;
		}
		public class gameplay_confirm_init_card
		{
			public const Int32 Tag = 206;
		}
		public class gameplay_continue
		{
			public const Int32 Tag = 205;
		}
		public class gameplay_select_card
		{
			public const Int32 Tag = 208;
		}
		public class gameplay_select_leader
		{
			public const Int32 Tag = 203;
		}
		public class gameplay_select_row
		{
			public const Int32 Tag = 210;
		}
		public class gameplay_standby
		{
			public const Int32 Tag = 201;
		}
		public class gameplay_surrender
		{
			public const Int32 Tag = 209;
		}
		public class gameplay_use_card
		{
			public const Int32 Tag = 204;
		}
		public class gameplayer_win_current_game
		{
			public const Int32 Tag = 211;
		}
		/// <summary>
		/// The general_ markers declare 501 to 526 as constants, and no general_ class declares 523
		/// or 524.
		/// </summary>
		public class general_awake_pokemon
		{
			public const Int32 Tag = 509;
		}
		public class general_break_pokemon_skill
		{
			public const Int32 Tag = 502;
		}
		public class general_buy_gamefund
		{
			public const Int32 Tag = 525;
		}
		public class general_buy_quest_max_num
		{
			public const Int32 Tag = 515;
		}
		public class general_cancel_quest
		{
			public const Int32 Tag = 513;
		}
		public class general_direct_earn_poke_ball_reward
		{
			public const Int32 Tag = 520;
		}
		public class general_earn_gamefun_reward
		{
			public const Int32 Tag = 526;
		}
		public class general_earn_quest_reward
		{
			public const Int32 Tag = 514;
		}
		public class general_equip_pokemon_equipment
		{
			public const Int32 Tag = 504;
		}
		public class general_finish_pokemon_awake_quest
		{
			public const Int32 Tag = 508;
		}
		public class general_improve_poke_ball_rank
		{
			public const Int32 Tag = 519;
		}
		public class general_increase_pokemon_rank
		{
			public const Int32 Tag = 510;
		}
		public class general_normal_earn_poke_ball_reward
		{
			public const Int32 Tag = 521;
		}
		public class general_process_new_quest
		{
			public const Int32 Tag = 512;
		}
		public class general_refrash_player_quest
		{
			public const Int32 Tag = 511;
		}
		public class general_remove_pokemon_equipment
		{
			public const Int32 Tag = 505;
		}
		public class general_reset_player_skin
		{
			public const Int32 Tag = 516;
		}
		public class general_setup_research_queue
		{
			public const Int32 Tag = 522;
		}
		public class general_start_pokemon_ball_research
		{
			public const Int32 Tag = 518;
		}
		public class general_unlock_pokemon
		{
			public const Int32 Tag = 517;
		}
		public class general_upgrade_equipment_item
		{
			public const Int32 Tag = 507;
		}
		public class general_upgrade_pokemon_equipment
		{
			public const Int32 Tag = 506;
		}
		public class general_upgrade_pokemon_skill
		{
			public const Int32 Tag = 501;
		}
		public class general_upgrade_pokemon_strength
		{
			public const Int32 Tag = 503;
		}
		public class guide_set_guide_all_finished
		{
			public const Int32 Tag = 396;
		}
		public class guide_set_guide_enable
		{
			public const Int32 Tag = 395;
		}
		public class guide_set_guide_index
		{
			public const Int32 Tag = 397;
		}
		public class guide_set_guild_battle_level
		{
			public const Int32 Tag = 398;
		}
		public class matchmaking_auto_increase_energy
		{
			public const Int32 Tag = 375;
		}
		/// <summary>
		/// Within each matchmaking mode, begin_match declares the lowest tag and confim_reject the
		/// highest. Normal runs from 321 to 324 and ranked from 371 to 374.
		/// </summary>
		public class matchmaking_normal_begin_match
		{
			public const Int32 Tag = 321;
		}
		public class matchmaking_normal_confim_agree
		{
			public const Int32 Tag = 323;
		}
		public class matchmaking_normal_confim_reject
		{
			public const Int32 Tag = 324;
		}
		public class matchmaking_normal_leave_match
		{
			public const Int32 Tag = 322;
		}
		public class matchmaking_ranked_begin_match
		{
			public const Int32 Tag = 371;
		}
		public class matchmaking_ranked_confim_agree
		{
			public const Int32 Tag = 373;
		}
		public class matchmaking_ranked_confim_reject
		{
			public const Int32 Tag = 374;
		}
		public class matchmaking_ranked_leave_match
		{
			public const Int32 Tag = 372;
		}
		public class matchmaking_tournament_accept_selection
		{
			public const Int32 Tag = 368;
		}
		public class matchmaking_tournament_begin_match
		{
			public const Int32 Tag = 361;
		}
		public class matchmaking_tournament_confim_agree
		{
			public const Int32 Tag = 363;
		}
		public class matchmaking_tournament_confim_reject
		{
			public const Int32 Tag = 364;
		}
		public class matchmaking_tournament_earn_reward
		{
			public const Int32 Tag = 370;
		}
		public class matchmaking_tournament_giveup_game
		{
			public const Int32 Tag = 369;
		}
		public class matchmaking_tournament_leave_match
		{
			public const Int32 Tag = 362;
		}
		public class matchmaking_tournament_random_next_card
		{
			public const Int32 Tag = 367;
		}
		public class matchmaking_tournament_start_game
		{
			public const Int32 Tag = 365;
		}
		public class mission_earn_mission_clear_reward
		{
			public const Int32 Tag = 388;
		}
		public class mission_earn_mission_normal_reward
		{
			public const Int32 Tag = 390;
		}
		public class mission_earn_mission_prefect_reward
		{
			public const Int32 Tag = 389;
		}
		public class mission_start_solo_game
		{
			public const Int32 Tag = 387;
		}
		public class mission_unlock_mission_legue
		{
			public const Int32 Tag = 386;
		}
		public class msgserver_send_message_req
		{
			public const Int32 Tag = 381;
		}
		public class payment_earn_first_payment_pokemon_reward
		{
			public const Int32 Tag = 394;
		}
		public class payment_request_start
		{
			public const Int32 Tag = 391;
		}
		public class practice_start_solo_game
		{
			public const Int32 Tag = 532;
		}
		public class refrash_daily_mission
		{
			public const Int32 Tag = 354;
		}
		/// <summary>
		/// The relation markers 301 to 312 live in c2s, so relation_del_friend here (305) is a
		/// different type from s2c.relation_del_friend (1305). The nested parent keeps the names
		/// apart.
		/// </summary>
		public class relation_add_friend
		{
			public const Int32 Tag = 302;
		}
		public class relation_add_friend_confirm
		{
			public const Int32 Tag = 303;
		}
		public class relation_add_friend_refuse
		{
			public const Int32 Tag = 304;
		}
		public class relation_del_friend
		{
			public const Int32 Tag = 305;
		}
		public class relation_extend_clean_invition
		{
			public const Int32 Tag = 312;
		}
		public class relation_extend_invate_game
		{
			public const Int32 Tag = 310;
		}
		public class relation_extend_invite_join_confirm
		{
			public const Int32 Tag = 311;
		}
		public class relation_invate_friend_for_game
		{
			public const Int32 Tag = 306;
		}
		public class relation_invite_join_req_cancel
		{
			public const Int32 Tag = 309;
		}
		public class relation_invite_join_req_confirm
		{
			public const Int32 Tag = 307;
		}
		public class relation_invite_join_req_refuse
		{
			public const Int32 Tag = 308;
		}
		public class relation_search_player
		{
			public const Int32 Tag = 301;
		}
		public class remote_console_get_cmd_list
		{
			public const Int32 Tag = 4;
		}
		public class remote_console_process_cmd
		{
			public const Int32 Tag = 3;
		}
		public class shop_buy_active_pokeball
		{
			public const Int32 Tag = 333;
		}
		public class shop_buy_normal_item
		{
			public const Int32 Tag = 335;
		}
		public class shop_buy_pokeball
		{
			public const Int32 Tag = 331;
		}
		public class shop_buy_rotate_pokemon_ball
		{
			public const Int32 Tag = 332;
		}
		public class shop_fetch_shop_active_pokeball
		{
			public const Int32 Tag = 338;
		}
		/// <summary>
		/// sync_time holds 1, and it is the only marker with that value.
		/// </summary>
		public class sync_time
		{
			public const Int32 Tag = 1;
		}
		public class system_add_personal_card_set
		{
			public const Int32 Tag = 102;
		}
		public class system_compose_card
		{
			public const Int32 Tag = 105;
		}
		public class system_decompose_card
		{
			public const Int32 Tag = 106;
		}
		public class system_earn_auto_reward_box
		{
			public const Int32 Tag = 114;
		}
		public class system_earn_sign_reward
		{
			public const Int32 Tag = 110;
		}
		public class system_earn_total_sign_reward
		{
			public const Int32 Tag = 113;
		}
		public class system_fetch_player_overview_info
		{
			public const Int32 Tag = 116;
		}
		public class system_get_test_item
		{
			public const Int32 Tag = 107;
		}
		/// <summary>
		/// system_login declares 101, the start of the contiguous system block that ends at
		/// system_notify_watch_playback, 117.
		/// </summary>
		public class system_login
		{
			public const Int32 Tag = 101;
		}
		public class system_notify_watch_playback
		{
			public const Int32 Tag = 117;
		}
		public class system_read_all_player_mail
		{
			public const Int32 Tag = 115;
		}
		public class system_read_player_mail
		{
			public const Int32 Tag = 109;
		}
		public class system_remove_mail
		{
			public const Int32 Tag = 108;
		}
		public class system_remove_personal_card_set
		{
			public const Int32 Tag = 103;
		}
		public class system_token_login
		{
			public const Int32 Tag = 112;
		}
		public class system_update_personal_card_set
		{
			public const Int32 Tag = 104;
		}
		public class system_update_player_name
		{
			public const Int32 Tag = 111;
		}
		public class task_earn_achievement_level_reward
		{
			public const Int32 Tag = 355;
		}
		public class task_earn_achievement_reward
		{
			public const Int32 Tag = 352;
		}
		public class task_earn_active_task_reward
		{
			public const Int32 Tag = 356;
		}
		public class task_earn_daily_active_reward
		{
			public const Int32 Tag = 353;
		}
		public class task_earn_daily_mission_reward
		{
			public const Int32 Tag = 351;
		}
		public class train_buy_train_double_reward
		{
			public const Int32 Tag = 535;
		}
		public class train_start_solo_game
		{
			public const Int32 Tag = 531;
		}
	}
	/// <summary>
	/// Server-to-client marker classes follow the same pattern, one const Tag each. Their values
	/// start at 1001, so in the shown code they never collide with a client tag.
	/// </summary>
	public class s2c
	{
		public class adventure_notify_event_reward
		{
			public const Int32 Tag = 1381;
		}
		public class adventure_notify_match_reward
		{
			public const Int32 Tag = 1382;
		}
		public class adventure_update_season_info
		{
			public const Int32 Tag = 1383;
		}
		public class beginner_notify_complete_rank
		{
			public const Int32 Tag = 1379;
		}
		/// <summary>
		/// Server gameplay markers declare 1201 to 1237. The constructor registers
		/// gameplay_log_gamestart, at 1209, without any payload type.
		/// </summary>
		public class gameplay_enter_idle
		{
			public const Int32 Tag = 1207;
		}
		public class gameplay_finish_operation
		{
			public const Int32 Tag = 1204;
		}
		public class gameplay_game_complete
		{
			public const Int32 Tag = 1214;
		}
		public class gameplay_log_add_buff
		{
			public const Int32 Tag = 1236;
		}
		public class gameplay_log_buff_affect
		{
			public const Int32 Tag = 1228;
		}
		public class gameplay_log_card_preform
		{
			public const Int32 Tag = 1223;
		}
		public class gameplay_log_chill
		{
			public const Int32 Tag = 1230;
		}
		public class gameplay_log_damage
		{
			public const Int32 Tag = 1219;
		}
		public class gameplay_log_delay
		{
			public const Int32 Tag = 1231;
		}
		public class gameplay_log_discard_card
		{
			public const Int32 Tag = 1229;
		}
		public class gameplay_log_dispel
		{
			public const Int32 Tag = 1235;
		}
		public class gameplay_log_draw_card
		{
			public const Int32 Tag = 1212;
		}
		public class gameplay_log_endround
		{
			public const Int32 Tag = 1224;
		}
		public class gameplay_log_gain_energy
		{
			public const Int32 Tag = 1220;
		}
		public class gameplay_log_gamestart
		{
			public const Int32 Tag = 1209;
		}
		public class gameplay_log_lost
		{
			public const Int32 Tag = 1233;
		}
		public class gameplay_log_pokemon_death
		{
			public const Int32 Tag = 1227;
		}
		public class gameplay_log_purify
		{
			public const Int32 Tag = 1234;
		}
		public class gameplay_log_recover
		{
			public const Int32 Tag = 1215;
		}
		public class gameplay_log_remove_buff
		{
			public const Int32 Tag = 1237;
		}
		public class gameplay_log_startround
		{
			public const Int32 Tag = 1225;
		}
		public class gameplay_log_use_card
		{
			public const Int32 Tag = 1226;
		}
		public class gameplay_log_use_finish
		{
			public const Int32 Tag = 1216;
		}
		public class gameplay_log_withered
		{
			public const Int32 Tag = 1232;
		}
		public class gameplay_notify_autopassed
		{
			public const Int32 Tag = 1208;
		}
		public class gameplay_notify_show_time_end
		{
			public const Int32 Tag = 1222;
		}
		public class gameplay_notify_show_time_start
		{
			public const Int32 Tag = 1221;
		}
		public class gameplay_player_surrender
		{
			public const Int32 Tag = 1213;
		}
		public class gameplay_require_confirm_init_card
		{
			public const Int32 Tag = 1202;
		}
		public class gameplay_require_select_leader
		{
			public const Int32 Tag = 1203;
		}
		public class gameplay_response_to_event
		{
			public const Int32 Tag = 1211;
		}
		public class gameplay_standby_complete
		{
			public const Int32 Tag = 1205;
		}
		public class gameplay_startup
		{
			public const Int32 Tag = 1201;
		}
		public class gameplay_update_profile
		{
			public const Int32 Tag = 1206;
		}
		public class gamplay_update_process_area
		{
			public const Int32 Tag = 1210;
		}
		public class general_notify_new_quest
		{
			public const Int32 Tag = 1386;
		}
		public class general_notify_research_solt_update
		{
			public const Int32 Tag = 1388;
		}
		public class general_notify_update_quest
		{
			public const Int32 Tag = 1387;
		}
		/// <summary>
		/// heartbeat declares 1001, the lowest server tag.
		/// </summary>
		public class heartbeat
		{
			public const Int32 Tag = 1001;
		}
		public class matchmaking_normal_cancel_confirm_match
		{
			public const Int32 Tag = 1324;
		}
		public class matchmaking_normal_enter_match_queue
		{
			public const Int32 Tag = 1321;
		}
		public class matchmaking_normal_event_active
		{
			public const Int32 Tag = 1326;
		}
		public class matchmaking_normal_leave_match_queue
		{
			public const Int32 Tag = 1325;
		}
		public class matchmaking_normal_notify_match_status
		{
			public const Int32 Tag = 1323;
		}
		public class matchmaking_normal_require_confirm_match
		{
			public const Int32 Tag = 1322;
		}
		public class matchmaking_notify_ranked_game_reset_energy
		{
			public const Int32 Tag = 1357;
		}
		public class matchmaking_notify_ranked_game_reward
		{
			public const Int32 Tag = 1356;
		}
		public class matchmaking_ranked_cancel_confirm_match
		{
			public const Int32 Tag = 1354;
		}
		public class matchmaking_ranked_enter_match_queue
		{
			public const Int32 Tag = 1351;
		}
		public class matchmaking_ranked_leave_match_queue
		{
			public const Int32 Tag = 1355;
		}
		public class matchmaking_ranked_notify_match_status
		{
			public const Int32 Tag = 1353;
		}
		public class matchmaking_ranked_require_confirm_match
		{
			public const Int32 Tag = 1352;
		}
		public class matchmaking_tournament_cancel_confirm_match
		{
			public const Int32 Tag = 1364;
		}
		public class matchmaking_tournament_enter_match_queue
		{
			public const Int32 Tag = 1361;
		}
		public class matchmaking_tournament_leave_match_queue
		{
			public const Int32 Tag = 1365;
		}
		public class matchmaking_tournament_notify_match_status
		{
			public const Int32 Tag = 1363;
		}
		public class matchmaking_tournament_require_confirm_match
		{
			public const Int32 Tag = 1362;
		}
		public class mission_notify_complete_rank
		{
			public const Int32 Tag = 1376;
		}
		public class msgserver_sync_message
		{
			public const Int32 Tag = 1371;
		}
		public class msgserver_sync_system_message
		{
			public const Int32 Tag = 1372;
		}
		public class practice_notify_complete_reward
		{
			public const Int32 Tag = 1378;
		}
		public class relation_add_new_friend
		{
			public const Int32 Tag = 1301;
		}
		/// <summary>
		/// This relation_del_friend shares its name with the client marker at 305 but holds 1305.
		/// Code must qualify it as s2c or c2s.
		/// </summary>
		public class relation_del_friend
		{
			public const Int32 Tag = 1305;
		}
		public class relation_friend_invite_join_game_del
		{
			public const Int32 Tag = 1308;
		}
		public class relation_init_friend_info
		{
			public const Int32 Tag = 1303;
		}
		public class relation_invite_join_req
		{
			public const Int32 Tag = 1306;
		}
		public class relation_player_refuse_invite
		{
			public const Int32 Tag = 1307;
		}
		public class relation_refresh_friend_req_list
		{
			public const Int32 Tag = 1302;
		}
		public class relation_update_player_friend_status
		{
			public const Int32 Tag = 1304;
		}
		public class shop_notify_card_package_price
		{
			public const Int32 Tag = 1333;
		}
		public class shop_notify_open_package_card
		{
			public const Int32 Tag = 1331;
		}
		public class shop_notify_shop_normal_item_info
		{
			public const Int32 Tag = 1335;
		}
		public class shop_notify_vip_price
		{
			public const Int32 Tag = 1334;
		}
		public class shop_require_select_package_card
		{
			public const Int32 Tag = 1332;
		}
		/// <summary>
		/// system_error declares 1002, and in the constructor it registers a request type under
		/// that number.
		/// </summary>
		public class system_error
		{
			public const Int32 Tag = 1002;
		}
		public class system_notify_active_event_list
		{
			public const Int32 Tag = 1009;
		}
		public class system_notify_last_card_reward_pool
		{
			public const Int32 Tag = 1005;
		}
		public class system_notify_payment_reward
		{
			public const Int32 Tag = 1011;
		}
		public class system_notify_player_avilable_payment
		{
			public const Int32 Tag = 1008;
		}
		public class system_notify_player_base_info
		{
			public const Int32 Tag = 1003;
		}
		public class system_notify_player_evaluate_url
		{
			public const Int32 Tag = 1010;
		}
		public class system_notify_player_mail_box
		{
			public const Int32 Tag = 1004;
		}
		public class system_notify_vip_daily_reward
		{
			public const Int32 Tag = 1007;
		}
		public class system_require_player_name
		{
			public const Int32 Tag = 1006;
		}
		public class task_notify_achievement_update
		{
			public const Int32 Tag = 1391;
		}
		public class task_notify_active_task_update
		{
			public const Int32 Tag = 1393;
		}
		public class task_notify_daily_mission
		{
			public const Int32 Tag = 1392;
		}
		/// <summary>
		/// train_notify_complete_reward holds 1377, inside the 1376 to 1379 block of completion
		/// notifications. It is the last marker class in the file.
		/// </summary>
		public class train_notify_complete_reward
		{
			public const Int32 Tag = 1377;
		}
	}
}
