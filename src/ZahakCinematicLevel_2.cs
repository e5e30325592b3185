/*
 * Runs a second cinematic. Start hides three objects, turns on Cam2 and spawns the player at
 * PlayerPos. Update sets the animator's CanAttack2 and starts a coroutine chain: after 1 second it
 * shows Particle1; after 1 more it shows Particle2 and hides the spawned player and Particle1;
 * after 5 more it hides Particle2; and after 1 more it activates TransitionWindow, about 8 seconds
 * from the start of the chain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ZahakCinematicLevel_2 : MonoBehaviour
{
    public GameObject Dis1;
    public GameObject Dis2;
    public GameObject Dis3;
    public GameObject Cam2;
    public Transform PlayerPos;
    public GameObject PlayerPrefab;
    Animator Anim;
    public GameObject Particle1;
    public GameObject Particle2;
    GameObject SpawnedPlayer;
    public GameObject TransitionWindow;
    // Start is called before the first frame update
    void Start()
    {
        Dis1.SetActive(false);
        Dis2.SetActive(false);
        Dis3.SetActive(false);
        Cam2.SetActive(true);
        Anim = GetComponent<Animator>();
        // SpawnedPlayer is the spawned player instance. StartParticle2 hides it when the second
        // effect plays.
        SpawnedPlayer = Instantiate(PlayerPrefab, PlayerPos.transform.position,Quaternion.identity);
    }

    // Update is called once per frame
    void Update()
    {
        Anim.SetBool("CanAttack2",true);
        StartCoroutine(StartParticle1());
    }

    IEnumerator StartParticle1()
    {
        yield return new WaitForSeconds(1);
        Particle1.SetActive(true);
        StartCoroutine(StartParticle2());
    }

    IEnumerator StartParticle2()
    {
        yield return new WaitForSeconds(1);
        Particle2.SetActive(true);
        SpawnedPlayer.SetActive(false);
        Particle1.SetActive(false);
        StartCoroutine(StopParticle2());
    }

    IEnumerator StopParticle2()
    {
        yield return new WaitForSeconds(5);
        Particle2.SetActive(false);
        StartCoroutine(StartNextScene());
    }

    IEnumerator StartNextScene()
    {
        yield return new WaitForSeconds(1);
        TransitionWindow.SetActive(true);
    }
}
