using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// The script on the Hero prefab: one general's card in a hero column.
/// </summary>
public class SetHero : MonoBehaviour
{
    //名字，数值，铠甲，武器
    public Text HeroName;
    public Text HeroNum;
    public Text HeroEquip;
    public Text HeroWeapen;

    //武力或智力
    public int _num;

    //WuJiang为武将，其余为谋士
    public string _type;

    //铠甲等级
    public int jia;

    //武器等级
    public int wuqi;

    public bool isMyHero;

    public void InitHero(string name, string type, int num)
    {
        HeroName.text = name;

        HeroNum.text = num.ToString();

        _type = type;

        _num = num;
    }

    /// <summary>
    /// The card's button. Picks one of your heroes, then an enemy to duel it; any other click does
    /// nothing.
    /// </summary>
    public void ClickHero()
    {
        GameManager gameManager = GameManager.I_gameManager;

        if (!gameManager.canSelected)
        {
            return;
        }

        if (isMyHero)
        {
            gameManager.whichSelected = this;

            gameManager.MoveJianTou();
        }
        else if (gameManager.whichSelected != null)
        {
            gameManager.thatSelected = this;

            gameManager.MoveThatJianTou();

            gameManager.StartCoroutine(gameManager.CompareHero());
        }
    }
}
