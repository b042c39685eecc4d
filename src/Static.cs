/// <summary>
/// Name and stat tables. name1 and name2 make random generals; HeroName, HeroType (strength) and
/// HeroType02 (intelligence) describe the famous generals, index for index.
/// </summary>
public static class Static
{
    //姓
    public static string[] name1 = { "张", "王", "李", "赵", "刘", "陈", "杨", "黄", "周", "吴", "徐", "孙", "马", "朱", "胡", "郭" };

    //名
    public static string[] name2 = { "翼", "恒", "方", "良", "德", "义", "威", "勇", "仁", "武", "文", "昭", "达", "泰", "宁", "虎", "龙", "平", "安", "远" };

    //名将
    public static string[] HeroName = { "吕布", "关羽", "张飞", "赵云", "马超", "典韦", "许褚", "诸葛亮", "郭嘉", "周瑜", "司马懿", "荀彧", "黄忠" };

    //武力
    public static int[] HeroType = { 100, 97, 98, 96, 95, 95, 94, 60, 60, 72, 65, 60, 93 };

    //智力
    public static int[] HeroType02 = { 60, 75, 65, 76, 62, 60, 60, 100, 98, 96, 97, 95, 68 };
}
