/*
 * Steps a ball's height in FixedUpdate under gravity plus a spring that acts only below ground. In
 * Update it then places the object at that height, clamped to ground, and sets the stretch amount
 * from how deep it sinks.
 */
using UnityEngine;

[ExecuteInEditMode]
public class BallBounce : MonoBehaviour {

	public float ground = 0.0f;
	public float radius = 1.0f;
	public float spring = 10.0f;
	public float py = 1.0f;
	public float vel = 0.0f;
	public float mass = 1.0f;
	public float timescale = 1.0f;

	MegaStretch mod;
	MegaModifyObject modobj;

	void FixedUpdate () 
	{
		float dt = Time.fixedDeltaTime * timescale;

		float acc = -9.81f;

		if (py < ground)
		{
			// With py at -0.5, ground at 0, spring at 10 and mass at 1, this adds 5, so acc
			// becomes -4.81.
			acc += (spring * (ground - py)) / mass;
		}

		vel += acc * dt;

		py += vel * dt;
	}

	void Update () 
	{
		if ( mod == null )
		{
			mod = GetComponent<MegaStretch>();
			modobj = GetComponent<MegaModifyObject>();
		}

		if ( mod )
		{
			Vector3 pos = transform.position;

			float ht = py - ground;

			if ( ht > 0.0f )
				ht = 0.0f;

			float posy = py;

			if ( posy < ground )
				posy = ground;

			if ( mod.amount == 0.0f && ht == 0.0f )
				modobj.enabled = false;
			else
				modobj.enabled = true;

			// Since ht is at most zero, the amount is zero or negative; for example, sinking 0.5
			// with radius 1 gives -0.5.
			mod.amount = (ht / radius);

			pos.y = posy;
			transform.position = pos;
		}
	}
}
