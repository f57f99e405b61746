/*
 * Particle hits grow the object and shift its colour from brown toward green. Between hits, Update
 * shrinks it and lets lerpvalue decay. Once lerpvalue reaches 1, the child particle system plays
 * and the shrinking stops for good.
 */
using UnityEngine;

public class shrinkinggardenobject : MonoBehaviour 
{

	public Vector3 scalefactor;
	public Vector3 scaledownfactor;
	public Color startcolor;

	float lerpvalue;
	bool growingcomplete;

	ParticleSystem growingcompleteparticles;

	// Use this for initialization
	void Start () 
	{
		growingcomplete = false;

		scaledownfactor = new Vector3 (0.01f,0.01f,0.01f);
		scalefactor = new Vector3 (0.1f,0.1f,0.1f);
		startcolor = new Color (139f/255f,69f/255f,19f/255f);
		lerpvalue = 0;
		this.gameObject.GetComponent <MeshRenderer>().material.color = startcolor;



		growingcompleteparticles = GetComponentInChildren <ParticleSystem>();

	}







	
	// Update is called once per frame
	void Update () 
	{

		// This takes 0.01 per axis off the scale every frame, while lerpvalue drops by 0.1 per
		// second.
		if (lerpvalue >0 && !growingcomplete) 
		{
			transform.localScale -= scaledownfactor;
			lerpvalue-=Time.deltaTime*0.1f;
		}

		if (lerpvalue <1) 
		{
			this.gameObject.GetComponent <MeshRenderer>().material.color = Color.Lerp (startcolor,Color.green, lerpvalue);
		}
	}

	void OnParticleCollision ()
	{
		
		if(lerpvalue<1)
		{
			// Each collision call adds the frame time. At 60 fps that is about 0.017, so roughly
			// 60 hit frames are needed to reach 1, each adding 0.1 to every scale axis.
			lerpvalue +=Time.deltaTime*1f;
			transform.localScale += scalefactor;

		}

		// growingcomplete latches, so the particles play only once.
		if(lerpvalue>=1 && !growingcomplete)
		{

			growingcompleteparticles.Play ();
			growingcomplete = true;

		}
	}



}
