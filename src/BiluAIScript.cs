/*
 * Drives a boss enemy. Update reads a dialogue flowchart, the animator's current state and the
 * health component every frame, and the trigger callbacks react to the player entering, staying in
 * and leaving attack range. The trigger handlers set Triggered and the Can* animator booleans, and
 * Update turns them into navigation and facing, so movement follows the state the animator has
 * actually reached. Damage to the player lands once per attack cycle, because counter is reset to
 * zero whenever the animator is back in Idle. On death a coin drops and the flowchart object is
 * switched on, and the boss is destroyed once its Flow4Ended variable is true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Fungus;

public class BiluAIScript : MonoBehaviour
{
    private BiluHealthScript BHealth;

    private PlayerAttributes pAttributes;

    private PlayerMovement PMov;

    /// <summary>
    /// Counts stay calls spent in an attack state. Only the value 1 deals damage, so between visits
    /// to Idle the player is hit at most once.
    /// </summary>
    int counter;

    int deathFrames;

    private ButtonsScript BScript;

    public Animator anim;
    public NavMeshAgent navAgent;
    public GameObject Target;
    public GameObject PlayerController;
    public GameObject FlowChart4;
    public GameObject BiluHealthBar;
    public GameObject CoinPrefab;
    public GameObject ButtonScript;

    public bool Triggered;

    public bool CanNavigate;

    public float AttackIndex;

    public bool ChangedAttackIndex;

    // Use this for initialization
    void Start()
    {
        // Caches the components that later frames read without null checks. Target must carry
        // PlayerMovement and PlayerAttributes, and ButtonScript must carry a ButtonsScript.
        BScript = ButtonScript.GetComponent<ButtonsScript>();
        anim.GetComponent<Animator>();
        navAgent = GetComponent<NavMeshAgent>();
        BHealth = GetComponent<BiluHealthScript>();
        PMov = Target.GetComponent<PlayerMovement>();
        Triggered = false;
        AttackIndex = 0;
        ChangedAttackIndex = false;
        pAttributes = Target.GetComponent<PlayerAttributes>();
    }

    // Update is called once per frame
    void Update()
    {
        // When the flowchart's Flow4Ended variable is true, control returns to the player unless
        // the game is paused, and the boss is scheduled for destruction one second later. This
        // repeats on every frame the variable stays true.
        if (FlowChart4.gameObject.GetComponent<Flowchart>().GetBooleanVariable("Flow4Ended") == true)
        {
            if (BScript.OnPause == false)
            {
                PlayerController.SetActive(true);
            }
            else
            {
                PlayerController.SetActive(false);
            }
            Destroy(gameObject, 1f);
        }
        // While a tagged flowchart object exists and the dialogue has not ended, the player is
        // frozen and the boss stops moving, so the dialogue plays undisturbed.
        else if (GameObject.FindGameObjectWithTag("FlowChart4") != null)
        {
            transform.GetChild(0).gameObject.SetActive(true);
            PlayerController.SetActive(false);
            if (navAgent != null)
                navAgent.Stop();
        }
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
        {
            counter = 0;
        }
        // Once CanNavigate is set, the jog flag is raised whenever the player is out of range.
        // Inside range, the attack flag below takes over.
        if (CanNavigate == true && Triggered == false)
        {
            anim.SetBool("CanJog", true);
        }
        if (Triggered == true)
        {
            anim.SetBool("CanJog", false);
            anim.SetBool("CanAttack1", true);

        }
        // The agent only follows the player while the animator is really in Jog, so movement stays
        // in step with the animation, and only while it has not been removed at death.
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("Jog") && CanNavigate == true && navAgent != null)
        {
            navAgent.Resume();
            navAgent.SetDestination(Target.transform.position);
        }
        // Keeps the boss facing the player for the whole attack animation, not only while the
        // trigger reports contact.
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") ||
            anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2"))
        {
            transform.LookAt(Target.transform);
        }

        if (BHealth.IsDead == true)
        {
            // Removing the agent stops all further pathing; later Stop or Resume calls check that
            // navAgent is still there.
            Destroy(GetComponent<NavMeshAgent>());
            transform.GetChild(0).gameObject.SetActive(true);
            // deathFrames counts frames since death; only the first frame spawns a coin, so exactly
            // one coin drops.
            deathFrames++;
            if (deathFrames == 1)
            {
                Instantiate(CoinPrefab, transform.position, Quaternion.identity);
            }
            // Keeps the flowchart object active after death so that the checks at the top of
            // Update can find it on later frames.
            FlowChart4.SetActive(true);
            anim.SetBool("CanWalk", false);
            anim.SetBool("CanJog", false);
            anim.SetBool("CanAttack1", false);
            anim.SetBool("CanAttack2", false);
            // Clears every other action flag so that no move or attack transition competes with
            // CanDie.
            anim.SetBool("CanDie", true);
        }
    }

    /// <summary>
    /// Entering range starts the fight. The health bar appears, the agent halts, and the opening
    /// move is the second attack, whose flag is cleared 0.1 s later.
    /// </summary>
    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            CanNavigate = true;
            BiluHealthBar.SetActive(true);
            navAgent.Stop();
            Triggered = true;
            anim.SetBool("CanJog", false);
            anim.SetBool("CanAttack2", true);
            StartCoroutine(ResetAttack2());
        }
    }

    /// <summary>
    /// Leaves the flag set for 0.1 s so the animator can pick it up, then clears it so the attack
    /// does not repeat on its own.
    /// </summary>
    IEnumerator ResetAttack1()
    {
        yield return new WaitForSeconds(0.1f);
        anim.SetBool("CanAttack1", false);
    }

    IEnumerator ResetAttack2()
    {
        yield return new WaitForSeconds(0.1f);
        anim.SetBool("CanAttack2", false);
    }
    void OnTriggerStay(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            Triggered = true;

            if (anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") ||
            anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2"))
            {
                counter++;
                // Only the first stay call in an attack state can hurt the player, and only if
                // they are not blocking at that moment. A block on that call cancels the whole
                // swing's damage, because later calls see counter above 1.
                if (counter == 1 && PMov.IsBlocking == false)
                {
                    pAttributes.TakeDamageFromBoss();
                }
            }

            transform.LookAt(Target.transform); 

            if (BHealth.IsDead == false)
            {
                // A uniform roll from 0 to 10 splits the two attacks evenly: 3.2 picks the first
                // attack and 7.8 the second. The roll runs on every stay call while the boss is
                // alive, and each coroutine clears its own flag 0.1 s after it starts.
                AttackIndex = Random.Range(0f, 10f);
                if (AttackIndex < 5)
                {
                    anim.SetBool("CanAttack1", true);
                    StartCoroutine(ResetAttack1());
                }
                else if (AttackIndex >= 5)
                {
                    anim.SetBool("CanAttack2", true);
                    StartCoroutine(ResetAttack2());
                }
            }
        }
    }

    /// <summary>
    /// Leaving range hides the bar and clears both attack flags. Jogging resumes only if navigation
    /// was enabled, and the null check covers an agent already destroyed at death.
    /// </summary>
    void OnTriggerExit(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            Triggered = false;
            BiluHealthBar.SetActive(false);
            if (navAgent != null)
                navAgent.Resume();
            anim.SetBool("CanAttack1", false);
            anim.SetBool("CanAttack2", false);
            if (CanNavigate == true)
            {
                anim.SetBool("CanJog", true);
            }
        }
    }
}
