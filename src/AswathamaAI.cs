/*
 * Drives a boss that stays idle until the player first enters its trigger. It then chases at speed
 * 2 and, while the player is inside, picks one of three attacks or a block at random. Each frame,
 * Update reads the animator state: attack states stop the NavMeshAgent, face the player and deal
 * one hit, and the Block state sets AswathamaBlocking. Chasing or attacking is chosen by CanChase
 * and Triggered, which the trigger callbacks set.
 */
using UnityEngine;
using System.Collections;

public class AswathamaAI : MonoBehaviour {
    public Animator Anim;
    public UnityEngine.NavMeshAgent NavAgent;
    public GameObject TargetPlayer;
    public bool Triggered,CanChase;
    PlayerAttributes pAtt;
    public float x;
    public int counter;
    public bool AswathamaBlocking;
    EnemyHealth EHealth;
    // Use this for initialization
    void Start () {
        Anim = GetComponent<Animator>();
        NavAgent = GetComponent<UnityEngine.NavMeshAgent>();
        Triggered = false;
        CanChase = false;
        pAtt = TargetPlayer.GetComponent<PlayerAttributes>();
        EHealth = GetComponent<EnemyHealth>();
	}
	
	// Update is called once per frame
	void Update () {
        if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
        {
            counter = 0;
        }
        if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Block"))
        {
            AswathamaBlocking = true;
        }
        else
        {
            AswathamaBlocking = false;
        }
        // The agent is off during attacks and on otherwise. Later steps in the same frame can
        // switch it again, so the last assignment wins.
        if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack3"))
        {
            NavAgent.enabled = false;
            transform.LookAt(TargetPlayer.transform);
            // counter is cleared only in Idle, so one hit is dealt per attack until the animator
            // returns to Idle.
            counter++;
            if (counter == 1)
            {
                pAtt.TakeDamageFromSoldier();
            }

        }
        else
        {
            NavAgent.enabled = true;
        }
        if (CanChase == false)
        {
            Anim.SetBool("CanWalk", false);

        }
        if (CanChase && Triggered == false)
        {
            NavAgent.enabled = true;
            Anim.SetBool("CanWalk", true);
            NavAgent.SetDestination(TargetPlayer.transform.position);
            NavAgent.speed = 2f;
        }
        if (Triggered && !EHealth.IsDead)
        {
            NavAgent.enabled = false;
            Anim.SetBool("CanWalk", false);
            Attacking();
        }
        // This sets a static flag every frame while dead; the attacks above stop once dead, and
        // nothing here destroys the boss.
        if(EHealth.IsDead)
        {
            GMLevel8.PlayCinematic2 = true;
            CanChase = false;
        }
    }
    void Attacking()
    {
        // x in [0, 20) is split into four equal bands: below 5 gives Attack1, 5 to 10 gives
        // Attack2, 10 to 15 gives Attack3, and 15 or more gives Block. For example, x = 12.7 sets
        // CanAttack3.
        x = Random.Range(0f, 20f);
        if (x < 5f)
        {
            Anim.SetBool("CanAttack1", true);
            StartCoroutine(ResetAttack1());
        }
        else if (x < 10f && x >= 5f)
        {
            Anim.SetBool("CanAttack2", true);
            StartCoroutine(ResetAttack2());
        }
        else if (x < 15f && x >= 10f)
        {
            Anim.SetBool("CanAttack3", true);
            StartCoroutine(ResetAttack3());
        }
        else
        {
            Anim.SetBool("CanBlock", true);
            StartCoroutine(ResetBlock());
        }
    }
    /// <summary>
    /// Each flag is cleared after 0.1 s, so the animator sees a short pulse rather than a held
    /// bool.
    /// </summary>
    IEnumerator ResetAttack1()
    {
        yield return new WaitForSeconds(0.1f);
        Anim.SetBool("CanAttack1", false);
    }
    IEnumerator ResetAttack2()
    {
        yield return new WaitForSeconds(0.1f);
        Anim.SetBool("CanAttack2", false);
    }
    IEnumerator ResetAttack3()
    {
        yield return new WaitForSeconds(0.1f);
        Anim.SetBool("CanAttack3", false);
    }
    IEnumerator ResetBlock()
    {
        yield return new WaitForSeconds(0.1f);
        Anim.SetBool("CanBlock", false);
    }
    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            Triggered = true;
            CanChase = true;
           
        }
    }


    /// <summary>
    /// CanChase stays true, so the next Update resumes the chase toward the player.
    /// </summary>
    void OnTriggerExit(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            Triggered = false;
            NavAgent.enabled = true;
            Anim.SetBool("CanWalk",true);
        }
    }
}
