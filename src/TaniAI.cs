/*
 * Drives a boss that chases and attacks like the other boss scripts and also runs four health
 * phases. When EnemyHealth.Health equals 1200, 1000, 800 or 500, it activates one of four assigned
 * objects, shows a particle object for 0.5 s and moves the boss to one of two fixed positions.
 * Each phase runs once. At zero health it also activates NextLev, and on death it drops one coin
 * and destroys itself after 3 s.
 */
using UnityEngine;
using System.Collections;

public class TaniAI : MonoBehaviour {

    Animator Anim
;
    UnityEngine.NavMeshAgent navAgent;
    public GameObject targetPlayer;
    public bool CanChasePlayer, Triggered;
    PlayerAttributes pAtt;
    public float x;
    public int counter;
    public bool TaniBlocking;
    EnemyHealth EHealth;

    public GameObject Coin100Prefab, AsmodeousGP1, AsmodeousGP2, AsmodeousGP3, AsmodeousGP4,particlesystem;
    public Transform TaniPosition1, TaniPosition2;
    /// <summary>
    /// one to four record which health phases have already fired, so each phase runs only once.
    /// </summary>
    bool one, two, three, four;
    public GameObject NextLev;
    bool coinSpawned;
    // Use this for initialization
    void Start()
    {
        Anim = GetComponent<Animator>();
        navAgent = GetComponent<UnityEngine.NavMeshAgent>();
        CanChasePlayer = false;
        Triggered = false;
        pAtt = targetPlayer.GetComponent<PlayerAttributes>();
        EHealth = GetComponent<EnemyHealth>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
        {
            counter = 0;
        }
        if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Block"))
        {
            TaniBlocking = true;
        }
        else
        {
            TaniBlocking = false;
        }
        // This check enables the agent outside attack states. The Triggered step below runs later
        // in the same frame and can disable it again.
        if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2"))
        {
            navAgent.enabled = false;
            transform.LookAt(targetPlayer.transform);
            counter++;
            if (counter == 1)
            {
                pAtt.TakeDamageFromSoldier();
            }

        }
        else
        {
            navAgent.enabled = true;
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
            Anim.SetBool("CanJog", false);
            Anim.SetBool("CanAttack1", false);
            Anim.SetBool("CanAttack2", false);
            Anim.SetBool("CanBlock", false);
            Anim.SetBool("CanDie", true);
            StartCoroutine(SpawnCoin());
            Destroy(gameObject, 3f);
        }
        // These checks use exact equality, so a phase fires only on a frame when Health equals
        // that value. Positions alternate: 1200 and 800 move the boss to TaniPosition1, and 1000
        // and 500 move it to TaniPosition2.
        if (EHealth.Health == 1200 && one==false)
        {
            AsmodeousGP1.SetActive(true);
            particlesystem.SetActive(true);
            transform.position = TaniPosition1.position;
            one = true;
            StartCoroutine(StopParticle());
        }
        if (EHealth.Health == 1000 && two==false)
        {
            AsmodeousGP2.SetActive(true);
            particlesystem.SetActive(true);
            transform.position = TaniPosition2.position;
            two = true;
            StartCoroutine(StopParticle());
        }
        if (EHealth.Health == 800 && three==false)
        {
            AsmodeousGP3.SetActive(true);
            particlesystem.SetActive(true);
            transform.position = TaniPosition1.position;
            three = true;
            StartCoroutine(StopParticle());
        }
        if (EHealth.Health == 500 && four==false)
        {
            AsmodeousGP4.SetActive(true);
            particlesystem.SetActive(true);
            transform.position = TaniPosition2.position;
            four = true;
            StartCoroutine(StopParticle());
        }
        // This is checked every frame at zero health, so NextLev is set active repeatedly until
        // the object is destroyed.
        if(EHealth.Health==0)
        {
            NextLev.SetActive(true);
        }

    }
    /// <summary>
    /// All phases share one particle object, and each turns it off 0.5 s after showing it.
    /// </summary>
    IEnumerator StopParticle()
    {
        yield return new WaitForSeconds(0.5f);
        particlesystem.SetActive(false);
    }
    IEnumerator SpawnCoin()
    {
        yield return new WaitForSeconds(2.9f);
        // Keeps the many SpawnCoin coroutines started while dead from creating more than one coin.
        if (!coinSpawned)
        {
            coinSpawned = true;
            Instantiate(Coin100Prefab, transform.position, Quaternion.identity);
        }
    }
    void Attacking()
    {
        // x below 10 raises CanAttack1 and anything else raises CanAttack2, about half each; for
        // example, x = 4.6 gives Attack1.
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
    /// <summary>
    /// The two resets use different delays: 0.75 s for CanAttack1 and 0.67 s for CanAttack2.
    /// </summary>
    IEnumerator ResetAttack1()
    {
        yield return new WaitForSeconds(0.75f);
        Anim.SetBool("CanAttack1", false);
    }
    IEnumerator ResetAttack2()
    {
        yield return new WaitForSeconds(0.67f);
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


    /// <summary>
    /// On leaving, the boss clears CanBlock and starts jogging. CanChasePlayer stays true, so the
    /// chase resumes on the next frame.
    /// </summary>
    void OnTriggerExit(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            Triggered = false;
            navAgent.enabled = true;
            Anim.SetBool("CanBlock", false);
            Anim.SetBool("CanJog", true);

        }
    }
}
