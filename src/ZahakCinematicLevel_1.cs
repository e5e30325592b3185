/*
 * Plays an opening cinematic in which the character starts at Position1 and walks toward Position2
 * with a NavMeshAgent. Meanwhile a close-up camera's field of view widens from 2, and the camera
 * object is switched off once the value passes 8. Entering a trigger tagged "Position2" stops the
 * walk, turns the character toward that camera, sets flags on the player, four enemies and Reina,
 * and activates barrier3.
 */
using UnityEngine;

public class ZahakCinematicLevel_1 : MonoBehaviour
{   
    public Animator Anim;
    public NavMeshAgent NavAgent;
    public GameObject TargetPlayer;
    /// <summary>
    /// OnTriggerEnter reads exactly four entries, and each needs an Enemy2AI component.
    /// </summary>
    public GameObject[] Enemy= new GameObject[4];
    public GameObject barrier3;
    ReinaAI Rai;
    public GameObject Reina;
    Enemy2AI E2ai;
    public bool CanWalk;
    PlayerMovement Pmov; 
    
    public GameObject ZakCam;
    public Transform Position1;
    public Transform Position2;

    

    
    // Start is called before the first frame update
    void Start()
    {   
        ZakCam.GetComponent<Camera>().fieldOfView = 2;
        CanWalk = true;
        Rai = Reina.GetComponent<ReinaAI>();
        Anim = GetComponent<Animator>();
        NavAgent = GetComponent<NavMeshAgent>();

        transform.position = Position1.position;
    }

    // Update is called once per frame

    void Update()
    {
       if(ZakCam.GetComponent<Camera>().fieldOfView <= 8)
       {
           // At 0.5 per second, growing from 2 to past 8 takes about 12 seconds.
           ZakCam.GetComponent<Camera>().fieldOfView += 0.5f  * Time.deltaTime;
       }
       else
        {
            ZakCam.SetActive(false);
        }
        if(CanWalk == true)
       {
           Anim.SetBool("CanWalk",true);
       }
       else
       {
           Anim.SetBool("CanWalk",false);
       }
       // The destination is reset every frame until the trigger disables the agent; a disabled
       // agent takes no destination.
       if(NavAgent.enabled)
           NavAgent.SetDestination(Position2.position);
    }
    void OnTriggerEnter(Collider Other)
    {
        if(Other.gameObject.tag == "Position2")
        {
            // With CanWalk false, Update sets the animator's CanWalk to false from the next frame
            // on.
            CanWalk = false;
            Pmov = TargetPlayer.GetComponent<PlayerMovement>();
            Pmov.IsBlocking = false;
            NavAgent.enabled = false;
            transform.LookAt(ZakCam.transform.position);
            for(int a=0; a < 4; a++)
            {
                E2ai = Enemy[a].GetComponent<Enemy2AI>();
                E2ai.HasAttacked = true;
            }
                Rai.CanChase = true;
                barrier3.SetActive(true);    
        }
    }
}
