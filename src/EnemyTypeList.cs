/*
 * Keeps a table of per-enemy figures keyed by the name of a child "wrap" object under this
 * component's transform. Awake hides every child. Start then builds the table, hard-coding the
 * timing values and reading each HP from the Enemy referenced by that wrap's EnemyWrapBase.
 * Callers fetch entries by wrap name through GetRuntimeDataByWrapName, or fetch a wrap object by
 * number through GetEnemyWrapGOByID. The nested data class combines HP, a difficulty offset and a
 * caller-supplied DPS into durations.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyTypeList : MonoBehaviour
{
    /// <summary>
    /// Keyed by wrap name, which is also the child object's name. InitDatabase replaces this
    /// instance wholesale, so a reference taken before Start still points at the empty initial
    /// dictionary.
    /// </summary>
    public Dictionary<string, EnemyRuntimeData> Database = new Dictionary<string, EnemyRuntimeData >();

    /// <summary>
    /// Plain holder for one enemy's figures; the three getters combine its fields, and the DPS is
    /// supplied by the caller on each call.
    /// </summary>
    public class EnemyRuntimeData
    {
        /// <summary>
        /// Doubles as the dictionary key and must match a child object's name for
        /// GetHPByEnemyInWrap to find an HP.
        /// </summary>
        public string WrapGOName = "";
        public int HP;

        // Debug_Descriptor_AddInitFromDesignYaml 策划案输入
        public int DifficultyParam;
        public float TouchPlayerDuration;
        public float ReactDuration;

        // Debug_Descriptor_EnemyKeepAliveDuration_CanReactDuration , 运行时角色存活时间计算
        public float GetRuntimeKeepAliveDuration()
        {
            // For example, Enemy001 gives 24.4 - 4.8 = 19.6.
            return TouchPlayerDuration - ReactDuration;
        }

        // Debug_Descriptor_EnemyDeath_NumDivideDPS
        public float GetDeathDuration( float dps )
        {
            // The int sum becomes a float because dps is a float. For example, HP 100,
            // DifficultyParam 5 and dps 50 give 105 / 50 = 2.1. A dps of 0 gives infinity for a
            // positive sum and NaN for a zero sum, and a negative sum gives a negative duration.
            return ( HP + DifficultyParam ) / dps;
        }

        // Debug_Descriptor_EnemyNoActDuration_DurationMinusDeathDuration
        public float GetNoActDuration( float dps )
        {
            // This is negative when killing takes longer than TouchPlayerDuration. For example,
            // Enemy001 with HP 100 and dps 10 gives 24.4 - 10 = 14.4.
            return TouchPlayerDuration - GetDeathDuration( dps );
        }
    }

    /// <summary>
    /// Deactivated children can still be found by Transform.Find, which the HP and wrap lookups
    /// rely on.
    /// </summary>
    public void Awake()
    {
        for ( int i = 0; i < transform.childCount; i++ ){
            transform.GetChild( i ).gameObject.SetActive( false );
        }
    }

    /// <summary>
    /// The database is filled here, not in Awake, so any query made before Start finds no entries
    /// and returns null.
    /// </summary>
    protected void Start()
    {
        InitDatabase();
   }

    public GameObject GetEnemyWrapGOByID( int id )
    {
        // For example, id 7 gives "Enemy007_wrap". PadLeft never truncates, so 1234 gives
        // "Enemy1234_wrap". Most Database keys carry a suffix, such as "Enemy003_wrap_Bat", so
        // this only finds children named without one, such as Enemy001_wrap.
        string wrapName = "Enemy" + id.ToString().PadLeft(3, '0') + "_wrap";
        // Searches direct children by name, including inactive ones.
        var tf = transform.Find( wrapName );
        if ( tf != null )
        {
            return tf.gameObject;
        }
        return null;
    }


    public void InitDatabase()
    {
        // A fresh dictionary on every call keeps a second call from hitting the Add on keys that
        // already exist. Within one pass, a repeated WrapGOName would make Add throw
        // ArgumentException.
        Database = new Dictionary<string, EnemyRuntimeData>();
        {
            // Each block builds one entry: HP is read live from the scene's wrap and the timings
            // are fixed numbers. This first entry leaves DifficultyParam at 0.
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy001_wrap";
            d.HP = GetHPByEnemyInWrap(d.WrapGOName); //世界老鼠
            d.TouchPlayerDuration = 24.4f;
            d.ReactDuration = 4.8f;
            Database.Add( d.WrapGOName, d );
        }
        {
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy002_wrap";
            d.HP = GetHPByEnemyInWrap(d.WrapGOName); //小啦 
            d.DifficultyParam = 0;
            d.TouchPlayerDuration = 16.7f;
            d.ReactDuration = 3.4f;
            Database.Add( d.WrapGOName, d );
        }
        {
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy003_wrap_Bat"; //传送蝙蝠
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 5;
            d.TouchPlayerDuration =  19.39f;
            d.ReactDuration = 5.5f;
            Database.Add( d.WrapGOName, d );
        }
        {
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy004_wrap_Boomer";
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            // A negative offset shortens the death duration. For example, HP 1000 and dps 100
            // would give (1000 - 600) / 100 = 4 instead of 10.
            d.DifficultyParam = -600;
            d.TouchPlayerDuration = 14.37f;
            d.ReactDuration = 2.8f;
            Database.Add( d.WrapGOName, d );
        }
        { //鱼
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy005_wrap_FastFish";
            d.TouchPlayerDuration = 7.7f;
            // Here TouchPlayerDuration is set before HP. The order does not matter, because the HP
            // lookup reads only the wrap name.
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 300;
            d.ReactDuration = 1.5f;
            Database.Add( d.WrapGOName, d );
        }

        {//兔 飞咬
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy006_wrap_JumpWolf";
            d.TouchPlayerDuration = 4.8f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 150;
            d.ReactDuration = 1.8f;
            Database.Add( d.WrapGOName, d );
        }
       
        {//猴 飞击
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy007_wrap_JumpPink";
            d.TouchPlayerDuration = 8.54f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 225;
            d.ReactDuration = 2.8f;
            Database.Add( d.WrapGOName, d );
        }
        {//骷髅慢移
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy008_wrap_SkullJelly";
            d.TouchPlayerDuration = 17.93f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 300;
            d.ReactDuration = 3.5f;
            Database.Add( d.WrapGOName, d );
        }
        {//驴 尖吼
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy009_wrap_Ghost";
            d.TouchPlayerDuration = 15.69f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 150;
            d.ReactDuration = 3.2f;

            Database.Add( d.WrapGOName, d );
        }
        { //酒鬼怪  光球 冲击
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy010_wrap_FlameSkull";
            d.TouchPlayerDuration = 12.7f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 180;
            d.ReactDuration = 3.2f;
            Database.Add( d.WrapGOName, d );
        }
        { //尖虫
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy011_wrap_Worm";
            d.TouchPlayerDuration = 17.75f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 0;
            d.ReactDuration = 5.0f;
            Database.Add( d.WrapGOName, d );
        }
        { //硬钻虫还分裂虫
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy012_wrap_WormBig";
            d.TouchPlayerDuration = 12.43f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 300;
            d.ReactDuration = 3.0f;
            Database.Add( d.WrapGOName, d );
        }
        { //伪装
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy013_wrap_Camouflage";
            d.TouchPlayerDuration = 20.47f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 550;
            d.ReactDuration = 4.0f;
            Database.Add( d.WrapGOName, d );
        }
        { //废土狮虫
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy014_wrap_UndergroundBug";
            d.TouchPlayerDuration = 3.8f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 75;
            d.ReactDuration = 1.2f;
            Database.Add( d.WrapGOName, d );
        }

        { //爬虫
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy016_wrap_CrawlingHairBall";
            d.TouchPlayerDuration = 8.18f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 90;
            d.ReactDuration = 2.5f;
            Database.Add( d.WrapGOName, d );
        }
        { //涡轮0
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy017_wrap_FingertipGyro";
            d.TouchPlayerDuration = 12.85f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 400;
            d.ReactDuration = 2.8f;
            Database.Add( d.WrapGOName, d );
        }
        { //涡轮1
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy018_wrap_FingertipGyro2";
            d.TouchPlayerDuration = 13.2f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 425;
            d.ReactDuration = 2.8f;
            Database.Add( d.WrapGOName, d );
        }
        { //眼球怪
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy019_wrap_EyeMonster";
            d.TouchPlayerDuration = 10.0f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 0;
            d.ReactDuration = 3.8f;
            Database.Add( d.WrapGOName, d );
        }
        { //黑暗隐藏敌人，黑暗迫击敌人
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy020_wrap_DarkHidden";
            d.TouchPlayerDuration = 23.0f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 200;
            d.ReactDuration = 4.2f;
            Database.Add( d.WrapGOName, d );
        }
        { //遇之必死的星星暗杀者Enemy021 ignore design 

            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy021_wrap_StarAward";
            d.TouchPlayerDuration = 10.0f;
            // HP is fixed rather than read from the scene, so this entry does not depend on the
            // child wrap or its enemy.
            d.HP = 60;
            d.DifficultyParam = 0;
            d.ReactDuration = 3.2f;
            Database.Add( d.WrapGOName, d );
        }
        { //透明
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy022_wrap_Invisible";
            d.TouchPlayerDuration = 18.62f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 30;
            d.ReactDuration = 4.2f;
            Database.Add( d.WrapGOName, d );
        }
        {//伤害转化 
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy023_wrap_Moth";
            d.TouchPlayerDuration = 13.7f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 100;
            d.ReactDuration = 2.2f;
            Database.Add( d.WrapGOName, d );
        }

        { //闪电射击虫
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy025_wrap_BatHome";
            d.TouchPlayerDuration = 26f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 450;
            d.ReactDuration = 6f;
            Database.Add( d.WrapGOName, d );
        }
        { //可偷燕子怪
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy026_wrap_Swallow";
            d.TouchPlayerDuration = 18f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = -150;
            d.ReactDuration = 4f;
            Database.Add( d.WrapGOName, d );
        }
        { //冰猩猩
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy027_wrap_Gorilla";
            d.TouchPlayerDuration = 8f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 300;
            d.ReactDuration = 3f;
            Database.Add( d.WrapGOName, d );
        }
        { //孢子
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy028_wrap_Spore";
            d.TouchPlayerDuration = 9.8f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = -333;
            d.ReactDuration = 3f;
            Database.Add( d.WrapGOName, d );
        }
        { //特制 泡泡无限空翻 回血
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy029_wrap_BubbleSuperBig";
            d.TouchPlayerDuration = 16f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            // With this large offset, the death duration here is dominated by the offset. For
            // example, HP 200 and dps 100 give (200 + 2800) / 100 = 30, which exceeds
            // TouchPlayerDuration 16 and makes GetNoActDuration -14.
            d.DifficultyParam = 2800;
            d.ReactDuration = 3f;
            Database.Add( d.WrapGOName, d );
        }
        { //泡泡 灭世之光冲击
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy030_wrap_BubbleBig";
            d.TouchPlayerDuration = 16.2f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 450;
            d.ReactDuration = 3f;
            Database.Add( d.WrapGOName, d );
        }
        { //dps集群
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy032_wrap_BigGhost";
            d.TouchPlayerDuration = 15.5f;
            d.HP = GetHPByEnemyInWrap( d.WrapGOName );
            d.DifficultyParam = 1050;
            d.ReactDuration = 3f;
            Database.Add( d.WrapGOName, d );
        }
        { //极脆 分裂 飞血虫
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy033_wrap_CursedHeart";
            d.TouchPlayerDuration = 13.22f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = -500;
            d.ReactDuration = 3.0f;
            Database.Add( d.WrapGOName, d ); 
        }
        { //球 冲刺
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy034_wrap_EnergyBall";
            d.TouchPlayerDuration = 2.79f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 180;
            d.ReactDuration = 1.0f;
            Database.Add( d.WrapGOName, d );
        }

        { //骨 群体超出攻击
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy037_wrap_Zombie";
            d.TouchPlayerDuration = 8.0f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 420;
            d.ReactDuration =1.0f;
            Database.Add( d.WrapGOName, d );
        }

        { //恶魔虚影
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy038_wrap_DemonV";
            d.TouchPlayerDuration = 10.0f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 1700;
            d.ReactDuration = 2.0f;
            Database.Add( d.WrapGOName, d );
        }
        { //恶魔男虚影子弹2
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy039_wrap_DemonVEgg";
            d.TouchPlayerDuration = 10.0f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 0;
            d.ReactDuration = 2.0f;
            Database.Add( d.WrapGOName, d );
        }
        { //恶魔男虚影子弹3
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy040_wrap_DemonVChild";
            d.TouchPlayerDuration = 5.0f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 200;
            d.ReactDuration = 1.0f;
            Database.Add( d.WrapGOName, d );
        }
        { //深潜虫
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy041_wrap_GroundHole";
            d.TouchPlayerDuration = 10.0f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            // This offset makes HP + DifficultyParam negative unless HP exceeds 97000. For
            // example, HP 500 and dps 100 give a death duration of (500 - 97000) / 100 = -965, and
            // GetNoActDuration then returns 10 - (-965) = 975.
            d.DifficultyParam = -97000;
            d.ReactDuration = 1f;
            Database.Add( d.WrapGOName, d );
        }
        { //南瓜头 ignore design
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy042_wrap_Pumpkin";
            d.TouchPlayerDuration = 5.0f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 200;
            d.ReactDuration = 1.0f;
            Database.Add( d.WrapGOName, d );
        }
        { //冲刺骑牛敌人+发霉的火焰
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy044_wrap_Cow";
            d.TouchPlayerDuration = 20.0f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 0;
            d.ReactDuration = 1.0f;
            Database.Add( d.WrapGOName, d ); 
        }
        { //不固定形态敌人
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy047_wrap_Shapeless";
            d.TouchPlayerDuration = 23.0f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 200;
            d.ReactDuration=1.0f;
            Database.Add( d.WrapGOName, d );
        }

        { //大狮虫
            var d = new EnemyRuntimeData();
            // These two entries are added after higher numbers. Insertion order does not affect
            // keyed lookup.
            d.WrapGOName = "Enemy015_wrap_UndergroundBugBig";
            d.TouchPlayerDuration = 4.2f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 0;
            d.ReactDuration = 1.0f;
            Database.Add( d.WrapGOName, d );
        }
        { //恶魔蛇
            var d = new EnemyRuntimeData();
            d.WrapGOName = "Enemy024_wrap_Snake";
            d.TouchPlayerDuration = 20f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 300;
            d.ReactDuration = 1.2f;
            Database.Add( d.WrapGOName, d );
        }

        //// MiniBoss
        { //ignore design
            var d = new EnemyRuntimeData();
            // This key has no number, so GetEnemyWrapGOByID can never build it, and only a lookup
            // by name reaches it.
            d.WrapGOName = "Enemy_wrap_MiniBoss_Sekiro";
            d.TouchPlayerDuration = 40.0f;
            d.HP = GetHPByEnemyInWrap(d.WrapGOName);
            d.DifficultyParam = 300;
            d.ReactDuration = 1.2f;
            Database.Add( d.WrapGOName, d );
        }
    }

    // 只获取了wrap下第一个enemy的数据
    public int GetHPByEnemyInWrap(string wrapName )
    {
        // Looks only at direct children of this object, and finds them even while Awake has them
        // deactivated.
        var wrapTF = gameObject.transform.Find( wrapName );
        if ( wrapTF != null )
        {
            // Only the single Enemy that the wrap's TheEnemy field references is counted.
            var enemyWrapComp = wrapTF.GetComponent<EnemyWrapBase>();
            if ( enemyWrapComp != null && enemyWrapComp.TheEnemy != null )
            {
                return enemyWrapComp.TheEnemy.HPMax;
            }
        }
        // Returns 0 when the wrap, its EnemyWrapBase or its enemy is missing. The entry is still
        // added, so its death duration becomes DifficultyParam / dps.
        return 0;
    }

    // 获取数据的入口API
    public EnemyRuntimeData GetRuntimeDataByWrapName( string wrapName )
    {
        // Returns null for any unknown name, including every name before Start has run. A null
        // wrapName makes ContainsKey throw ArgumentNullException.
        if ( Database.ContainsKey( wrapName ) )
        {
            return Database[wrapName];
        }
        return null;
    }

}
