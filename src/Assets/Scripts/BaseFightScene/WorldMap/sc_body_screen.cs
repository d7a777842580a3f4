/*
 * Shows a rotatable preview of a unit, optionally mounted on a horse, or of a single weapon, with
 * camera viewpoints chosen by buttons. Activate shows or hides this object and its GUI, resets the
 * turn angle and picks a viewpoint; CreateUnit or CreateWeapon then builds the model. CreateUnit
 * picks random body and armor indices from the ClassGlobalUnit, takes prefabs from script_info
 * either directly or through Resources by name, attaches them to bones found by FindBones, and can
 * seat the rider on a horse bone. Update eases the camera and turns the preview while the back or
 * next button is held.
 */
using UnityEngine;

public class sc_body_screen : MonoBehaviour {
	
	public Transform create_point;
	public Transform create_point_horse;
	public Transform cameras;
	public Transform gui;
	[SerializeField]private RuntimeAnimatorController controller;
	
	[SerializeField]private gui_button2 	button_back;
	[SerializeField]private gui_button2 	button_next;
	[SerializeField]private gui_button2[] 	button_camera;
	
	[SerializeField]
	private sc_info script_info;
	
	[SerializeField]
	private Transform[] point_weapon;
	private Transform 	pelvus;
	private Transform 	spine_1;
	private Transform 	spine_2;
	private Transform 	head;
	private Transform 	foot_l;
	private Transform 	foot_r;
	private Transform 	fofearm_l;
	private Transform 	fofearm_r;
	private Transform 	hand_l;
	private Transform 	hand_r;
	
	private Transform 	item_l;
	private Transform 	item_r;

	[SerializeField]
	private Transform camera_tr;
	[SerializeField]
	private Transform weapon_point;
	[SerializeField]
	private Transform[] point;
	
	[SerializeField]
	private Transform[] camera_point;
	[SerializeField]private float angle;
	private int camera_index;
	
	private Transform 	unit;
	private Transform 	weapon;
	private Transform 	horse;
	
	void Start()
	{
	}
	
	void Update () 
	{
		// Viewpoint buttons are only polled while the camera and current viewpoint exist; if
		// several are pressed in one frame, the last one in the array wins.
		if(camera_tr && camera_point[camera_index])
		{
			camera_tr.position = 	Vector3.Lerp(camera_tr.position, 	camera_point[camera_index].position, 10*Time.deltaTime);
			// Euler angles are interpolated per component rather than as a rotation, so for
			// example going from 350 to 10 degrees the value passes through 180.
			camera_tr.eulerAngles = Vector3.Lerp(camera_tr.eulerAngles, camera_point[camera_index].eulerAngles, 10*Time.deltaTime);
			
			for(int i=0; i<button_camera.Length; i++)
			{
				if(button_camera[i].down_pressed)
				{
					camera_index=i;
				}
			}
		}

		if(unit)
		{			
			// Holding back turns the preview at 50 degrees per second one way and next the other;
			// back wins if both are held.
			if(button_back.pressed)
			{
				angle-=50*Time.deltaTime;
			}
			else
				if(button_next.pressed)
				{
					angle+=50*Time.deltaTime;
				}

			// Rider and horse points both face angle+180, so right after Activate sets angle to 20
			// they face 200 degrees about Y.
			create_point.transform.eulerAngles = new Vector3(0, angle+180, 0);
			create_point_horse.transform.eulerAngles = new Vector3(0, angle+180, 0);
		}
		
		if(weapon)
		{
			// The weapon turns with the same angle but without the 180 offset, and its current Z
			// tilt is kept.
			weapon_point.transform.eulerAngles = new Vector3(0, angle, weapon_point.eulerAngles.z);
		}
		
	}
	
	public void CreateUnit(ClassGlobalUnit _unit, bool _sword, bool _bow, bool _shield, bool _player, bool _horse = false)
	{				
		int head_index = 1;
		if(_unit.body.Length >0)
		{
			head_index = _unit.body[0].value[Random.Range(0, _unit.body[0].value.Length)];
		}
		int hair_index = 1;
		if(_unit.body.Length >0)
		{
			hair_index = _unit.body[1].value[Random.Range(0, _unit.body[1].value.Length)];
		}		
		
		int helmet_index = _unit.armor[0].value[Random.Range(0, _unit.armor[0].value.Length)];
		int armor_index = _unit.armor[1].value[Random.Range(0, _unit.armor[1].value.Length)];
		int boots_index = _unit.armor[2].value[Random.Range(0, _unit.armor[2].value.Length)];
		int shield_index = _unit.armor[3].value[Random.Range(0, _unit.armor[3].value.Length)];
		int weapon_index = _unit.armor[4].value[Random.Range(0, _unit.armor[4].value.Length)];
		int bow_index = _unit.armor[5].value[Random.Range(0, _unit.armor[5].value.Length)];
		// Slot 6 selects the horse, so _unit.armor needs at least seven entries here.
		int horse_index = _unit.armor[6].value[Random.Range(0, _unit.armor[6].value.Length)];
		
		if(armor_index == 0)
		{
			armor_index=100;
		}
		
		if(boots_index == 0)
		{
			boots_index=101;
		}
		
		// hide comes from the armor object's value[0] flag; when set, hands, boots, hair, head,
		// shield, weapon and bow are all skipped, leaving only the body and any helmet.
		bool hide = script_info.objects[armor_index].value[0];
		
		if(unit)
		{
			Destroy(unit.gameObject);
		}
		
		// Any weapon from CreateWeapon and any earlier horse are destroyed too, so a unit preview
		// replaces whatever was shown before.
		if(weapon)
		{
			Destroy(weapon.gameObject);
		}
		
		if(horse)
		{
			Destroy(horse.gameObject);
		}
		

		// Uses the prefab reference when assigned, otherwise loads it from Resources by the name
		// in objects_name at the same index; CreateArmor follows the same rule.
		if(script_info.objects[armor_index].objects[0])
		{
			unit = Instantiate(script_info.objects[armor_index].objects[0]) as Transform;
		}
		else
		{
			unit = Instantiate(Resources.Load(script_info.objects[armor_index].objects_name[0], typeof(Transform)) ) as Transform;
		}

		
		// The model is parented to create_point and zeroed locally, so Update's rotation of
		// create_point turns it.
		unit.parent = create_point;
		unit.localPosition = Vector3.zero;
		unit.localEulerAngles = Vector3.zero;
		
		// The model must carry an Animator; its controller is replaced with the one set on this
		// component.
		unit.GetComponent<Animator>().runtimeAnimatorController=controller;
		
		
		// Removes the model's Rigidbody so physics no longer moves the preview.
		Destroy(unit.rigidbody);
	
		FindBones(unit);
		
		// Hands and boots are added only for visible armor whose type2 is 0.
		if(!hide && script_info.objects[armor_index].type2 == 0)
		{
			CreateArmor(script_info.hand[0], null, 0, hand_l);
			CreateArmor(script_info.hand[1], null, 1, hand_r);
			
			CreateArmor(null, script_info.objects[boots_index], 0, foot_l);		
			CreateArmor(null, script_info.objects[boots_index], 1, foot_r);	
		}
		
		// A chosen helmet is added even when hide is set; hair needs no helmet plus the same
		// checks as hands, and here gets no colour.
		if(helmet_index > 0)
		{			
			CreateArmor(null, script_info.objects[helmet_index], 0, head);		
		}
		else
			if(hair_index > 0 && !hide && script_info.objects[armor_index].type2 == 0)
			{
				Transform _object = CreateArmor(script_info.hair[hair_index], null, 0, head);
			}
		
		// A weapon of type2 2 forces the shield off before the shield check.
		if(script_info.objects[weapon_index].type2 == 2)
		{
			_shield = false;
		}
		if(_shield && shield_index > 0 && !hide)
		{
			CreateArmor(null, script_info.objects[shield_index], 0, fofearm_l);					
		}
		
		// Mount choice: type2 other than 1 or 2 uses point 0; type2 2 with name_index 4 uses point
		// 3; every other type 1 or 2 uses point 1, so type2 1 always ends at point 1.
		if(_sword && weapon_index > 0 && !hide)
		{
			if(script_info.objects[weapon_index].type2 != 2 && script_info.objects[weapon_index].type2 != 1)
			{
				CreateArmor(null, script_info.objects[weapon_index], 0, point[0]);					
			}
			else
				if(script_info.objects[weapon_index].type2 == 2 && script_info.objects[weapon_index].name_index == 4)
				{
					CreateArmor(null, script_info.objects[weapon_index], 0, point[3]);
				}
				else
				{
					CreateArmor(null, script_info.objects[weapon_index], 0, point[1]);					
				}
		}
		
		// A bow uses objects[1] on the thorax and objects[0] at mount point 2.
		if(_bow && bow_index > 0 && !hide)
		{
			CreateArmor(null, script_info.objects[bow_index], 1, spine_2);
			CreateArmor(null, script_info.objects[bow_index], 0, point[2]);					
		}
		
		// The head needs no helmet or the helmet's value[0] flag, and also visible armor of type2
		// 0.
		if(script_info.objects[helmet_index].value[0] || helmet_index == 0)
		{
			if(!hide && script_info.objects[armor_index].type2 == 0)
			{
				CreateArmor(script_info.head[head_index], null, 0, head);	
			}
		}
		
		// The horse is built only when asked for and slot 6 is nonzero; the rider is then
		// reparented to the bone held by the horse's sc_horse and zeroed there.
		if(_horse && horse_index > 0)
		{
			if(script_info.objects[horse_index].objects[0])
			{
				horse = Instantiate(script_info.objects[horse_index].objects[0]) as Transform;
			}
			else
			{
				horse = Instantiate(Resources.Load(script_info.objects[horse_index].objects_name[0], typeof(Transform)) ) as Transform;
			}
						
			horse.parent = create_point_horse;
			horse.localPosition = Vector3.zero;	
			horse.localEulerAngles = Vector3.zero;
			
			unit.parent = horse.GetComponent<sc_horse>().bone;
			unit.localPosition = new Vector3(0, 0, 0);
			unit.localEulerAngles = Vector3.zero;
			
			// The horse's sc_horse script, its child named collider, its Rigidbody and its
			// Collider are destroyed; a horse without a child named collider makes this line call
			// gameObject on null.
			Destroy(horse.GetComponent<sc_horse>());
			Destroy(horse.FindChild("collider").gameObject);
			
			Destroy(horse.rigidbody);
			Destroy(horse.collider);
			
			
			unit.GetComponent<Animator>().SetBool("horse", true);
			
			// The camera rig is raised 0.5 units for a mounted unit and reset to 0 otherwise,
			// since a call may follow an earlier mounted preview.
			cameras.localPosition = new Vector3(0.0f, 0.5f, 0.0f);
		}
		else
		{
			cameras.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		}
			
	}
	
	/// <summary>
	/// Same bone lookup as in sc_body, plus a fourth mount point on the thorax that fills point[3].
	/// </summary>
	private void FindBones(Transform _unit)
	{
		pelvus   	 = _unit.FindChild("abdomen");
		spine_1   	 = pelvus.FindChild("spine");
		foot_l 	 	 = pelvus.FindChild("thigh.L").FindChild("calf.L");
		foot_r 	 	 = pelvus.FindChild("thigh.R").FindChild("calf.R");
		spine_2		 = spine_1.FindChild("thorax");
		head		 = spine_2.FindChild("head");
		fofearm_l	 = spine_2.FindChild("shoulder.L").FindChild("upperarm.L").FindChild("forearm.L");
		fofearm_r	 = spine_2.FindChild("shoulder.R").FindChild("upperarm.R").FindChild("forearm.R");
		hand_l 		 = fofearm_l.FindChild("hand.L");
		hand_r 		 = fofearm_r.FindChild("hand.R");
		
		item_l		 = hand_l.FindChild("item.L");
		item_r		 = hand_r.FindChild("item.R");
		
		CreatePoint(0,spine_1);
		CreatePoint(1,spine_2);
		CreatePoint(2,spine_2);
		CreatePoint(3,spine_2);
	}
	
	/// <summary>
	/// Prefab source order: a non-null _object wins, then the class's objects[_object_index], then
	/// Resources.Load by objects_name at that index; for example CreateArmor(null, boots, 1,
	/// foot_r) takes the boots' second prefab.
	/// </summary>
	public Transform CreateArmor(Transform _object, ClassObject _object_class, int _object_index, Transform _bone)
	{		
		Transform prefab;
		
		if(_object)
		{
			prefab = _object;
		}
		else
			if(_object_class.objects[_object_index])
			{
				prefab = _object_class.objects[_object_index];
			}
			else
			{
				prefab = Resources.Load(_object_class.objects_name[_object_index], typeof(Transform)) as Transform;					
			}
		
		Transform item = Instantiate(prefab) as Transform;
		item.parent = _bone;
		
		item.localPosition = Vector3.zero;
		item.localEulerAngles = Vector3.zero;
		
		return item;
	}
	
	/// <summary>
	/// Spawns the mount prefab for this slot on a bone and stores its first child in point as the
	/// attachment for weapons.
	/// </summary>
	public void CreatePoint(int _point, Transform _bone)
	{
		Transform item = Instantiate(point_weapon[_point]) as Transform;
		item.parent = _bone;
		
		item.localPosition = Vector3.zero;
		item.localEulerAngles = Vector3.zero;
		
		point[_point]=item.GetChild(0);
	}
	
	/// <summary>
	/// Spawns one weapon on weapon_point from objects[0] directly, with no Resources fallback;
	/// Update then turns it while weapon is set.
	/// </summary>
	public void CreateWeapon(int _object)
	{
		weapon = Instantiate(script_info.objects[_object].objects[0]) as Transform;		
		weapon.parent = weapon_point;		
		weapon.localPosition = Vector3.zero;
		weapon.localEulerAngles = Vector3.zero;
	}
	
	/// <summary>
	/// Shows or hides this preview and its GUI separately, resets the turn angle to 20 degrees and
	/// selects the camera viewpoint.
	/// </summary>
	public void Activate(bool _activate, bool _gui, int _camera=0)
	{
		angle = 20;
		gameObject.SetActive(_activate);
		gui.gameObject.SetActive(_gui);
		
		camera_index = _camera;
	}
}
