/*
 * Runs one game session: a turn-based campaign that starts in year 184. Hero cards are built from
 * a prefab into two UI containers, one for your side and one for the enemy. Each year-advance
 * applies the chosen policy (recruit heroes, add troops or upgrade gear), extends a scrolling log
 * and, from year 188, spawns an enemy wave; a new year is refused while any enemy card remains. A
 * duel between the selected pair compares power plus a difficulty-scaled roll, then costs your
 * army troops, and the end panel opens when your own named hero loses or troops drop below zero.
 * Both containers grow or shrink by 170 units for every card added or removed, so code that adds,
 * moves or deletes cards must adjust heights the same way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Zenject;

using UnityEngine.UI;

using DG.Tweening;

using UnityEngine.SceneManagement;

/// <summary>
/// Holds all session state in public fields; after Awake the instance is reachable through
/// I_gameManager.
/// </summary>
public class GameManager : MonoBehaviour
{
    //背景音乐
    public AudioSource Bgaudio;

    //声音数组，0为选择，1为英雄大战音效
    public AudioClip[] myaudio;

    //委建议播放器,播放声音
    public AudioSource audioSource;

    /// <summary>
    /// False from the start of CompareHero until DestoryHero or a recruitment in ChoseWin sets it
    /// back.
    /// </summary>
    public bool canSelected = true;

    //政策选项，默认为招募
    public int zhengce = 1;

    /// <summary>
    /// Second tutorial page, swapped in by ZhiDaoLe on the first click.
    /// </summary>
    public Sprite howtoplay02;
    public Image howtoplayimage;
    /// <summary>
    /// Tutorial page counter for ZhiDaoLe: 0 means the first page is still showing.
    /// </summary>
    public int howint = 0;
    //填入名字
    public InputField inputField;

    /// <summary>
    /// Deactivated after each enemy card is spawned in MakeEnemys.
    /// </summary>
    public GameObject onEnemy;

    /// <summary>
    /// Assigned in Awake to the instance that most recently woke; nothing else here writes it.
    /// </summary>
    public static GameManager I_gameManager;

    //英雄预设体
    public GameObject heroPrefab;

    //政策选项，0招募，1征兵，2精炼；
    public RectTransform[] buttons;

    //我方英雄位置
    [Inject(Id = "HeroMon")]
    public RectTransform myheromon
    {
        get;
        set;
    }
    //敌方英雄位置
    [Inject(Id = "ThatMon")]
    public RectTransform thatheromon
    {
        get;
        set;
    }

    //我方选中英雄
    public SetHero whichSelected;

    //敌方选中英雄
    public SetHero thatSelected;

    /// <summary>
    /// Selection marker placed on the chosen card by MoveJianTou and MoveThatJianTou, and parked
    /// off-screen by HideJiantou.
    /// </summary>
    [Inject(Id = "JianTou")]
    public RectTransform JianTou;

    //我军兵力数量
    public int myArmyNum;

    /// <summary>
    /// Unspent stat points on the setup screen: 40 at start, reset to 40 by FuWei and set to 0 by
    /// AllWuLi and AllZhiLi.
    /// </summary>
    private int shengyu = 40;

    //敌军兵力数量
    public int thatArmyNum = 0;

    //兵力数字
    public Text myArmyText;
    public Text thstArmyText;

    //下面的显示文字
    public Text downShowText;

    //从184年初开始闯关

    public Text year;

    //年份计数
    private int yearnum = 184;

    //游戏难度，0为简单，1为困难
    public int nandu;

    //输入你的大名
    public Text yournametytext;

    public Text yourwulitext;

    public Text yourzhilitext;

    /// <summary>
    /// Player's martial stat, 60 after InitGame; InToGame uses the larger of this and yourzhili as
    /// the hero's power.
    /// </summary>
    public int yourwuli;

    public int yourzhili;

    public Text shengyutext;

    /// <summary>
    /// Setup panel, hidden once InToGame has created the player's hero.
    /// </summary>
    public GameObject startmon;

    /// <summary>
    /// Reads the difficulty saved by the menu scene (0 easy, 1 hard; 0 when the key is missing)
    /// before anything rolls against it, then resets counters and registers the static instance.
    /// </summary>
    void Awake()
    {
        //获取游戏难度，0简单，1困难
        nandu = PlayerPrefs.GetInt("NanDu");
        InitGame();
        I_gameManager = this;
        //获取预设体
        heroPrefab = Resources.Load("Prefabs/Hero") as GameObject;
    }
    // Use this for initialization
    void Start()
    {
        PlayBGMusic();

        // Prefills the name box with the name stored by the last InToGame.
        if(PlayerPrefs.HasKey("YourName"))
        {
            inputField.text = PlayerPrefs.GetString("YourName");
        }
        // Same year label format as the log heading; ChangDay later writes this label without the
        // trailing colon.
        year.text = "公元" + yearnum + "年：";
    }
    
    /// <summary>
    /// Resets troop counts, the log heading and both stats to their starting values and refreshes
    /// the labels; yearnum and kill are not touched, so a fresh year count comes from reloading the
    /// scene as Restart does.
    /// </summary>
    public void InitGame()
    {
        myArmyNum = 1000;

        thatArmyNum = 0;

        myArmyText.text = "我军人数： " + myArmyNum;

        thstArmyText.text = "敌军人数： " + thatArmyNum;

        downShowText.text = "公元" + yearnum + "年：";

        yourwuli = 60;

        yourzhili = 60;
    }
    
    //生成名字  两个
    public string RanndomName()
    {
        // Joins one random entry from each of the two name-part arrays; integer Random.Range
        // excludes its upper bound, so every index from 0 to Length-1 can be drawn.
        return Static.name1[Random.Range(0, Static.name1.Length)] + Static.name2[Random.Range(0, Static.name2.Length)];
    }
    
    //随机生成一个自己的武将
    public SetHero MakeElseHero()
    {
        // Spawns a card in your container with a random name, type WuJiang and power 66 to 96,
        // since the upper bound 97 is excluded.
        GameObject herobj = Instantiate(heroPrefab, myheromon);

        SetHero sHero = herobj.GetComponent<SetHero>();

        sHero.InitHero(RanndomName(), "WuJiang", Random.Range(66, 97));

        sHero.isMyHero = true;

        // Each added card grows its container by 170 units; ChoseWin subtracts 170 when a card
        // leaves, keeping height in step with the card count.
        myheromon.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, myheromon.sizeDelta.y + 170);

        return sHero;
    }

    //自己制造自己的英雄
    public SetHero MakeAHero(string _name, string _type, int _num)
    {
        // Like MakeElseHero but with a caller-chosen name, type and power; InToGame and
        // RandleAHero build your heroes through it.
        GameObject herobj = Instantiate(heroPrefab, myheromon);

        SetHero setHero = herobj.GetComponent<SetHero>();

        setHero.InitHero(_name, _type, _num);

        setHero.isMyHero = true;

        myheromon.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, myheromon.sizeDelta.y + 170);

        return setHero;
    }

    //敌方随机名人特产
    public SetHero MakeAThatElseHero()
    {
        // Enemy-side twin of MakeElseHero: the card goes under thatheromon with isMyHero false.
        GameObject herobj = Instantiate(heroPrefab, thatheromon);

        SetHero sHero = herobj.GetComponent<SetHero>();

        sHero.InitHero(RanndomName(), "WuJiang", Random.Range(66, 97));

        sHero.isMyHero = false;

        thatheromon.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, thatheromon.sizeDelta.y + 170);

        return sHero;
    }

    //敌方有名武将
    public SetHero MakeAThatHero(string _name, string _type, int _num)
    {
        // Enemy-side twin of MakeAHero, used by MakeAEnemy for named enemies.
        GameObject herobj = Instantiate(heroPrefab, thatheromon);

        SetHero setHero = herobj.GetComponent<SetHero>();

        setHero.InitHero(_name, _type, _num);

        setHero.isMyHero = false;

        thatheromon.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, thatheromon.sizeDelta.y + 170);

        return setHero;
    }

    /// <summary>
    /// Enemy heroes destroyed by your wins, shown on the end panel; recruited heroes are not
    /// counted.
    /// </summary>
    int kill = 0;

    /// <summary>
    /// Highlight that the three policy handlers slide under the chosen policy button.
    /// </summary>
    [Inject(Id = "Gou")]
    public RectTransform gouzi { get; set; }

    public GameObject endpanel;

    public Text chijitext;

    public Text counttext;

    //结束原因
    public Text endreason;

    #region 箭头移动

    /// <summary>
    /// Moves the marker onto your selected card, so whichSelected must be set first.
    /// </summary>
    public void MoveJianTou()
    {
        JianTou.transform.position = whichSelected.transform.position;
    }

    /// <summary>
    /// Moves the marker onto the enemy's selected card, so thatSelected must be set first.
    /// </summary>
    public void MoveThatJianTou()
    {
        JianTou.transform.position = thatSelected.transform.position;
    }

    public void HideJiantou()
    {
        // Reparents the marker to the main camera and moves it to x = -1000, hiding it without
        // deactivating it.
        JianTou.transform.SetParent(Camera.main.transform);

        JianTou.transform.position = new Vector2(-1000, 0);
    }
    #endregion

    /// <summary>
    /// Removes a card and clears both selections, so the next duel starts from an empty pair; it
    /// leaves container heights alone, and callers adjust them.
    /// </summary>
    public void DestoryHero(SetHero setHero)
    {
        HideJiantou();

        Destroy(setHero.gameObject);

        whichSelected = null;

        thatSelected = null;

        canSelected = true;
    }

    #region 武将对战：结果判定
    /// <summary>
    /// Coroutine: blocks selection, shakes both cards for 0.5 s, waits 0.75 s so the shake can
    /// finish, then resolves the duel. Both whichSelected and thatSelected must be set when it
    /// starts, because ChoseWin reads both.
    /// </summary>
    public IEnumerator CompareHero()
    {
        canSelected = false;

        whichSelected.transform.DOShakePosition(0.5f, 40, 10);

        thatSelected.transform.DOShakePosition(0.5f, 40, 10);

        yield return new WaitForSeconds(0.75f);

        ChoseWin();

        // Troops are lost after every duel, win or lose.
        KissArmy();
    }

    /// <summary>
    /// Picks one of seven victory phrases for a WuJiang winner; the phrase sits between the
    /// winner's and the loser's names.
    /// </summary>
    public string wujiangString()
    {
        switch (Random.Range(0, 7))
        {
            case 0:
                return " 击溃 ";
            case 1:
                return " 重创 ";
            case 2:
                return " 大败 ";
            case 3:
                return " 夜袭敌营，大胜 ";
            case 4:
                return " 直捣敌方中军，击败 ";
            case 5:
                return " 小胜 ";
            case 6:
                return " 轻取 ";
            default:
                return "";
        }
    }

    /// <summary>
    /// Loss phrase appended after "your hero 被 enemy" when the winning enemy is a WuJiang.
    /// </summary>
    public string beiwujiangString()
    {
        switch (Random.Range(0, 7))
        {
            case 0:
                return " 击溃";
            case 1:
                return " 重创";
            case 2:
                return " 大败";
            case 3:
                return " 夜袭大营，而败北";
            case 4:
                return " 中军大破 战败";
            case 5:
                return " 击败";
            case 6:
                return " 击败";
            default:
                return "";
        }
    }

    /// <summary>
    /// Victory phrase for a winner whose type is not WuJiang, drawn with Random.Range(0, 5).
    /// </summary>
    public string moushiString()
    {
        switch (Random.Range(0, 5))
        {
            case 0:
                return " 使用火攻之法，击溃 ";
            case 1:
                return " 使离间之计，大败 ";
            case 2:
                return " 使用奇门阵法，击败 ";
            case 3:
                return " 偷袭 大胜";
            case 4:
                return " 利用地形优势，大胜 ";
            case 5:
                return " 强军袭营，胜 ";
            case 6:
                return " 险胜 ";
            default:
                return "";
        }
    }

    /// <summary>
    /// Loss phrase used when the winning enemy's type is not WuJiang.
    /// </summary>
    public string beimoushiString()
    {
        switch (Random.Range(0, 5))
        {
            case 0:
                return " 使用火攻之法，击溃";
            case 1:
                return " 使离间之计，败北";
            case 2:
                return " 使用奇门阵法，击败";
            case 3:
                return " 偷袭,大胜";
            case 4:
                return " 利用地形，大败";
            case 5:
                return " 袭营，败北";
            case 6:
                return " 大败";
            default:
                return "";
        }
    }

    /// <summary>
    /// You win when the power difference plus 50 is at least a roll of 0 to 87 on easy or 0 to 97
    /// on hard. Example: your 80 against their 70 gives 60, so rolls 0 to 60 win: 61 of 88 on easy
    /// (about 69%), 61 of 98 on hard (about 62%).
    /// </summary>
    public void ChoseWin()
    {
        audioSource.PlayOneShot(myaudio[1]);

        int diff = whichSelected._num - thatSelected._num;

        int roll = Random.Range(0, 88 + nandu * 10);

        //我胜利了
        if (diff + 50 >= roll)
        {
            #region
            //地方兵力减少
            thatArmyNum -= thatArmyNum / thatheromon.childCount;

            // Enemy troops have just lost one equal share per enemy card, counted while the beaten
            // card is still there: 3000 across 3 cards leaves 2000.
            thstArmyText.text = "敌军人数：" + thatArmyNum;

            // One chance in four that the beaten hero switches sides instead of being destroyed.
            if (Random.Range(0, 4) == 1)
            {
                if (whichSelected._type == "WuJiang")
                {
                    downShowText.text += "\n" + whichSelected.HeroName.text + wujiangString() + thatSelected.HeroName.text + "，并招降敌将 " + thatSelected.HeroName.text;
                }
                else
                {
                    downShowText.text += "\n" + whichSelected.HeroName.text + moushiString() + thatSelected.HeroName.text + "，并招降敌将 " + thatSelected.HeroName.text;
                }

                HideJiantou();

                // Reparenting moves the card into your container; the +170 below pays for it, and
                // the shared -170 after this if-else shrinks the enemy side.
                thatSelected.transform.SetParent(myheromon);

                thatSelected.isMyHero = true;

                // Clearing both selections here matches what DestoryHero does in the other branch,
                // without destroying anything.
                whichSelected = null;

                thatSelected = null;

                canSelected = true;

                myheromon.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, myheromon.sizeDelta.y + 170);
            }
            else
            {
                if (whichSelected._type == "WuJiang")
                {
                    downShowText.text += "\n" + whichSelected.HeroName.text + wujiangString() + thatSelected.HeroName.text + ", " + thatSelected.HeroName.text + "败走";
                }
                else
                {
                    downShowText.text += "\n" + whichSelected.HeroName.text + moushiString() + thatSelected.HeroName.text + ", " + thatSelected.HeroName.text + "败走";
                }

                // DestoryHero also clears whichSelected, so the winner must be selected again for
                // the next duel.
                DestoryHero(thatSelected);

                // kill rises only here, when the beaten hero is destroyed rather than recruited.
                kill++;
            }

            // Runs in both win branches, because the enemy card has left either by recruitment or
            // by destruction.
            thatheromon.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, thatheromon.sizeDelta.y - 170);
            #endregion
        }
        else
        {

            // On a loss the enemy still loses troops: the divisor is 10 to 19, about 5 to 10
            // percent, so 2000 with divisor 10 loses 200.
            thatArmyNum -= thatArmyNum / Random.Range(10, 20);

            thstArmyText.text = "敌军人数：" + thatArmyNum;

            // Called before DestoryHero because it reads the loser's name; it opens the end panel
            // only when that loser is your own named hero.
            EndPaneShow(whichSelected);

            if (thatSelected._type == "WuJiang")
            {
                downShowText.text += "\n" + whichSelected.HeroName.text + " 被 " + thatSelected.HeroName.text + beiwujiangString();
            }
            else
            {
                downShowText.text += "\n" + whichSelected.HeroName.text + " 被 " + thatSelected.HeroName.text + beimoushiString();
            }

            DestoryHero(whichSelected);

            // Your container shrinks for the lost card, while the winning enemy card stays where
            // it is.
            myheromon.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, myheromon.sizeDelta.y - 170);
        }
    }
    #endregion

    /// <summary>
    /// Sorts a named hero by which of its two stat tables is higher; ties give MouShi.
    /// </summary>
    public string isWULiBig(int num)
    {
        if (Static.HeroType[num] > Static.HeroType02[num])
        {
            return "WuJiang";
        }
        return "MouShi";
    }

    /// <summary>
    /// Returns the higher of the two table values, the base power that goes with isWULiBig's type.
    /// </summary>
    public int wujiangnum(int num)
    {
        if (Static.HeroType[num] > Static.HeroType02[num])
        {
            return Static.HeroType[num];
        }
        return Static.HeroType02[num];
    }

    /// <summary>
    /// Linear scan of your container comparing card name labels. Spawns for both sides call it, so
    /// on hard an enemy whose name is already among your cards spawns as a randomly named hero.
    /// </summary>
    public bool HasHero(string _name)
    {
        for (int i = 0; i < myheromon.childCount; i++)
        {
            if (_name == myheromon.GetChild(i).GetComponent<SetHero>().HeroName.text)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Adds one hero to your side. Gear levels grow with elapsed years: (yearnum - 184) / 8 plus 0
    /// or 1 each, so year 200 gives 2 or 3. Each level counts toward power capped at 9, and power =
    /// base + 3 × (armor + weapon); base 90 with levels 2 and 3 gives 105.
    /// </summary>
    public bool RandleAHero()
    {
        int ranndomnum = Random.Range(0, Static.HeroName.Length - 1);

        int _armor = (yearnum - 184) / 8 + Random.Range(0, 2);

        int _weapen = (yearnum - 184) / 8 + Random.Range(0, 2);

        int _total = 0;

        //护甲属性
        if (_armor < 10)
        {
            _total += _armor;
        }
        else
        {
            _total += 9;
        }

        //武器属性
        if (_weapen < 10)
        {
            _total += _weapen;
        }
        else
        {
            _total += 9;
        }

        //如果已经有了名将
        //武器和铠甲增加
        SetHero sethero = null;

        // On hard a duplicate famous name becomes a random hero of power 66 to 96, with no gear
        // bonus in its power; on easy duplicates are allowed.
        if (HasHero(Static.HeroName[ranndomnum]) && nandu == 1)
        {
            sethero = MakeElseHero();
        }
        else
        {
            sethero = MakeAHero(Static.HeroName[ranndomnum], isWULiBig(ranndomnum), wujiangnum(ranndomnum) + 3 * _total);
        }

        // Levels of 10 or more are stored as exactly 10 and labelled with a random named item,
        // whose string supplies the closing bracket.
        if (_armor < 10)
        {
            sethero.jia = _armor;

            if (sethero._type == "WuJiang")
            {
                sethero.HeroEquip.text = "(" + sethero.jia + "级盔甲）";
            }
            else
            {
                sethero.HeroEquip.text = "(" + sethero.jia + "级布袍）";
            }
        }
        else
        {
            sethero.jia = 10;

            if (sethero._type == "WuJiang")
            {
                sethero.HeroEquip.text = "(" + wujiangjia();
            }
            else
            {
                sethero.HeroEquip.text = "(" + moushijia();
            }

        }

        if (_weapen < 10)
        {
            sethero.wuqi = _weapen;

            if (sethero._type == "WuJiang")
            {
                sethero.HeroWeapen.text = "(" + sethero.wuqi + "级长枪）";
            }
            else
            {
                sethero.HeroWeapen.text = "(" + sethero.wuqi + "级羽扇）";
            }
        }
        else
        {
            sethero.wuqi = 10;

            if (sethero._type == "WuJiang")
            {
                sethero.HeroWeapen.text = "(" + wujiangwuqi();
            }
            else
            {
                sethero.HeroWeapen.text = "(" + moushiwuqi();
            }
        }

        return true;
    }

    //招募到的将领
    public void RandleHeros()
    {
        // One roll from 0 to 99: below 50 recruits one hero, 50 to 89 two and 90 or more three, a
        // 50/40/10 percent split.
        int _ranndomNum = Random.Range(0, 100);

        if (_ranndomNum < 50)
        {
            if (!RandleAHero())
            {
                downShowText.text += "\n谁都没招募到";
            }
        }
        else if (_ranndomNum < 90)
        {
            bool one = RandleAHero();

            bool tow = RandleAHero();

            if (!one && tow)
            {
                downShowText.text += "\n谁都没招募到";
            }
        }
        else
        {
            bool one = RandleAHero();

            bool tow = RandleAHero();

            bool tree = RandleAHero();

            if (!one && tow && !tree)
            {
                downShowText.text += "\n谁都没招募到";
            }
        }
    }

    /// <summary>
    /// Each policy button plays the select sound, slides the highlight under itself and stores 1, 2
    /// or 3 in zhengce for ChangDay.
    /// </summary>
    public void ZhaoMuButton()
    {
        audioSource.PlayOneShot(myaudio[0]);

        gouzi.DOMoveX(buttons[0].position.x, 0.5f);

        zhengce = 1;
    }

    public void ZhengbingButton()
    {
        audioSource.PlayOneShot(myaudio[0]);

        gouzi.DOMoveX(buttons[1].position.x, 0.5f);

        zhengce = 2;
    }

    public void JingLianButton()
    {
        audioSource.PlayOneShot(myaudio[0]);

        gouzi.DOMoveX(buttons[2].position.x, 0.5f);

        zhengce = 3;
    }

    /// <summary>
    /// Advances one year, but only plays the click sound while any enemy card remains, so each wave
    /// must be cleared first. The policy runs at the old year, then yearnum increments, the log
    /// grows and the next wave is spawned for the new year.
    /// </summary>
    public void ChangDay()
    {
        audioSource.PlayOneShot(myaudio[0]);

        if (thatheromon.childCount != 0)
        {
            return;
        }

        #region 增加兵丁武装
        if (zhengce == 1)
        {
            RandleHeros();
        }
        else if (zhengce == 2)
        {
            AddArmy();
        }
        else
        {
            // Any zhengce other than 1 or 2 upgrades equipment.
            AddLevel();
        }
        #endregion

        #region 输出文字结果显示
        yearnum++;

        year.text = "公元" + yearnum + "年" ;

        downShowText.text += "\n公元" + yearnum + "年：";

        // The log grows 100 units per year; from year 189 the text also tweens up 100 so the
        // newest lines stay in view.
        downShowText.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, downShowText.rectTransform.sizeDelta.y + 100);

        if (yearnum > 188)
        {
            downShowText.transform.DOMoveY(downShowText.transform.position.y + 100, 0.35f);
        }
        #endregion

        // Spawns nothing until yearnum reaches 188, four advances after the start.
        MakeEnemys();
    }

    /// <summary>
    /// Creates the player's hero from the setup stats and needs a non-empty name label. The higher
    /// stat sets type and power; on a tie the hero gets an empty type string with intelligence as
    /// power. The first entry ever also shows the tutorial, remembered through the ZhiDaoLe key.
    /// </summary>
    public void InToGame()
    {
        audioSource.PlayOneShot(myaudio[0]);

        if (yournametytext.text.Length < 1)
        {
            return;
        }

        if (yourwuli > yourzhili)
        {
            MakeAHero(yournametytext.text, "WuJiang", yourwuli);
        }
        else
        {
            MakeAHero(yournametytext.text, "", yourzhili);
        }

        startmon.SetActive(false);

        // EndPaneShow(SetHero) compares loser names against this stored name.
        PlayerPrefs.SetString("YourName", inputField.text);

        //指导乐开关
        if(!PlayerPrefs.HasKey("ZhiDaoLe"))
        {
            howtoplayimage.gameObject.SetActive(true);

            PlayerPrefs.SetInt("ZhiDaoLe",1);
        }
    }


    #region 加点
    /// <summary>
    /// Spends a free point while any remain; after that each click moves one point from
    /// intelligence to martial while martial is below 100.
    /// </summary>
    public void Addwuli()
    {
        audioSource.PlayOneShot(myaudio[0]);

        if (shengyu > 0)
        {
            yourwuli++;

            yourwulitext.text = "武力： " + yourwuli;

            shengyu--;

            shengyutext.text = "剩余点数： " + shengyu;

            return;
        }

        if (yourwuli < 100)
        {
            yourwuli++;

            yourwulitext.text = "武力： " + yourwuli;

            yourzhili--;

            yourzhilitext.text = "智力： " + yourzhili;
        }
    }

    /// <summary>
    /// Mirror of Addwuli: spends a free point first, and after that shifts a point from martial
    /// into intelligence.
    /// </summary>
    public void Addzhili()
    {
        audioSource.PlayOneShot(myaudio[0]);

        if (shengyu > 0)
        {
            yourzhili++;
            yourzhilitext.text = "智力： " + yourzhili;

            shengyu--;

            shengyutext.text = "剩余点数： " + shengyu;

            return;
        }

        if (yourzhili < 100)
        {

            yourwuli--;

            yourwulitext.text = "武力： " + yourwuli;

            yourzhili++;

            yourzhilitext.text = "智力： " + yourzhili;

        }
    }

    /// <summary>
    /// Shortcut that puts all 40 free points into martial: 60 + 40 = 100.
    /// </summary>
    public void AllWuLi()
    {
        audioSource.PlayOneShot(myaudio[0]);

        yourwuli = 100;
        yourwulitext.text = "武力： " + yourwuli;

        yourzhili = 60;
        yourzhilitext.text = "智力： " + yourzhili;

        shengyu = 0;
        shengyutext.text = "剩余点数： " + shengyu;
    }

    public void AllZhiLi()
    {
        audioSource.PlayOneShot(myaudio[0]);

        yourwuli = 60;
        yourwulitext.text = "武力： " + yourwuli;

        yourzhili = 100;
        yourzhilitext.text = "智力： " + yourzhili;

        shengyu = 0;
        shengyutext.text = "剩余点数： " + shengyu;
    }

    /// <summary>
    /// Restores the starting allocation of 40 free points and 60 in each stat.
    /// </summary>
    public void FuWei()
    {
        audioSource.PlayOneShot(myaudio[0]);

        shengyu = 40;
        shengyutext.text = "剩余点数： " + shengyu;

        yourwuli = 60;
        yourwulitext.text = "武力： " + yourwuli;

        yourzhili = 60;
        yourzhilitext.text = "智力： " + yourzhili;
    }
    #endregion


    //几率范围
    public float yearRange()
    {
        // The bonus grows with the year offset from 180 and the ratio of the year to 185: year 184
        // gives 4 × 150 × 0.9946 ≈ 596.8, and year 190 gives 10 × 150 × 1.027 ≈ 1540.5.
        return (yearnum - 180) * 150f * (yearnum / 185f);
    }

    //军队兵力增加 800~2000  
    public void AddArmy()
    {
        // Random.Range(800, 2000) gives 800 to 1999 and the bonus is truncated to int; ChangDay
        // calls this before yearnum increments, so conscription at 184 adds 1396 to 2595.
        int num = Random.Range(800, 2000) + (int)yearRange();

        myArmyNum += num;

        myArmyText.text = "我军人数： " + myArmyNum;

        downShowText.text += "\n军队人数增加+ " + num + " 人";
    }
    //军队兵力减少
    public void KissArmy()
    {
        // Duel casualties are 0 to 99 plus 20 per year past 180, so year 188 costs 160 to 259.
        int num = Random.Range(0, 100) + (yearnum - 180) * 20;

        myArmyNum -= num;

        myArmyText.text = "我军人数： " + myArmyNum;

        // Below zero ends the game through EndPaneShow(); exactly zero goes on, and under 800 adds
        // a warning to the log.
        if (myArmyNum < 0)
        {
            EndPaneShow();

        }
        else if (myArmyNum < 800)
        {
            downShowText.text += "\n军队人数阵亡 " + num + " 人" + " 剩余 " + myArmyNum + " 人" + "  士兵数量不足，请尽快征兵！！！";
        }
        else
        {
            downShowText.text += "\n军队人数阵亡 " + num + " 人";
        }

        // Each duel entry grows the log by 82 and scrolls it up 82, whatever the year.
        downShowText.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, downShowText.rectTransform.sizeDelta.y + 82);

        downShowText.transform.DOMoveY(downShowText.transform.position.y + 82, 0.35f);

    }
    //给我的武将增加属性
    public void AddLevel()
    {
        // Upgrades every card in your container through UpDateAHero.
        for (int i = 0; i < myheromon.childCount; i++)
        {
            SetHero herosetHero = myheromon.GetChild(i).GetComponent<SetHero>();

            UpDateAHero(herosetHero);
        }

        downShowText.text += "\n我军将领装备提升了！";
    }

    /// <summary>
    /// Rolls 0 to 4: 0 or 1 raises armor, 2 or 3 raises weapon and 4 raises both (40/40/20
    /// percent). Each level gained adds 3 to power and refreshes the power label; a slot already at
    /// 10 is left alone, so a roll that lands on a maxed single slot gives nothing.
    /// </summary>
    public void UpDateAHero(SetHero setHero)
    {
        int roll = Random.Range(0, 5);

        //铠甲
        if (roll < 2)
        {
            if (setHero.jia > 9)
            {
                return;
            }

            setHero.jia++;

            if (setHero._type == "WuJiang")
            {

                // Reaching level 10 replaces the level text with a random named item.
                if (setHero.jia == 10)
                {
                    setHero.HeroEquip.text = "(" + wujiangjia();

                }
                else
                {
                    setHero.HeroEquip.text = "(" + setHero.jia + "级盔甲）";
                }
            }
            else
            {
                if (setHero.jia == 10)
                {
                    setHero.HeroEquip.text = "(" + moushijia();
                }
                else
                {
                    setHero.HeroEquip.text = "(" + setHero.jia + "级布袍)";
                }

            }
            setHero._num += 3;

            setHero.HeroNum.text = setHero._num.ToString();

            return;
        }
        else if (roll < 4)
        {
            if (setHero.wuqi > 9)
            {
                return;
            }

            setHero.wuqi++;

            if (setHero._type == "WuJiang")
            {
                if (setHero.wuqi == 10)
                {
                    setHero.HeroWeapen.text = "(" + wujiangwuqi();
                }
                else
                {
                    setHero.HeroWeapen.text = "(" + setHero.wuqi + "级长枪)";
                }
            }
            else
            {
                if (setHero.wuqi == 10)
                {
                    setHero.HeroWeapen.text = "(" + moushiwuqi();
                }
                else
                {
                    setHero.HeroWeapen.text = "(" + setHero.wuqi + "级羽扇)";
                }

            }

            setHero._num += 3;

            setHero.HeroNum.text = setHero._num.ToString();

            return;
        }
        else
        {
            if (setHero.jia > 9 && setHero.wuqi > 9)
            {
                return;
            }

            if (setHero.jia <= 9)
            {
                setHero.jia++;

                if (setHero._type == "WuJiang")
                {
                    if (setHero.jia == 10)
                    {
                        setHero.HeroEquip.text = "(" + wujiangjia();
                    }
                    else
                    {
                        setHero.HeroEquip.text = "(" + setHero.jia + "级盔甲)";
                    }
                }
                else
                {
                    if (setHero.jia == 10)
                    {
                        setHero.HeroEquip.text = "(" + moushijia();
                    }
                    else
                    {
                        setHero.HeroEquip.text = "(" + setHero.jia + "级布袍)";
                    }

                }
                setHero._num += 3;

                setHero.HeroNum.text = setHero._num.ToString();
            }
            if (setHero.wuqi <= 9)
            {
                setHero.wuqi++;

                if (setHero._type == "WuJiang")
                {
                    if (setHero.wuqi == 10)
                    {
                        setHero.HeroWeapen.text = "(" + wujiangwuqi();
                    }
                    else
                    {
                        setHero.HeroWeapen.text = "(" + setHero.wuqi + "级长枪)";
                    }
                }
                else
                {
                    if (setHero.wuqi == 10)
                    {
                        setHero.HeroWeapen.text = "(" + moushiwuqi();
                    }
                    else
                    {
                        setHero.HeroWeapen.text = "(" + setHero.wuqi + "级羽扇)";
                    }

                }

                setHero._num += 3;

                setHero.HeroNum.text = setHero._num.ToString();
            }
            return;
        }
    }

    /// <summary>
    /// Random armor name for a WuJiang at level 10; each entry ends with the bracket that the
    /// caller's "(" opens.
    /// </summary>
    public string wujiangjia()
    {
        switch (Random.Range(0, 9))
        {
            case 0:
                return "镜铠)";
            case 1:
                return "黄金铠)";
            case 2:
                return "连环铠)";
            case 3:
                return "白银铠)";
            case 4:
                return "龙鳞铠)";
            case 5:
                return "合金铠甲)";
            case 6:
                return "蜻蜓铠)";
            case 7:
                return "藤甲)";
            case 8:
                return "血鳞铠)";
            default:
                return "";
        }
    }

    /// <summary>
    /// Random weapon name for a WuJiang at level 10, closing the caller's bracket.
    /// </summary>
    public string wujiangwuqi()
    {
        switch (Random.Range(0, 9))
        {
            case 0:
                return "雌雄双剑)";
            case 1:
                return "倚天剑)";
            case 2:
                return "古锭刀)";
            case 3:
                return "青龙偃月刀)";
            case 4:
                return "丈八蛇矛)";
            case 5:
                return "方天画戟)";
            case 6:
                return "吕布之弓)";
            case 7:
                return "李广之弓)";
            case 8:
                return "流星锤)";
            default:
                return "";
        }

    }

    /// <summary>
    /// Random robe name for a non-WuJiang hero at armor level 10.
    /// </summary>
    public string moushijia()
    {
        switch (Random.Range(0, 5))
        {
            case 0:
                return "飞龙道袍)";
            case 1:
                return "漆黑道袍)";
            case 2:
                return "凤凰羽衣)";
            case 3:
                return "鹤氅)";
            case 4:
                return "虎皮道袍)";
            default:
                return "";
        }

    }

    /// <summary>
    /// Random weapon name for a non-WuJiang hero at weapon level 10.
    /// </summary>
    public string moushiwuqi()
    {
        switch (Random.Range(0, 5))
        {
            case 0:
                return "芭蕉扇)";
            case 1:
                return "五火神焰扇)";
            case 2:
                return "白羽扇)";
            case 3:
                return "七星剑)";
            case 4:
                return "圣者宝剑)";
            default:
                return "";
        }

    }

    #region 制造名副
    public void MakeEnemys()
    {
        if (yearnum < 188)
        {
            return;
        }

        // Wave size is (yearnum - 184) / 8 plus 1 to 3, so year 188 gives 1 to 3 cards and year
        // 200 gives 3 to 5.
        int count = (yearnum - 184) / 8 + Random.Range(1, 4);

        for (int i = 0; i < count; i++)
        {
            // Reassigned on every pass, so only the last draw stands: count * 500 plus up to 199
            // per year past 184.
            thatArmyNum = count * 500 + (yearnum - 184) * Random.Range(0, 200);

            thstArmyText.text = "敌军人数： " + thatArmyNum;

            MakeAEnemy();

            onEnemy.SetActive(false);
        }

    }

    /// <summary>
    /// Enemy version of RandleAHero with the same gear and power rules, building cards under
    /// thatheromon.
    /// </summary>
    private void MakeAEnemy()
    {
        int ranndomnum = Random.Range(0, Static.HeroName.Length - 1);

        int _armor = (yearnum - 184) / 8 + Random.Range(0, 2);

        int _weapen = (yearnum - 184) / 8 + Random.Range(0, 2);

        int _total = 0;

        if (_armor < 10)
        {
            _total += _armor;
        }
        else
        {
            _total += 9;
        }

        if (_weapen < 10)
        {
            _total += _weapen;
        }
        else
        {
            _total += 9;
        }

        //如果已经有了名将
        //武器和铠甲增加
        SetHero sethero = null;

        if (HasHero(Static.HeroName[ranndomnum]) && nandu == 1)
        {
            sethero = MakeAThatElseHero();
        }
        else
        {
            sethero = MakeAThatHero(Static.HeroName[ranndomnum], isWULiBig(ranndomnum), wujiangnum(ranndomnum) + 3 * _total);
        }

        if (_armor < 10)
        {
            sethero.jia = _armor;

            if (sethero._type == "WuJiang")
            {
                sethero.HeroEquip.text = "(" + sethero.jia + "级盔甲）";
            }
            else
            {
                sethero.HeroEquip.text = "(" + sethero.jia + "级布袍）";
            }
        }
        else
        {
            sethero.jia = 10;

            if (sethero._type == "WuJiang")
            {
                sethero.HeroEquip.text = "(" + wujiangjia();
            }
            else
            {
                sethero.HeroEquip.text = "(" + moushijia();
            }

        }

        if (_weapen < 10)
        {
            sethero.wuqi = _weapen;

            if (sethero._type == "WuJiang")
            {
                sethero.HeroWeapen.text = "(" + sethero.wuqi + "级长枪）";
            }
            else
            {
                sethero.HeroWeapen.text = "(" + sethero.wuqi + "级羽扇）";
            }
        }
        else
        {
            sethero.wuqi = 10;

            if (sethero._type == "WuJiang")
            {
                sethero.HeroWeapen.text = "(" + wujiangwuqi();
            }
            else
            {
                sethero.HeroWeapen.text = "(" + moushiwuqi();
            }
        }
    }
    #endregion

    /// <summary>
    /// Stops the music and reloads build index 1, the index the menu loads to start a game, which
    /// recreates this component with fresh field values.
    /// </summary>
    public void Restart()
    {
        Bgaudio.Stop();

        audioSource.PlayOneShot(myaudio[0]);

        SceneManager.LoadScene(1);
    }

    public void BackToManu()
    {
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Acts only when the loser's name label matches the saved player name, so losses by your other
    /// heroes leave the game running. Ratings use years since 184, with tiers under 10, 20, 30 and
    /// 40, then the top message.
    /// </summary>
    public void EndPaneShow(SetHero setHero)
    {
        if (setHero.HeroName.text == PlayerPrefs.GetString("YourName"))
        {
            int years = yearnum - 184;

            endpanel.SetActive(true);

            counttext.text = "存活" + years + "年   击败数： " + kill;

            if (years < 10)
            {
                chijitext.text = "弱鸡，这才多久你就挂啦";
            }
            else if (years < 20)
            {
                chijitext.text = "加了个油吧，少年";
            }
            else if (years < 30)
            {
                chijitext.text = "已经很厉害了，别气馁";
            }
            else if (years < 40)
            {
                chijitext.text = "能坚持这么久，真是佩服你了";
            }
            else
            {
                chijitext.text = "大吉大利 晚上吃鸡";
            }
            endreason.text = "(结束原因：你被打死了！)";
        }
    }

    /// <summary>
    /// Troop-loss ending: the same rating text without the name check and with a different reason
    /// line.
    /// </summary>
    public void EndPaneShow()
    {
        int years = yearnum - 184;

        endpanel.SetActive(true);

        counttext.text = "存活" + years + "年   击败数： " + kill;

        if (years < 10)
        {
            chijitext.text = "弱鸡，这才多久你就挂啦";
        }
        else if (years < 20)
        {
            chijitext.text = "加了个油吧，少年";
        }
        else if (years < 30)
        {
            chijitext.text = "已经很厉害了，别气馁";
        }
        else if (years < 40)
        {
            chijitext.text = "能坚持这么久，真是佩服你了";
        }
        else
        {
            chijitext.text = "大吉大利 晚上吃鸡";
        }
        endreason.text = "(结束原因：没有士兵了！)";

    }

    /// <summary>
    /// The first click shows the second tutorial page; any later click hides the panel.
    /// </summary>
    public void ZhiDaoLe()
    {
        audioSource.PlayOneShot(myaudio[0]);

        if(howint==0)
        {
            howtoplayimage.sprite = howtoplay02;

            howint++;

            return;
        }
        howtoplayimage.gameObject.SetActive(false);
    }

    public void PlayBGMusic()
    {
        // Fades the volume from its current value to 1 over 6 seconds at a linear rate.
        DOTween.To(() => Bgaudio.volume, a => Bgaudio.volume = a, 1, 6 ).SetEase(Ease.Linear);
    }
}
