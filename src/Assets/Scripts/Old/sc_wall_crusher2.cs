/*
 * Drives a ram to a gate and hits it. Update moves forward until within gate_distance, then goes
 * kinematic and plays the hit animation. Without an animator it calls Shoot itself every 5
 * seconds, and Shoot deals 100 to 199 gate damage with a random sound. Once the gate is gone, the
 * ram backs away to 15 units and idles.
 */
using UnityEngine;

public class sc_wall_crusher2 : MonoBehaviour {

	[SerializeField]
	AudioClip[] sound_hit;
	[SerializeField]
	sc_gate gate_script;
	[SerializeField]
	Animator animator;
	
	Vector3 target_position;
	Vector3 angle;
	float distance;
	float angle_diff;
	bool rotate = true;
	[SerializeField]
	float speed = 10;
	[SerializeField]
	float rotation_speed = 2;
	[SerializeField]
	float gate_distance = 6;
	float timer;
	// Use this for initialization
	void Start () {
		// The gate position is cached here, so Update can still back away from it after the gate
		// is destroyed.
		target_position = gate_script.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	distance = Vector3.Distance(transform.position,target_position);
	angle = Quaternion.LookRotation(target_position-transform.position).eulerAngles;
	
		if(gate_script)
		if(distance>gate_distance)
		{
			angle_diff = Functions.AngleSingle180(transform.eulerAngles.y-angle.y);
			rigidbody.velocity = transform.TransformDirection(Vector3.forward*speed);
			Anim(1);
		}
		else
		{
			Anim(2);
			timer += Time.deltaTime;
			if(!animator && timer>=5)
			{
				Shoot();
				timer = 0;
			}
			// Kinematic mode holds the ram in place against the gate.
			if(!rigidbody.isKinematic) rigidbody.isKinematic = true;
		}
		else if(distance<15)
		{
			Anim(1);
			if(rigidbody.isKinematic) rigidbody.isKinematic = false;
			angle_diff = Functions.AngleSingle180(transform.eulerAngles.y-180);
			rigidbody.velocity = transform.TransformDirection(Vector3.back*speed);
		}
		else
		{
			Anim(0);
			// Turning stops for good once the ram is idle; nothing sets rotate back to true.
			rotate = false;
		}
		
		if(rotate)
		{
			if(angle_diff>2) transform.eulerAngles -= new Vector3(0,Time.deltaTime*rotation_speed,0);
			else if (angle_diff<-2) transform.eulerAngles += new Vector3(0,Time.deltaTime*rotation_speed,0);
		}
	}
	
	void Anim(int _anim)
	{
		if(animator) animator.SetInteger("doing", _anim);
	}
	
	public void Shoot()
	{
		audio.clip = sound_hit[Random.Range(0,sound_hit.Length)];
		audio.Play();
		gate_script.Damage(Random.Range(100,200),transform.TransformDirection(Vector3.forward));		
	}
}
