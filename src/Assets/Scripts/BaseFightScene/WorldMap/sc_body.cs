/*
 * Builds a preview character from a ClassGlobalUnit and eases a camera toward one of several fixed
 * viewpoints. CreateUnit picks one random index per body and armor slot, replaces any previous
 * model with the chosen armor's prefab from script_info, then FindBones caches the bone Transforms
 * and spawns weapon mount points into point. CreateArmor then parents copies of hands, helmet or
 * hair, boots, shield, weapon, bow and head to those bones. Update only moves the camera; the bone
 * fields and point entries are valid only after CreateUnit.
 */
using UnityEngine;

public class sc_body : MonoBehaviour {

	public Transform create_point;

	[SerializeField]private gui_button2 	button_back;


	[SerializeField]
	private sc_info script_info;
	[SerializeField]
	private sc_game script_game;
	
	private Transform 	unit;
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
	private Transform[] point;
	
	[SerializeField]
	private Transform[] camera_point;
	private float angle;
	private int camera_index;
	
	void Start()
	{

	}
	
	void Update () 
	{
		// Skips easing while the camera or the chosen viewpoint Transform is unassigned.
		if(camera_tr && camera_point[camera_index])
		{
			// Lerp by 10*deltaTime closes that fraction of the remaining gap each frame; at 60 fps
			// that is about 10/60, or 0.17, so the camera slows as it nears the viewpoint.
			camera_tr.position = 	Vector3.Lerp(camera_tr.position, 	camera_point[camera_index].position, 10*Time.deltaTime);
			camera_tr.rotation = Quaternion.Slerp(camera_tr.rotation, camera_point[camera_index].rotation, 10*Time.deltaTime);
		}
		
	}
	
	public void CreateUnit(ClassGlobalUnit _unit, bool _sword, bool _bow, bool _shield, int _camera)
	{
		camera_index=_camera;				
		
		
		// Default 1 stays when the unit has no body entries; Random.Range with ints excludes its
		// upper bound, so any of the value.Length entries can be picked.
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
		
		// Each armor slot 0 to 5 picks one random index into script_info.objects; a 0 in a slot
		// means nothing is chosen for it in the checks below.
		int helmet_index = _unit.armor[0].value[Random.Range(0, _unit.armor[0].value.Length)];
		int armor_index = _unit.armor[1].value[Random.Range(0, _unit.armor[1].value.Length)];
		int boots_index = _unit.armor[2].value[Random.Range(0, _unit.armor[2].value.Length)];
		int shield_index = _unit.armor[3].value[Random.Range(0, _unit.armor[3].value.Length)];
		int weapon_index = _unit.armor[4].value[Random.Range(0, _unit.armor[4].value.Length)];
		int bow_index = _unit.armor[5].value[Random.Range(0, _unit.armor[5].value.Length)];
		
		// An armor of 0 becomes object 100 and boots of 0 become object 101, so there is always a
		// body and a boot prefab to spawn.
		if(armor_index == 0)
		{
			armor_index=100;
		}
		
		if(boots_index == 0)
		{
			boots_index=101;
		}
		
		// Destroying the previous model's GameObject also removes everything parented to it, so
		// only one preview exists.
		if(unit)
		{
			Destroy(unit.gameObject);
		}

		// The chosen armor's first prefab is the skinned model; FindBones expects it to contain
		// the abdomen bone chain.
		unit = Instantiate(script_info.objects[armor_index].objects[0], create_point.position, create_point.rotation) as Transform;
		unit.parent = transform;
		// FindBones must run before any CreateArmor call, since those parent to the bone fields
		// and point entries it fills.
		FindBones(unit);
		
		CreateArmor(script_info.hand[0], hand_l);
		CreateArmor(script_info.hand[1], hand_r);		
		
		// A helmet replaces hair; hair is spawned only when helmet_index is 0, and then its first
		// two children, which must have renderers, get one random colour from
		// script_game.color_hair.
		if(helmet_index > 0)
		{
			CreateArmor(script_info.objects[helmet_index].objects[0], head);		
		}
		else
			if(hair_index > 0)
			{
				Transform _object = CreateArmor(script_info.hair[hair_index], head);
				Color color = script_game.color_hair[Random.Range(0, script_game.color_hair.Length)];
				
				_object.GetChild(0).renderer.material.color = color;
				_object.GetChild(1).renderer.material.color = color;
			}
	
		// The boots object holds two prefabs, index 0 for the left calf and 1 for the right.
		CreateArmor(script_info.objects[boots_index].objects[0], foot_l);		
		CreateArmor(script_info.objects[boots_index].objects[1], foot_r);	
		
		if(_shield && shield_index > 0)
		{
			CreateArmor(script_info.objects[shield_index].objects[0], fofearm_l);					
		}
		
		
		// A weapon whose type2 is 2 goes to mount point 1, any other to point 0; both need _sword
		// and a nonzero weapon_index.
		if(_sword && weapon_index > 0 && script_info.objects[weapon_index].type2 != 2)
		{
			CreateArmor(script_info.objects[weapon_index].objects[0], point[0]);					
		}
		else
			if(_sword && weapon_index > 0)
			{
				CreateArmor(script_info.objects[weapon_index].objects[0], point[1]);					
			}
			
		// A bow uses two prefabs: objects[1] on the thorax and objects[0] at mount point 2.
		if(_bow && bow_index > 0)
		{
			CreateArmor(script_info.objects[bow_index].objects[1], spine_2);
			CreateArmor(script_info.objects[bow_index].objects[0], point[2]);					
		}

		// The head mesh is added when the helmet object's value[0] flag is set or there is no
		// helmet; the flag is read first, so objects[0] also needs a value array.
		if(script_info.objects[helmet_index].value[0] || helmet_index == 0)
		{
			CreateArmor(script_info.head[head_index], head);	
		}
		
		// Scales the finished model, with all attached parts, to 10 on each axis relative to this
		// object.
		unit.localScale = new Vector3(10, 10, 10);
	}
	
	/// <summary>
	/// Looks up bones by exact child names along a fixed path from abdomen, so the model must
	/// contain this hierarchy or a later FindChild is called on null.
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


		// Mount points 0 to 2 are spawned on each new model, overwriting the matching entries in
		// point.
		CreatePoint(0,spine_1);
		CreatePoint(1,spine_2);
		CreatePoint(2,spine_2);
	}
	
	/// <summary>
	/// Instantiates the prefab, parents it to the bone and zeroes its local position and rotation
	/// so it sits at the bone's origin; the copy is returned for setup such as hair colour.
	/// </summary>
	public Transform CreateArmor(Transform _object, Transform _bone)
	{
		Transform item = Instantiate(_object) as Transform;
		item.parent = _bone;
		
		item.localPosition = Vector3.zero;
		item.localEulerAngles = Vector3.zero;
		
		
		return item;
	}
	
	/// <summary>
	/// Spawns the mount prefab for this slot on a bone and stores its first child in point, so that
	/// child's offset sets where a weapon attached there ends up.
	/// </summary>
	public void CreatePoint(int _point, Transform _bone)
	{
		Transform item = Instantiate(point_weapon[_point]) as Transform;
		item.parent = _bone;
		
		item.localPosition = Vector3.zero;
		item.localEulerAngles = Vector3.zero;
		
		point[_point]=item.GetChild(0);
	}
}
