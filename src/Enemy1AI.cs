/*
 * Drives a patrolling soldier that walks a loop of waypoints until it first reaches its attack
 * state, then heads for the player from then on. The trigger callbacks advance the waypoint index,
 * set Triggered while the player is close and raise the attack flag. Update reads the animator
 * state to stop the agent, face the target and mark HasAttacked. Damage comes from OnTriggerStay
 * once until the animator next reaches Idle. Death removes the trigger collider and plays the
 * death animation before the delayed destroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy1AI : MonoBehaviour
{

    public NavMeshAgent Nav;

    private EnemyHealth EHealth;

    /// <summary>
    /// Six waypoint slots. OnTriggerEnter cycles i through 0 to 5, so every slot must be assigned.
    /// </summary>
    public Transform[] NavigationWayPoint = new Transform[6];

    public Animator Anim;

    public GameObject Target;

    public int i;

    public bool Triggered;

    public PlayerAttributes pAttributes;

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

        // Before the first attack, the destination is waypoint i. Afterwards it is the player's
        // position, set on every frame.
        if (HasAttacked == false)
        {
            Nav.SetDestination(NavigationWayPoint[i].position);
        }
        else if (HasAttacked == true)
        {
            Nav.SetDestination(Target.transform.position); 
        }

        if (EHealth.IsDead == false && Triggered == false)
        {
            Anim.SetBool("CanWalk", true);
        }

        if (Triggered == true)
        {
            Anim.SetBool("CanWalk", false);
        }
        if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Walk")
            && HasAttacked == true)
        {
            Nav.Resume();
            Nav.SetDestination(Target.transform.position);
        }

        // A 3 s delayed destroy is requested on every frame spent in Death.
        if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Death"))
        {
            Debug.Log("Started to Destroy");
            Destroy(gameObject, 3);
        }

        // Reaching the attack state switches the soldier from patrol to chase for good, because
        // HasAttacked is set false only in Start.
        if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack"))
        {
            HasAttacked = true;
            transform.LookAt(Target.transform);
            Nav.Stop();
        }



        if (EHealth.IsDead == true)
        {
            // Removing the sphere trigger ends the trigger callbacks, so a dead soldier stops
            // attacking, and the stopped agent keeps it in place.
            Destroy(GetComponent<SphereCollider>());
            Nav.Stop();
            Anim.SetBool("CanAttack", false);
            Anim.SetBool("CanWalk", false);
            Anim.SetBool("CanDie", true);
        }
	}

    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Navigation")
        {
            // With six waypoints the index runs 0 through 5 and then wraps: at i = 5 a hit resets
            // it to 0 instead of moving it to 6.
            if (i < 5)
            {
                i++;
            }
            else
            {
                i = 0;
            }
        }
        if (Other.gameObject.tag == "Player")
        {
            Triggered = true;
            Anim.SetBool("CanWalk", false);
            Anim.SetBool("CanAttack", true);
        }
    }

    /// <summary>
    /// Clears the attack flag one second after it is raised. OnTriggerStay keeps starting new
    /// resets, so while the player stays in range the flag is raised again soon after each clear.
    /// </summary>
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
            // Damage lands only on the first stay call in the Attack state, and only if the player
            // is not blocking then. Because counter stays above 1 until Idle, a block on that call
            // cancels the swing's damage.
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
    /// Walking resumes on exit only while the soldier is alive, so a dead soldier stays in its
    /// death animation.
    /// </summary>
    void OnTriggerExit(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            Triggered = false;
            Anim.SetBool("CanAttack", false);
            if (EHealth.IsDead == false)
            {
                Anim.SetBool("CanWalk", true);
            }
        }
    }
    
}
