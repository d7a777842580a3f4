/*
 * Gate with health: each hit lowers its health and pushes both leaves. At 0 or below, the intact
 * gate is swapped for a debris model, the blocking object is turned off, attacks are allowed,
 * sc_game forgets the gate and the gate object is destroyed. The debris follows 5 s later. OnGUI
 * draws a health bar above the gate while it stands.
 */
using UnityEngine;

public class sc_gate : MonoBehaviour 
{
	[SerializeField]
	private Texture2D[] textures;

	public Transform gate;
	public Transform gate_destoy;
	public Transform gate_0;
	public Transform gate_1;
	public Transform stop_ob;
	
	[SerializeField]
	private AudioSource sound_crush;
	
	public int health = 1000;
	public int health_max = 1000;
	
	[SerializeField]
	private sc_game script_game;
	[SerializeField]
	private sc_fight script_fight;
	
	void Start () 
	{
		// The bar is measured against the starting health, so a gate always starts with a full
		// bar.
		health_max = health;
	}
	
	void Update () 
	{
	
	}
	
	public void Damage(int _power, Vector3 _direction)
	{
		health -= _power;
		
		gate_0.rigidbody.AddForceAtPosition(_direction * 1000, transform.position + new Vector3(0, 5, 0));
		gate_1.rigidbody.AddForceAtPosition(_direction * 1000, transform.position + new Vector3(0, 5, 0));
		
		if(health <= 0)
		{
			tag = "Untagget";
			
			gate.gameObject.SetActive(false);
			gate_destoy.gameObject.SetActive(true);
			stop_ob.gameObject.SetActive(false);
			
			gate_destoy.audio.Play();
			
			// The debris is detached first, so destroying the gate object does not take it along.
			gate_destoy.parent = null;
			
			script_fight.can_attack = true;
			
			script_game.gate = null;
			
			Destroy(this);
			Destroy(gameObject);
			Destroy(gate_destoy.gameObject, 5);
		}
	}
	
	void OnGUI()
	{
		if(health > 0)
		{
			Vector3 pos = Camera.main.WorldToScreenPoint(transform.position + new Vector3(0, 2, 0));
			Vector3 pos2 = Camera.main.transform.InverseTransformPoint(transform.position + new Vector3(0, 2, 0));
		
			// Integer division: 1920+1080 gives a 100 px bar, 10 px tall. At health 500 of 1000,
			// the blue part is 50 px.
			float temp_gui = (Screen.height + Screen.width)/30;
			
			// Only drawn when the point is in front of the camera. The y value is flipped because
			// GUI coordinates run downward.
			if(pos2.z > 0)
			{
				GUI.color = Color.white;
				GUI.DrawTexture(new Rect(pos.x - temp_gui/2, Screen.height - pos.y - temp_gui/5, temp_gui, temp_gui/10), textures[0]);
				
				GUI.color = Color.blue;
				GUI.DrawTexture(new Rect(pos.x - temp_gui/2, Screen.height - pos.y - temp_gui/5, temp_gui/health_max * health, temp_gui/10), textures[1]);
			}
		}
	}
}
