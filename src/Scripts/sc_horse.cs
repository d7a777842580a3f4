using UnityEngine;

public class sc_horse : MonoBehaviour 
{
		public int 	health 	= 500;
		public int 	health_max	= 500;
		public int 	team ;// 0 - враг, 1 - свои, 2 - нейтральный или бесхозный
		
		[SerializeField]
		private Transform 			collider_ 			;
		[SerializeField]
		private Transform 			body ;
		
		public float		speed 	= 50		;
		/// <summary>
		/// Scales both the rate at which the applied throttle catches up with the requested one and
		/// the turning rate.
		/// </summary>
		public float		quckly 	= 10		;
		
		[SerializeField]
		private AudioClip[] sound_idle ;
		[SerializeField]
		private ClassAudioClip[] sound_walk ;
		
		public Transform bone ;
		public Transform spear_pont ;
		
		public sc_game 	script_game ;
		public sc_man_new script_man ;
		
		private Animator		animator ;
		
		/// <summary>
		/// The smoothed control value that drives movement; each frame it eases toward
		/// throttle_temp, which only SetThrottle writes.
		/// </summary>
		private Vector3		throttle ;
		private Vector3		throttle_temp ;
		
		private bool 		in_camera ;
		private bool		death ;
		
		private float		sound_timer ;
		private float		idle_timer ;
		private float		idle_timer_max ;
		
		[SerializeField]
		private int 		sound_num ;
		
		[SerializeField]
		private float		velocity ;
	

		void	Start ()
		{
				if(GameObject.Find("Game") && !script_game)
				      script_game 		= GameObject.Find("Game").GetComponent<sc_game>();
					  
					  
            	animator		= body.GetComponent<Animator>();
            	idle_timer_max	= Random.Range(1f, 3f) ;
			    
				health 				= health_max ;
            	
                // InCamera schedules itself again every 3 seconds, so this single call starts a
                // recurring distance check.
                InCamera();
               	
		}
	
		  
		void	Update ()
		{
			if(!death && !script_game.pause)
			{

              	velocity = rigidbody.velocity.magnitude ;

              	// With quckly 10 and a 0.02 s frame, the factor is 0.02, so throttle closes 2% of
              	// the remaining gap that frame.
              	throttle 		= Vector3.Lerp(throttle, throttle_temp, quckly * 0.1f * Time.deltaTime) ;
              	
               	// Forward speed is throttle.z times a tenth of speed: with speed 50 and full
               	// throttle, that is 5 units per second along the horse's facing.
               	Vector3 velocity_new 	= transform.TransformDirection(Vector3.forward * throttle.z * (speed * 0.1f)) ;
               	
               	// Vertical velocity drops by a tenth of horizontal speed every frame, pressing the
               	// horse down harder the faster it moves; at 5 units per second it loses 0.5.
               	rigidbody.velocity 	= new Vector3(velocity_new.x, rigidbody.velocity.y-(new Vector3(rigidbody.velocity.x, 0, rigidbody.velocity.z).magnitude)/10, velocity_new.z) ;
              	
              	transform.Rotate(new Vector3(0, throttle.x, 0) * quckly * 5 * Time.deltaTime) ;
              	// The body leans sideways by throttle.x times velocity times 2 degrees.
              	body.localEulerAngles = new Vector3(0, 180, throttle.x * velocity * 2) ;
                if(throttle.magnitude > 0.1f)
                {
                	sound_timer +=	Time.deltaTime ;
                    // Step interval is 1/(1+0.15v), clamped to 0.4–1 s: 1 s when still, about 0.57
                    // s at 5, and 0.4 s from 10 upward.
                    if(sound_timer > Mathf.Clamp(1 / (1+velocity*0.15f), 0.4f, 1))
               		{
               			FootSteps();
               			sound_timer = 0 ;
               		}
                }
                else
                {
                 		idle_timer +=	Time.deltaTime ;
                 		
                 		// The first idle sound waits 1–3 s (set in Start), later ones 3–10 s, and
                 		// only while the horse is within 20 units of the camera.
                 		if(idle_timer > idle_timer_max && in_camera)
                 		{
	                 		audio.clip = sound_idle[Random.Range(0, sound_idle.Length)];
    		             	audio.Play();
        		        	idle_timer = 0 ; 
	                 		idle_timer_max = Random.Range(3f, 10f) ;
                 		}
                }
                
            	animator.SetFloat("throttle_hor", throttle.x,	 	0.15f, 1 * Time.deltaTime);
            	animator.SetFloat("throttle_ver", Mathf.Clamp(velocity*0.2f, -1, 1),		 	0.15f, 1 * Time.deltaTime);
               
			}
		}
		
		
		public	void	SetThrottle(Vector3 _throttle)
		{
           	throttle_temp = _throttle ;
           	// Reversing mirrors and halves steering, zeroes the unused y, and caps reverse at
           	// -0.3.
           	if(throttle_temp.z < 0)
        	   	throttle_temp = new Vector3(-throttle_temp.x/2, 0, Mathf.Clamp(throttle_temp.z, -0.3f, 1)) ;
		}
		
		private void	FootSteps()
		{
			if(!in_camera) return ;

			// Picks walk sound set 0 below speed 3.34, 1 below 6.67 and 2 above, so sound_walk
			// needs three entries.
			int _sound_num = Mathf.Clamp((int)Mathf.Floor(velocity*0.3f), 0, 2);
            audio.clip = sound_walk[_sound_num].sound[Random.Range(0, sound_walk[_sound_num].sound.Count)];
     		audio.Play();
     		
     		sound_num = _sound_num;
		}
		
		
		
		private void	InCamera()
		{
			// Rescheduled before the null check so polling continues until a game script exists.
			Invoke("InCamera", 3);

            if (!script_game) return;

			float		dist ;
			dist = Vector3.Distance(script_game._camera.position, transform.position);
			if(dist < 20)
	      		in_camera = true ;
	    	else
	    		in_camera = false ;
		}
		
		private void	InCamera50()
		{
			Invoke("InCamera50", 3);
			float		dist ;
			dist = Vector3.Distance(script_game._camera.position, transform.position);
			// Removes the horse once it is over 50 units from the camera; this loop is only
			// started by ManDeath and Death.
			if(dist > 50)
				Destroy(gameObject);
		}
		
		
		public	void ManDeath()
		{
			// The rider is gone, so the horse turns neutral and, after 5 s, walks forward at full
			// throttle.
			team = 2 ;
			script_man = null ;
			Invoke("InCamera50", 3) ;
			Invoke("ResetThrottle", 5) ;
		}
		
		public	void ResetThrottle()
		{
			SetThrottle(Vector3.forward);
		}
		

		public	void	Damage(float _damage, int _material = 1)
		{
			// Damage is truncated to an int, and the hit sound is chosen by the material index;
			// the death check stops a second Death call.
			health	-=	(int)_damage ;
			
			AudioSource.PlayClipAtPoint(script_game.sound_damage[_material].sound[Random.Range(0, script_game.sound_damage[_material].sound.Count)], transform.position, 1);
			if(health <= 0 && !death)
			{
				Death() ;
			}
		}
		
		
		public	void	Death()
		{
				audio.clip = script_game.sound_horse_death[Random.Range(0, script_game.sound_horse_death.Length)];
                audio.Play();
           		
           		if(script_man)
				   script_man.HorseDeath() ;
			
			 	Invoke("InCamera50", 3);
             	

				// Picks the standing or moving death animation.
				if(velocity < 1)
					animator.SetInteger("death", 1);
				else
					animator.SetInteger("death", 2);

				// Removes physics and both colliders; the disabled component and death flag keep
				// Update from moving the corpse.
				Destroy(rigidbody);
				Destroy(collider);
				Destroy(collider_.gameObject);
			
				script_man 	= null ;
				enabled		= false ;
				death		= true ;
		}
}
