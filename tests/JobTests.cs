/*
 * Each test builds a Play inside a using block and drives the scenes with the same text commands
 * as Example.Do, through p.Do. It then checks GameSystem getters, positions, texts and the
 * placeholder sprite names Example gives. Waits are in seconds and run as 1/60 s frames, so an
 * assertion after "wait 1" sees 60 frames. Objects are found by the names Example gives them, and
 * clones by the "(Clone)" suffix. Some tests call Example.Start again with p.Folder to begin from
 * the file the game saved.
 */
using System.IO;
using UnityEngine;
using Xunit;

// one test for each job the game offers, driven as the example drives the scenes
public class JobTests
{
    [Fact]
    public void StartGameSetsTheRunFromTheBoughtSearches()
    {
        using (Play p = new Play(0, 0, 1, 4))
        {
            // After TB0 the title is still shown at 60 frames, and the game scene has loaded by
            // frame 126. In the run, the second BGM source plays instead of the first.
            p.Do("press TB0", "wait 1");
            Assert.Equal("TTTT", Engine.Scene);
            p.Do("wait 1.1");
            Assert.Equal("SampleScene", Engine.Scene);
            GameSystem gs = p.gs;
            Assert.Equal(70, gs.rManaMAX());
            Assert.Equal(70, gs.rMana());
            Assert.Equal(3, gs.rMutiLv());
            Assert.Equal(20, gs.rKHP());
            Assert.Equal(new[] { 0, 0, 4, 1 }, new[] { gs.rMaInfo(0, 0), gs.rMaInfo(0, 1), gs.rMaInfo(0, 2), gs.rMaInfo(0, 3) });
            Assert.Equal(0, gs.rWAVE());
            SESystem se = Play.Find("GameSystem").GetComponent<SESystem>();
            Assert.True(se.BGM[1].isPlaying);
            Assert.False(se.BGM[0].isPlaying);
        }
    }

    [Fact]
    public void SearchScreenBuysWhatThePointsCoverAndResets()
    {
        using (Play p = new Play(15))
        {
            p.Do("press TB1", "wait 1.2");
            Assert.Equal(0, Play.Find("SUI").transform.position.x);
            // Buying BU3 costs the 10 shown in its text: 15 points leave 5, and the next cost
            // rises to 20. The digit sprites t0 to t3 then read 0005.
            p.Do("press BU3");
            Assert.Contains("マナを10秒ごとに5追加で獲得する\nコスト：<color=#00ff00>10<", Play.Text("SUI/Canvas/Text"));
            p.Do("press GET", "wait 0.1");
            GameSystem gs = p.gs;
            Assert.Equal(1, gs.rSearch(3));
            Assert.Equal(5, gs.rSPoint());
            Assert.Equal(20, gs.rNowSCost());
            Assert.Contains("獲得済み", Play.Text("SUI/Canvas/Text"));
            Assert.True(Play.Find("BU3").transform.Find("opt").gameObject.activeSelf);
            Assert.Equal(new[] { "st[0]", "st[0]", "st[0]", "st[5]" }, new[] { Play.Sprite("t0"), Play.Sprite("t1"), Play.Sprite("t2"), Play.Sprite("t3") });

            // With 5 points against a cost of 20, BU4 is not bought and the points stay.
            p.Do("press BU4", "press GET");
            Assert.Equal(0, gs.rSearch(4));
            Assert.Equal(5, gs.rSPoint());

            // RESET gives the 10 points back and lowers the cost to 10 again.
            p.Do("press RESET", "wait 0.1");
            Assert.Equal(0, gs.rSearch(3));
            Assert.Equal(15, gs.rSPoint());
            Assert.Equal(10, gs.rNowSCost());
            Assert.False(Play.Find("BU3").transform.Find("opt").gameObject.activeSelf);

            // BACK slides TTTT back to x 0 and SUI out to x 500.
            p.Do("press BACK", "wait 1.2");
            Assert.Equal(0, Play.Find("TTTT").transform.position.x);
            Assert.Equal(500, Play.Find("SUI").transform.position.x);
        }
    }

    [Fact]
    public void GalleryShowsTheCaptiveAndItsReactions()
    {
        using (Play p = new Play())
        {
            p.Do("press TB2", "wait 1.2");
            GameSystem gs = p.gs;
            Assert.Equal(0, Play.Find("GUI").transform.position.x);
            // While the gallery is open, the wave reads -1 and the gain reads 1. Leaving it sets
            // both back to 0 and removes the reaction clones.
            Assert.Equal(-1, gs.rWAVE());
            Assert.Equal(1, gs.rGAIN());
            Animator anime = Play.Find("HO").GetComponent<Animator>();
            p.Do("press GBo1");
            Assert.Equal("HORYO0", anime.lastTrigger);
            Assert.Equal("1", Play.Text("HOHOT"));
            p.Do("press GBo2");
            Assert.Equal("HORYO0", anime.lastTrigger);
            // Three GB0 presses and one GB1 leave HOHOT at 3 and the trigger at BA.
            p.Do("press GB0", "press GB0", "press GB0", "press GB1");
            Assert.Equal("3", Play.Text("HOHOT"));
            Assert.Equal("BA", anime.lastTrigger);

            // Within two seconds a Pop and a Speech clone appear, and a voice clip is set, named
            // voice[i] by Boot.
            p.Do("wait 2");
            Assert.NotNull(Play.Find("Pop(Clone)"));
            Assert.NotNull(Play.Find("Speech(Clone)"));
            SESystem se = Play.Find("GameSystem").GetComponent<SESystem>();
            Assert.StartsWith("voice[", se.voiceAS.clip.name);

            p.Do("press BACK", "wait 1.2");
            Assert.Equal(0, Play.Find("TTTT").transform.position.x);
            Assert.Equal(500, Play.Find("GUI").transform.position.x);
            Assert.Null(Play.Find("Pop(Clone)"));
            Assert.Null(Play.Find("Speech(Clone)"));
            Assert.Equal(0, gs.rWAVE());
            Assert.Equal(0, gs.rGAIN());
        }
    }

    [Fact]
    public void EnemyBookShowsEachEnemyAndTheStars()
    {
        using (Play p = new Play())
        {
            // A save is written before the restart, so the book opens from that state. Hovering Z2
            // shows its text at full alpha, clearing the hover drops alpha to 0, and SUGOI10 is
            // found while SUGOI20 is not.
            p.WriteSave(0, 2, 0);
            Example.Start(1, p.Folder);
            p.Do("press TB3", "wait 1.2", "press Z2", "hover Z2");
            Assert.StartsWith("クレリック", Play.Text("ZUI/TT/Text"));
            Assert.Equal(1, Play.Find("Z2").GetComponent<SpriteRenderer>().color.a);
            p.Do("hover");
            Assert.Equal(0, Play.Find("Z2").GetComponent<SpriteRenderer>().color.a);
            Assert.NotNull(Play.Find("SUGOI10"));
            Assert.Null(Play.Find("SUGOI20"));
            p.Do("press ZBU", "wait 1.2");
            Assert.Equal(0, Play.Find("TTTT").transform.position.x);
        }
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        using (Play p = new Play())
        {
            // TB4 asks to quit, so p.Do returns false and the flag is set.
            Assert.False(p.Do("wait 0.1", "press TB4"));
            Assert.True(Engine.QuitRequested);
        }
    }

    [Fact]
    public void HoverShowsAButtonsFrame()
    {
        using (Play p = new Play())
        {
            // A hovered button's WAKU child is active only until the hover is cleared.
            p.Do("wait 0.1", "hover TB1");
            GameObject waku = Play.Find("TB1").transform.Find("WAKU").gameObject;
            Assert.True(waku.activeSelf);
            p.Do("hover");
            Assert.False(waku.activeSelf);
        }
    }

    [Fact]
    public void WavesSendTheirEnemiesDownTheField()
    {
        using (Play p = new Play())
        {
            p.StartGame();
            p.Do("wait 1");
            GameObject enemy = Play.Find("Enemy(Clone)");
            GameSystem gs = p.gs;
            // The first enemy has 50 HP and a speed of 15, so one second later its y is 15 lower,
            // within 0.5.
            Assert.Equal(50, gs.rEnInfo(0, 0));
            Assert.Equal(15, gs.rEnInfo(0, 1));
            float y = enemy.transform.position.y;
            p.Do("wait 1");
            Assert.Equal(y - 15, enemy.transform.position.y, 0.5f);
            // Once the wave index reaches 1 the banner reads Wave2, and 3.1 s later three enemy
            // clones exist.
            p.Until(() => gs.rWAVE() == 1, 20);
            p.Do("wait 0.1");
            Assert.Equal("Wave2", Play.Text("Wave(Clone)/Text1"));
            p.Do("wait 3.1");
            Assert.Equal(3, Play.Count("Enemy(Clone)"));
        }
    }

    [Fact]
    public void WhipCostsManaHurtsTheCaptiveAndAdvancesItsStage()
    {
        using (Play p = new Play())
        {
            p.StartGame(false);
            GameSystem gs = p.gs;
            // A whip click at (120, 0) costs 1 mana (30 to 29) and 1 captive HP (100 to 99). It
            // leaves a WhipHit clone at x 120.
            p.Do("click 120 0");
            Assert.Equal(29, gs.rMana());
            Assert.Equal(99, gs.rHHP());
            Assert.Equal(120, Play.Find("WhipHit(Clone)").transform.position.x);
            // After five clicks an orb exists, and within a second it adds 1 to the info count.
            p.Do("click 120 0", "click 120 0", "click 120 0", "click 120 0");
            Assert.NotNull(Play.Find("InfoOrb(Clone)"));
            p.Do("wait 1");
            Assert.Equal(1, gs.rInfo());

            // At 1 HP the next click advances the stage: the trigger is Next and HP is back to
            // 100. The six clicks so far have left six WhipHit clones and five orbs.
            gs.setHHP(1);
            p.Do("click 120 0");
            Assert.Equal("Next", Play.Find("HORYO").GetComponent<Animator>().lastTrigger);
            Assert.Equal(100, gs.rHHP());
            Assert.Equal(5, Play.Count("InfoOrb(Clone)"));
            Assert.Equal(6, Play.Count("WhipHit(Clone)"));

            // With no mana a click does nothing, so HP stays at 50.
            gs.setMana(0);
            gs.setHHP(50);
            p.Do("click 120 0");
            Assert.Equal(50, gs.rHHP());
        }
    }

    [Fact]
    public void MagicImpactHitsTheEnemiesNearIt()
    {
        using (Play p = new Play())
        {
            p.StartGame(false);
            p.Do("wait 1.1");
            GameSystem gs = p.gs;
            Vector2 at = gs.rEnXY(0);
            // A cast 60 below the enemy costs 3 mana and misses, leaving it at 50 HP. A cast on
            // the enemy costs 3 more (24 left) and takes 40, leaving 10.
            p.Do("click " + at.x + " " + (at.y - 60));
            Assert.Equal(27, gs.rMana());
            p.Do("wait 0.2");
            Assert.Equal(50, gs.rEnInfo(0, 0));
            at = gs.rEnXY(0);
            p.Do("click " + at.x + " " + at.y, "wait 0.2");
            Assert.Equal(24, gs.rMana());
            Assert.Equal(10, gs.rEnInfo(0, 0));
            // Exactly one Damage clone shows the sprite Sp[44] in its d3 digit.
            Assert.Single(Engine.Roots().FindAll(go => go.name == "Damage(Clone)" && go.transform.Find("d3").GetComponent<SpriteRenderer>().sprite?.name == "Sp[44]"));

            // With 2 mana, below the cost of 3, no MANO clone appears and the mana stays at 2.
            gs.setMana(2);
            p.Do("wait 0.5", "click " + at.x + " " + at.y);
            Assert.Equal(2, gs.rMana());
            Assert.Null(Play.Find("MANO(Clone)"));
        }
    }

    [Fact]
    public void LevelUpChoiceAppliesTheOfferPicked()
    {
        using (Play p = new Play())
        {
            p.StartGame();
            GameSystem gs = p.gs;
            // Info at 5 opens a choice and sets WAIT to 1. Half a second later the choice is at x
            // 0 with an offer text and an icon.
            gs.setInfo(5);
            p.Do("wait 0.1");
            Assert.Equal(1, gs.rWAIT());
            GameObject choice = Play.Find("Choice(Clone)");
            p.Do("wait 0.5");
            Assert.Equal(0, choice.transform.position.x);
            string offer = Play.Text("Choice(Clone)/TEXTS/t0");
            Assert.NotEqual("", offer);
            Assert.NotNull(choice.transform.Find("Icon0").GetComponent<SpriteRenderer>().sprite);
            string before = Offers.State(gs);
            // Picking OPT0 spawns a Sparkle. 0.6 s later the choice is gone, WAIT and info are 0,
            // the info limit is 6, the Offers.State text has changed and MB13 shows st[17].
            p.Do("press OPT0");
            Assert.NotNull(Play.Find("Sparkle(Clone)"));
            p.Do("wait 0.6");
            Assert.Null(Play.Find("Choice(Clone)"));
            Assert.Equal(0, gs.rWAIT());
            Assert.Equal(0, gs.rInfo());
            Assert.Equal(6, gs.rInfoMAX());
            Assert.NotEqual(before, Offers.State(gs));
            Assert.Equal("st[17]", Play.Sprite("MB13"));
        }
    }

    [Fact]
    public void FilledSlotChargesAndFiresItsMagic()
    {
        using (Play p = new Play())
        {
            p.StartGame();
            GameSystem gs = p.gs;
            // Offers.Fill puts a level 1 MADAN in slot 1. It fires within 4 s, the slot's value
            // reads 0 after firing, and the hit takes 30, leaving the first enemy at 20.
            Offers.Fill(gs, 1, 2, 1);
            p.Until(() => Play.Find("MADAN(Clone)") != null, 4);
            Assert.Equal(0, gs.rMaInfo(1, 1));
            p.Until(() => gs.rEnInfo(0, 0) < 50, 1);
            Assert.Equal(20, gs.rEnInfo(0, 0));
        }
    }

    [Fact]
    public void SlotMemoShowsTheMagicWhileHovered()
    {
        using (Play p = new Play())
        {
            p.StartGame();
            Offers.Fill(p.gs, 1, 2, 1);
            // The empty slot MB2 shows no memo. Hovering the filled MB1 shows its name, level,
            // attack 30 and 3.0 s interval, and the memo goes once the hover is cleared.
            p.Do("hover MB2");
            Assert.Null(Play.Find("Memo(Clone)"));
            p.Do("hover MB1", "wait 0.1");
            Assert.Equal("＜魔弾＞　Lv 1\n攻撃力 30\n攻撃間隔3.0ｓ", Play.Text("Memo(Clone)/BTE/BT"));
            p.Do("hover", "wait 0.1");
            Assert.Null(Play.Find("Memo(Clone)"));
        }
    }

    [Fact]
    public void EnemyAtTheGoalTakesDefenceHpAndLosesTheGame()
    {
        using (Play p = new Play())
        {
            p.StartGame();
            GameSystem gs = p.gs;
            // The first enemy to reach the goal leaves the defence HP at 4. Set to 1, the next hit
            // ends the game with Gend 1, HP 0 and the loss text.
            p.Until(() => Play.Find("KDAME(Clone)") != null, 16);
            p.Do("wait 0.5");
            Assert.Equal(4, gs.rKHP());
            gs.setKHP(1);
            p.Until(() => gs.rGend() == 1, 20);
            Assert.Equal(0, gs.rKHP());
            p.Do("wait 0.1");
            Assert.Equal("捕虜を奪還された", Play.Text("Result(Clone)/CCCC/T1"));
        }
    }

    [Fact]
    public void ClericHealsAndSlowedEnemiesWalkAtHalfSpeed()
    {
        using (Play p = new Play())
        {
            p.StartGame();
            GameSystem gs = p.gs;
            // Wave index 9 brings an enemy whose third value is 2. Set to 100 HP, it heals to 115
            // within 3.1 s.
            gs.setWAVE(9);
            p.Until(() => gs.rEnInfo(0, 0) > 0, 1.1f);
            Assert.Equal(2, gs.rEnInfo(0, 2));
            gs.setEnInfo(100, 0, 0);
            p.Until(() => gs.rEnInfo(0, 0) > 100, 3.1f);
            Assert.Equal(115, gs.rEnInfo(0, 0));

            // It moves 4.5 per half second, a speed of 9. With 6 set in index 3 it moves 2.25,
            // half as fast.
            float y = gs.rEnXY(0).y;
            p.Do("wait 0.5");
            Assert.Equal(y - 4.5f, gs.rEnXY(0).y, 0.2f);
            gs.setEnInfo(6, 0, 3);
            y = gs.rEnXY(0).y;
            p.Do("wait 0.5");
            Assert.Equal(y - 2.25f, gs.rEnXY(0).y, 0.2f);
        }
    }

    [Fact]
    public void SearchPassiveFiresOnItsTimer()
    {
        using (Play p = new Play(0, 3))
        {
            p.StartGame(false);
            GameSystem gs = p.gs;
            // With mana at 0, nothing fires in the first 9.5 s. Within the next second an EFmana
            // clone appears and mana reaches 5.
            gs.setMana(0);
            p.Do("wait 9.5");
            Assert.Null(Play.Find("EFmana(Clone)"));
            p.Until(() => Play.Find("EFmana(Clone)") != null, 1);
            p.Until(() => gs.rMana() == 5, 1);
        }
    }

    [Fact]
    public void AutoWhipsWhileOn()
    {
        using (Play p = new Play())
        {
            p.StartGame(false);
            GameSystem gs = p.gs;
            GameObject au = Play.Find("Auto").transform.Find("au").gameObject;
            int mana = gs.rMana();
            // Pressing Auto shows its au child without costing mana. One second of auto whipping
            // leaves HP between 89 and 92, and once Auto is off, HP stays put.
            p.Do("press Auto");
            Assert.True(au.activeSelf);
            Assert.Equal(mana, gs.rMana());
            p.Do("wait 1");
            Assert.InRange(gs.rHHP(), 89, 92);
            p.Do("press Auto");
            Assert.False(au.activeSelf);
            int hp = gs.rHHP();
            p.Do("wait 1");
            Assert.Equal(hp, gs.rHHP());
        }
    }

    [Fact]
    public void ManaRegeneratesAndTheCountersShowIt()
    {
        using (Play p = new Play())
        {
            p.StartGame();
            GameSystem gs = p.gs;
            p.Do("click 120 0");
            Assert.Equal(29, gs.rMana());
            // After one whip, M1 to M3 read 029 and M4 to M6 read 030.
            Assert.Equal(new[] { "st[0]", "st[2]", "st[9]", "st[0]", "st[3]", "st[0]" }, Digits("M", 6));
            p.Until(() => gs.rMana() == 30, 1.1f);
            p.Do("wait 0.02");
            Assert.Equal(new[] { "st2[0]", "st2[3]", "st2[0]" }, Digits("M", 3));
            Assert.Equal(new[] { "none", "none", "none", "st[0]", "st[0]", "st[5]" }, Digits("I", 6));
            Assert.Equal(new[] { "st[0]", "st[5]" }, Digits("K", 2));
            Assert.Equal(new[] { "st[0]", "st[9]", "st[9]" }, Digits("H", 3));
            Assert.Equal(new[] { "st[0]", "st[0]", "st[1]" }, Digits("Mu", 3));
        }
    }

    /// <summary>
    /// Reads the sprite names of prefix1 through prefixN, for example M1 to M3.
    /// </summary>
    static string[] Digits(string prefix, int n)
    {
        string[] d = new string[n];
        for (int i = 0; i < n; i++) d[i] = Play.Sprite(prefix + (i + 1));
        return d;
    }

    [Fact]
    public void WonGameShowsTheResultSavesThePointsAndReturnsToTheTitle()
    {
        using (Play p = new Play())
        {
            p.StartGame(false);
            GameSystem gs = p.gs;
            // Each of ten rounds sets 1 HP and whips once. The Complete clone shows on the ninth,
            // and after the tenth the game ends won.
            for (int i = 1; i <= 10; i++)
            {
                gs.setHHP(1);
                p.Do("click 120 0");
                if (i == 9) Assert.NotNull(Play.Find("Complete(Clone)"));
            }
            Assert.Equal(1, gs.rGend());
            p.Do("wait 0.1");
            // The result shows one captive and 210 points, and half a second later the trial
            // notice is added.
            Assert.Equal("完全攻略達成", Play.Text("Result(Clone)/CCCC/T1"));
            Assert.Equal("1人", Play.Text("Result(Clone)/CCCC/N2"));
            Assert.Equal("210", Play.Text("Result(Clone)/CCCC/N4"));
            p.Do("wait 0.5");
            Assert.Contains("体験版はここまでです", Play.Text("Result(Clone)/CCCC/T1"));
            // The first click and two seconds keep the game scene. A second click and 2.1 s return
            // to the title with WAIT at 0.
            p.Do("click 0 0", "wait 2");
            Assert.Equal("SampleScene", Engine.Scene);
            p.Do("click 0 0", "wait 2.1");
            Assert.Equal("TTTT", Engine.Scene);
            Assert.Equal(0, gs.rWAIT());

            // A restart reads 210 from the save as both the current and the maximum points.
            Example.Start(1, p.Folder);
            Assert.Equal(210, p.gs.rSPoint());
            Assert.Equal(210, p.gs.rSPointMAX());
        }
    }

    [Fact]
    public void VolumeKeysStepEachVolume()
    {
        using (Play p = new Play())
        {
            // A lowers BGM from 1 to 0.9 and shows the label, which clears 1.1 s later. D raises
            // BGM back, S and Z lower SE and voice, and W and X raise them again.
            p.Do("wait 0.1", "key A", "wait 0.02");
            GameSystem gs = p.gs;
            Assert.Equal(0.9f, gs.rBGMv());
            Assert.Equal(0.9f, Play.Find("GameSystem").GetComponent<SESystem>().BGM[0].volume);
            Assert.Equal("BGM音量　90", Play.Text("ONRYO/Text"));
            p.Do("wait 1.1");
            Assert.Equal("", Play.Text("ONRYO/Text"));
            p.Do("key D", "key S", "key Z");
            Assert.Equal(new[] { 1f, 0.9f, 0.9f }, new[] { gs.rBGMv(), gs.rSEv(), gs.rVOICEv() });
            p.Do("key W", "key X", "wait 0.02");
            Assert.Equal(new[] { 1f, 1f, 1f }, new[] { gs.rBGMv(), gs.rSEv(), gs.rVOICEv() });
            Assert.Equal("VOICE音量　100", Play.Text("ONRYO/Text"));
        }
    }

    [Fact]
    public void SaveOnSearchBackIsLoadedAtTheNextStart()
    {
        using (Play p = new Play(100))
        {
            // Starting with 100 points, the test buys BU0 for 10 and lowers BGM, and BACK saves. A
            // restart from the same folder reads 90 of 100 points, a cost of 20 and BGM 0.9, which
            // reaches the source after one frame.
            p.Do("press TB1", "wait 1.2", "press BU0", "press GET", "key A", "press BACK", "wait 1.2");
            Example.Start(1, p.Folder);
            GameSystem gs = p.gs;
            Assert.Equal(1, gs.rSearch(0));
            Assert.Equal(90, gs.rSPoint());
            Assert.Equal(100, gs.rSPointMAX());
            Assert.Equal(20, gs.rNowSCost());
            Assert.Equal(0.9f, gs.rBGMv());
            p.Do("wait 0.1");
            Assert.Equal(0.9f, Play.Find("GameSystem").GetComponent<SESystem>().BGM[0].volume);
        }
    }

    [Fact]
    public void CameraLetterboxesToSixteenByNine()
    {
        using (Play p = new Play())
        {
            // At 1280×1024 a 16:9 view is 720 high: 720/1024 = 0.703125, centred at y (1 −
            // 0.703125)/2 = 0.1484375. At 2560×720 it is 1280 wide, so width 0.5 and x 0.25.
            p.Do("wait 0.1", "resize 1280 1024", "wait 0.02");
            Rect r = Play.Find("Main Camera").GetComponent<Camera>().rect;
            Assert.Equal(new[] { 0f, 0.1484375f, 1f, 0.703125f }, new[] { r.x, r.y, r.width, r.height });
            p.Do("resize 2560 720", "wait 0.02");
            r = Play.Find("Main Camera").GetComponent<Camera>().rect;
            Assert.Equal(new[] { 0.25f, 0f, 0.5f, 1f }, new[] { r.x, r.y, r.width, r.height });
        }
    }
}
