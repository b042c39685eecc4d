using UnityEngine;

using Zenject;

/// <summary>
/// The game scene's installer: binds the two hero columns, the arrow and the hook under the ids that
/// GameManager's [Inject] members ask for.
/// </summary>
public class GameInstaller : MonoInstaller
{
    //我方英雄位置
    public RectTransform HeroMon;

    //敌方英雄位置
    public RectTransform ThatMon;

    //箭头
    public RectTransform JianTou;

    //政策选项的钩子
    public RectTransform Gou;

    public override void InstallBindings()
    {
        Container.Bind<RectTransform>().WithId("HeroMon").FromInstance(HeroMon);

        Container.Bind<RectTransform>().WithId("ThatMon").FromInstance(ThatMon);

        Container.Bind<RectTransform>().WithId("JianTou").FromInstance(JianTou);

        Container.Bind<RectTransform>().WithId("Gou").FromInstance(Gou);
    }
}
