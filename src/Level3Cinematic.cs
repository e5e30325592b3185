/*
 * Plays a timed reveal. The camera aims at the spawn point, Dazbog appears at about 1 s, particle
 * effects 2 and 3 start at 3 s, the two soldiers appear at 4 s, and the camera switches off at 5
 * s. Each coroutine starts the next, so this order is fixed by the chain rather than by Update.
 */
using UnityEngine;
using System.Collections;

public class Level3Cinematic : MonoBehaviour 
{
	public GameObject DazbogPrefab;
	public GameObject DazbogSoldierPrefab1;
	public GameObject DazbogSoldierPrefab2;
	public Camera DazCamera;
	public Transform DazbogSpawnPoint;
	public Transform SoldiersSpawnPoint1;
	public Transform SoldiersSpawnPoint2;

	public GameObject particleEffect1;
	public GameObject particleEffect2;
	public GameObject particleEffect3;

	private Dazbog_Soldiers DSoldiers;

	/// <summary>
	/// a gates the Dazbog reveal and is never reset; b gates the soldier reveal.
	/// </summary>
	private int a, b, c;

	private DazbogAI dazAI;


	// Use this for initialization
	void Start () 
	{
		InvokeRepeating("SpawnSoldiers", 6f, 8f);

		dazAI = DazbogPrefab.GetComponent<DazbogAI> ();

		DazCamera.enabled = true;
		
		a = b = c = 0;
		DazCamera.transform.LookAt(DazbogSpawnPoint);
		particleEffect1.SetActive(true);

		StartCoroutine(SpawnDazbog());
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	IEnumerator SpawnDazbog()
	{
		yield return new WaitForSeconds(1f);
		a++;

		if (a == 1) 
		{
			DazbogPrefab.SetActive(true);
			DazbogPrefab.GetComponent<Animator>().SetBool("CanAttack2", true);
			dazAI.CanChase = true;
			DazbogPrefab.transform.LookAt(DazCamera.transform.position);
			particleEffect1.SetActive(false);

		}

		StartCoroutine(StartParticle2());
	}


	IEnumerator StartParticle2()
	{
		yield return new WaitForSeconds(2f);
		particleEffect2.SetActive(true);
		particleEffect3.SetActive(true);

		StartCoroutine(SpawnSoldiers());
	}

	IEnumerator SpawnSoldiers()
	{
		yield return new WaitForSeconds(1f);
		b++;
		
		if (b == 1) 
		{
			DazbogSoldierPrefab1.SetActive(true);
			DazbogSoldierPrefab1.transform.LookAt(DazCamera.transform.position);
			DazbogSoldierPrefab2.SetActive(true);
			DazbogSoldierPrefab2.transform.LookAt(DazCamera.transform.position);
			particleEffect2.SetActive(false);
			particleEffect3.SetActive(false);
			StartCoroutine(ResetCam());
		}
	}

	IEnumerator ResetCam()
	{
		yield return new WaitForSeconds(1f);
		DazCamera.enabled = false;
		
		// Clearing b lets a later SpawnSoldiers run pass its b == 1 check again.
		b = 0;
	}

}
