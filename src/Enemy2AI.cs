/*
 * Drives a soldier that walks a waypoint loop until the player first enters its trigger, then jogs
 * after the player whenever they are out of range. The trigger callbacks set Triggered and
 * HasAttacked and raise the attack flag. Update halts or resumes the agent from Triggered and
 * steers toward the player only in the jog state. Damage comes from OnTriggerStay once per attack
 * cycle. On death the agent and trigger are removed, a coin spawns just before the delayed
 * destroy, and the script disables itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy2AI : MonoBehaviour
{
    public NavMeshAgent Nav;

    private EnemyHealth EHealth;

    public Transform[] NavigationWayPoint = new Transform[6];

    public Animator Anim;

    public GameObject Target;

    public int i;

    public bool Triggered;

    public PlayerAttributes pAttributes;

    public GameObject CoinPrefab;

    /// <summary>
    /// When false, patrolling stops before first contact, because neither movement branch in Update
    /// runs.
    /// </summary>
    public bool CanNav = true;

    public bool HasAttacked;

    int counter;

    private PlayerMovement PMov;
    // Use this for initialization
    void Start ()
    {
        Anim.GetComponent<Animator>();
        pAttributes = Target.GetComponent<PlayerAttributes>();
        Nav = GetComponent<NavMeshAgent>();
        PMov = Target.GetComponent<PlayerMovement>();
        Triggered = false;
        EHealth = GetComponent<EnemyHealth>();
        HasAttacked = false;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
        {
            counter = 0;
        }
		// Patrol runs only before first contact and while CanNav is on. After contact, the jog
		// flag is raised whenever the player is outside the trigger.
		if (HasAttacked == false && CanNav == true)
        {
            Anim.SetBool("CanWalk", true);
            Nav.SetDestination(NavigationWayPoint[i].position);
        }
        else if (HasAttacked == true && Triggered == false)
        {
            Anim.SetBool("CanJog", true);
            Anim.SetBool("CanWalk", false);
        }
        // The agent is halted for as long as the player is inside the trigger and resumed
        // otherwise, on every frame.
        if (Triggered == true)
        {
            Nav.Stop();
        }
        else
        {
            Nav.Resume();
        }
        // Only in the jog state does the destination switch to the player, at speed 3. In other
        // states after contact, the agent keeps its last destination.
        if (Anim.GetCurrentAnimatorStateInfo(0).IsName("jog"))
        {
            Nav.speed = 3f;
            Nav.SetDestination(Target.transform.position);
        }

        if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack"))
            transform.LookAt(Target.transform); // puts pastazas to look at target always

        // Runs once after death: the script then switches itself off, so the destroyed agent is not
        // used again and the coin coroutine starts once.
        if (EHealth.IsDead == true)
        {
            Destroy(GetComponent<NavMeshAgent>());
            Destroy(GetComponent<SphereCollider>());
            Anim.SetBool("CanAttack", false);
            Anim.SetBool("CanWalk", false);
            Anim.SetBool("CanJog", false);
            Anim.SetBool("CanDie", true);
            StartCoroutine(SpawnCoin());
            Destroy(gameObject, 3f);
            enabled = false;
        }

    }

    /// <summary>
    /// The 2.9 s wait ends just before the 3 s delayed destroy, so the coin appears as the body is
    /// removed. The coroutine still runs after enabled is set false, because disabling a component
    /// does not stop its coroutines.
    /// </summary>
    IEnumerator SpawnCoin()
    {
        yield return new WaitForSeconds(2.9f);
        Instantiate(CoinPrefab, transform.position, Quaternion.identity);
    }

    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Navigation")
        {
            // Wraps using the array length, so any number of waypoints works. With six, the index
            // goes 4, 5, 0.
            if (i < NavigationWayPoint.Length - 1)
            {
                i++;
            }
            else
            {
                i = 0;
            }
        }

        // First contact sets HasAttacked, and this class never clears it again, so patrol does not
        // resume.
        if (Other.gameObject.tag == "Player")
        {
            Triggered = true;
            HasAttacked = true;
            Anim.SetBool("CanJog", false);
            Anim.SetBool("CanWalk", false);
            Anim.SetBool("CanAttack", true);
        }
    }

    IEnumerator ResetAttack()
    {
        yield return new WaitForSeconds(1f);
        Anim.SetBool("CanAttack", false);
    }

    void OnTriggerStay(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            if (EHealth.IsDead == false)
            {
                Anim.SetBool("CanAttack", true);
                StartCoroutine(ResetAttack());
            }
            else
            {
                Anim.SetBool("CanDie", true);
            }
            // Only the first stay call in Attack can damage the player, and only when they are not
            // blocking. Update resets counter to 0 in Idle.
            if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack"))
            {
                counter++;
                if (counter == 1 && PMov.IsBlocking == false)
                {
                    pAttributes.TakeDamageFromSoldier();
                }
            }
        }
    }

    /// <summary>
    /// On exit the jog flag is raised while the soldier is alive, and Update then steers toward the
    /// player once the jog state plays.
    /// </summary>
    void OnTriggerExit(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            Triggered = false;
            Anim.SetBool("CanAttack", false);
            if (EHealth.IsDead == false)
            {
                Anim.SetBool("CanJog", true);
            }
        }
    }
    
}
