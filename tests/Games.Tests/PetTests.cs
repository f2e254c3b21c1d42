// Pets, the mount and heroes against the server stand-in, from the boot on.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PetTests : IDisposable
{
    /// <summary>
    /// Set by Start; Dispose stops it only when set.
    /// </summary>
    GameServer.Server server;

    public void Dispose()
    {
        NetMsgMng.Close();
        if (server != null) server.Stop();
    }

    // the main player (level 30) enters the city
    const string Player = @"{ ""pt_usr_info_b102"": { ""uid"": 9, ""name"": ""Kai"", ""prof"": 3, ""level"": 30 } }, { ""pt_req_load_scene_b104"": { ""scene"": 1 } }";
    // the pets: the owl got, the cat out (book 1 in its first slot), the fox not got
    const string Pets = @"""pt_action_d002:11"": [ { ""pt_pet_list_d1f0"": { ""pet_list"": [ { ""type"": 2, ""state"": 1, ""fighting"": 300, ""fullness"": 100 },
        { ""type"": 1, ""state"": 2, ""fighting"": 500, ""fullness"": 40, ""skill_list"": [ { ""id"": 1, ""book"": 1 } ] }, { ""type"": 3 } ] } } ]";

    /// <summary>
    /// The test's connect text is appended right after Player inside one array, so it must be empty
    /// or start with ", "; answers go inside the answers object the same way. Returns once the city
    /// stage has loaded and the main player exists.
    /// </summary>
    void Start(string connect, string answers = "")
    {
        server = Game.StartWithServer(@"{ ""connect"": [ " + Player + connect + @" ], ""answers"": { " + answers + " } }");
        Game.Until(() => GameCenter.curGameStage is CityStage && GameCenter.curMainPlayer != null);
    }

    static string Label(string path)
    {
        // UIConsole.Find gives null for a missing path, so Label throws there, and tests expecting
        // absence use Assert.Null instead.
        return UIConsole.Find(path).GetComponent<UILabel>().text;
    }

    // the labels' texts joined by '|', item quality colours left out
    static string Labels(params string[] paths)
    {
        // Only brackets with six hex digits are removed, so "[ff8800]Iron" becomes "Iron" while
        // "[b]", "[-]" and eight-digit codes such as "[F7A043FF]" stay in the expected strings.
        return System.Text.RegularExpressions.Regex.Replace(string.Join("|", paths.Select(Label)), @"\[[0-9a-f]{6}\]", "");
    }

    [Fact]
    public void PetWindowListsThePetsShowsTheChosenOneAndSendsSummonAndRecall()
    {
        Start("", Pets);
        Game.Do("open PET");
        Game.Until(() => UIConsole.Find("UIRoot/Pet/grid/petItem(Clone)#3") != null);
        // The list is filled by the reply to action 11, so its request is waited on as well as the
        // third item.
        Game.Until(() => Game.Received(server, "pt_action_d002", "\"action\":11"));
        // out first, then got, then by kind; the first is shown
        Assert.Equal("[b]Cat|[b]Owl|[b]Fox", Labels("UIRoot/Pet/grid/petItem(Clone)#1/name", "UIRoot/Pet/grid/petItem(Clone)#2/name", "UIRoot/Pet/grid/petItem(Clone)#3/name"));
        // The "using" mark sits on item 1 and "notGet" on item 3, matching the order asserted
        // above.
        Assert.NotNull(UIConsole.Find("UIRoot/Pet/grid/petItem(Clone)#1/using"));
        Assert.NotNull(UIConsole.Find("UIRoot/Pet/grid/petItem(Clone)#3/notGet"));
        // 500 is the cat's fighting value and 2/3 counts the pets got out of all three.
        Assert.Equal("Exp +5%|Gold +5%|A loyal cat|500|2/3", Labels("UIRoot/Pet/detail/ability1", "UIRoot/Pet/detail/ability2", "UIRoot/Pet/detail/des", "UIRoot/Pet/detail/fight", "UIRoot/Pet/num"));

        Game.Do("click UIRoot/Pet/grid/petItem(Clone)#2/pet");
        // Clicking the owl's item moves the detail to it: 300 is its fighting value.
        Assert.Equal("Exp +8%|300", Labels("UIRoot/Pet/detail/ability1", "UIRoot/Pet/detail/fight"));
        Game.Do("click UIRoot/Pet/detail/summon");
        // Summon sends action 12 with the owl's type 2; the trailing comma stops a data value such
        // as 20 from also matching.
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":12", "\"data\":2,"));
        Game.Do("click UIRoot/Pet/grid/petItem(Clone)#1/pet");
        Game.Do("click UIRoot/Pet/detail/recall");
        // Recall sends action 13 with the cat's type 1.
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":13", "\"data\":1,"));
    }

    [Fact]
    public void OwnPetComesBesidePlayerAndPicksUpItsDropsButNotTheQualitiesSwitchedOff()
    {
        // summoning is answered by two drops of the player: iron (quality 1) and silver (quality 2)
        Start(@", { ""pt_pet_show_b108"": { ""pid"": 500, ""type"": 1, ""owner"": 9 } }", Pets + @", ""pt_action_int_d003:12"": [
            { ""pt_scene_drop_item_b10f"": { ""id"": 701, ""owner"": 9, ""type"": 2001, ""x"": 3, ""z"": 3 } },
            { ""pt_scene_drop_item_b10f"": { ""id"": 702, ""owner"": 9, ""type"": 2002, ""x"": 4, ""z"": 2 } } ]");
        // The pet show message names owner 9, the main player's uid; the wait covers inited so the
        // transform is read only once set up.
        Game.Until(() => GameCenter.curMainPet != null && GameCenter.curMainPet.inited);
        Transform pet = GameCenter.curMainPet.transform;
        float near = (pet.position - GameCenter.curMainPlayer.transform.position).magnitude;
        // Above 0 means placed beside the player rather than on it.
        Assert.True(near > 0f && near < 1.5f);

        Game.Do("open PET");
        Game.Until(() => UIConsole.Find("UIRoot/Pet/grid/petItem(Clone)#2") != null);
        Game.Do("click UIRoot/Pet/pickup/q1");
        Game.Do("click UIRoot/Pet/closeBtn");
        // Read after closing the window: index 0, quality 1, is now off and the other two stay on.
        Assert.Equal(new[] { false, true, true }, GameCenter.petMng.PickupList);
        Game.Do("open PET");
        Game.Until(() => UIConsole.Find("UIRoot/Pet/grid/petItem(Clone)#2") != null);
        Game.Do("click UIRoot/Pet/grid/petItem(Clone)#2/pet");
        // the pet has strayed, so it is following the player when the drops come
        pet.position = new Vector3(-10f, 0f, -10f);
        Game.Frames(1);
        Assert.True(GameCenter.curMainPet.moveFSM.isMoving);
        // This summon triggers the action 12 answer, which sends both drops.
        Game.Do("click UIRoot/Pet/detail/summon");
        bool went = false;
        // went is combined with |= so a frame where the pet passes within 0.01 of the silver drop
        // at (4, 0, 2) is remembered even if the pickup request, action 1725 with drop 702,
        // arrives later.
        Game.Until(() => (went |= (pet.position - new Vector3(4f, 0f, 2f)).magnitude < 0.01f) && Game.Received(server, "pt_action_int_d003", "\"action\":1725", "\"data\":702,"));
        Game.Frames(30);
        // Thirty more frames must bring no request for 701, the iron of the switched-off quality
        // 1.
        Assert.False(Game.Received(server, "pt_action_int_d003", "\"action\":1725", "\"data\":701,"));
    }

    [Fact]
    public void SkillTabListsHeldBooksAndLearningOneFillsANewSlot()
    {
        // The bag holds 3 of type 4001 and 1 of 4005; the action 52 reply gives the cat a second
        // skill with book 5.
        Start(@", { ""pt_item_info_d007"": { ""bag_lev"": 1, ""item_list"": [ { ""id"": 201, ""type"": 4001, ""num"": 3, ""pos"": 1 }, { ""id"": 202, ""type"": 4005, ""num"": 1, ""pos"": 2 } ] } }",
            Pets + @", ""pt_action_two_int_d012:52"": [ { ""pt_pet_skill_d1f1"": { ""type"": 1, ""skill_index"": 2, ""skill_list"": [ { ""id"": 1, ""book"": 1 }, { ""id"": 2, ""book"": 5 } ] } } ]");
        Game.Do("open PET");
        Game.Until(() => UIConsole.Find("UIRoot/Pet/grid/petItem(Clone)#1") != null);
        Game.Do("click UIRoot/Pet/tabs/skill");
        // Counts follow bag order; slot 1 shows the cat's book 1 from Pets.
        Assert.Equal("[b]3|[b]1|Book of Vigor|[b]HP + 100", Labels("UIRoot/Pet/skill/books/book(Clone)#1/count", "UIRoot/Pet/skill/books/book(Clone)#2/count",
            "UIRoot/Pet/skill/slots/s1/name", "UIRoot/Pet/skill/slots/s1/prop"));
        // Absent because books are held.
        Assert.Null(UIConsole.Find("UIRoot/Pet/skill/noBook"));

        Game.Do("click UIRoot/Pet/skill/absorb");
        // With no book chosen, absorbing only posts message 485.
        Assert.Equal(485, GameCenter.messageMng.messageList.Last().messID);
        Game.Do("click UIRoot/Pet/skill/books/book(Clone)#2");
        // The chosen book's properties are one label, joined by "\n".
        Assert.Equal("[b]HP + 500\n[b]Intellect + 50", Label("UIRoot/Pet/skill/curProp"));
        Game.Do("click UIRoot/Pet/skill/absorb");
        Game.Until(() => GameCenter.messageMng.messageList.Last().messID == 486);
        // data_One is the cat's type 1 and data_Two 5 is the book the reply then puts in the
        // second slot.
        Game.Until(() => Game.Received(server, "pt_action_two_int_d012", "\"action\":52", "\"data_One\":1,", "\"data_Two\":5,"));
        Assert.Equal("Book of Wisdom", Label("UIRoot/Pet/skill/slots/s2/name"));
    }

    [Fact]
    public void MountMessagesSetTheMountItsRedPointAndTheRidersAndRidingWaitsForTheMountToOpen()
    {
        // hay for one feeding; another player (55) in the scene; feeding levels the mount up, changing skins is
        // answered by my ride and then 55's, and getting the mount by the main task reaching its second step
        Start(@", { ""pt_item_info_d007"": { ""bag_lev"": 1, ""item_list"": [ { ""id"": 301, ""type"": 4201, ""num"": 2, ""pos"": 1 } ] } },
            { ""pt_scene_add_ply_b106"": { ""ply_list"": [ { ""pid"": 55, ""name"": ""Bo"" } ] } },
            { ""pt_ret_ride_info_e111"": { ""currskin"": 3, ""skin"": [ { ""type"": 3 }, { ""type"": 4 } ], ""props"": [ { ""prop_name"": 101, ""num"": 1 } ] } }",
            @"""pt_action_int_d003:8006"": [ { ""pt_ret_ride_prop_e112"": { ""props"": [ { ""prop_name"": 101, ""num"": 2 } ] } } ],
            ""pt_action_int_d003:8007"": [ { ""pt_broadcast_ride_info_e114"": { ""uid"": 9, ""currskin"": 4, ""ride_state"": 1 } },
                { ""pt_broadcast_ride_info_e114"": { ""uid"": 55, ""currskin"": 7, ""ride_state"": 1 } } ],
            ""pt_action_d002:8005"": [ { ""pt_task_list_d013"": { ""tasks"": [ { ""taskid"": 1, ""taskstep"": 2, ""state"": 1, ""progress"": [ 0 ] } ] } } ]");
        MountMng mng = GameCenter.mountMng;
        Game.Until(() => mng.CurMountInfo != null && GameCenter.sceneMng.GetOPCInfo(55) != null);
        // 3 is currskin, 2 the number of skins, and 1 the level before feeding.
        Assert.Equal(new[] { 3, 2, 1 }, new[] { mng.CurUse, mng.MountDic.Count, mng.CurMountInfo.Level });
        // Set by the e111 info, since the two hay held cover one feeding.
        Assert.True(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Mount));

        // at level 2 a feeding takes 3 hay: no red point
        bool updated = false;
        // Set when the reply to the feed request, which raises prop 101 to 2, has been handled.
        mng.OnMountEquipUpdate += () => updated = true;
        mng.C2S_FeedMount(1);
        Game.Until(() => updated);
        Assert.Equal(2, mng.CurMountInfo.Level);
        Assert.False(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Mount));

        // the skin in use is mine, not the last rider's
        mng.C2S_ChangeMount(4);
        // The reply broadcasts uid 9 and then 55, so waiting on 55's info means both have been
        // handled.
        Game.Until(() => GameCenter.sceneMng.GetOPCInfo(55).CurMountInfo != null);
        // The mount in use and the player's own skin are 4, and 55 keeps 7, so the later broadcast
        // did not overwrite the main player's.
        Assert.Equal(new[] { 4, 4, 7 }, new[] { mng.CurUse, GameCenter.mainPlayerMng.MainPlayerInfo.CurMountInfo.CurSkin, GameCenter.sceneMng.GetOPCInfo(55).CurMountInfo.CurSkin });

        mng.C2S_UpdateRideState(true);
        mng.C2S_GetMount();
        // Getting the mount sends 8005; its reply moves task 1 to step 2, which opens the Mount
        // function.
        Game.Until(() => Game.Received(server, "pt_action_d002", "\"action\":8005") && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Mount));
        // The ride request made before the function opened sent nothing and was not kept for
        // later.
        Assert.False(Game.Received(server, "pt_action_int_d003", "\"action\":8009"));
        mng.C2S_UpdateRideState(true);
        // Once the function is open, the same call sends action 8009 with data 1.
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":8009", "\"data\":1,"));
    }

    [Fact]
    public void ExpeditionListsTasksFillsTheirSlotsSendsTheHeroesAndTheMapShowsAFinishedTask()
    {
        // my heroes 1 and 2, 55's hero 3 and 56's hero 3; tasks 1 to 3, 7 of 10 left, reset twice; in progress: task 2 done, task 1 not
        Start("", @"""pt_action_d002:66"": [ { ""pt_rent_entourage_info_d250"": { ""datas"": [ { ""entype"": 1, ""lev"": 20, ""owner_uid"": 9, ""fighting"": 900, ""star"": 3 },
                { ""entype"": 2, ""lev"": 25, ""owner_uid"": 9, ""fighting"": 1200, ""star"": 4 }, { ""entype"": 3, ""lev"": 30, ""owner_uid"": 55, ""fighting"": 1500, ""star"": 5 },
                { ""entype"": 3, ""lev"": 28, ""owner_uid"": 56, ""fighting"": 1400, ""star"": 2 } ] } } ],
            ""pt_action_int_d003:65"": [ { ""pt_doing_exped_task_d24e"": { ""datas"": [ { ""id"": 2, ""end_time"": 0 }, { ""id"": 1, ""end_time"": 99999 } ] } },
                { ""pt_exped_task_d24f"": { ""count"": 7, ""reflush_times"": 2, ""datas"": [ { ""id"": 1 }, { ""id"": 2 }, { ""id"": 3 } ] } } ],
            ""pt_expedition_request_d251"": [ { ""pt_exped_task_d24f"": { ""count"": 0, ""reflush_times"": 2, ""datas"": [ { ""id"": 1 }, { ""id"": 2 }, { ""id"": 3 } ] } } ]");
        // Task 2's end_time 0 puts up the finished mark, not the timer.
        Game.Until(() => UIConsole.Find("UIRoot/Map/buttons/heroExpeditionBtn/finish") != null);
        Assert.Null(UIConsole.Find("UIRoot/Map/buttons/heroExpeditionBtn/timer"));
        Game.Do("click UIRoot/Map/buttons/heroExpeditionBtn");
        Game.Do("open HEROEXPEDITION HEROEXPEDITIONTASK");
        const string Task = "UIRoot/Hero_expedition/task/";
        // All four rented heroes must be in RenHeroList and both requests that fill the window
        // sent before reading it.
        Game.Until(() => UIConsole.Find(Task + "scroll/tasks/Single_task(Clone)#2") != null && GameCenter.heroExpeditionMng.RenHeroList.Count == 4
            && Game.Received(server, "pt_action_d002", "\"action\":66") && Game.Received(server, "pt_action_int_d003", "\"action\":65", "\"data\":1,"));
        // 7/10 is the count left; 40 is the reset cost shown.
        Assert.Equal("[b]Escort the caravan  LV.20|[b]7/10|[b]40", Labels(Task + "scroll/tasks/Single_task(Clone)#1/name", Task + "leftTimes", Task + "refreshCost"));

        // the task needs two heroes; with the elf (its extra hero) and 55's dwarf it succeeds 30% + 20% x 9/6 stars + 10% x 27/20 levels
        Game.Do("click " + Task + "scroll/tasks/Single_task(Clone)#1");
        Assert.Equal("[b]Escort the caravan  LV.20|Iron", Labels(Task + "sure/name", Task + "sure/rewards/ItemUI(Clone)/name"));
        Assert.NotNull(UIConsole.Find(Task + "sure/need2/empty"));
        Assert.Null(UIConsole.Find(Task + "sure/need3"));
        Game.Do("click " + Task + "sure/heads/Single_headShot(Clone)#1");
        Game.Do("click " + Task + "sure/heads/Single_headShot(Clone)#3");
        // 30 + 20 x 9/6 + 10 x 27/20 = 30 + 30 + 13.5 = 73.5, shown as 73%.
        Assert.Equal("[b]25|[b]30|[b]50%|[b]73%", Labels(Task + "sure/need1/lv", Task + "sure/need2/lv", Task + "sure/extraExp", Task + "sure/percent/value"));
        Assert.NotNull(UIConsole.Find(Task + "sure/extraReward/grid/ItemUI(Clone)"));
        Game.Do("click " + Task + "sure/sureBtn");
        // The request names action 1 and both chosen heroes by entype and owner; its reply sets
        // count to 0.
        Game.Until(() => Game.Received(server, "pt_expedition_request_d251", "\"action\":1,", "\"entype\":2,\"owner_uid\":9", "\"entype\":3,\"owner_uid\":55") && Label(Task + "leftTimes") == "[b]0/10");

        // none left today; a reset costs 40 diamonds
        Game.Do("click " + Task + "scroll/tasks/Single_task(Clone)#2");
        Game.Do("click " + Task + "sure/heads/Single_headShot(Clone)#1");
        Game.Do("click " + Task + "sure/sureBtn");
        // With none left, confirming only posts message 382.
        Assert.Equal(382, GameCenter.messageMng.messageList.Last().messID);
        Game.Do("click " + Task + "reset");
        // The player's info gives no diamonds, so the 40-diamond reset is refused.
        Assert.Equal("Not enough Diamond", GameCenter.messageMng.messageList.Last().text);

        // the three-hero task: both friends' dwarves have a head; slots 1 and 2 emptied, the one-key set fills them both
        Game.Do("click " + Task + "sure/close");
        Game.Do("click " + Task + "scroll/tasks/Single_task(Clone)#3");
        Game.Do("click " + Task + "sure/heads/Single_headShot(Clone)#4");
        Game.Do("click " + Task + "sure/heads/Single_headShot(Clone)#1");
        Game.Do("click " + Task + "sure/heads/Single_headShot(Clone)#2");
        // The heads fill the slots in click order: 56's dwarf, the elf, then the ogre.
        Assert.Equal("[b]28|[b]25|[b]20", Labels(Task + "sure/need1/lv", Task + "sure/need2/lv", Task + "sure/need3/lv"));
        Game.Do("click " + Task + "sure/need1");
        Game.Do("click " + Task + "sure/need2");
        Game.Do("click " + Task + "sure/oneKey");
        // Emptying slots 1 and 2 leaves the 20 in slot 3; one-key then fills them with 25 and 30,
        // taking 55's dwarf over 56's.
        Assert.Equal("[b]25|[b]30|[b]20", Labels(Task + "sure/need1/lv", Task + "sure/need2/lv", Task + "sure/need3/lv"));
    }

    static string Hero(int type, int fight, int souls, int level, string more = "")
    {
        // more is placed inside the d011 object, so it must be empty or start with ", ".
        return @"{ ""pt_entourage_info_d011"": { ""eType"": " + type + @", ""fightType"": " + fight + @", ""itemVal"": " + souls + @", ""eStar"": 3, ""lev"": " + level + @", ""exp"": 100" + more + " } }";
    }

    [Fact]
    public void HeroCardsAndHeadsShowTheHeroesSendTheirRequestsAndFettersLevelUpOrAskToBuy()
    {
        // the ogre (got, bound to the elf at fetter level 1), the elf fighting, the dwarf's 10 souls; 3 bond tokens;
        // raising the fetter is answered by the ogre at fetter level 2
        const string Ogre = @", ""skill_list"": [ { ""skillId"": 1, ""skillLev"": 20 } ], ""entourage_fetter_info"": [ { ""entourage_id"": 11, ""fetter_lev"": ";
        Start(@", { ""pt_item_info_d007"": { ""bag_lev"": 1, ""item_list"": [ { ""id"": 301, ""type"": 4302, ""num"": 3, ""pos"": 1 } ] } }, "
            + Hero(1, 1, 0, 20, Ogre + "1 } ]") + ", " + Hero(2, 2, 0, 25) + ", " + Hero(3, 0, 10, 1),
            @"""pt_action_int_d003:2305"": [ " + Hero(1, 1, 0, 20, Ogre + "2 } ]") + " ]");
        EntourageMng mng = GameCenter.entourageMng;
        Game.Until(() => mng.GetEntourageInfoById(3) != null);
        Transform root = GameObject.Find("UIRoot").transform;
        GameObject cards = new GameObject("cards");
        cards.transform.parent = root;
        // Cards for heroes 1, 2 and 3 are built under UIRoot, so their paths begin UIRoot/cards.
        cards.AddComponent<CardUIContainer>().CreatCard(new[] { 1, 2, 3 }.Select(mng.GetEntourageInfoById).ToList());
        NewEntourageItem.CreateNew(root).SetData(mng.GetEntourageInfoById(1), null);
        NewEntourageItem.CreateNew(root).SetData(mng.GetEntourageInfoById(3), null);
        // 10/10 shows the dwarf's 10 souls from itemVal.
        Assert.Equal("[b]Ogre|[b]20|[b]20|[b]10/10", Labels("UIRoot/cards/Single_card(Clone)#1/name", "UIRoot/cards/Single_card(Clone)#1/lv",
            "UIRoot/Single_headShot(Clone)#1/lv/value", "UIRoot/Single_headShot(Clone)#2/stone/num"));
        // the ogre's fetter can go up: its red tip
        Assert.NotNull(UIConsole.Find("UIRoot/Single_headShot(Clone)#1/red"));
        // The elf's card, already fighting, has a cancel button and no fight button.
        Assert.Null(UIConsole.Find("UIRoot/cards/Single_card(Clone)#2/fightBtn"));

        Game.Do("click UIRoot/cards/Single_card(Clone)#1/fightBtn");
        Game.Do("click UIRoot/cards/Single_card(Clone)#2/cancelBtn");
        Game.Do("click UIRoot/cards/Single_card(Clone)#3/canGet");
        // Each of the three clicks must reach the server; the dwarf's canGet is waited on as both
        // 2301 and 2302 with data 3.
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":2303", "\"data\":1,") && Game.Received(server, "pt_action_d002", "\"action\":2304")
            && Game.Received(server, "pt_action_int_d003", "\"action\":2301", "\"data\":3,") && Game.Received(server, "pt_action_int_d003", "\"action\":2302", "\"data\":3,"));

        GameObject fetters = new GameObject("fetters");
        fetters.transform.parent = root;
        EntourageFettersWnd wnd = fetters.AddComponent<EntourageFettersWnd>();
        // The window is built by hand, so its grid is set here and parented under fetters, giving
        // rows the path UIRoot/fetters/grid.
        wnd.itemFather = new GameObject("grid").AddComponent<UIGrid>();
        wnd.itemFather.transform.parent = fetters.transform;
        wnd.UpdataInfo(mng.GetEntourageInfoById(1));
        const string Row = "UIRoot/fetters/grid/Single_yokeme(Clone)";
        Assert.Equal("[b]Brothers in arms|[b]1[F7A043FF]/3[-]|[b]HP+100|[b]HP+200|[b]3|[b]0[F7A043FF]/1[-]|[b]Dwarf|[b]Intellect+30",
            Labels(Row + "#1/name", Row + "#1/lv", Row + "#1/props/cur", Row + "#1/next", Row + "#1/canUp/num", Row + "#2/lv", Row + "#2/notActive/need", Row + "#2/next"));
        Game.Do("click " + Row + "#1/canUp/lvUpBtn");
        // After the reply lifts the fetter to level 2, the next level costs 5 tokens.
        Game.Until(() => Label(Row + "#1/canUp/num") == "[b]5");
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":2305", "\"data\":11,"));
        Game.Do("click " + Row + "#1/canUp/lvUpBtn");
        // Only 3 tokens are held, fewer than the 5 now needed.
        Assert.Equal("Not enough Bond token", GameCenter.messageMng.messageList.Last().text);
    }

    [Fact]
    public void PreviewPetComesOnThePreviewLayerScaledAndMasteryReadsItsStepAndTheBag()
    {
        Start(@", { ""pt_item_info_d007"": { ""bag_lev"": 1, ""item_list"": [ { ""id"": 301, ""type"": 4202, ""num"": 3, ""pos"": 1 } ] } }");
        // The bag must hold the 3 leather before MasteryInfo reads it below.
        Game.Until(() => GameCenter.inventoryMng.GetNumberByType(4202) == 3);
        PreviewPet pet = null;
        PreviewPet.CreateDummy(new PetInfo(ConfigMng.Instance.GetMonsterRef(101))).StartAsyncCreate(x => pet = x);
        Game.Until(() => pet != null);
        Assert.Equal(LayerMask.NameToLayer("Preview"), pet.transform.Find("pet_cat/body").gameObject.layer);
        Assert.Equal(1.5f, pet.transform.localScale.x);

        // level 0 costs 2 leather, level 1 costs 4; the top level is 2
        st.net.NetBase.mastery_list data = new st.net.NetBase.mastery_list();
        data.mastery_id = 1;
        MasteryInfo info = new MasteryInfo(data);
        // At level 0 the cost is 2 of item 4202, and 3 are held, so it can go up.
        Assert.Equal(new object[] { "Blade mastery", 2, 4202, 2, true }, new object[] { info.Name, info.MaxLv, info.ResType, info.ResNum, info.ItemNumEnoughUp });
        st.net.NetPacket.pt_mastery_update_d021 up = new st.net.NetPacket.pt_mastery_update_d021();
        up.mastery_id = 1;
        up.mastery_lev = 1;
        info.Update(up);
        // At level 1 the cost is 4, more than the 3 held, yet the level alone would still allow
        // it.
        Assert.Equal(new object[] { 4, false, true }, new object[] { info.ResNum, info.ItemNumEnoughUp, info.LvEnoughUp });
    }

    [Fact]
    public void HeroChallengeShowsItsBossFillsTheChosenCompanionsSendsThemAndShowsNoHeroAtCheckpointZero()
    {
        // wave 1 at difficulty 2 of 3: the ogre king with the goblin and the troll as companions; joining is answered by wave 0
        Start("", @"""pt_action_d002:1338"": [ { ""pt_hero_challenge_info_d415"": { ""hero_challenge_wave"": 1, ""hero_challenge_difficulty"": 2 } } ],
            ""pt_join_hero_challenge_d416"": [ { ""pt_hero_challenge_info_d415"": {} } ]");
        Game.Do("open HEROKILLER");
        const string Wnd = "UIRoot/Hero_chanllenge/";
        Game.Until(() => UIConsole.Find(Wnd + "hasHero/companions/c2") != null);
        Game.Until(() => Game.Received(server, "pt_action_d002", "\"action\":1338"));
        // 2/3 is the difficulty; the two companions fill c1 and c2 and leave no c3.
        Assert.Equal("2/3|Ogre King|5000|Ogre chest|Goblin|Troll", Labels(Wnd + "hasHero/checkpoint", Wnd + "hasHero/boss/name", Wnd + "hasHero/boss/gs",
            Wnd + "hasHero/boss/reward/name", Wnd + "hasHero/companions/c1/name", Wnd + "hasHero/companions/c2/name"));
        Assert.Null(UIConsole.Find(Wnd + "hasHero/companions/c3"));

        Game.Do("click " + Wnd + "hasHero/companions/c1/sureBtn");
        Game.Do("click " + Wnd + "hasHero/companions/c2/sureBtn");
        Game.Do("click " + Wnd + "hasHero/companions/c1/cancelBtn");
        Game.Do("click " + Wnd + "hasHero/companions/c1/sureBtn");
        Game.Do("click " + Wnd + "hasHero/intoBtn");
        // Choice order is kept: the troll stays first and the goblin, cancelled and chosen again,
        // comes after, so rewards and names list the troll first.
        Assert.Equal("Troll chest|Goblin chest|Ogre King|Troll|Goblin", Labels(Wnd + "hasHero/rewards/ItemUI(Clone)#1/name", Wnd + "hasHero/rewards/ItemUI(Clone)#2/name",
            Wnd + "sure/boss/name", Wnd + "sure/companions/c1/name", Wnd + "sure/companions/c2/name"));
        Game.Do("click " + Wnd + "sure/challengeBtn");
        Game.Until(() => UIConsole.Find(Wnd + "noHero") != null);
        // The id list is sent in the same chosen order.
        Game.Until(() => Game.Received(server, "pt_join_hero_challenge_d416", "\"hero_challenge_id_list\":[203,202]"));
        // The reply's empty d415 is wave 0, which shows noHero in place of hasHero.
        Assert.Null(UIConsole.Find(Wnd + "hasHero"));
    }
}
