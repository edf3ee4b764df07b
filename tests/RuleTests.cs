/*
 * Checks game rules end to end: each test opens a Play, enters the game, changes GameSystem state
 * directly through its set calls, lets frames run, and reads the outcome back through the r calls
 * or the scene's texts. Enemies are read by slot, with field 0 as HP and field 2 as kind; slots 50
 * and 51 are placed by hand so an effect can be aimed at them. Magic slots are filled through
 * Offers.Fill.
 */
using UnityEngine;
using Xunit;

// the rules that the jobs rest on, where a fault would hide
public class RuleTests
{
    // the wave table picks the kind; HP grows by kind (large x2, huge x4) and by wave, in four steps
    [Theory]
    [InlineData(8, 4, 450, 1f)]
    [InlineData(14, 1, 304, 1f)]
    [InlineData(20, 7, 3066, 1f)]
    [InlineData(31, 15, 9066, 1.5f)]
    [InlineData(38, 23, 21866, 2f)]
    [InlineData(44, 4, 5750, 1f)]
    public void WaveTableSetsKindAndHp(int wave, int kind, int hp, float scale)
    {
        using (Play p = new Play())
        {
            p.StartGame();
            GameSystem gs = p.gs;
            gs.setWAVE(wave);
            // HP of enemy slot 0 turning positive marks the wave's first spawn.
            p.Until(() => gs.rEnInfo(0, 0) > 0, 1.1f);
            Assert.Equal(kind, gs.rEnInfo(0, 2));
            Assert.Equal(hp, gs.rEnInfo(0, 0));
            Assert.Equal(scale, Play.Find("Enemy(Clone)").transform.localScale.x);
        }
    }

    [Fact]
    public void DifficultySearchesSendEnemiesSoonerAndStronger()
    {
        // The save turns on searches 26 and 27 before the game starts.
        using (Play p = new Play(0, 26, 27))
        {
            p.StartGame();
            GameSystem gs = p.gs;
            p.Do("wait 0.85");
            // After 0.85 s an enemy with 90 HP must already be in slot 0.
            Assert.Equal(90, gs.rEnInfo(0, 0));
        }
    }

    [Theory]
    [InlineData(13, 2)]
    [InlineData(22, 3)]
    public void KnightsAndSiegeEnginesHitTheGoalHarder(int wave, int hits)
    {
        using (Play p = new Play())
        {
            p.StartGame();
            GameSystem gs = p.gs;
            gs.setWAVE(wave);
            // Waits up to 40 s for the goal-hit effect, then 0.6 s for all of its hits; the
            // expected value assumes the goal starts at 5 HP.
            p.Until(() => Play.Find("KDAME(Clone)") != null, 40);
            p.Do("wait 0.6");
            Assert.Equal(5 - hits, gs.rKHP());
        }
    }

    // magic bullet: 1.5x on its weak kind (clerics), 2x with search 6; search 25 raises the base
    [Theory]
    [InlineData(45)]
    [InlineData(60, 6)]
    [InlineData(67, 25)]
    public void WeaknessAndSearchesScaleMagicDamage(int damage, params int[] searches)
    {
        using (Play p = new Play(0, searches))
        {
            p.StartGame();
            GameSystem gs = p.gs;
            gs.setWAVE(9);
            p.Until(() => gs.rEnInfo(0, 0) > 0, 1.1f);
            // Slot 1 gets kind 2 at Lv 1 once the wave 9 enemy (152 HP) is out. With search 6 the
            // expected HP is 152 - 60 = 92.
            Offers.Fill(gs, 1, 2, 1);
            p.Until(() => gs.rEnInfo(0, 0) < 152, 4);
            Assert.Equal(152 - damage, gs.rEnInfo(0, 0));
        }
    }

    // area magics: the weak kind first takes the bonus, the farmer after it the plain damage (slot 1 at Lv 0)
    [Theory]
    [InlineData("UI", 5, 3, 24, 16)]
    [InlineData("UI", 7, 5, 24, 16)]
    [InlineData("UI", 8, 2, 55, 44)]
    [InlineData("UI", 12, 3, 77, 62)]
    [InlineData("PMagic", 1, 2, 45, 30)]
    [InlineData("PMagic", 3, 4, 10, 5)]
    public void AreaMagicsGiveTheWeaknessBonusToTheWeakEnemyAlone(string holder, int ef, int weak, int weakDamage, int damage)
    {
        using (Play p = new Play())
        {
            p.StartGame();
            GameSystem gs = p.gs;
            // Two 1000 HP enemies stand 10 apart on the same row: the weak kind in slot 50 at x
            // -60, kind 0 in slot 51 at x -50.
            gs.setEnInfo(1000, 50, 0);
            gs.setEnInfo(weak, 50, 2);
            gs.setEnXY(new Vector2(-60, -57), 50);
            gs.setEnInfo(1000, 51, 0);
            gs.setEnInfo(0, 51, 2);
            gs.setEnXY(new Vector2(-50, -57), 51);
            GameObject h = Play.Find(holder);
            // The effect prefab is created straight from the holder's EF array, so no mana, slot
            // or click is involved.
            Object.Instantiate(holder == "UI" ? h.GetComponent<UI>().EF[ef] : h.GetComponent<PMagic>().EF[ef]);
            p.Do("wait 2.5");
            Assert.Equal(1000 - weakDamage, gs.rEnInfo(50, 0));
            Assert.Equal(1000 - damage, gs.rEnInfo(51, 0));
        }
    }

    [Fact]
    public void WitchEmptiesASlotsCharge()
    {
        using (Play p = new Play())
        {
            p.StartGame();
            GameSystem gs = p.gs;
            Offers.Fill(gs, 1, 2, 1);
            // Field 2 is the slot's charge max; raising it to 100 lets the charge (field 1) climb
            // past 4 before the witch arrives.
            gs.setMaInfo(100, 1, 2);
            gs.setWAVE(7);
            p.Until(() => Play.Find("UUUU(Clone)") != null, 4.2f);
            Assert.True(gs.rMaInfo(1, 1) > 4);
            p.Until(() => Play.Find("UUUU(Clone)") == null, 2);
            // The charge must be back to 0 once the witch's effect is gone.
            Assert.Equal(0, gs.rMaInfo(1, 1));
        }
    }

    [Fact]
    public void SlowedEnemiesTakeDamageWithSearch19()
    {
        using (Play p = new Play(0, 19))
        {
            p.StartGame();
            GameSystem gs = p.gs;
            Offers.Fill(gs, 1, 5, 1);
            gs.setMaInfo(100, 1, 2);
            p.Until(() => gs.rEnInfo(0, 0) > 0, 1.1f);
            // Field 3 of enemy slot 0 is set to 2, the state this test treats as slowed; after 1.1
            // s it must be 0 and the enemy down to 44 HP.
            gs.setEnInfo(2, 0, 3);
            p.Do("wait 1.1");
            Assert.Equal(44, gs.rEnInfo(0, 0));
            Assert.Equal(0, gs.rEnInfo(0, 3));
        }
    }

    // two level-2 basic magics can be fused: magic bullet x fire gives the vortex and mana max + 20
    [Fact]
    public void FusionOfferReplacesBothMagicsWithTheFusedOne()
    {
        using (Play p = new Play())
        {
            p.StartGame();
            GameSystem gs = p.gs;
            // Two basic magics at Lv 2, the precondition for the fusion offer.
            Offers.Fill(gs, 1, 2, 2);
            Offers.Fill(gs, 2, 3, 2);
            for (int tries = 0; tries < 40; tries++)
            {
                // Setting Info to its max brings up the Choice with three options after 0.6 s.
                gs.setInfo(gs.rInfoMAX());
                p.Do("wait 0.6");
                for (int i = 0; i < 3; i++)
                {
                    if (Play.Text("Choice(Clone)/TEXTS/t" + i).Contains("＜合成魔法＞魔弾×炎"))
                    {
                        int mana = gs.rManaMAX();
                        p.Do("press OPT" + i, "wait 0.6");
                        Assert.Equal(mana + 20, gs.rManaMAX());
                        int fused = 0, basic = 0;
                        for (int n = 1; n < 14; n++)
                        {
                            // The fused magic is counted as kind 10 with charge max 6 at Lv 1; no
                            // kind 2 or 3 at Lv 2 or more may remain.
                            if (gs.rMaInfo(n, 0) == 10 && gs.rMaInfo(n, 2) == 6 && gs.rMaInfo(n, 3) == 1) fused++;
                            if (gs.rMaInfo(n, 0) >= 2 && gs.rMaInfo(n, 0) <= 3 && gs.rMaInfo(n, 3) >= 2) basic++;
                        }
                        Assert.Equal(1, fused);
                        Assert.Equal(0, basic);
                        return;
                    }
                }
                // Without the fusion on offer, option 0 is taken and another Choice is forced, for
                // up to 40 tries.
                p.Do("press OPT0", "wait 0.6");
            }
            Assert.Fail("no fusion offered");
        }
    }

    // the result's search points: 210 for a win, nothing for a loss at stage 0, plus the wave
    [Theory]
    [InlineData(true, "213")]
    [InlineData(false, "3")]
    public void ResultPointsDependOnTheOutcome(bool won, string points)
    {
        // The save starts with 5 search points, so the result must leave SPoint and SPointMAX at
        // 218 after a win (5 + 213) and at 8 after a loss (5 + 3).
        using (Play p = new Play(5))
        {
            p.StartGame(false);
            GameSystem gs = p.gs;
            gs.setWAVE(3);
            for (int i = 0; i < 10 && won; i++)
            {
                // Each round sets the enemy HP to 1 and clicks it, ten times over, to finish the
                // stage.
                gs.setHHP(1);
                p.Do("click 120 0");
            }
            if (!won) gs.setKHP(0);
            p.Do("wait 0.1");
            Assert.Equal(points, Play.Text("Result(Clone)/CCCC/N4"));
            Assert.Equal(5 + int.Parse(points), gs.rSPoint());
            Assert.Equal(5 + int.Parse(points), gs.rSPointMAX());
        }
    }

    // the gallery's stage stays between 1 and 10, its speed back at 1 below stage 7 and for a new captive; the captives above Gunlook stay locked
    [Fact]
    public void GalleryStageIsBoundedAndLockedCaptivesStayShut()
    {
        using (Play p = new Play())
        {
            // The constructor already started without a save, so the save with Gunlook 2 is
            // written now and the example is restarted to read it.
            p.WriteSave(0, 0, 2);
            Example.Start(1, p.Folder);
            p.Do("press TB2", "wait 1.2", "press GBo3");
            Animator anime = Play.Find("HO").GetComponent<Animator>();
            Assert.Equal("HORYO2", anime.lastTrigger);
            // Captive 4 is above Gunlook, so pressing it leaves the last trigger unchanged.
            p.Do("press GBo4");
            Assert.Equal("HORYO2", anime.lastTrigger);
            // Eight presses from stage 1 reach 9 at speed 3; three more stop at 10 with speed back
            // at 1.
            for (int i = 0; i < 8; i++) p.Do("press GB0");
            Assert.Equal("9", Play.Text("HOHOT"));
            Assert.Equal(3, anime.speed);
            p.Do("press GB0", "press GB0", "press GB0");
            Assert.Equal("10", Play.Text("HOHOT"));
            Assert.Equal(1, anime.speed);
            for (int i = 0; i < 12; i++) p.Do("press GB1");
            Assert.Equal("1", Play.Text("HOHOT"));
            Assert.Equal(1, anime.speed);
            // Seven presses from 1 reach stage 8, giving speed 2; choosing captive 3 again resets
            // it to 1.
            for (int i = 0; i < 7; i++) p.Do("press GB0");
            Assert.Equal(2, anime.speed);
            p.Do("press GBo3");
            Assert.Equal(1, anime.speed);
        }
    }

    // the magic impact: Lv * 30 + 10 within 30, x3 for 6 mana with search 12, 6 wider with search 2
    [Theory]
    [InlineData(0, 960, 3)]
    [InlineData(0, 880, 6, 12)]
    [InlineData(33, 960, 3, 2)]
    public void MagicImpactFollowsTheSearches(int distance, int hp, int cost, params int[] searches)
    {
        using (Play p = new Play(0, searches))
        {
            p.StartGame(false);
            GameSystem gs = p.gs;
            gs.setEnInfo(1000, 50, 0);
            // The enemy sits 'distance' above the click point, with mana regeneration stopped so
            // the cost can be read off the 30 mana.
            gs.setEnXY(new Vector2(-70, distance), 50);
            p.Do("click -70 0", "wait 0.2");
            Assert.Equal(30 - cost, gs.rMana());
            // 1000 - 960 = 40 = 1 * 30 + 10, the formula at Lv 1; tripled it is 120, giving 880.
            // The distance of 33 is past 30 but within 36 with search 2.
            Assert.Equal(hp, gs.rEnInfo(50, 0));
        }
    }

    // the search passives come on their own timers
    [Theory]
    [InlineData(15, "METEO(Clone)", 5)]
    [InlineData(16, "MANOKEKKAI(Clone)", 20)]
    [InlineData(17, "KAENDAN(Clone)", 15)]
    [InlineData(18, "INAMITI(Clone)", 30)]
    public void SearchPassivesComeOnTheirTimers(int search, string passive, float seconds)
    {
        using (Play p = new Play(0, search))
        {
            p.StartGame();
            // 0.3 s before the timer the passive must be absent; then it has 0.4 s (24 steps) to
            // appear.
            p.Do("wait " + (seconds - 0.3f));
            Assert.Null(Play.Find(passive));
            p.Until(() => Play.Find(passive) != null, 0.4f);
        }
    }

    // every level-up offer does what its text says
    [Fact]
    public void LevelUpOffersDoWhatTheirTextsSay()
    {
        string[] names = { "＜魔弾＞", "＜炎＞", "＜雷＞", "＜氷＞" };
        using (Play p = new Play())
        {
            p.StartGame();
            GameSystem gs = p.gs;
            for (int round = 0; round < 30; round++)
            {
                gs.setInfo(gs.rInfoMAX());
                p.Do("wait 0.6");
                // The options are taken in turn, round % 3.
                string offer = Play.Text("Choice(Clone)/TEXTS/t" + round % 3);
                int[] before = Stats(gs);
                int free = 1;
                while (free < 14 && gs.rMaInfo(free, 0) != 0) free++;
                p.Do("press OPT" + round % 3, "wait 0.6");
                int[] after = Stats(gs);
                // Index 0 of names is kind 2, hence kind + 2.
                int kind = System.Array.FindIndex(names, n => offer.StartsWith(n + "<color=#00A184>New"));
                if (kind >= 0) Assert.Equal(kind + 2, gs.rMaInfo(free, 0));
                else if (offer.StartsWith("＜魔の衝撃＞")) Assert.Equal(before[4] + 1, after[4]);
                else if (offer.Contains("LvUP</color>"))
                {
                    // The slot number follows the last four-character slot marker and counts from
                    // 1, so it is shifted by one to index the Lv entries. Offers matching none of
                    // these texts are taken without a check.
                    int slot = int.Parse(offer.Substring(offer.LastIndexOf("スロット") + 4)) - 1;
                    Assert.Equal(before[4 + slot] + 1, after[4 + slot]);
                }
                else if (offer.StartsWith("＜マナ回復速度UP＞")) Assert.True(after[0] < before[0]);
                else if (offer.StartsWith("＜マナMAXUP＞")) Assert.Equal(before[1] + 20, after[1]);
                else if (offer.StartsWith("＜ムチLvUP＞")) Assert.Equal(before[2] + 1, after[2]);
                else if (offer.StartsWith("＜防衛HP増加＞")) Assert.Equal(before[3] + 5, after[3]);
            }
        }
    }

    // ManaK (in thousandths), ManaMAX, MutiLv, KHP, then each slot's Lv
    static int[] Stats(GameSystem gs)
    {
        // 18 entries: four stats, then the Lv of slot 0 (the magic impact) and of slots 1 to 13.
        int[] s = new int[18];
        s[0] = (int)(gs.rManaK() * 1000);
        s[1] = gs.rManaMAX();
        s[2] = gs.rMutiLv();
        s[3] = gs.rKHP();
        s[4] = gs.rMaInfo(0, 3);
        for (int n = 1; n < 14; n++) s[4 + n] = gs.rMaInfo(n, 3);
        return s;
    }
}
