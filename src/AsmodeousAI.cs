/*
 * Drives a boss enemy that chases the player on a NavMeshAgent from its first frame and attacks at
 * random while the player stays inside its trigger. Each frame, Update reads the animator's
 * current state to publish AsmodeousBlocking, to face the player and to deal one hit per attack.
 * It switches between chasing and attacking by the Triggered flag that the trigger callbacks set.
 * When the EnemyHealth component reports death, it plays the death animation, drops one coin
 * prefab and destroys the object after 3 s.
 */
using UnityEngine;
using System.Collections;

public class AsmodeousAI : MonoBehaviour {

    Animator Anim;
    UnityEngine.NavMeshAgent navAgent;
    public GameObject targetPlayer;
    public bool CanChasePlayer, Triggered;
    PlayerAttributes pAtt;
    public float x;
    public int counter;
    public bool AsmodeousBlocking;
    EnemyHealth EHealth;
   
    public GameObject Coin100Prefab;
    int coinCount=0;
    // Use this for initialization
    void Start()
    {
        Anim = GetComponent<Animator>();
        navAgent = GetComponent<UnityEngine.NavMeshAgent>();
        CanChasePlayer = true;
        Triggered = false;
        pAtt = targetPlayer.GetComponent<PlayerAttributes>();
        EHealth = GetComponent<EnemyHealth>();
    }

    // Update is called once per frame
    void Update()
    {
        // counter counts the frames spent in an attack state. Because it is cleared only in Idle,
        // a new hit needs the animator to pass through Idle first.
        if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
        {
            counter = 0;
        }
        if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Block"))
        {
            AsmodeousBlocking = true;
        }
        else
        {
            AsmodeousBlocking = false;
        }
        if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2"))
        {
            transform.LookAt(targetPlayer.transform);
            counter++;
            // Damage lands only on the first attack frame, when counter goes from 0 to 1.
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
        if (EHealth.IsDead)
        {
            GetComponent<UnityEngine.NavMeshAgent>().enabled = false;
            Anim.SetBool("CanJog", false);
            Anim.SetBool("CanAttack1", false);
            Anim.SetBool("CanAttack2", false);
            Anim.SetBool("CanBlock", false);
            Anim.SetBool("CanDie", true);
            // This block runs every frame while dead, so many SpawnCoin coroutines start.
            // coinCount lets only the first one to finish create a coin.
            StartCoroutine(SpawnCoin());
            Destroy(gameObject, 3f);
        }
    }
    IEnumerator SpawnCoin()
    {
        yield return new WaitForSeconds(2.9f);
        coinCount++;
        if (coinCount == 1)
        {
            Instantiate(Coin100Prefab, transform.position, Quaternion.identity);
        }
    }
    void Attacking()
    {
        // x is in [0, 20), so each attack is picked about half the time; for example, x = 13.4
        // sets CanAttack2. x is rolled again on every triggered frame.
        x = Random.Range(0f, 20f);
        if (x < 10f)
        {
            Anim.SetBool("CanAttack1", true);
            StartCoroutine(ResetAttack1());
        }

        else
        {
            Anim.SetBool("CanAttack2", true);
            StartCoroutine(ResetAttack2());
        }

    }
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
