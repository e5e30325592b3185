/*
 * Drives a chasing melee enemy from Update and the trigger callbacks. CanChase, which this class
 * never sets, starts the pursuit, and Triggered, set while the player is inside the trigger,
 * switches it to attacking. The attack is re-rolled on every stay call. Damage comes from Update
 * once per attack cycle, with counter reset whenever the animator is in Idle. When EnemyHealth
 * reports death, the action flags are cleared and the object is destroyed after two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class DazbogAI : MonoBehaviour
{
    public GameObject PlayerTarget;

    public Animator Anim;

    public NavMeshAgent NavAgent;

    public bool CanChase;

    public bool Triggered;

    int attackRoll;

    public EnemyHealth DHscript;

    int counter;

    private PlayerAttributes pAttributes;
    // Use this for initialization
    void Start ()
    {
        pAttributes = PlayerTarget.GetComponent<PlayerAttributes>();
        DHscript = GetComponent<EnemyHealth>();
        Anim = GetComponent<Animator>();
        NavAgent = GetComponent<NavMeshAgent>();
        Triggered = false;
    }

    // Update is called once per frame
    void Update()
    {
        float Distance = Mathf.Abs(Vector3.Distance(transform.position, PlayerTarget.transform.position));

        // Beyond 2 units, the agent is disabled during attack animations and enabled otherwise.
        // Within 2 units, its enabled state is left as it was.
        if (Distance > 2)
        {
            if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") ||
                Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2"))
            {
                NavAgent.enabled = false;
            }
            else
            {
                NavAgent.enabled = true;
            }
        }

        if (CanChase == false)
        {
            Anim.SetBool("CanJog", false);
            NavAgent.Stop();
        }

        if (CanChase == true && Triggered == false)
        {
            Anim.SetBool("CanJog", true);
            NavAgent.Resume();
            NavAgent.SetDestination(PlayerTarget.transform.position);
            NavAgent.speed = 2f;
        }

        // While the player is in range, the first attack flag is raised and the agent halted on
        // every frame. The coroutines below switch the flags off 0.1 s after each start.
        if (Triggered == true)
        {
            Anim.SetBool("CanRun", false);
            Anim.SetBool("CanAttack1", true);
            NavAgent.Stop();
        }
        if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
        {
            counter = 0;
        }

        // The hit does not check blocking and is counted from Update, so every frame in an attack
        // state raises counter. Only the value 1 deals damage, until Idle resets the counter.
        if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") ||
           Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2"))
        {
            counter++;
            if (counter == 1)
            {
                pAttributes.TakeDamageFromBoss();
            }
            StartCoroutine(ResetAttack1());
            StartCoroutine(ResetAttack2());
        }


        // Repeats on every frame after death. Each pass re-clears the flags and requests the
        // delayed destroy.
        if (DHscript.IsDead == true)
        {
            Anim.SetBool("CanJog", false);
            Anim.SetBool("CanAttack2", false);
            Anim.SetBool("CanAttack1", false);
            Anim.SetBool("CanDie", true);
            NavAgent.Stop();

            Destroy(gameObject, 2f);
        }
    }

    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            Triggered = true;
            NavAgent.Stop();
            Anim.SetBool("CanJog", false);
            Anim.SetBool("CanAttack2", true);
            StartCoroutine(ResetAttack2());
        }
    }

    IEnumerator ResetAttack2()
    {
        yield return new WaitForSeconds(0.1f);
        Anim.SetBool("CanAttack2", false);
    }
    IEnumerator ResetAttack1()
    {
        yield return new WaitForSeconds(0.1f);
        Anim.SetBool("CanAttack1", false);
    }

    void OnTriggerStay(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            Triggered = true;
            // The integer overload of Random.Range excludes its upper bound, so the roll is 0 to
            // 9. Rolls 0–4 pick the first attack and 5–9 the second, an even split.
            attackRoll = Random.Range(0, 10);
            if (attackRoll < 5)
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
    }

    /// <summary>
    /// Leaving range releases the halt, so the chase branch in Update can move the enemy again when
    /// CanChase is true.
    /// </summary>
    void OnTriggerExit (Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            NavAgent.Resume();
            Triggered = false;
            Anim.SetBool("CanRun", true);
        }
    }
    
}
