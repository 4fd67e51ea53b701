/// <summary>
/// Holds fixed stage definitions as read-only records, and the private constructor means the static
/// instances below are the only stages. Each stage has an id, a boss flag, a wave count, a
/// background name, up to five monster-group strings, a boss name and a stair label. dataList
/// places each stage at the index equal to its id, with an empty placeholder at 0.
/// </summary>
public class StageData
{
    private int _id;
    private bool _BossStage;
    /// <summary>
    /// In the shown stages, Wave equals the non-empty monster fields plus the boss: 3 for Stage01,
    /// and 6 for Stage05 with its five groups and a boss.
    /// </summary>
    private int _Wave;
    private string _BackGround;
    /// <summary>
    /// In the shown stages, each used monster field holds three comma-separated names, some given
    /// as the word null, and unused fields are empty strings.
    /// </summary>
    private string _MonsName1;
    private string _MonsName2;
    private string _MonsName3;
    private string _MonsName4;
    private string _MonsName5;
    private string _BossName;
    private string _Stair;

    private StageData
        (int id, bool bs, int wv, string bg, string mn1, string mn2, string mn3, string mn4, string mn5, string boss, string st)
    {
        _id = id;
        _BossStage = bs;
        _Wave = wv;
        _BackGround = bg;
        _MonsName1 = mn1;
        _MonsName2 = mn2;
        _MonsName3 = mn3;
        _MonsName4 = mn4;
        _MonsName5 = mn5;
        _BossName = boss;
        _Stair = st;
    }

    public int id
    { get { return _id; } }
    public bool BossStage
    { get { return _BossStage; } }
    public int Wave
    { get { return _Wave; } }
    public string BackGround
    { get { return _BackGround; } }
    public string MonsName1
    { get { return _MonsName1; } }
    public string MonsName2
    { get { return _MonsName2; } }
    public string MonsName3
    { get { return _MonsName3; } }
    public string MonsName4
    { get { return _MonsName4; } }
    public string MonsName5
    { get { return _MonsName5; } }
    public string BossName
    { get { return _BossName; } }
    public string Stair
    { get { return _Stair; } }

    /// <summary>
    /// Id 0 with all-empty strings fills index 0 of dataList, so stage ids index the array
    /// directly.
    /// </summary>
    public static StageData nullStage = new StageData(0,
                                                      false, 0,
                                                      "", "", "", "", "", "", "", "");
    public static StageData Stage01 = new StageData(1,
                                                    false, 3,
                                                    "Levels Scene01", "Dancal,null,null", "Dancal,null,null", "Narball,null,null", "", "", "", "01");
    public static StageData Stage02 = new StageData(2,
                                                    false, 3,
                                                    "Levels Scene01", "Dancal,null,null", "Dancal,Dancal,null", "Dancal,Narball,null", "", "", "", "02");
    public static StageData Stage03 = new StageData(3,
                                                    false, 3,
                                                    "Levels Scene01", "Dancal,Narball,null", "Dancal,Cora,null", "Dancal,Narball,Dancal", "", "", "", "03");
    public static StageData Stage04 = new StageData(4,
                                                    false, 3,
                                                    "Levels Scene01", "Dancal,Narball,Narball", "Dancal,Narball,Cora", "Narball,Narball,Dancal", "", "", "", "04");
    public static StageData Stage05 = new StageData(5,
                                                    true, 6,
                                                    "Levels Scene01", "Dancal,Cora,null", "Narball,Cora,null", "Dancal,Narball,Cora", "Narball,Narball,Cora", "Narball,Cora,Cora", "Yeild", "05");

    /// <summary>
    /// Order matters here: dataList[n].id equals n, so Stage05 is found at index 5.
    /// </summary>
    public static StageData[] dataList = new StageData[]{nullStage, Stage01, Stage02, Stage03, Stage04, Stage05};
}
