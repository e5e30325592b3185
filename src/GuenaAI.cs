/*
 * Drives a boss that waits until the player first enters its trigger, then chases at speed 3.
 * While the player is inside, it rolls each frame between three attacks and a block. Update reads
 * the animator state to publish GuenaBlocking, face the player and deal one hit per attack. It
 * switches between chasing and attacking by the Triggered flag from the trigger callbacks. On
 * death it plays the die animation, stops the agent, spawns one coin and destroys the object after
 * 3 s.
 */
using UnityEngine;
using System.Collections;

public class GuenaAI : MonoBehaviour {

    Animator Anim;
    UnityEngine.NavMeshAgent navAgent;
    public GameObject targetPlayer;
    public  bool CanChasePlayer,Triggered;
    PlayerAttributes pAtt;
    public float x;
    public int counter;
    public bool GuenaBlocking;
    EnemyHealth EHealth;

    public GameObject Coin100Prefab;
    bool coinSpawned;

    // Use this for initialization
    void Start () {
        Anim = GetComponent<Animator>();
        navAgent = GetComponent<UnityEngine.NavMeshAgent>();
        // Chasing starts only once OnTriggerEnter sets CanChasePlayer, and nothing in this script
        // clears it again.
        CanChasePlayer = false;
        Triggered = false;
        pAtt = targetPlayer.GetComponent<PlayerAttributes>();
        EHealth = GetComponent<EnemyHealth>();
	}
	
	// Update is called once per frame
	 void Update () {
        if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
        {
            counter = 0;
        }
        if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Block"))
        {
            GuenaBlocking = true;
        }
        else
        {
            GuenaBlocking = false;
        }
        // counter is cleared only in Idle, so the hit fires on the first frame of an attack state
        // and not again until Idle.
        if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack3"))
        {
            transform.LookAt(targetPlayer.transform);
            counter++;
            if (counter == 1)
            {
                pAtt.TakeDamageFromSoldier();
            }
        }
        if (CanChasePlayer && Triggered == false)
        {
            navAgent.enabled = true;
            Anim.SetBool("CanJog", true);
            navAgent.SetDestination(targetPlayer.transform.position);
            navAgent.speed = 3f;
        }
        if (Triggered)
        {
            navAgent.enabled = false;
            Anim.SetBool("CanJog", false);
            Attacking();
        }
        if(EHealth.IsDead)
        {
            Anim.SetBool("CanJog",false);
            Anim.SetBool("CanAttack1", false);
            Anim.SetBool("CanAttack2", false);
            Anim.SetBool("CanAttack3", false);
            Anim.SetBool("CanBlock", false);
            Anim.SetBool("CanDie", true);
            // Switched off after the chase step every frame, so the dead body does not move.
            navAgent.enabled = false;
            // A coroutine is started every frame while dead. The first one ends at 2.9 s, just
            // before the object is destroyed at 3 s.
            StartCoroutine(SpawnCoin());
            Destroy(gameObject,3f);
        }
	}

    IEnumerator SpawnCoin()
    {
        yield return new WaitForSeconds(2.9f);
        // coinSpawned lets only one of those coroutines create a coin.
        if (!coinSpawned)
        {
            coinSpawned = true;
            Instantiate(Coin100Prefab, transform.position, Quaternion.identity);
        }
    }
    void Attacking()
    {
        // x in [0, 20) falls into four equal bands: below 5 gives Attack1, 5 to 10 gives Attack2,
        // 10 to 15 gives Attack3, and anything higher gives Block. For example, x = 17.2 raises
        // CanBlock.
        x = Random.Range(0f, 20f);
        if (x < 5f)
        {
            Anim.SetBool("CanAttack1", true);
            StartCoroutine(ResetAttack1());
        }
        else if(x<10f && x>=5f)
        {
            Anim.SetBool("CanAttack2", true);
            StartCoroutine(ResetAttack2());
        }
        else if(x<15f && x>=10f)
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
    /// Each reset clears its flag 0.3 s later, while Attacking keeps raising new flags on every
    /// triggered frame.
    /// </summary>
    IEnumerator ResetAttack1()
    {
        yield return new WaitForSeconds(0.3f);
        Anim.SetBool("CanAttack1", false);
    }
    IEnumerator ResetAttack2()
    {
        yield return new WaitForSeconds(0.3f);
        Anim.SetBool("CanAttack2", false);
    }
    IEnumerator ResetAttack3()
    {
        yield return new WaitForSeconds(0.3f);
        Anim.SetBool("CanAttack3", false);
    }
    IEnumerator ResetBlock()
    {
        yield return new WaitForSeconds(0.3f);
        Anim.SetBool("CanBlock", false);
    }
    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            Triggered = true;
            CanChasePlayer = true;

        }
    }


    void OnTriggerExit(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            Triggered = false;
            navAgent.enabled = true;

        }
    }
}
