using UnityEngine;
using Xunit;

// The engine's state (PlayerPrefs, the loaded scene, GameManager.I_gameManager) is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Games loaded through the player's own scene loading and played by its buttons.</summary>
static class Play
{
    //the game scene as the menu loads it, with nothing saved before
    public static GameManager Scene(int nandu = 0)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("NanDu", nandu);
        Player.Load(1);
        return Player.Find<GameManager>();
    }

    //张飞 made with all points on strength, the tutorial read
    public static GameManager Game(int nandu = 0)
    {
        GameManager gm = Scene(nandu);
        gm.inputField.text = "张飞";
        Player.Click("AllWuLi");
        Player.Click("InToGame");
        Player.Click("ZhiDaoLe");
        Player.Click("ZhiDaoLe");
        return gm;
    }

    //one policy, conscription unless named, from 184 until the first enemies come in 188
    public static GameManager At188(int nandu = 0, string policy = "ZhengbingButton")
    {
        GameManager gm = Game(nandu);
        Player.Click(policy);
        for (int i = 0; i < 4; i++)
        {
            Player.Click("ChangDay");
        }
        return gm;
    }

    public static SetHero Hero(Transform column, int index) => column.GetChild(index).GetComponent<SetHero>();
}
