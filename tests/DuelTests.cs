/*
 * Xunit checks of a duel in the year 188, driven through the cards' own click handler: one of your
 * cards is picked, then an enemy card starts the fight. A win removes the enemy from its column
 * and cuts the enemy army by that enemy's share. A loss costs your hero, and the game ends when
 * your commander falls or your troops run out.
 */
using UnityEngine;
using Xunit;

public class DuelTests
{
    [Fact]
    public void YourHeroThenAnEnemyStartsTheDuelAndAWinBeatsOrRecruitsTheEnemy()
    {
        GameManager gm = Play.At188();
        SetHero mine = Play.Hero(gm.myheromon, 0);
        SetHero enemy = Play.Hero(gm.thatheromon, 0);
        // 1000 is above every stat in Static's tables, so the assertions below expect your hero to
        // win.
        mine._num = 1000;
        int enemies = gm.thatheromon.childCount, heroes = gm.myheromon.childCount;
        int army = gm.thatArmyNum, myArmy = gm.myArmyNum;
        string log = gm.downShowText.text;

        // An enemy card clicked before any of yours selects nothing.
        enemy.ClickHero();
        Assert.Null(gm.thatSelected);
        mine.ClickHero();
        Assert.Same(mine, gm.whichSelected);
        Assert.Equal(mine.transform.position.x, gm.JianTou.position.x);
        enemy.ClickHero();

        Assert.Equal(enemies - 1, gm.thatheromon.childCount);
        // A beaten enemy either joins your column or leaves the field; both asserts follow its
        // isMyHero.
        Assert.Equal(enemy.isMyHero ? heroes + 1 : heroes, gm.myheromon.childCount);
        Assert.Equal(enemy.isMyHero, enemy.transform.parent == gm.myheromon);
        // Example: 1200 enemy troops across 3 enemies lose 1200 / 3 = 400, leaving 800.
        Assert.Equal(army - army / enemies, gm.thatArmyNum);
        Assert.InRange(myArmy - gm.myArmyNum, 160, 259);
        Assert.StartsWith(log + "\n张飞", gm.downShowText.text);
        Assert.Contains("\n军队人数阵亡 " + (myArmy - gm.myArmyNum) + " 人", gm.downShowText.text);
        Assert.True(gm.canSelected);
        Assert.Null(gm.whichSelected);
        // After the duel the arrow is put back under the main camera's transform.
        Assert.Same(Camera.main.transform, gm.JianTou.parent);
    }

    [Fact]
    public void ALostDuelCostsYourHeroButEndsNothingUnlessItIsTheCommander()
    {
        GameManager gm = Play.At188();
        SetHero other = gm.MakeElseHero();
        SetHero enemy = Play.Hero(gm.thatheromon, 0);
        other._num = -1000;
        int enemies = gm.thatheromon.childCount, heroes = gm.myheromon.childCount, army = gm.thatArmyNum;

        other.ClickHero();
        enemy.ClickHero();

        Assert.Null(other.transform.parent);
        Assert.Equal(heroes - 1, gm.myheromon.childCount);
        Assert.Equal(enemies, gm.thatheromon.childCount);
        // Example: with 1900 enemy troops the enemy loses between 1900 / 19 = 100 and 1900 / 10 =
        // 190, leaving 1710 to 1800.
        Assert.InRange(gm.thatArmyNum, army - army / 10, army - army / 19);
        Assert.Contains("\n" + other.HeroName.text + " 被 " + enemy.HeroName.text, gm.downShowText.text);
        Assert.False(gm.endpanel.activeSelf);
    }

    [Fact]
    public void TheCommandersFallEndsTheGame()
    {
        GameManager gm = Play.At188();
        SetHero commander = Play.Hero(gm.myheromon, 0);
        commander._num = -1000;

        commander.ClickHero();
        Play.Hero(gm.thatheromon, 0).ClickHero();

        Assert.True(gm.endpanel.activeSelf);
        // 4 years is 188 less the starting year 184, and no enemy was beaten before the commander
        // fell.
        Assert.Equal("存活4年   击败数： 0", gm.counttext.text);
        Assert.Equal("弱鸡，这才多久你就挂啦", gm.chijitext.text);
        Assert.Equal("(结束原因：你被打死了！)", gm.endreason.text);
    }

    [Fact]
    public void TroopsBelow800WarnAndBelow0EndTheGame()
    {
        GameManager gm = Play.At188(policy: "JingLianButton");

        //the starting troops, never conscripted, lose 160 to 259 a duel in 188
        for (int duel = 0; duel < 2 && gm.myArmyNum >= 800; duel++)
        {
            gm.KissArmy();
        }
        Assert.EndsWith(" 剩余 " + gm.myArmyNum + " 人  士兵数量不足，请尽快征兵！！！", gm.downShowText.text);
        Assert.False(gm.endpanel.activeSelf);

        // From under 800, five losses of at least 160 each take away at least 800, so the troops
        // pass 0 and the end panel must be shown by then.
        for (int duel = 0; duel < 5 && !gm.endpanel.activeSelf; duel++)
        {
            gm.KissArmy();
        }
        Assert.True(gm.endpanel.activeSelf);
        Assert.Equal("(结束原因：没有士兵了！)", gm.endreason.text);
        Assert.Equal("存活4年   击败数： 0", gm.counttext.text);
    }
}
