/*
 * Xunit checks of the game scene through its buttons, clicked by name as the scene wires them.
 * They cover the start of the scene, the stat build before entering, the three yearly policies,
 * the enemies that come from 188, equipment limits, how recruits are named, and the Restart and
 * BackToManu loads. PlayerPrefs and the loaded scene live for the whole process, so a test reads
 * whatever an earlier one left unless it resets it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void SceneStartReadsTheDifficultyAndRestoresTheSavedName()
    {
        // Keys from earlier tests are cleared so that Start sees only the difficulty 1 and the
        // saved name 刘备.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("NanDu", 1);
        PlayerPrefs.SetString("YourName", "刘备");

        Player.Load(1);

        GameManager gm = Player.Find<GameManager>();
        Assert.Equal(1, gm.nandu);
        Assert.Same(gm, GameManager.I_gameManager);
        Assert.NotNull(gm.heroPrefab);
        Assert.Equal(1, gm.Bgaudio.volume);
        Assert.Equal("刘备", gm.yournametytext.text);
        Assert.Equal("公元184年：", gm.year.text);
        Assert.Equal("我军人数： " + gm.myArmyNum, gm.myArmyText.text);
    }

    [Fact]
    public void BuildButtonsSpendFreePointsAndPresetTheStats()
    {
        GameManager gm = Play.Scene();

        //the 40 free points run out at 100
        for (int i = 0; i < 41; i++)
        {
            Player.Click("Addwuli");
        }
        Assert.Equal((100, 60, "剩余点数： 0"), (gm.yourwuli, gm.yourzhili, gm.shengyutext.text));

        // FuWei resets to 60 and 60 with 40 points; one click on each stat then leaves 38.
        Player.Click("FuWei");
        Player.Click("Addwuli");
        Player.Click("Addzhili");
        Assert.Equal(("武力： 61", "智力： 61", "剩余点数： 38"), (gm.yourwulitext.text, gm.yourzhilitext.text, gm.shengyutext.text));

        Player.Click("AllZhiLi");
        Assert.Equal(("武力： 60", "智力： 100", "剩余点数： 0"), (gm.yourwulitext.text, gm.yourzhilitext.text, gm.shengyutext.text));

        Player.Click("AllWuLi");
        Assert.Equal(("武力： 100", "智力： 60", "剩余点数： 0"), (gm.yourwulitext.text, gm.yourzhilitext.text, gm.shengyutext.text));
    }

    [Fact]
    public void WithNoFreePointsAPointMovesBetweenTheStatsUpTo100()
    {
        GameManager gm = Play.Scene();

        // With no free points, Addzhili at 100 does nothing, while Addwuli moves one point over
        // from intelligence: 60/100 becomes 61/99.
        Player.Click("AllZhiLi");
        Player.Click("Addzhili");
        Assert.Equal((60, 100), (gm.yourwuli, gm.yourzhili));
        Player.Click("Addwuli");
        Assert.Equal((61, 99), (gm.yourwuli, gm.yourzhili));

        Player.Click("AllWuLi");
        Player.Click("Addwuli");
        Assert.Equal((100, 60), (gm.yourwuli, gm.yourzhili));
        Player.Click("Addzhili");
        Assert.Equal((99, 61), (gm.yourwuli, gm.yourzhili));
    }

    [Fact]
    public void EnterMakesTheCommanderAndShowsTheTutorialTheFirstTimeOnly()
    {
        GameManager gm = Play.Scene();
        // The first click comes before a name is typed, so the build panel stays open and no
        // commander is made.
        Player.Click("InToGame");
        Assert.True(gm.startmon.activeSelf);
        Assert.Equal(0, gm.myheromon.childCount);

        gm.inputField.text = "张飞";
        Player.Click("AllWuLi");
        Player.Click("InToGame");

        SetHero commander = Play.Hero(gm.myheromon, 0);
        Assert.Equal(("张飞", "WuJiang", 100, true), (commander.HeroName.text, commander._type, commander._num, commander.isMyHero));
        Assert.False(gm.startmon.activeSelf);
        Assert.Equal("张飞", PlayerPrefs.GetString("YourName"));
        Assert.True(gm.howtoplayimage.gameObject.activeSelf);
        // ZhiDaoLe first turns the tutorial to its second picture, then hides it.
        Player.Click("ZhiDaoLe");
        Assert.Same(gm.howtoplay02, gm.howtoplayimage.sprite);
        Player.Click("ZhiDaoLe");
        Assert.False(gm.howtoplayimage.gameObject.activeSelf);

        // After Restart the saved name 张飞 comes back and the tutorial stays hidden; an
        // all-intelligence build leaves _type empty rather than WuJiang.
        Player.Click("Restart");
        gm = Player.Find<GameManager>();
        Player.Click("AllZhiLi");
        Player.Click("InToGame");
        commander = Play.Hero(gm.myheromon, 0);
        Assert.Equal(("张飞", "", 100), (commander.HeroName.text, commander._type, commander._num));
        Assert.False(gm.howtoplayimage.gameObject.activeSelf);
    }

    [Fact]
    public void PolicyButtonsSetThePolicyAndMoveTheHook()
    {
        GameManager gm = Play.Game();
        string[] buttons = { "ZhaoMuButton", "ZhengbingButton", "JingLianButton" };

        // The buttons are clicked from last to first, so each check sees the hook move off the
        // previous button; zhengce is the button's index plus 1.
        for (int i = 2; i >= 0; i--)
        {
            Player.Click(buttons[i]);
            Assert.Equal(i + 1, gm.zhengce);
            Assert.Equal(gm.buttons[i].position.x, gm.gouzi.position.x);
        }
    }

    [Fact]
    public void AYearRunsThePolicyThenAdvances()
    {
        GameManager gm = Play.Game();

        // Conscription must add 800 to 1999 troops plus the whole-number part of yearRange, and
        // the log then shows that count and the heading of the next year.
        int army = gm.myArmyNum, bonus = (int)gm.yearRange();
        Player.Click("ZhengbingButton");
        Player.Click("ChangDay");
        Assert.InRange(gm.myArmyNum - army, 800 + bonus, 1999 + bonus);
        Assert.EndsWith("\n军队人数增加+ " + (gm.myArmyNum - army) + " 人\n公元185年：", gm.downShowText.text);
        Assert.Equal("公元185年", gm.year.text);

        Player.Click("ZhaoMuButton");
        Player.Click("ChangDay");
        Assert.InRange(gm.myheromon.childCount, 2, 4);

        SetHero[] heroes = Enumerable.Range(0, gm.myheromon.childCount).Select(i => Play.Hero(gm.myheromon, i)).ToArray();
        int[] before = heroes.Select(h => h._num).ToArray();
        Player.Click("JingLianButton");
        Player.Click("ChangDay");
        // Training raises every hero's stat by 3 or 6.
        Assert.All(heroes.Select((h, i) => h._num - before[i]), gain => Assert.Contains(gain, new[] { 3, 6 }));
        Assert.Contains("我军将领装备提升了！", gm.downShowText.text);
        Assert.Equal("公元187年", gm.year.text);
    }

    [Fact]
    public void EnemiesComeFrom188AndHoldTheYearUntilBeaten()
    {
        GameManager gm = Play.Game();
        Player.Click("ZhengbingButton");
        // Years 185, 186 and 187 bring no enemies; the fourth ChangDay reaches 188.
        for (int i = 0; i < 3; i++)
        {
            Player.Click("ChangDay");
            Assert.Equal(0, gm.thatheromon.childCount);
        }

        Player.Click("ChangDay");

        int enemies = gm.thatheromon.childCount;
        Assert.InRange(enemies, 1, 3);
        Assert.False(Play.Hero(gm.thatheromon, 0).isMyHero);
        // Each enemy brings 500 troops plus up to 199 per step; example: 2 enemies give between
        // 1000 and 1796 troops.
        Assert.InRange(gm.thatArmyNum - enemies * 500, 0, 4 * 199);
        Assert.Equal("敌军人数： " + gm.thatArmyNum, gm.thstArmyText.text);

        // While enemies remain, ChangDay keeps the year at 188.
        Player.Click("ChangDay");
        Assert.Equal("公元188年", gm.year.text);
    }

    [Fact]
    public void EquipmentStopsAtLevel10()
    {
        GameManager gm = Play.Game();
        SetHero hero = Play.Hero(gm.myheromon, 0);
        hero.jia = 8;
        hero.wuqi = 8;

        // From level 8, armor and weapon each reach 10 and stop there, so 100 calls leave the stat
        // at 112 and no 级 label on the card.
        for (int i = 0; i < 100; i++)
        {
            gm.UpDateAHero(hero);
        }

        Assert.Equal((10, 10, 112), (hero.jia, hero.wuqi, hero._num));
        Assert.Equal("112", hero.HeroNum.text);
        Assert.DoesNotContain("级", hero.HeroEquip.text + hero.HeroWeapen.text);
    }

    [Fact]
    public void OnHardANameYouOwnBecomesARandomGeneral()
    {
        GameManager gm = Play.Game(1);
        foreach (string name in Static.HeroName)
        {
            gm.MakeAHero(name, "WuJiang", 90);
        }
        int count = gm.myheromon.childCount;

        // With every famous name already in your column, hard mode falls back to a surname from
        // name1 and a given name from name2.
        gm.RandleAHero();

        string recruit = Play.Hero(gm.myheromon, count).HeroName.text;
        Assert.DoesNotContain(recruit, Static.HeroName);
        Assert.Contains(recruit.Substring(0, 1), Static.name1);
        Assert.Contains(recruit.Substring(1), Static.name2);

        // On difficulty 0 a famous name is drawn even when you already hold it.
        gm.nandu = 0;
        gm.RandleAHero();
        Assert.Contains(Play.Hero(gm.myheromon, count + 1).HeroName.text, Static.HeroName);
    }

    [Fact]
    public void RandomNamesDrawEveryGivenName()
    {
        GameManager gm = Play.Scene();

        // 1000 draws from 20 given names miss any one name with a chance near 20 × (19/20)^1000,
        // so the test expects to see all of them.
        string[] given = Enumerable.Range(0, 1000).Select(i => gm.RanndomName().Substring(1)).Distinct().ToArray();

        Assert.Equal(Static.name2.OrderBy(n => n), given.OrderBy(n => n));
    }

    [Fact]
    public void RestartLoadsAFreshGameAndBackToManuTheMenu()
    {
        GameManager gm = Play.Game();

        // Restart loads a new GameManager with an empty column and the saved name; BackToManu
        // loads scene 0, whose script is Mamu.
        Player.Click("Restart");
        GameManager fresh = Player.Find<GameManager>();
        Assert.NotSame(gm, fresh);
        Assert.Equal(0, fresh.myheromon.childCount);
        Assert.Equal("张飞", fresh.yournametytext.text);

        Player.Click("BackToManu");
        Assert.Equal(0, Player.scene);
        Assert.NotNull(Player.Find<Mamu>());
    }
}
