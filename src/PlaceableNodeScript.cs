using UnityEngine;

public class PlaceableNodeScript : MonoBehaviour
{
    public ParticleSystem placementparticles;
    public ParticleSystem idleparticles;
    public ParticleSystem deleteparticles;
    public ParticleSystem draggingparticles;
    public float startsizeofbeam;
    public float endsizeofbeam;
    public bool reverseflow;

    // Start is called before the first frame update
    void Start()
    {
        // Widths apply once at start; changing the fields later has no effect. Needs a
        // LineRenderer on this object.
        GetComponent<LineRenderer>().SetWidth(startsizeofbeam, endsizeofbeam);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
