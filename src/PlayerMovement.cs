/*
 * Drives the player's animator from joystick axes and the public attack and block methods, plays
 * attack and death sounds, and deals damage to tagged enemies that touch its trigger collider. The
 * public methods set Animator bools and start coroutines that clear them after fixed delays.
 * Update reads the current state of animator layer 0 each frame to decide sounds, whether the
 * joystick is active, the weapon trail lifetime, and when the per-attack counters reset.
 * OnTriggerEnter, OnTriggerStay and OnTriggerExit maintain enemiesInTrigger, and OnTriggerStay
 * applies one hit per attack through whichever health component its tag branch looks up. A new hit
 * is allowed only after Update sees Idle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerMovement : MonoBehaviour 
{	
	/// <summary>
	/// Every state check in this class reads layer 0 of this Animator. Start calls GetComponent on
	/// it without storing the result, so the reference has to be assigned in the Inspector.
	/// </summary>
	public Animator Anim;
	
	private Vector3 enemyPos;
		
	/// <summary>
	/// NormalAttack flips this on each call to alternate between two attacks. Start sets it to
	/// false, so the first call sets CanAttack2, the second sets CanAttack1, and so on.
	/// </summary>
	public bool NormalAttackType;
	
	PlayerAttributes pAttributes;

	/// <summary>
	/// OnTriggerStay raises this once per call while an attack state is playing, and damage is
	/// applied only when it reaches exactly 1. One counter is shared by every tag branch and by
	/// normal and power attacks. If two enemies with different tags are inside in the same physics
	/// step, the first OnTriggerStay call moves it to 1 and hits the list, and the second call
	/// moves it to 2 and does nothing.
	/// </summary>
	private int counter = 0;
	
	private	NavMeshAgent nav;
	
	private EnemyHealth EHealth;
	private BiluHealthScript BHealth;
	private FlinHealthScript FHealth;

	/// <summary>
	/// Used only in Start to total the enemy counts.
	/// </summary>
	GM gm;

	private EnemySoldierHealth EHealthlv2;

	/// <summary>
	/// Set once in Start from the GM counts. Nothing in this class changes it afterwards.
	/// </summary>
	public int EnemyCount;

	public int EnemyInScene;


	public GameObject GAMEMANAGER;


    public bool IsBlocking;


    /// <summary>
    /// Turned off while an attack, block or death state plays, and back on in every other state.
    /// </summary>
    public ETCJoystick Joystick;

    int attackFrames = 0;
    int y = 0;


    public AudioClip NormalHit;
    public AudioClip PowerHit;
    public AudioClip Takehit;
    public AudioClip Death;
    public AudioSource AudioPlayer;
    /// <summary>
    /// Counts frames spent in the Death state. Jog or Idle set it back to 0.
    /// </summary>
    int deathFrames = 0;

    private VulkanHealthScript VHscript;
    private GeopardoHealthScript GHScript;
    private DazbogHealthScript DHScript;

    public GameObject LightingEffectPrefab;
    public GameObject FireEffectPrefab;

    /// <summary>
    /// Holds the enemies inside the trigger. The Contains checks before each Add keep duplicates
    /// out, destroyed entries are purged, and any listed tag leaving clears the whole list.
    /// </summary>
    public List<GameObject> enemiesInTrigger = new List<GameObject>();

    /// <summary>
    /// Both spell coroutines read indices 0 to 5, so all six slots need a Transform assigned.
    /// </summary>
    public Transform[] Effect = new Transform[6];


    /// <summary>
    /// Start assigns this only in scene Lvl6. The Guena branch of OnTriggerStay reads GuenaBlocking
    /// from it.
    /// </summary>
    private GuenaAI GAi;
    private TaniAI Tai;
    private AsmodeousAI Aai;
    /// <summary>
    /// Start assigns this only in scene Lvl8. The Aswathama branch of OnTriggerStay reads
    /// AswathamaBlocking from it.
    /// </summary>
    private AswathamaAI AswaAI;


    [SerializeField]

    private GameObject GuenaRef;

    [SerializeField]
    private GameObject AswathamaRef;

    

    /// <summary>
    /// Gathers components, resets blocking and game speed, and totals the enemies. gm must be
    /// fetched before EnemyCount is computed, which is why that step comes last.
    /// </summary>
    void Start () 
	{
        // The scene-name checks decide which boss AI reference is resolved. In any other scene,
        // both GAi and AswaAI stay null.
        if (Application.loadedLevelName == "Lvl6")
        {

            GAi = GuenaRef.GetComponent<GuenaAI>();

        }

        if (Application.loadedLevelName == "Lvl8")
        {

            AswaAI = AswathamaRef.GetComponent<AswathamaAI>();
        }
		
        AudioPlayer = GetComponent<AudioSource>();
        IsBlocking = false;
		// Puts the game back to normal speed when this object starts.
		Time.timeScale = 1;

		Anim.GetComponent<Animator>();
		
		NormalAttackType = false;

		gm = GAMEMANAGER.GetComponent<GM>();
		
		nav = GetComponent<NavMeshAgent>();

        pAttributes = GetComponent<PlayerAttributes>();
        EnemyCount = gm.CountGoodEnemy + gm.CountBadEnemy;
    }


	
	/// <summary>
	/// Polls animator layer 0 every frame. Transitions are not tracked through events, so the frame
	/// counters are what turn continuous state checks into one-time actions.
	/// </summary>
	void Update () 
	{



        if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Death") )
        {
            deathFrames++;

            // deathFrames limits the death sound to one play per stay in Death. Every later frame
            // puts volume and pitch back to 1 for other clips.
            if (deathFrames == 1)
            {
                AudioPlayer.volume = 0.7f;
                AudioPlayer.pitch = 0.5f; 
                AudioPlayer.PlayOneShot(Death);
            }

            else
            {
               
                AudioPlayer.volume = 1f;
                AudioPlayer.pitch = 1f;

            }

            // While Revived is false, this runs on every frame spent in Death. It schedules this
            // object's destruction after 1.5 s and asks for scene index 0.
            if (!ResetKatiya.Revived)
            {

                Destroy(this.gameObject, 1.5f);
                Application.LoadLevel(0);
            }

         
        }



        if (Anim.GetCurrentAnimatorStateInfo(0).IsName("PowerAttack1"))
        {

            // attackFrames is shared with the normal attack sound check below and returns to 0 only
            // in Jog or Idle. An attack state reached straight from another one therefore plays no
            // sound. Here it also limits pAttributes.PowerHit to one call per attack.
            attackFrames++;

            if (attackFrames == 1)
            {
                pAttributes.PowerHit();

                AudioPlayer.PlayOneShot(PowerHit);
            }
        }

        // Attack3 is not checked here, so the swing attack gets no hit sound from this block.
        if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") ||( Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2")))
        {

            attackFrames++;

            if (attackFrames == 1)
            {

                AudioPlayer.PlayOneShot(NormalHit);
            }
        }


        // Death is part of this list, so the joystick stays off for the whole death animation.
        if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1")
            || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2") 
            || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack3")
            || Anim.GetCurrentAnimatorStateInfo(0).IsName("PowerAttack1") 
            || Anim.GetCurrentAnimatorStateInfo(0).IsName("Block")
            || Anim.GetCurrentAnimatorStateInfo(0).IsName("Death"))
        {
            Joystick.activated = false;
        }

        else
        {
            Joystick.activated = true;
        }




        // Lerp with Time.deltaTime moves the shared static trail lifetime a deltaTime fraction of
        // the remaining gap each frame. At 60 fps, a lifetime of 1 becomes about 0.983 after one
        // Jog/Idle frame, so the trail fades gradually rather than cutting off.
        if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Jog") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Idle") )
        {
            MeleeWeaponTrail._lifeTime = Mathf.Lerp(MeleeWeaponTrail._lifeTime, 0, Time.deltaTime);
            attackFrames = 0;
            deathFrames = 0;

        }

        else
        {
            MeleeWeaponTrail._lifeTime = Mathf.Lerp(MeleeWeaponTrail._lifeTime, 1, Time.deltaTime);

        }
        
		if (Anim.GetCurrentAnimatorStateInfo(0).IsName ("Idle")) 
		{
			// Idle is the only state that rearms trigger damage (counter) and the spell effect
			// spawns (fireEffectCount, lightningEffectCount).
			counter = 0;
            y = 0;
            fireEffectCount = 0;
            lightningEffectCount = 0;


        }

        for(int i = enemiesInTrigger.Count - 1; i >= 0; i--)
        {

            // Destroyed enemies compare equal to null through Unity's == overload. Dropping them
            // keeps the damage loops from reaching into destroyed objects; the loop runs backward
            // so that removing one skips none.
            if (enemiesInTrigger[i] == null)
            {

                enemiesInTrigger.Remove(enemiesInTrigger[i]);

            }

        }

        // This is re-applied every frame while dead. It forces the animator toward Death and
        // clears every action bool that could otherwise pull it out.
        if (pAttributes.IsDead)
        {
            Anim.SetBool("CanAttack1", false);
            Anim.SetBool("CanAttack2", false);
            Anim.SetBool("CanPowAttack1", false);
            Anim.SetBool("CanTakeHit", false);
            Anim.SetBool("CanBlock", false);
            Anim.SetBool("CanJog", false);
            Anim.SetBool("CanDie", true);
        }


       
        

    }
	
	/// <summary>
	/// Runs the input check once per physics step, not once per rendered frame.
	/// </summary>
	void FixedUpdate()
	{
		Movement ();
    }
	
	/// <summary>
	/// Sets only the CanJog bool from the two ETC joystick axes. Any nonzero value on either axis
	/// counts as movement.
	/// </summary>
	void Movement()
	{
        

        if ((ETCInput.GetAxis("Vertical") != 0) || (ETCInput.GetAxis("Horizontal") != 0))
        {
            Anim.SetBool("CanJog", true);

        }

       else if ((ETCInput.GetAxis("Vertical") == 0) && ((ETCInput.GetAxis("Horizontal") == 0)))
        {
            Anim.SetBool("CanJog", false);
        }
    }
	
	
    /// <summary>
    /// Does nothing unless pAttributes.CanPowerHit is true. Otherwise it starts the power animation
    /// and schedules the fire effects.
    /// </summary>
    public void FirePowEffect()
    {

        if (pAttributes.CanPowerHit)
        {
            
            Anim.SetBool("CanPowAttack1", true);
       

            StartCoroutine(SpawnFireEffects());
        }
    
    }

    int fireEffectCount = 0;

    /// <summary>
    /// Waits 0.8 s, spawns the fire effects, and then clears CanPowAttack1. The bool therefore
    /// stays true for the whole wait.
    /// </summary>
    IEnumerator SpawnFireEffects()
    {

        yield return new WaitForSeconds(0.8f);

        fireEffectCount++;

        // fireEffectCount allows one spawn until Idle resets it, so repeated calls before Idle play
        // the animation without effects. CanPowAttack1 is cleared below either way.
        if (fireEffectCount == 1)
        
        {
            for (int i = 0; i < 6; i++)
            {

                // Each effect spawns at a spawn point's position at that moment, with no rotation
                // and no parent, so it does not follow the player.
                Instantiate(FireEffectPrefab, Effect[i].position, Quaternion.identity);


            }

        }



        Anim.SetBool("CanPowAttack1", false);

    }


    /// <summary>
    /// Works the same way as FirePowEffect, but starts the lightning coroutine.
    /// </summary>
    public void LigntingPowEffect()
    {

        if (pAttributes.CanPowerHit)
        {

            Anim.SetBool("CanPowAttack1", true);


            StartCoroutine(SpawnLightningEffects());
        }

    }

    int lightningEffectCount = 0;

    /// <summary>
    /// Works the same way as SpawnFireEffects, using LightingEffectPrefab and the same six spawn
    /// points.
    /// </summary>
    IEnumerator SpawnLightningEffects()
    {

        yield return new WaitForSeconds(0.8f);

        lightningEffectCount++;

        // The same one-shot rule as the fire spell applies here, using lightningEffectCount.
        if (lightningEffectCount == 1)

        {
            for (int i = 0; i < 6; i++)
            {

                Instantiate(LightingEffectPrefab, Effect[i].position, Quaternion.identity);


            }

        }



        Anim.SetBool("CanPowAttack1", false);

    }



    /// <summary>
    /// Reloads the active scene by its build index.
    /// </summary>
    public void ResetGame()
    {

        Application.LoadLevel(Application.loadedLevel);
        

    }

    /// <summary>
    /// Each NormalAttack call starts its own copy of this coroutine, and every copy clears both
    /// bools. If calls come at 0 s and 0.5 s, the first copy fires at 0.65 s and clears the
    /// CanAttack1 set at 0.5 s, so that bool stays true for only 0.15 s.
    /// </summary>
    IEnumerator ResetAttack()
    {
        yield return new WaitForSeconds(0.65f);

        Anim.SetBool("CanAttack1", false);
        Anim.SetBool("CanAttack2", false);
    }

    /// <summary>
    /// Holds CanPowAttack1 true for only 0.1 s, enough to trigger the transition.
    /// </summary>
    IEnumerator ResetPowAttack()
    {
        yield return new WaitForSeconds(0.1f);

        Anim.SetBool("CanPowAttack1", false);
        
    }

    /// <summary>
    /// Sets one of the two attack bools in turn and schedules both to be cleared.
    /// </summary>
    public void NormalAttack()
	{
		if (NormalAttackType)
		{
			  Anim.SetBool("CanAttack1",true);
			NormalAttackType = false;
		}
		
		else
		{
			Anim.SetBool("CanAttack2",true);
			NormalAttackType = true;	
		}

        StartCoroutine(ResetAttack());
		
	}

	/// <summary>
	/// Goes through the same CanPowerHit gate as the spell methods, but spawns no effects.
	/// </summary>
	public void SpecialAttack()
	{

        if (pAttributes.CanPowerHit)
        {

            Anim.SetBool("CanPowAttack1", true);



            StartCoroutine(ResetPowAttack());
        }
    }


    public void ExitButton()
    {

        Application.Quit();

    }


     /// <summary>
     /// The swing bool stays true for 0.875 s, longer than the 0.65 s used for normal attacks.
     /// </summary>
     IEnumerator ResetSwingAttack()
     {
        yield return new WaitForSeconds(0.875f);


        Anim.SetBool("CanAttack3", false);


    }





    /// <summary>
    /// Has no gate, so it can be called repeatedly. Each call starts another reset coroutine.
    /// </summary>
    public void SwingAttack()
    {
       Anim.SetBool("CanAttack3",true);

        StartCoroutine(ResetSwingAttack());

    }


    /// <summary>
    /// IsBlocking mirrors the CanBlock animator bool. StopBlocking clears both together, so the two
    /// never disagree.
    /// </summary>
    public void  StartBlocking()
    {

        Anim.SetBool("CanBlock",true);

        IsBlocking = true;

    }

    public void StopBlocking()
    {

        Anim.SetBool("CanBlock", false);
        IsBlocking = false;

    }


    /// <summary>
    /// Records any object carrying one of the listed enemy tags, once only. Other colliders are
    /// ignored.
    /// </summary>
    void OnTriggerEnter(Collider Other)
    {

        if (Other.gameObject.tag == "GoodEnemy" || Other.gameObject.tag == "BadEnemy" || Other.gameObject.tag == "Bilu" || Other.gameObject.tag == "Flin" || Other.gameObject.tag == "EnemyLevel2" || Other.gameObject.tag == "Vulkan" || Other.gameObject.tag == "Geopardo" || Other.gameObject.tag == "Dazbog" || Other.gameObject.tag == "Enemy" || Other.gameObject.tag == "Zahak" || Other.gameObject.tag == "Guena" || Other.gameObject.tag == "Asmodeous" || Other.gameObject.tag == "Tani" || Other.gameObject.tag == "Aswathama")
        {

            if (!enemiesInTrigger.Contains(Other.gameObject))
            {
                enemiesInTrigger.Add(Other.gameObject);
            }
        }

    }

    /// <summary>
    /// Unity calls this once per overlapping collider per physics step. Each tag branch re-adds its
    /// object and purges destroyed entries. While an attack state plays it raises counter, and on
    /// the first count it turns toward and damages every list entry that has that branch's health
    /// component.
    /// </summary>
    void OnTriggerStay(Collider Other)
    {

        if (Other.gameObject.tag == "Aswathama")
        {
            if (!enemiesInTrigger.Contains(Other.gameObject))
            {
                enemiesInTrigger.Add(Other.gameObject);
            }


            for (int i = enemiesInTrigger.Count - 1; i >= 0; i--)
            {

                if (enemiesInTrigger[i] == null)
                {

                    enemiesInTrigger.Remove(enemiesInTrigger[i]);

                }

            }

            if ((Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1")) || (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2") || (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack3"))))
            {
                counter++;
                if (counter == 1)
                {

                    // This branch hits every entry in the list that carries EnemyHealth, whatever
                    // tag it entered with; the others are skipped.
                    for (int j = 0; j < enemiesInTrigger.Count; j++)
                    {

                            transform.LookAt(enemiesInTrigger[j].transform.position);


                            EHealth = enemiesInTrigger[j].gameObject.GetComponent<EnemyHealth>();

                            // Even while AswathamaBlocking is true, counter has already been
                            // raised. The attack is used up without damage, and no new hit happens
                            // until Idle resets counter.
                            if (!AswaAI.AswathamaBlocking)
                            {
                                if (EHealth != null)
                                    EHealth.DamageTaken();
                            }


                    }
                }
            }

            // The power-attack branches use the same counter, so a power attack that starts
            // straight after a normal attack, with no Idle in between, deals no damage.
            if ((Anim.GetCurrentAnimatorStateInfo(0).IsName("PowerAttack1")))
            {
                counter++;
                if (counter == 1)
                {


                    for (int i = 0; i < enemiesInTrigger.Count; i++)
                    {

                        // LookAt runs once per target in list order. With several targets, the
                        // player ends up facing the last one.
                        transform.LookAt(enemiesInTrigger[i].transform.position);

                        EHealth = enemiesInTrigger[i].gameObject.GetComponent<EnemyHealth>();

                        if (!AswaAI.AswathamaBlocking)
                        {
                            if (EHealth != null)
                                EHealth.DamageTakenFromPowAttack();
                        }
                    }
                }
            }

        }


        // Tani and Asmodeous objects are damaged through EnemyHealth with no blocking check.
        if (Other.gameObject.tag == "Tani" || Other.gameObject.tag == "Asmodeous")
        {
            if (!enemiesInTrigger.Contains(Other.gameObject))
            {
                enemiesInTrigger.Add(Other.gameObject);
            }


            for (int i = enemiesInTrigger.Count - 1; i >= 0; i--)
            {

                if (enemiesInTrigger[i] == null)
                {

                    enemiesInTrigger.Remove(enemiesInTrigger[i]);

                }

            }

            if ((Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1")) || (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2") || (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack3"))))
            {
                counter++;
                if (counter == 1)
                {


                    for (int i = 0; i < enemiesInTrigger.Count; i++)
                    {

                        transform.LookAt(enemiesInTrigger[i].transform.position);

                        EHealth = enemiesInTrigger[i].gameObject.GetComponent<EnemyHealth>();


                        if (EHealth != null)
                            EHealth.DamageTaken();

                    }
                }
            }

            if ((Anim.GetCurrentAnimatorStateInfo(0).IsName("PowerAttack1")))
            {
                counter++;
                if (counter == 1)
                {


                    for (int i = 0; i < enemiesInTrigger.Count; i++)
                    {

                        transform.LookAt(enemiesInTrigger[i].transform.position);

                        EHealth = enemiesInTrigger[i].gameObject.GetComponent<EnemyHealth>();


                        if (EHealth != null)
                            EHealth.DamageTakenFromPowAttack();
                    }
                }
            }

        }



        // This branch reads GAi, which Start fills in only in Lvl6.
        if (Other.gameObject.tag == "Guena")
        {
            if (!enemiesInTrigger.Contains(Other.gameObject))
            {
                enemiesInTrigger.Add(Other.gameObject);
            }


            for (int i = enemiesInTrigger.Count - 1; i >= 0; i--)
            {

                if (enemiesInTrigger[i] == null)
                {

                    enemiesInTrigger.Remove(enemiesInTrigger[i]);

                }

            }

            if ((Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1")) || (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2") || (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack3"))))
            {
                counter++;
                if (counter == 1)
                {


                    for (int i = 0; i < enemiesInTrigger.Count; i++)
                    {

                        transform.LookAt(enemiesInTrigger[i].transform.position);

                        EHealth = enemiesInTrigger[i].gameObject.GetComponent<EnemyHealth>();

                        // While Guena is blocking, the attack's single hit is used up with no
                        // damage dealt.
                        if (!GAi.GuenaBlocking)
                        {
                            if (EHealth != null)
                                EHealth.DamageTaken();
                        }


                    }
                }
            }

            if ((Anim.GetCurrentAnimatorStateInfo(0).IsName("PowerAttack1")))
            {
                counter++;
                if (counter == 1)
                {


                    for (int i = 0; i < enemiesInTrigger.Count; i++)
                    {

                        transform.LookAt(enemiesInTrigger[i].transform.position);

                        EHealth = enemiesInTrigger[i].gameObject.GetComponent<EnemyHealth>();


                        if (!GAi.GuenaBlocking)
                        {
                            if (EHealth != null)
                                EHealth.DamageTakenFromPowAttack();
                        }


                    }
                }
            }

        }



        // These four tags share the EnemyHealth damage path.
        if (Other.gameObject.tag == "Dazbog" || Other.gameObject.tag == "EnemyLevel2" || Other.gameObject.tag == "Enemy" || Other.gameObject.tag == "Zahak")
        {
            if (!enemiesInTrigger.Contains(Other.gameObject))
            {
                enemiesInTrigger.Add(Other.gameObject);
            }


            for (int i = enemiesInTrigger.Count - 1; i >= 0; i--)
            {

                if (enemiesInTrigger[i] == null)
                {

                    enemiesInTrigger.Remove(enemiesInTrigger[i]);

                }

            }

            if ((Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1")) || (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2") || (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack3"))))
            {
                counter++;
                if (counter == 1)
                {


                    for (int i = 0; i < enemiesInTrigger.Count; i++)
                    {

                        transform.LookAt(enemiesInTrigger[i].transform.position);

                        EHealth = enemiesInTrigger[i].gameObject.GetComponent<EnemyHealth>();


                        if (EHealth != null)
                            EHealth.DamageTaken();

                    }
                }
            }

            if ((Anim.GetCurrentAnimatorStateInfo(0).IsName("PowerAttack1")))
            {
                counter++;
                if (counter == 1)
                {


                    for (int i = 0; i < enemiesInTrigger.Count; i++)
                    {

                        transform.LookAt(enemiesInTrigger[i].transform.position);

                        EHealth = enemiesInTrigger[i].gameObject.GetComponent<EnemyHealth>();


                     
                            if (EHealth != null)
                                EHealth.DamageTakenFromPowAttack();

                    }
                }
            }

        }

        // Only Geopardo objects reach GeopardoHealthScript. Other tags go through their own
        // branches.
        if (Other.gameObject.tag == "Geopardo")
        {
            if (!enemiesInTrigger.Contains(Other.gameObject))
            {
                enemiesInTrigger.Add(Other.gameObject);
            }

            for (int i = enemiesInTrigger.Count - 1; i >= 0; i--)
            {

                if (enemiesInTrigger[i] == null)
                {

                    enemiesInTrigger.Remove(enemiesInTrigger[i]);

                }

            }

            if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack3"))
            {
                counter++;

                if (counter == 1)
                {
              
                    for(int i = 0; i < enemiesInTrigger.Count;i++)
                    {

                        transform.LookAt(enemiesInTrigger[i].transform.position);

                        // List entries without GeopardoHealthScript are skipped here.
                        GHScript = enemiesInTrigger[i].gameObject.GetComponent<GeopardoHealthScript>();

                        if (GHScript != null)
                            GHScript.DamageTaken();


                    }
                }

            }


            if (Anim.GetCurrentAnimatorStateInfo(0).IsName("PowerAttack1"))

            {

                counter++;
                if (counter == 1)
                {
              
                    for(int i = 0; i < enemiesInTrigger.Count; i++)
                    {

                        transform.LookAt(enemiesInTrigger[i].transform.position);

                        GHScript = enemiesInTrigger[i].gameObject.GetComponent<GeopardoHealthScript>();

                        if (GHScript != null)
                            GHScript.DamageTakenFromPowAttack();


                    }
                }
            }



        }

        // Follows the same pattern as the Geopardo branch, using VulkanHealthScript.
        if (Other.gameObject.tag == "Vulkan")
        {
            if (!enemiesInTrigger.Contains(Other.gameObject))
            {
                enemiesInTrigger.Add(Other.gameObject);
            }


            for (int i = enemiesInTrigger.Count - 1; i >= 0; i--)
            {

                if (enemiesInTrigger[i] == null)
                {

                    enemiesInTrigger.Remove(enemiesInTrigger[i]);

                }

            }

            if ((Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1")) || (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2") || (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack3"))))
            {
                counter++;
                if (counter == 1)
                {


                    for (int i = 0; i < enemiesInTrigger.Count; i++)
                    {

                        transform.LookAt(enemiesInTrigger[i].transform.position);

                        // List entries without VulkanHealthScript are skipped here.
                        VHscript = enemiesInTrigger[i].gameObject.GetComponent<VulkanHealthScript>();

                        if (VHscript != null)
                            VHscript.DamageTaken();

                    }
                }
            }

            if ((Anim.GetCurrentAnimatorStateInfo(0).IsName("PowerAttack1")))
            {
                counter++;
                if (counter == 1)
                {


                    for (int i = 0; i < enemiesInTrigger.Count; i++)
                    {

                        transform.LookAt(enemiesInTrigger[i].transform.position);

                        VHscript = enemiesInTrigger[i].gameObject.GetComponent<VulkanHealthScript>();


                        if (VHscript != null)
                            VHscript.DamageTakenFromPowAttack();
                    }
                }
            }

        }

        // This branch is the one that looks up EnemySoldierHealth.
        if (Other.gameObject.tag == "EnemyLevel2")
        {

            if (!enemiesInTrigger.Contains(Other.gameObject))
            {
                enemiesInTrigger.Add(Other.gameObject);
            }


            for (int i = enemiesInTrigger.Count - 1; i >= 0; i--)
            {

                if (enemiesInTrigger[i] == null)
                {

                    enemiesInTrigger.Remove(enemiesInTrigger[i]);

                }

            }

            if ((Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1")) || (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2") || (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack3"))))
            {
                counter++;
                if (counter == 1)
                {


                    for (int i = 0; i < enemiesInTrigger.Count; i++)
                    {

                        transform.LookAt(enemiesInTrigger[i].transform.position);

                        EHealthlv2 = enemiesInTrigger[i].gameObject.GetComponent<EnemySoldierHealth>();

                        if (EHealthlv2 != null)
                            EHealthlv2.DamageTaken();

                    }
                }
            }

            if ((Anim.GetCurrentAnimatorStateInfo(0).IsName("PowerAttack1")))
            {
                counter++;
                if (counter == 1)
                {


                    for (int i = 0; i < enemiesInTrigger.Count; i++)
                    {

                        transform.LookAt(enemiesInTrigger[i].transform.position);

                        EHealthlv2 = enemiesInTrigger[i].gameObject.GetComponent<EnemySoldierHealth>();


                        if (EHealthlv2 != null)
                            EHealthlv2.DamageTakenFromPowAttack();
                    }
                }
            }

        }



        // Attack3 is not checked here, so the swing attack does not damage GoodEnemy or BadEnemy
        // objects through this branch.
        if (Other.gameObject.tag == "GoodEnemy" || Other.gameObject.tag == "BadEnemy")
        {

            if (!enemiesInTrigger.Contains(Other.gameObject))
            {
                enemiesInTrigger.Add(Other.gameObject);
            }


            for (int i = enemiesInTrigger.Count - 1; i >= 0; i--)
            {

                if (enemiesInTrigger[i] == null)
                {

                    enemiesInTrigger.Remove(enemiesInTrigger[i]);

                }

            }

            if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2"))
            {
                counter++;

                if (counter == 1)
                {
                    for (int i = 0; i < enemiesInTrigger.Count; i++)
                    {

                        transform.LookAt(enemiesInTrigger[i].transform.position);


                        EHealth = enemiesInTrigger[i].gameObject.GetComponent<EnemyHealth>();

                        if (EHealth != null)
                            EHealth.DamageTaken();

                        // This logs once for every list entry, whether or not it has EnemyHealth.
                        Debug.Log("Damage Taken");

                    }
                }

            }


            if (Anim.GetCurrentAnimatorStateInfo(0).IsName("PowerAttack1"))

            {

                counter++;

                if (counter == 1)

                {

                    for (int i = 0; i < enemiesInTrigger.Count; i++)
                    {

                        transform.LookAt(enemiesInTrigger[i].transform.position);

                        EHealth = enemiesInTrigger[i].gameObject.GetComponent<EnemyHealth>();


                        if (EHealth != null)
                            EHealth.DamageTakenFromPowAttack();


                    }



                }

            }

        }


        // This branch has no null purge of its own, so destroyed entries are removed only by
        // Update's loop. The power attack is checked before normal attacks, and both share
        // counter.
        if (Other.gameObject.tag == "Bilu")

        {
            if (!enemiesInTrigger.Contains(Other.gameObject))
            {
                enemiesInTrigger.Add(Other.gameObject);
            }


            if (Anim.GetCurrentAnimatorStateInfo(0).IsName("PowerAttack1"))
            {
                counter++;
                if (counter == 1)
                {


                    for (int i = 0; i < enemiesInTrigger.Count; i++)
                    {

                        transform.LookAt(enemiesInTrigger[i].transform.position);

                        // Bilu uses DamageTakenFromPow rather than the DamageTakenFromPowAttack
                        // used by the other health types.
                        BHealth = enemiesInTrigger[i].gameObject.GetComponent<BiluHealthScript>();

                        if (BHealth != null)
                            BHealth.DamageTakenFromPow();


                    }
                }
            }

            if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") || (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack3")))
            {
                counter++;
                if (counter == 1)
                {
                    for (int i = 0; i < enemiesInTrigger.Count; i++)
                    {

                        transform.LookAt(enemiesInTrigger[i].transform.position);

                        BHealth = enemiesInTrigger[i].gameObject.GetComponent<BiluHealthScript>();

                        if (BHealth != null)
                            BHealth.DamageTaken();

                    }


                }
            }
        }



        // Has the same structure as the Bilu branch, using FlinHealthScript.
        if (Other.gameObject.tag == "Flin")

        {
            if (!enemiesInTrigger.Contains(Other.gameObject))
            {
                enemiesInTrigger.Add(Other.gameObject);
            }


            if (Anim.GetCurrentAnimatorStateInfo(0).IsName("PowerAttack1"))
            {
                counter++;
                if (counter == 1)
                {


                    for (int i = 0; i < enemiesInTrigger.Count; i++)
                    {

                        transform.LookAt(enemiesInTrigger[i].transform.position);

                        FHealth = enemiesInTrigger[i].gameObject.GetComponent<FlinHealthScript>();

                        if (FHealth != null)
                            FHealth.DamageTakenFromPow();


                    }
                }
            }
            if (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") || (Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack3")))
            {
                counter++;
                if (counter == 1)
                {
                    for (int i = 0; i < enemiesInTrigger.Count; i++)
                    {

                        transform.LookAt(enemiesInTrigger[i].transform.position);

                        FHealth = enemiesInTrigger[i].gameObject.GetComponent<FlinHealthScript>();

                        if (FHealth != null)
                            FHealth.DamageTaken();

                    }


                }
            }
        }
    }

    /// <summary>
    /// Checks the same fourteen tags as OnTriggerEnter.
    /// </summary>
    void OnTriggerExit(Collider Other)
	
	{
		
		if(Other.gameObject.tag == "GoodEnemy" || Other.gameObject.tag == "BadEnemy" || Other.gameObject.tag == "Bilu" || Other.gameObject.tag == "Flin" || Other.gameObject.tag == "EnemyLevel2" || Other.gameObject.tag == "Vulkan" || Other.gameObject.tag == "Geopardo" || Other.gameObject.tag == "Dazbog"  || Other.gameObject.tag == "Enemy"  || Other.gameObject.tag == "Guena"  || Other.gameObject.tag == "Asmodeous"  || Other.gameObject.tag == "Tani"  || Other.gameObject.tag == "Zahak"  || Other.gameObject.tag == "Aswathama"  )
		{
			
		    // Any listed tag leaving empties the whole list, not only that object. Enemies still
		    // inside are re-added on their next OnTriggerStay.
		    enemiesInTrigger.Clear();
			
		}
		
	}
	
}
