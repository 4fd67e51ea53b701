/*
 * Drives one monster in a card battle. It finds the scene's player, timer and UI on Start, then
 * attacks the player in inPos01 on a cooldown, takes damage, and fades out and is destroyed once
 * its blood runs out. Attack calls random, which deals the damage and starts clear. clear waits
 * CDtimer, raising PK half a second early, then calls Attack again while the player lives, so one
 * chain of calls keeps the fight going. PKTime consumes PK to show the fight picture and set
 * FightSystem.ATKSwitch, after which Attack takes the PK branch and Standby restarts clear.
 */
using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[Serializable]
public class MonsterCard : MonsterClass
{
    public TweenPosition Hurt;

    /// <summary>
    /// Shake state read by Update: 1 captures the shake endpoints, 3 shakes every frame, and any
    /// other value, including 0 and 2, does nothing.
    /// </summary>
    public int HurtAc;

    /// <summary>
    /// Damage rolled by the latest random call, reused for the poison splash.
    /// </summary>
    public int nowAT;

    /// <summary>
    /// Player card under inPos01; every attack targets it, and its PlayerBlood decides whether
    /// clear attacks again.
    /// </summary>
    public PlayerCard nowPL;

    /// <summary>
    /// Parent given to spawned hit effects; Start sets it to UI Root.
    /// </summary>
    public Transform HitParent;

    /// <summary>
    /// PositionSet sets these: a is half a unit right of the card, b half a unit left, and c the
    /// card's position when the shake began.
    /// </summary>
    public Vector3 a;

    public Vector3 b;

    public Vector3 c;

    /// <summary>
    /// Interpolation factor for the shake; HurtSet raises it by Time.deltaTime * speed each frame
    /// up to 1, and nothing in this class lowers it again.
    /// </summary>
    public float lerp = 0.1f;

    public float speed = 0.5f;

    public GameTimer GTimer;

    /// <summary>
    /// Set once Die has started, so a later lethal hit does not start it twice.
    /// </summary>
    public bool DieYet;

    public testbutton MainSC;

    public bool Boss;

    /// <summary>
    /// Direction of the shake: false heads toward a, true toward b.
    /// </summary>
    private bool reachedA;

    public override void Start()
    {
        // GameObject.Find returns null when no object has the name, so each lookup here throws a
        // NullReferenceException if the scene lacks that object.
        MainSC = (testbutton)GameObject.Find("Main Script").transform
            .GetComponentInChildren(typeof(testbutton));
        HitParent = GameObject.Find("UI Root").transform;
        // Animator speed 0 holds the monster's animation still.
        MonsterAni.speed = 0;
        nowPL = (PlayerCard)GameObject.Find("inPos01").transform
            .GetComponentInChildren(typeof(PlayerCard));
        GTimer = (GameTimer)GameObject.Find("Time").transform
            .GetComponentInChildren(typeof(GameTimer));
    }

    public override void Update()
    {
        if (HurtAc == 1)
            PositionSet();
        else if (HurtAc == 3) HurtSet();
    }

    public override IEnumerator Attack()
    {
        // During a PK exchange no damage is dealt: PlayTimer with a non-Attack type calls Standby
        // at once, and Standby sees NowType PK and starts clear for the next attack.
        if (FightSystem.ATKSwitch)
        {
            NowType = "PK";
            StartCoroutine(PlayTimer(AniATKTimer, NowType));
            yield break;
        }

        // Waits on the game timer's TimeStop coroutine while GameTimer.TimerSwitch is false.
        if (!GameTimer.TimerSwitch)
            yield return StartCoroutine(GTimer.TimeStop());

        NowType = "Attack";

        if (MonsterBlood > 0)
        {
            // random deals the damage and starts clear, which schedules the next Attack CDtimer
            // seconds later.
            random();
            MonsterAni.SetBool("Attack", true);
            StartCoroutine(PlayTimer(AniATKTimer, NowType));
            Object.Instantiate(SKillAni[0]);
            // Shakes the player for half a second, then stops it and moves it back to its parent's
            // x; setting PK false closes the window that clear opened before this attack.
            nowPL.HurtAc = 1;
            yield return new WaitForSeconds(0.5f);
            nowPL.HurtAc = 0;
            nowPL.positionRE();
            PK = false;
        }
    }

    public override void positionRE()
    {
        // Looks the monster up by its instantiated name, MonsterName plus (Clone), and moves it
        // back to its parent's x while keeping y and z.
        Transform parentTransform = GameObject
            .Find(MonsterName + "(Clone)")
            .transform.parent;
        Transform monsterTransform = GameObject
            .Find(MonsterName + "(Clone)").transform;

        Vector3 position = monsterTransform.position;
        position.x = parentTransform.position.x;
        monsterTransform.position = position;
    }

    public override void Skill()
    {
        NowType = "Skill";
    }

    public override void Standby()
    {
        if (NowType == "PK") StartCoroutine(clear());
        NowType = "Standby";
        if (MonsterAni)
        {
            MonsterAni.SetBool("Attack", false);
            MonsterAni.SetBool("Strick", false);
        }
    }

    public override void random()
    {
        // The integer overload of Random.Range excludes the maximum, so damage is 3 or 4.
        nowAT = Random.Range(3, 5);
        // BloodDown runs as its own coroutine, so the hit effect spawns without waiting for the
        // player's hit to finish.
        StartCoroutine(nowPL.BloodDown(nowAT));
        ((Transform)Object.Instantiate(MonsterATK[0])).parent = HitParent;

        // Poison monsters also hit the cards in inPos02 and inPos03 by the same nowAT, skipping a
        // slot with no PlayerCard, and spawn two more effects.
        if (MonsterType == "Poison")
        {
            PlayerCard poison1 = 
                (PlayerCard)GameObject.Find("inPos02").transform
                    .GetComponentInChildren(typeof(PlayerCard));
            PlayerCard poison2 = (PlayerCard)GameObject
                .Find("inPos03").transform
                .GetComponentInChildren(typeof(PlayerCard));

            if (poison1)
                StartCoroutine(poison1.BloodDown(nowAT));
            if (poison2)
                StartCoroutine(poison2.BloodDown(nowAT));

            ((Transform)Object.Instantiate(MonsterATK[1])).parent = HitParent;
            ((Transform)Object.Instantiate(MonsterATK[2])).parent = HitParent;
        }

        // Restarts the cooldown loop; each call to random starts its own clear.
        StartCoroutine(clear());
    }

    public override void PKTime()
    {
        FightSystem fight;
        UISprite pic0, pic1;

        // PK is true from 0.5 s before an attack until that attack's shake ends; PKTime sets it
        // false, so one window shows the fight picture only once.
        if (PK)
        {
            PK = false;
            fight = (FightSystem)GameObject.Find("UI Script").transform
                .GetComponentInChildren(typeof(FightSystem));
            if (fight.fightPic)
            {
                // ATKSwitch sends the next Attack down the PK branch; the two sprites show this
                // monster's PKPic and the pkSpriteName of the character at teammate0Index.
                FightSystem.ATKSwitch = true;
                fight.End = 0;
                fight.fightPic.gameObject.SetActive(true);
                pic0 = (UISprite)GameObject.Find("PKMonster")
                    .transform.GetComponentInChildren(typeof(UISprite));
                pic0.spriteName = PKPic;
                pic1 = (UISprite)GameObject.Find("PKPlayer")
                    .transform.GetComponentInChildren(typeof(UISprite));
                pic1.spriteName =
                    CharacterData.dataList[PlayerPrefsReader.idAndLevels[
                        PlayerPrefsReader.teammate0Index].id].pkSpriteName;
            }
        }
    }

    public override IEnumerator PlayTimer(float t, string N)
    {
        // Only Attack waits the animation length t before Standby; any other type returns to
        // standby at once.
        if (N == "Attack")
        {
            yield return new WaitForSeconds(t);
            Standby();
        }
        else
        {
            Standby();
        }
    }

    public override IEnumerator clear()
    {
        // With CDtimer 3, PK turns true at 2.5 s and the next Attack starts at 3 s, but only while
        // nowPL still has blood.
        yield return new WaitForSeconds(CDtimer - 0.5f);
        PK = true;
        yield return new WaitForSeconds(0.5f);
        if (nowPL.PlayerBlood > 0) StartCoroutine(Attack());
    }

    public override IEnumerator BloodDown(int b)
    {
        if (!GameTimer.TimerSwitch)
            yield return StartCoroutine(GTimer.TimeStop());

        // Plays the struck animation, subtracts b directly from MonsterBlood, and returns to
        // standby after 0.4 s.
        MonsterAni.SetBool("Strick", true);
        MonsterBlood = MonsterBlood - b;
        yield return new WaitForSeconds(0.4f);

        Standby();
        // Blood can go below zero; DieYet lets only the first hit at or under zero start Die.
        if (MonsterBlood <= 0)
            if (!DieYet)
            {
                StartCoroutine(Die());
                DieYet = true;
            }
            else
                yield break;
    }

    public override IEnumerator Die()
    {
        // Stops the player shake and closes the PK window before the fade.
        nowPL.HurtAc = 0;
        PK = false;
        GameObject DB = GameObject
            .Find(MonsterName + "(Clone)")
            .transform.gameObject;
        mouseclick.ATKTips = false;
        // While the player is in Skill, the fade waits an extra second. Both branches then fade
        // with TweenAlpha, wait 1 s, destroy the object, hide BossBlood for a boss, and have the
        // main script check the monsters.
        if (nowPL.PlayerNow == "Skill")
        {
            yield return new WaitForSeconds(1);
            if (DB)
                ((UITweener)GameObject
                    .Find(MonsterName + "(Clone)")
                    .GetComponentInChildren(typeof(TweenAlpha))).PlayForward();
            yield return new WaitForSeconds(1);
            Object.Destroy(DB);
            if (Boss)
            {
                testbutton.BossDie = true;
                GameObject
                    .Find("BossBlood").SetActive(false);
            }

            MainSC.TransMonsCheck();
            MainSC.Checking = true;
        }
        else
        {
            if (DB)
                ((UITweener)GameObject
                    .Find(MonsterName + "(Clone)")
                    .GetComponentInChildren(typeof(TweenAlpha))).PlayForward();
            yield return new WaitForSeconds(1);
            Object.Destroy(DB);
            if (Boss)
            {
                testbutton.BossDie = true;
                GameObject
                    .Find("BossBlood").SetActive(false);
            }

            MainSC.TransMonsCheck();
            MainSC.Checking = true;
        }
    }

    public override void PositionSet()
    {
        // HurtAc goes from 1 to 3 within this call, so HurtSet runs from the next Update frame on.
        HurtAc++;
        a = new Vector3(transform.position.x + 0.5f, transform.position.y,
            transform.position.z);
        b = new Vector3(transform.position.x - 0.5f, transform.position.y,
            transform.position.z);
        c = new Vector3(transform.position.x, transform.position.y,
            transform.position.z);
        HurtAc++;
    }

    public override void HurtSet()
    {
        float distA = Vector3.Distance(transform.position, a);
        float distB = Vector3.Distance(transform.position, b);
        // Example with speed 0.5 at 60 frames per second: lerp rises by about 0.0083 a frame from
        // 0.1 and reaches 1 after about 1.8 s, after which each frame lands exactly on its target.
        lerp += Time.deltaTime * speed;
        lerp = Mathf.Clamp01(lerp);

        // Within 0.05 of a, the card turns toward b, and within 0.05 of b back toward a; in
        // between it keeps its way.
        if (distA < 0.05f) reachedA = true;
        if (distB < 0.05f) reachedA = false;
        if (!reachedA)
            transform.position =
                Vector3.Lerp(transform.position, a, lerp);
        else
            transform.position =
                Vector3.Lerp(transform.position, b, lerp);
    }
}
