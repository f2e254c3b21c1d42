// Items against the server stand-in, from the boot on: recycling, star-up, recast, the furnaces,
// gold, recommended friends, gems; and the rules they rest on.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ItemTests : IDisposable
{
    GameServer.Server server;

    public void Dispose()
    {
        NetMsgMng.Close();
        if (server != null) server.Stop();
    }

    // Kai (level 30, 15 diamonds) enters the town; he wears a star-1 sword with two random props; iron, recast stones, an axe and cloth in the bag
    void Enter(string answers = "{}", string connect = "")
    {
        // The connect argument is spliced between the bag and the scene load, so it must begin
        // with a comma. Answers maps a request name, optionally with ':' and an action number, to
        // the messages sent back when that request comes in. The bag holds the sword 201 worn at
        // position 10001 with props 11 and 12, 5 iron (202), 2 recast stones (203), one axe (204)
        // and 4 cloth (205).
        server = Game.StartWithServer(@"{ ""connect"": [ { ""pt_usr_info_b102"": { ""uid"": 9, ""name"": ""Kai"", ""prof"": 3, ""level"": 30, ""coin"": 1000, ""diamond"": 15, ""server_time"": 1000 } },
            { ""pt_item_info_d007"": { ""bag_lev"": 1, ""item_list"": [ { ""id"": 201, ""type"": 3001, ""num"": 1, ""pos"": 10001, ""star"": 1, ""equOne"": 11, ""equTwo"": 12 },
              { ""id"": 202, ""type"": 2001, ""num"": 5, ""pos"": 1 }, { ""id"": 203, ""type"": 7, ""num"": 2, ""pos"": 2 }, { ""id"": 204, ""type"": 3101, ""num"": 1, ""pos"": 3 },
              { ""id"": 205, ""type"": 6001, ""num"": 4, ""pos"": 4 } ] } }" + connect + @", { ""pt_req_load_scene_b104"": { ""scene"": 1 } } ], ""answers"": " + answers + " }");
        // Entering is only done once the main fight window exists under UIRoot, so every test
        // starts from the town screen.
        Game.Until(() => UIConsole.Find("UIRoot/Main_zhandou") != null);
    }

    static string Text(string path)
    {
        // Throws if the path is not found or holds no label, which fails the test at that lookup.
        return UIConsole.Find(path).GetComponent<UILabel>().text;
    }

    static string[] Texts(string root, params string[] paths)
    {
        // Reads each path below root in the given order, so the result can be compared to an
        // expected array.
        return paths.Select(p => Text(root + p)).ToArray();
    }

    static int Sent(GameServer.Server server, params string[] parts)
    {
        // Counts the received requests whose logged line holds every given part. A count of 1
        // proves that a click sent its request once and that a later click was held back.
        return server.Lines.Count(l => l.StartsWith("recv ") && parts.All(l.Contains));
    }

    // a widget as a window holds it: its empty fields filled in before it wakes
    static T Make<T>() where T : MonoBehaviour
    {
        // The prototype is deactivated before the component is added, so the component does not
        // wake on it. The clone is made from an inactive object, so it starts inactive too and
        // wakes only when it is activated.
        GameObject proto = new GameObject(typeof(T).Name);
        proto.SetActive(false);
        proto.AddComponent<T>();
        GameObject go = UnityEngine.Object.Instantiate(proto);
        go.SetActive(true);
        return go.GetComponent<T>();
    }

    [Fact]
    public void RecycleShowsThePickedItemsAndTheirWorthAndSendsThem()
    {
        // The recycle request is answered with the cloth at count 0 and position 0, and the bag
        // drops item 205 on that answer.
        Enter(@"{ ""pt_req_item_recycle_d104"": [ { ""pt_item_chg_d008"": { ""item_list"": [ { ""id"": 205, ""type"": 6001, ""num"": 0, ""pos"": 0 } ] } } ] }");
        Game.Do("open RECYCLE");
        InventoryMng bag = GameCenter.inventoryMng;
        RecycleSubWnd wnd = GameCenter.uIMng.GetGui<RecycleWnd>().GetComponentInChildren<RecycleSubWnd>();
        // The window opens with eight empty slots and switches the bag into recycle mode.
        Assert.True(wnd.items.Length == 8 && wnd.items.All(i => i.IsEmtpy) && bag.CurBagFunType == BagFunType.Recycle);
        // Recycling with nothing picked: the later check that exactly one recycle request went out
        // shows that this click sends none.
        Game.Do("click UIRoot/Recycle_pane/recycle/recycleBtn");

        // picked as the bag picks them; a picked slot clicked goes back
        bag.recycleDictionary[204] = bag.BackPackDictionary[204];
        bag.recycleDictionary[205] = bag.BackPackDictionary[205];
        // OnSelectRecycle fills the window's slots from the picked dictionary in order, axe first
        // and then cloth. Both together are worth 320; once a slot is clicked back only the cloth
        // is left, at 120, so the axe was worth 200.
        bag.OnSelectRecycle();
        Assert.Equal(new[] { "axe", "cloth" }, wnd.items.Take(2).Select(i => i.itemIcon.spriteName));
        Assert.Equal("320", Text("UIRoot/Recycle_pane/recycle/return/exp"));
        Game.Do("click UIRoot/Recycle_pane/recycle/items/1");
        Assert.Equal("120", Text("UIRoot/Recycle_pane/recycle/return/exp"));

        Game.Do("click UIRoot/Recycle_pane/recycle/recycleBtn");
        // Only the cloth is still picked, so the request carries item 205 with its full count of
        // 4.
        Game.Until(() => Game.Received(server, "pt_req_item_recycle_d104", "\"item_id\":205,\"item_num\":4"));
        Assert.Equal(1, Sent(server, "pt_req_item_recycle_d104"));
        // After sending, the slots are emptied and the worth panel is removed.
        Assert.True(wnd.items.All(i => i.IsEmtpy) && UIConsole.Find("UIRoot/Recycle_pane/recycle/return") == null);
        // the server takes the cloth out of the bag (position 0)
        Game.Until(() => !bag.BackPackDictionary.ContainsKey(205));
    }

    [Fact]
    public void StarUpShowsTheBestWornEquipmentsStarAndCostAndSendsTheStarUp()
    {
        // Action 1020 is answered with the sword at star 2 and the iron down to 2, so the window's
        // cost can be seen changing after the request.
        Enter(@"{ ""pt_action_int_d003:1020"": [ { ""pt_item_chg_d008"": { ""item_list"": [ { ""id"": 201, ""type"": 3001, ""num"": 1, ""pos"": 10001, ""star"": 2, ""equOne"": 11, ""equTwo"": 12 },
            { ""id"": 202, ""type"": 2001, ""num"": 2, ""pos"": 1 } ] } } ] }");
        Game.Do("open STRENG STARUP");
        const string S = "UIRoot/Streng/starUp/";
        // The cost of the next star is green because 5 iron are held against 3 needed, and it also
        // takes 200 gold.
        Assert.Equal(new[] { "Iron", "[00FF00]5/3", "200" }, Texts(S, "need/name", "need/num", "need/gold"));
        // the main attribute and each random prop, now and at the next star
        Assert.Equal("HP 55 61|HP 22 24|Intellect 6 6", string.Join("|", GameCenter.uIMng.GetGui<GUIBase>("Hero_infors/Streng").GetComponentsInChildren<PropUpUI>()
            .Select(p => p.propName.text + " " + p.beforeValue.text + " " + p.afterValue.text)));

        Game.Do("click " + S + "btn");
        // The answer leaves 2 iron against the 4 that the star-2 step needs, so the count turns
        // red.
        Game.Until(() => Text(S + "need/num") == "[FF0000]2[-]/4");
        Game.Do("click " + S + "btn");
        // With too little iron the second click raises message 12, which reads 'Not enough {0}' as
        // the message test shows, and no second request goes out.
        Assert.Equal(12, GameCenter.messageMng.messageList.Last().messID);
        Assert.Equal(1, Sent(server, "\"action\":1020", "\"data\":201"));
    }

    [Fact]
    public void RecastKeepsTheLockedPropsShowsTheNewOnesWithTheirGsAndSavesThem()
    {
        // The recast request returns props 11 and 13 to preview. Action 1051 is answered with the
        // sword now holding 11 and 13 and one recast stone left of the two Kai had.
        Enter(@"{ ""pt_item_recoin_d116"": [ { ""pt_item_recoin_return_d117"": { ""item_prop_list"": [ 11, 13 ] } } ],
            ""pt_action_int_d003:1051"": [ { ""pt_item_chg_d008"": { ""item_list"": [ { ""id"": 201, ""type"": 3001, ""num"": 1, ""pos"": 10001, ""star"": 1, ""equOne"": 11, ""equTwo"": 13 },
              { ""id"": 203, ""type"": 7, ""num"": 1, ""pos"": 2 } ] } } ] }");
        Game.Do("open STRENG RECAST");
        const string R = "UIRoot/Streng/recast/";
        // The sword has two random props, so there is no third row; 2 stones held against 2 needed
        // shows green.
        Assert.Equal(new[] { "HP", "22", "Intellect", "6", "Recast stone", "[00FF00]2[-]/2" }, Texts(R, "before/1/name", "before/1/value", "before/2/name", "before/2/value", "stone", "cost"));
        Assert.Null(UIConsole.Find(R + "before/3"));
        // two locks cost 20 diamonds, more than Kai has; one costs 10
        Game.Do("click " + R + "before/1/lock");
        Game.Do("click " + R + "before/2/lock");
        Game.Do("click " + R + "btn");
        // Two locks at 10 diamonds each cost 20 against Kai's 15, so the recast is refused with
        // message 137 and nothing is sent.
        Assert.Equal(137, GameCenter.messageMng.messageList.Last().messID);
        // Unlocking the second prop leaves one lock, at 10.
        Game.Do("click " + R + "before/2/lock");
        Assert.Equal("10", Text(R + "lockCost"));
        Game.Do("click " + R + "btn");
        Game.Until(() => UIConsole.Find(R + "result") != null);
        // The request lists only the locked prop 11 as kept.
        Game.Until(() => Game.Received(server, "pt_item_recoin_d116", "\"item_id\":201,\"item_prop_list\":[11]"));
        // The result shows the returned props, 11 as HP 22 and 13 as HP 44, with the coloured
        // score rising from 129 to 143.
        Assert.Equal(new[] { "HP", "22", "HP", "44", "129", "[13FF00FF]143" }, Texts(R + "result/", "after/1/name", "after/1/value", "after/2/name", "after/2/value", "gsBefore", "gsAfter"));

        // Confirming saves the result with action 1051 for item 201. Its answer sets the second
        // prop to 13 (44) and leaves 1 of the 2 needed stones, shown red.
        Game.Do("click " + R + "result/ok");
        Game.Until(() => Text(R + "cost") == "[FF0000]1[-]/2");
        Assert.Equal("44", Text(R + "before/2/value"));
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":1051,\"data\":201"));
        // One stone short, the next recast raises message 12, and the recast request stays at one.
        Game.Do("click " + R + "btn");
        Assert.Equal(12, GameCenter.messageMng.messageList.Last().messID);
        Assert.Equal(1, Sent(server, "pt_item_recoin_d116"));
    }

    [Fact]
    public void FurnacesShowOpenClosedAndOutOfLevelAndSendOpenAndLevelUp()
    {
        // Action 1281 is answered with furnace 1 at level 1; the other furnaces have no entry.
        Enter(@"{ ""pt_action_d002:1281"": [ { ""pt_strength_oven_info_d186"": { ""strength_oven_list"": [ { ""id"": 1, ""lev"": 1 } ] } } ] }");
        Game.Until(() => GameCenter.inventoryMng.CurPowerPotInfo.GetPowerPotLev(1) == 1);
        Game.Do("open STRENG POWERPOT");
        const string P = "UIRoot/Streng/smelter/pots/pot(Clone)#";
        // Pot rows are clones addressed by index. Pot 1 is open and shows its level, its bonus and
        // its level-up cost in iron and gold.
        Assert.Equal(new[] { "Fire furnace", " Lv.1", "HP+10", "Iron", "5/3", "200" }, Texts(P + "1/open/", "name", "lv", "value", "up/item", "up/num", "up/coin"));
        // Pot 2 is not open and shows its opening cost: 5 iron held, 2 needed, and 300 gold.
        Assert.Equal(new[] { "Iron", "5/2", "300" }, Texts(P + "2/close/", "item", "num", "coin"));
        // Pot 3 needs level 40, above Kai's 30, so only that level is shown and neither panel is
        // built.
        Assert.Equal("40", Text(P + "3/needLv/lv"));
        Assert.True(UIConsole.Find(P + "3/open") == null && UIConsole.Find(P + "3/close") == null);

        Game.Do("click " + P + "2/close/btn");
        Game.Do("click " + P + "1/open/up/btn");
        // Opening sends action 1282 with furnace 2 and levelling sends 1283 with furnace 1; the
        // wait holds until both have come in, in either order.
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":1282,\"data\":2") && Game.Received(server, "pt_action_int_d003", "\"action\":1283,\"data\":1"));
    }

    [Fact]
    public void GoldIsBoughtForDiamondsUntilTheVipLimit()
    {
        // Action 1234 answers with a bought count of 1, and the buy action 1233 answers with 2.
        Enter(@"{ ""pt_action_d002:1234"": [ { ""pt_buy_coin_d163"": { ""buy_coin_time"": 1 } } ], ""pt_action_d002:1233"": [ { ""pt_buy_coin_d163"": { ""buy_coin_time"": 2 } } ] }");
        Game.Until(() => GameCenter.inventoryMng.Times == 1);
        Game.Do("open DIAMONDBUYGOLD");
        // With 1 bought the window shows 1 buy left.
        Assert.Equal(new[] { "1", "20", "1500" }, Texts("UIRoot/GoldFinger/", "times", "have/diamond", "have/gold"));
        Game.Do("click UIRoot/GoldFinger/have/buy");
        Game.Until(() => UIConsole.Find("UIRoot/GoldFinger/none") != null);
        // After the second count comes in no buys are left, so the offer panel is removed and only
        // one 1233 ever went out.
        Assert.True(Text("UIRoot/GoldFinger/times") == "0" && UIConsole.Find("UIRoot/GoldFinger/have") == null);
        Assert.Equal(1, Sent(server, "\"action\":1233"));
    }

    [Fact]
    public void QuickAddListsTheRecommendedPlayersAndAddsThemAllUpToFiftyFriends()
    {
        // Fifty friends, uids 61 to 110, which include the two recommended uids 61 and 62.
        string fifty = string.Join(", ", Enumerable.Range(61, 50).Select(i => @"{ ""uid"": " + i + @", ""name"": ""P" + i + @""" }"));
        // Action 1034 returns the same two recommended players each time it is asked, and action
        // 1028 returns the fifty friends.
        Enter(@"{ ""pt_action_int_d003:1034"": [ { ""pt_recommend_list_d294"": { ""relation_info"": [ { ""uid"": 61, ""name"": ""Lia"", ""lev"": 12, ""prof"": 3 },
              { ""uid"": 62, ""name"": ""Oren"", ""lev"": 20, ""prof"": 3 } ] } } ],
            ""pt_action_int_d003:1028"": [ { ""pt_friends_list_d290"": { ""friends_info"": [ " + fifty + " ] } } ] }");
        GameCenter.uIMng.SwitchToUI(GUIType.FRIEND);
        Game.Do("click UIRoot/Friend_New/fastAddBtn");
        const string Row = "UIRoot/AddFriends/grid/Single_AddFriend(Clone)#";
        // The rows are built after the list arrives, so the wait is on the second row.
        Game.Until(() => UIConsole.Find(Row + "2") != null);
        Assert.Equal(new[] { "[b]Lia", "[b]12", "[b]Oren", "[b]20" }, Texts(Row, "1/name", "1/lv", "2/name", "2/lv"));
        Game.Do("click UIRoot/AddFriends/refresh");
        // Refresh asks for the list again, which is the second 1034.
        Game.Until(() => Sent(server, "\"action\":1034") == 2);

        // once added the recommended players leave the list; at fifty friends no more are asked
        Game.Do("click UIRoot/AddFriends/addAll");
        // Adding all removes every row.
        Game.Until(() => UIConsole.Find(Row + "1") == null);
        Game.Do("click UIRoot/AddFriends/addAll");
        // With fifty friends the second add-all is refused with message 80, and action 1028 is
        // sent only once.
        Assert.Equal(80, GameCenter.messageMng.messageList.Last().messID);
        Assert.Equal(1, Sent(server, "\"action\":1028"));
    }

    [Fact]
    public void GemsFillTheGemManagerAndShowInTheirSlotsSocketsSourcesAndIcons()
    {
        // The connect messages give Kai gem 101 with no level and gem 102 at level 2 with 30 exp.
        // They also give a previewed player, Bo, whose gem 102 is at level 3.
        Enter("{}", @", { ""pt_return_gem_update_d103"": { ""gem_list"": [ { ""gem_id"": 101 }, { ""gem_id"": 102, ""gem_lev"": 2, ""gem_exp"": 30 } ] } },
            { ""pt_usr_info_equi_d123"": { ""pid"": 5, ""name"": ""Bo"", ""other_gem_list"": [ { ""gem_id"": 102, ""gem_lev"": 3 } ] } }");
        // Both messages have been handled only once the gem dictionary holds two gems and the
        // preview info is set.
        Game.Until(() => GameCenter.gemMng.GemDictionary.Count == 2 && GameCenter.previewManager.CurAskPlayerInfo != null);
        // The widgets are built through Make so that each one is woken before FillInfo fills it.
        GemUI ruby = Make<GemUI>(), jade = Make<GemUI>();
        ruby.FillInfo(GameCenter.gemMng.GemDictionary[101]);
        jade.FillInfo(GameCenter.gemMng.GemDictionary[102]);
        // Jade at level 2 shows its exp to the next level, 30 of 200, and its Intellect of 8.
        Assert.Equal(new[] { "Jade", "LV:2", "还差30/200经验升级", "Intellect", "8" }, new[] { jade.gemName, jade.gemLv, jade.gemexpLable, jade.gemProp, jade.propValue }.Select(l => l.text));
        // a locked first gem shows the level it opens at
        Assert.True(ruby.Lvable.activeSelf && !ruby.gemIcon.gameObject.activeSelf && ruby.LvUnlock.text == "10");

        // a tooltip's sockets: the player's gems of the equipment's place, or the previewed player's
        DiamondTip tip = Make<DiamondTip>();
        // Two socket widgets, one for each gem the tip shows.
        tip.diamondTipUI = new[] { Make<DiamondTipUI>(), Make<DiamondTipUI>() };
        EquipmentInfo sword = GameCenter.inventoryMng.BackPackDictionary[201];
        // Filled from Kai's own gems: Ruby at level 0 and Jade at level 2.
        tip.RefreshMainPlayer(sword);
        Assert.Equal(new[] { "Ruby [b]0", "Jade [b]2" }, tip.diamondTipUI.Select(d => d.diamondName.text + " " + d.diamondLv.text));
        // Filled from the previewed player's gems. Only Jade at level 3 is known, so the second
        // socket stays locked with its open panel hidden.
        tip.Refresh(sword);
        Assert.Equal("Jade [b]3", tip.diamondTipUI[0].diamondName.text + " " + tip.diamondTipUI[0].diamondLv.text);
        Assert.True(tip.diamondTipUI[1].lockObj.activeSelf && !tip.diamondTipUI[1].openObj.activeSelf);

        // the sources of an item: only those whose function is open (the bag opens with the first task)
        ReplenishItem replenish = new GameObject().AddComponent<ReplenishItem>();
        replenish.obtainTipbox = new GameObject().AddComponent<ObtainTipBox>();
        replenish.obtainTipbox.obtainSingle = Make<ObtainObject>();
        // The tip box's row template and grid are set by hand before any rows are added.
        replenish.obtainTipbox.grid = new GameObject().AddComponent<UIGrid>();
        // Kai's boot has no task list, so of sources 1 and 2 only one row, Hero info, is made.
        replenish.AddReplenishTip(new System.Collections.Generic.List<int> { 1, 2 });
        Assert.Equal(new[] { "Hero info" }, replenish.obtainTipbox.grid.GetComponentsInChildren<ObtainObject>().Select(o => o.obtainName.text));

        // Created under the tip's transform; Fill puts the sword's sprite on its ItemUI.
        RecommendEquipment icon = RecommendEquipment.Create(tip.transform);
        icon.Fill(sword);
        Assert.Equal("sword", icon.GetComponent<ItemUI>().itemIcon.spriteName);
    }

    [Fact]
    public void ANewPetShowsItsNameAndKindClosesAfterASecondAndAnOwnedHeroGoesToFight()
    {
        // Action 1015 is answered with model 5101. The connect messages show model 4301 at once,
        // give Kai an entourage of type 1 at level 20, and put ten of item type 4301 in the bag as
        // item 206.
        Enter(@"{ ""pt_action_two_int_d012:1015"": [ { ""pt_item_model_d136"": { ""item_id"": 4301 } } ] }",
            @", { ""pt_item_model_d136"": { ""item_id"": 5101 } }, { ""pt_entourage_info_d011"": { ""eType"": 1, ""lev"": 20 } },
            { ""pt_item_chg_d008"": { ""item_list"": [ { ""id"": 206, ""type"": 4301, ""num"": 10, ""pos"": 5 } ] } }");
        const string W = "UIRoot/FreshNewAlert/";
        Assert.Equal(new[] { "[b]Fox", "[b]Pet" }, Texts(W, "name", "type"));
        // The close button is added only after a delay, so it is absent right after entering.
        Assert.Null(UIConsole.Find(W + "close"));
        Game.Until(() => UIConsole.Find(W + "close") != null);
        // A pet gets no fight button.
        Assert.Null(UIConsole.Find(W + "fight"));
        Game.Do("click " + W + "close");
        Game.Until(() => UIConsole.Find("UIRoot/FreshNewAlert") == null);

        // a hero's soul: the hero Kai has can be sent to fight
        GameCenter.inventoryMng.C2S_UseItem(GameCenter.inventoryMng.BackPackDictionary[206]);
        // Using item 206 brings the hero 5101. Kai owns an entourage of type 1, so the fight
        // button appears.
        Game.Until(() => UIConsole.Find(W + "fight") != null);
        Assert.Equal(new[] { "[b]Ogre", "[b]Hero" }, Texts(W, "name", "type"));
        Game.Do("click " + W + "fight");
        // The trailing comma makes the match hold only for data 1, not for 10 or 12.
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":" + (int)EntourageActionType.ASKTOFIGHT + ",\"data\":1,"));
    }

    [Fact]
    public void FittingRoomListsTheClassesSetsShowsWhatIsOwnedAndWearsAWholeSet()
    {
        // Kai owns costume 11, mount skin 2 (also the current one) and pet 3, which are the pieces
        // of the first set.
        Enter("{}", @", { ""pt_model_clothes_d263"": { ""item_model_clothes"": [ { ""type"": 11, ""state"": 1 } ] } },
            { ""pt_ret_ride_info_e111"": { ""currskin"": 2, ""skin"": [ { ""type"": 2 } ] } }, { ""pt_pet_list_d1f0"": { ""pet_list"": [ { ""type"": 3, ""state"": 1 } ] } }");
        Game.Until(() => GameCenter.petMng.PetDic.Count == 1 && GameCenter.mountMng.CurMountInfo != null);
        Game.Do("open FITTINGROOM SUIT");
        // Opening the suit page sends action 85; the comma keeps 850 from matching.
        Game.Until(() => Game.Received(server, "pt_action_d002", "\"action\":85,"));
        const string W = "UIRoot/Fittingroom_wnd/suit/";
        // Set rows are clones addressed by index, and the first set is selected on opening.
        Assert.Equal(new[] { "[b]Ranger set", "[b]Sage set" }, Texts(W + "sets/Single_suit1(Clone)#", "1/name", "2/name"));
        // The first set's details: Kai's name, the set's pieces, its score of 800, and its stats
        // in green.
        Assert.Equal(new[] { "[b]Kai", "[b]Ranger set", "[b]Ranger coat", "[b]Storm horse", "[b]Fox", "800", "[b][00ff00]HP+100\nIntellect+20\n[-]" },
            Texts(W, "char", "name", "fashion/name", "mount/name", "pet/name", "gs", "value"));
        Assert.Equal(new[] { "coat", "horse", "fox" }, new[] { "fashion", "mount", "pet" }.Select(p => UIConsole.Find(W + p + "/icon").GetComponent<UISprite>().spriteName));
        // Every piece is owned, so each 'has' mark shows and the costume's 'no' mark is absent.
        Assert.True(new[] { "fashion/has", "mount/has", "pet/has" }.All(p => UIConsole.Find(W + p) != null) && UIConsole.Find(W + "fashion/no") == null);

        Game.Do("click " + W + "wear");
        // Wearing raises message 468 and sends one request per piece: 8007 with mount 2, 12 with
        // pet 3 and 87 with costume 11.
        Assert.Equal(468, GameCenter.messageMng.messageList.Last().messID);
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":8007,\"data\":2,") && Game.Received(server, "pt_action_int_d003", "\"action\":12,\"data\":3,")
            && Game.Received(server, "pt_action_int_d003", "\"action\":87,\"data\":11,"));

        // a set whose costume Kai lacks: grey stats, no wear
        Game.Do("click " + W + "sets/Single_suit1(Clone)#2");
        // The second set's stats are grey, because its costume is not owned.
        Assert.Equal("[b][666666]Intellect+40\n[-]", Text(W + "value"));
        Assert.True(UIConsole.Find(W + "fashion/no") != null && UIConsole.Find(W + "wear") == null);
    }
}
