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
		if(camera_tr && camera_point[camera_index])
		{
			camera_tr.position = 	Vector3.Lerp(camera_tr.position, 	camera_point[camera_index].position, 10*Time.deltaTime);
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
			if(button_back.pressed)
			{
				angle-=50*Time.deltaTime;
			}
			else
				if(button_next.pressed)
				{
					angle+=50*Time.deltaTime;
				}

			create_point.transform.eulerAngles = new Vector3(0, angle+180, 0);
			create_point_horse.transform.eulerAngles = new Vector3(0, angle+180, 0);
		}
		
		if(weapon)
		{
			weapon_point.transform.eulerAngles = new Vector3(0, angle, weapon_point.eulerAngles.z);
		}
		
	}
	
	public void CreateUnit(ClassGlobalUnit _unit, bool _sword, bool _bow, bool _shield, bool _player, bool _horse = false)
	{				
		int v11 = 1;
		if(_unit.body.Length >0)
		{
			v11 = _unit.body[0].value[Random.Range(0, _unit.body[0].value.Length)];
		}
		int v12 = 1;
		if(_unit.body.Length >0)
		{
			v12 = _unit.body[1].value[Random.Range(0, _unit.body[1].value.Length)];
		}		
		
		int v21 = _unit.armor[0].value[Random.Range(0, _unit.armor[0].value.Length)];
		int v22 = _unit.armor[1].value[Random.Range(0, _unit.armor[1].value.Length)];
		int v23 = _unit.armor[2].value[Random.Range(0, _unit.armor[2].value.Length)];
		int v24 = _unit.armor[3].value[Random.Range(0, _unit.armor[3].value.Length)];
		int v26 = _unit.armor[4].value[Random.Range(0, _unit.armor[4].value.Length)];
		int v27 = _unit.armor[5].value[Random.Range(0, _unit.armor[5].value.Length)];
		int v28 = _unit.armor[6].value[Random.Range(0, _unit.armor[6].value.Length)];
		
		if(v22 == 0)
		{
			v22=100;
		}
		
		if(v23 == 0)
		{
			v23=101;
		}
		
		bool hide = script_info.objects[v22].value[0];
		
		if(unit)
		{
			Destroy(unit.gameObject);
		}
		
		if(weapon)
		{
			Destroy(weapon.gameObject);
		}
		
		if(horse)
		{
			Destroy(horse.gameObject);
		}
		

		if(script_info.objects[v22].objects[0])
		{
			unit = Instantiate(script_info.objects[v22].objects[0]) as Transform;
		}
		else
		{
			unit = Instantiate(Resources.Load(script_info.objects[v22].objects_name[0], typeof(Transform)) ) as Transform;
		}

		
		unit.parent = create_point;
		unit.localPosition = Vector3.zero;
		unit.localEulerAngles = Vector3.zero;
		
		unit.GetComponent<Animator>().runtimeAnimatorController=controller;
		
		
		Destroy(unit.rigidbody);
	
		FindBones(unit);
		
		if(!hide && script_info.objects[v22].type2 == 0)
		{
			CreateArmor(script_info.hand[0], null, 0, hand_l);
			CreateArmor(script_info.hand[1], null, 1, hand_r);
			
			CreateArmor(null, script_info.objects[v23], 0, foot_l);		
			CreateArmor(null, script_info.objects[v23], 1, foot_r);	
		}
		
		if(v21 > 0)
		{			
			CreateArmor(null, script_info.objects[v21], 0, head);		
		}
		else
			if(v12 > 0 && !hide && script_info.objects[v22].type2 == 0)
			{
				Transform _object = CreateArmor(script_info.hair[v12], null, 0, head);
			}
		
		if(script_info.objects[v26].type2 == 2)
		{
			_shield = false;
		}
		if(_shield && v24 > 0 && !hide)
		{
			CreateArmor(null, script_info.objects[v24], 0, fofearm_l);					
		}
		
		if(_sword && v26 > 0 && !hide)
		{
			if(script_info.objects[v26].type2 != 2 && script_info.objects[v26].type2 != 1)
			{
				CreateArmor(null, script_info.objects[v26], 0, point[0]);					
			}
			else
				if(script_info.objects[v26].type2 == 2 && script_info.objects[v26].name_index == 4)
				{
					CreateArmor(null, script_info.objects[v26], 0, point[3]);
				}
				else
				{
					CreateArmor(null, script_info.objects[v26], 0, point[1]);					
				}
		}
		
		if(_bow && v27 > 0 && !hide)
		{
			CreateArmor(null, script_info.objects[v27], 1, spine_2);
			CreateArmor(null, script_info.objects[v27], 0, point[2]);					
		}
		
		if(script_info.objects[v21].value[0] || v21 == 0)
		{
			if(!hide && script_info.objects[v22].type2 == 0)
			{
				CreateArmor(script_info.head[v11], null, 0, head);	
			}
		}
		
		if(_horse && v28 > 0)
		{
			if(script_info.objects[v28].objects[0])
			{
				horse = Instantiate(script_info.objects[v28].objects[0]) as Transform;
			}
			else
			{
				horse = Instantiate(Resources.Load(script_info.objects[v28].objects_name[0], typeof(Transform)) ) as Transform;
			}
						
			horse.parent = create_point_horse;
			horse.localPosition = Vector3.zero;	
			horse.localEulerAngles = Vector3.zero;
			
			unit.parent = horse.GetComponent<sc_horse>().bone;
			unit.localPosition = new Vector3(0, 0, 0);
			unit.localEulerAngles = Vector3.zero;
			
			Destroy(horse.GetComponent<sc_horse>());
			Destroy(horse.FindChild("collider").gameObject);
			
			Destroy(horse.rigidbody);
			Destroy(horse.collider);
			
			
			unit.GetComponent<Animator>().SetBool("horse", true);
			
			cameras.localPosition = new Vector3(0.0f, 0.5f, 0.0f);
		}
		else
		{
			cameras.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		}
			
	}
	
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
	
	public Transform CreateArmor(Transform _object, ClassObject _object_class, int _object_index, Transform _bone)
	{		
		Transform aa;
		
		if(_object)
		{
			aa = _object;
		}
		else
			if(_object_class.objects[_object_index])
			{
				aa = _object_class.objects[_object_index];
			}
			else
			{
				aa = Resources.Load(_object_class.objects_name[_object_index], typeof(Transform)) as Transform;					
			}
		
		Transform item = Instantiate(aa) as Transform;
		item.parent = _bone;
		
		item.localPosition = Vector3.zero;
		item.localEulerAngles = Vector3.zero;
		
		return item;
	}
	
	public void CreatePoint(int _point, Transform _bone)
	{
		Transform item = Instantiate(point_weapon[_point]) as Transform;
		item.parent = _bone;
		
		item.localPosition = Vector3.zero;
		item.localEulerAngles = Vector3.zero;
		
		point[_point]=item.GetChild(0);
	}
	
	public void CreateWeapon(int _object)
	{
		weapon = Instantiate(script_info.objects[_object].objects[0]) as Transform;		
		weapon.parent = weapon_point;		
		weapon.localPosition = Vector3.zero;
		weapon.localEulerAngles = Vector3.zero;
	}
	
	public void Activate(bool _activate, bool _gui, int _camera=0)
	{
		angle = 20;
		gameObject.SetActive(_activate);
		gui.gameObject.SetActive(_gui);
		
		camera_index = _camera;
	}
}
