/*
 * Drives a second boss. Update reads a dialogue flowchart, the animator state and the health
 * component, and the trigger callbacks make the boss fight the player in range. One of three
 * attacks is rolled on every stay call. Damage lands once per attack cycle through counter, which
 * resets in Idle, and the boss faces the player in every attack state. On death a coin drops once
 * and the flowchart object is activated. When Flow3Ended is true, control returns to the player
 * unless the game is paused, and the boss is destroyed after a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Fungus;

public class FlinAIScript : MonoBehaviour
{

    private FlinHealthScript FHealth;

    private PlayerAttributes pAttributes;

    private PlayerMovement PMov;
    int counter;

    int deathFrames;

    private ButtonsScript BScript;

    public Animator anim;
    public NavMeshAgent navAgent;
    public GameObject Target;
    public GameObject FlowChart3;
    public GameObject PlayerController;
    public GameObject FlinHealthBar;
    public GameObject CoinPrefab;
    public GameObject ButtonScripts;

    public bool Triggered;

    public bool CanNavigate;

    public float AttackIndex;

    public bool ChangedAttackIndex;

    // Use this for initialization
    void Start()
    {
        // Caches the references that later frames use without null checks. ButtonScripts and
        // Target must carry the named components.
        BScript = ButtonScripts.GetComponent<ButtonsScript>();
        anim.GetComponent<Animator>();
        navAgent = GetComponent<NavMeshAgent>();
        FHealth = GetComponent<FlinHealthScript>();
        Triggered = false;
        AttackIndex = 0;
        ChangedAttackIndex = false;
        PMov = Target.GetComponent<PlayerMovement>();
        pAttributes = Target.GetComponent<PlayerAttributes>();
    }

    // Update is called once per frame
    void Update()
    {
        // Flow3Ended ends the encounter. The player controller is re-enabled only when the game is
        // not paused, and destruction is scheduled one second later, on every frame the variable
        // stays true.
        if (FlowChart3.gameObject.GetComponent<Flowchart>().GetBooleanVariable("Flow3Ended") == true)
        {
            if (BScript.OnPause == false)
            {
                PlayerController.SetActive(true);
            }
            else
            {
                PlayerController.SetActive(false);
            }
            Destroy(gameObject,1f);
        }
        // While the tagged flowchart object exists and the dialogue has not ended, the player and
        // this boss are both held still.
        else if (GameObject.FindGameObjectWithTag("FlowChart3") != null)
        {
            transform.GetChild(0).gameObject.SetActive(true);
            anim.Stop();
            navAgent.Stop();
            PlayerController.SetActive(false);
        }
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
        {
            counter = 0;
        }
        // This class never sets CanNavigate, so jogging starts only after something else sets it.
        // While the player is in range, Triggered suppresses it.
        if (CanNavigate == true && Triggered == false)
        {
            anim.SetBool("CanJog", true);
        }
        // The agent resumes and heads for the player only while the state named jog is playing, so
        // movement follows the animation.
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("jog"))
        {
            navAgent.Resume();
            navAgent.SetDestination(Target.transform.position);
        }
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") ||
            anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2") ||
            anim.GetCurrentAnimatorStateInfo(0).IsName("HairAttack"))
        {
            transform.LookAt(Target.transform); // puts pastazas to look at target always
        }

        // Runs every frame after death; the deathFrames counter keeps the coin drop to the first
        // frame.
        if (FHealth.IsDead == true)
        {
            transform.GetChild(0).gameObject.SetActive(true);
            deathFrames++;
            if (deathFrames == 1)
            {
                Instantiate(CoinPrefab, transform.position, Quaternion.identity);
            }
            FlowChart3.SetActive(true);
        }
    }

    /// <summary>
    /// Entering range shows the health bar, halts the agent and opens with the second attack. No
    /// reset starts here, so that flag stays on until a stay call schedules one.
    /// </summary>
    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            FlinHealthBar.SetActive(true);
            navAgent.Stop();
            Triggered = true;
            anim.SetBool("CanJog", false);
            anim.SetBool("CanAttack2", true);
        }
    }

    /// <summary>
    /// Clears all three attack flags one second after it starts, whichever flag was raised. A reset
    /// pending from an earlier call can therefore clear a flag that was raised just before it.
    /// </summary>
    IEnumerator ResetAttack()
    {
        yield return new WaitForSeconds(1f);
        anim.SetBool("CanAttack2", false);
        anim.SetBool("CanAttack1", false);
        anim.SetBool("CanHairAttack", false);
    }

    void OnTriggerStay (Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            if (anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") ||
            anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2") ||
            anim.GetCurrentAnimatorStateInfo(0).IsName("HairAttack"))
            {
                // Only the first stay call in an attack state can hurt the player, and only if
                // they are not blocking then. Later calls in the same cycle do nothing until Idle
                // sets counter back to 0.
                counter++;
                if (counter == 1 && PMov.IsBlocking == false)
                {
                    pAttributes.TakeDamageFromBoss();
                }
            }
            transform.LookAt(Target.transform);
            if (FHealth.IsDead == false)
            {
                // A roll from 0 to 10 picks one of three attacks by range: under 3 (30%) the first
                // attack, 3 to under 7 (40%) the second, and 7 or more (30%) the hair attack. For
                // example, 5.5 raises CanAttack2.
                AttackIndex = Random.Range(0f, 10f);
                if (AttackIndex < 3)
                {
                    anim.SetBool("CanAttack1", true);
                    StartCoroutine(ResetAttack());
                }
                else if (AttackIndex >= 3 && AttackIndex < 7)
                {
                    anim.SetBool("CanAttack2", true);
                    StartCoroutine(ResetAttack());
                }
                else if (AttackIndex >= 7)
                {
                    anim.SetBool("CanHairAttack", true);
                    StartCoroutine(ResetAttack());
                }

            }
        }
    }
    /// <summary>
    /// Leaving range hides the bar and resumes the agent. Jogging restarts only if CanNavigate has
    /// been set.
    /// </summary>
    void OnTriggerExit (Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            FlinHealthBar.SetActive(false);
            navAgent.Resume();
            Triggered = false;
            anim.SetBool("CanAttack", false);
            if (CanNavigate == true)
            {
                anim.SetBool("CanJog", true);
            }
        }
    }
}
