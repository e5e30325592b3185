/*
 * Controls a boss that walks toward the player while CanChase is set and attacks while the player
 * is inside its trigger. OnTriggerStay picks Attack1 or Attack2 at random on each physics step.
 * Update deals one boss hit per attack state and schedules an attack particle at the player 2.2 s
 * later. When the EnemyHealth on HealthObject reports death, it enables the ZahakLevel5Cinematic
 * component, shows ZakCam2 and clears CanAttack so pending particles are not spawned.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class ZahakAI : MonoBehaviour
{
    public ZahakLevel5Cinematic Zak5CineMatic;
    public GameObject ZakCam2;
    public GameObject PlayerTarget;
    public Animator Anim;
    public UnityEngine.NavMeshAgent NavAgent;
    public bool CanChase;
    public bool Triggered;
    int attackRoll;
    int attack1Started;
    public GameObject HealthObject;
    public EnemyHealth DHscript;
    int counter = 0;
    private PlayerAttributes pAttributes;
    public GameObject Particle1Prefab;
    public GameObject Particle2Prefab;
    public bool CanAttack;
    void Start()
    {
        // The cinematic component comes from this same GameObject and is enabled only at death.
        Zak5CineMatic = GetComponent<ZahakLevel5Cinematic>();
        pAttributes = PlayerTarget.GetComponent<PlayerAttributes>();
        DHscript = HealthObject.GetComponent<EnemyHealth>();
        Anim = GetComponent<Animator>();
        NavAgent = GetComponent<UnityEngine.NavMeshAgent>();
        Triggered = false;
        CanAttack = true;
    }
    private  void Update()
    {
        float dis = Mathf.Abs(Vector3.Distance(transform.position, PlayerTarget.transform.position));
        // The agent is switched on or off by attack state only when the player is more than 2
        // units away. When the player is closer, the agent keeps its last setting.
        if (dis > 2)
        {
            if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2"))
            {
                NavAgent.enabled = false;
            }
            else
            {
                NavAgent.enabled = true;
            }
        }


        // While CanChase is false, the agent is stopped and the walk animation is cleared every
        // frame.
        if (!CanChase)
        {
            Anim.SetBool("CanWalk", false);
            NavAgent.Stop();
        }
        if (CanChase && Triggered == false)
        {
            Anim.SetBool("CanWalk",true);
            NavAgent.Resume();
            NavAgent.SetDestination(PlayerTarget.transform.position);
            NavAgent.speed = 2f;
        }
        // Inside the trigger, CanAttack1 is raised every frame, and the 0.1 s resets started below
        // clear it shortly after.
        if(Triggered)
        {
            Anim.SetBool("CanWalk", false);
            Anim.SetBool("CanAttack1", true);
            NavAgent.Stop();
        }
        if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
        {
            counter = 0;
        }
        if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2") )


        {
          
                
            // counter is cleared only in Idle, so TakeDamageFromBoss and the particle run once per
            // attack until the animator returns to Idle.
            counter++;
            if (counter == 1 )
            {

                pAttributes.TakeDamageFromBoss();
                // attack1Started records which attack started: 1 for Attack1, 0 for Attack2.
                // PlayAttackParticle reads it 2.2 s later, so a newer attack in that window
                // overwrites it.
                if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1"))
                {
                    attack1Started = 1;
                }
                else
                {
                    attack1Started = 0;
                }

                StartCoroutine(PlayAttackParticle());
               
            }
            // Both resets start on every frame of an attack state, so any raised attack flag is
            // cleared again 0.1 s later.
            StartCoroutine(ResetAttack1());
            StartCoroutine(ResetAttack2());



        }
        // Clearing CanAttack stops any PlayAttackParticle runs still waiting out their 2.2 s.
        if(DHscript.IsDead)
        {
            Zak5CineMatic.enabled = true;
            ZakCam2.SetActive(true);
            CanAttack = false;
        }
    }
    /// <summary>
    /// Two particle prefabs are possible: Particle1 when attack1Started is 0, Particle2 otherwise,
    /// and neither once the boss is dead.
    /// </summary>
    IEnumerator PlayAttackParticle()
    {
        yield return new WaitForSeconds(2.2f);
        if(attack1Started==0 && CanAttack)
        {
            Instantiate(Particle1Prefab, PlayerTarget.transform.position, Quaternion.identity);
        }
        else if(CanAttack)
        {
            Instantiate(Particle2Prefab, PlayerTarget.transform.position, Quaternion.identity);
        }
    }
    void OnTriggerEnter(Collider Other)
    {
        
        {
            if (Other.gameObject.tag == "Player")
            {
              
                Triggered = true;
                NavAgent.Stop();
                Anim.SetBool("CanWalk", false);
                // Entering the trigger opens with Attack2, which ResetAttack2 clears 0.1 s later.
                Anim.SetBool("CanAttack2",true);
                StartCoroutine(ResetAttack2());

            }
        }
    }
    IEnumerator ResetAttack2()
    {
        yield return new WaitForSeconds(0.1f);
        Anim.SetBool("CanAttack2",false);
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
            // Integer Random.Range excludes the upper bound, so attackRoll is 0 to 9. Rolls 0 to 4
            // give Attack1 and 5 to 9 give Attack2, even odds; for example, a roll of 7 raises
            // CanAttack2.
            attackRoll = Random.Range(0, 10);
            
            if(attackRoll<5)
            {
                Anim.SetBool("CanAttack1",true);
                StartCoroutine(ResetAttack1());
            }
            else
            {
                Anim.SetBool("CanAttack2",true);
                StartCoroutine(ResetAttack2());
            }
              
            
        }
    }

    void OnTriggerExit(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            // Resuming the agent and clearing Triggered let the next Update walk toward the player
            // again if CanChase is set.
            NavAgent.Resume();
            Triggered = false;
            Anim.SetBool("CanWalk", true);
        }

       
    }

   
}
