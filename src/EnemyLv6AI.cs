/*
 * Controls a melee enemy that jogs toward the player once alerted and attacks while the player
 * stays inside its trigger. HasAttacked starts the jog, and it can be set by this script's trigger
 * or from outside. The enemy moves only while the animator is in the "jog" state. Damage is dealt
 * from OnTriggerStay, once per attack and only when PlayerMovement reports the player is not
 * blocking. On death the script removes its agent and collider, spawns a coin and switches itself
 * off.
 */
using UnityEngine;
using System.Collections;

public class EnemyLv6AI : MonoBehaviour {

    public UnityEngine.NavMeshAgent Nav;
    public bool CanNav = true;
    EnemyHealth EHealth;
    public Animator Anim;
    public GameObject Target;
    public int i;
    public bool Triggered;
    public PlayerAttributes pAttributes;
    public bool HasAttacked;
    int counter;
    PlayerMovement PMov;
    public GameObject CoinPrefab;
    // Use this for initialization
    void Start () {
        // The returned Animator is not stored, so Anim must already be assigned in the Inspector.
        Anim.GetComponent<Animator>();
        pAttributes = Target.GetComponent<PlayerAttributes>();
        Nav = GetComponent<UnityEngine.NavMeshAgent>();
        PMov = Target.GetComponent<PlayerMovement>();
        Triggered = false;
        EHealth = GetComponent<EnemyHealth>();
        HasAttacked = false;
	}
	
	// Update is called once per frame
	void Update () {
        if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
        {
            counter = 0;
        }
        if(HasAttacked && !Triggered)
        {
            Anim.SetBool("CanJog", true);
        }
        // Stop and Resume pause and continue the agent's path without disabling the component.
        if(Triggered)
        {
            Nav.Stop();
        }
     
        else
        {
            Nav.Resume();
        }
        if (Anim.GetCurrentAnimatorStateInfo(0).IsName("jog"))
        {
            Nav.speed = 3f;
            Nav.SetDestination(Target.transform.position);
        }
        if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack"))
        {
            transform.LookAt(Target.transform);
        }
        if (EHealth.IsDead)
        {
           
            // Removing the collider ends the trigger callbacks, and switching the script off stops
            // Update, so this block runs once.
            Destroy(GetComponent<UnityEngine.NavMeshAgent>());
            Destroy(GetComponent<SphereCollider>());
            Anim.SetBool("CanAttack",false);
            Anim.SetBool("CanJog",false);
            Anim.SetBool("CanDie",true);
            StartCoroutine(SpawnCoin());
            Destroy(gameObject,0.5f);
            enabled = false;
        }

	}
    /// <summary>
    /// Started once: the death step switches the script off, so one coin spawns before the 0.5 s
    /// destruction.
    /// </summary>
    IEnumerator SpawnCoin()
    {
        yield return new WaitForSeconds(0.3f);
        Instantiate(CoinPrefab, transform.position, Quaternion.identity);
    }
    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            Triggered = true;
           HasAttacked = true;
            Anim.SetBool("CanJog",false);
            {
                Anim.SetBool("CanAttack", true);

            }
        }
    }
    IEnumerator ResetAttack()
    {
        yield return new WaitForSeconds(1f);
        Anim.SetBool("CanAttack",false);
    }
    /// <summary>
    /// Runs on each physics step that the player stays inside. Each call raises CanAttack again and
    /// starts another 1 s ResetAttack coroutine.
    /// </summary>
    void OnTriggerStay(Collider Other)
    {
        if(Other.gameObject.tag=="Player")
        {
            if (!EHealth.IsDead)
            {
                Anim.SetBool("CanAttack", true);
                StartCoroutine(ResetAttack());
            }
            else
            {
                Anim.SetBool("CanDie", true);
            }
            if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack"))
            {
                // counter is raised here, not in Update, and is cleared only in Idle. A hit that
                // falls while the player is blocking is skipped, not retried.
                counter++;
                if (counter == 1 && PMov.IsBlocking == false)
                {
                    pAttributes.TakeDamageFromSoldier();
                }
            }
        }
    }
    void OnTriggerExit(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            Triggered = false;
            Anim.SetBool("CanAttack", false);
            if(!EHealth.IsDead)
            {
                Anim.SetBool("CanJog", true);
            }
           
          
           
        }
    }
}
