/*
 * Scatters prefab copies at random positions during Awake, before Start runs on objects in the
 * scene. Sharks are optional and get random rotations in one region, and growable objects follow
 * unrotated in a small box.
 */
using UnityEngine;

public class SpawnObjects : MonoBehaviour {

    public GameObject sharkprefab;
    public GameObject growableobject1;
    public int amountofsharks;
    public int amountofgrowables_basic;
    public bool spawnsharks;

    void SpawnSharks()
    {
        for (int i = 0; i < amountofsharks; i++)
        {
            // Integer Random.Range excludes its maximum, so x falls in -2100 to -501, z in -130 to
            // 999, and height is fixed at 250.
            Vector3 blegh = new Vector3(UnityEngine.Random.Range(-2100, -500), 250, UnityEngine.Random.Range(-130, 1000)); // Island location
            Vector3 ROT = new Vector3(UnityEngine.Random.Range(0, 360), UnityEngine.Random.Range(0, 360), UnityEngine.Random.Range(0, 360));
            Instantiate(sharkprefab, blegh, Quaternion.Euler(ROT));
        }
    }
    void SpawnGrowableObjects()
    {
        // A zero or negative count spawns nothing.
        for (int i = 0; i < amountofgrowables_basic; i++)
        {
            //Randmpos
            Vector3 blegh = new Vector3(UnityEngine.Random.Range(100, 200), UnityEngine.Random.Range(10, 30), UnityEngine.Random.Range(100, 200));
            //Spawn the randos
            Instantiate(growableobject1, blegh, Quaternion.identity);
        }
    }
	// Use this for initialization

    void Awake()
    {

        if (spawnsharks)
        {
            SpawnSharks();
        }
        SpawnGrowableObjects();
    }

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
