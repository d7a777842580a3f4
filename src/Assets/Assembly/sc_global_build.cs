/*
 * Restocks a building's recruit and mercenary offers. Each reschedules itself every 300 to 599
 * seconds and, if empty, refills two times in three. Recruits become one group of 1 to 4 from the
 * building's old clan. Mercenaries get a group of 1 to 4 for each unit type of that clan, each
 * type with even odds.
 */
using UnityEngine;

public class sc_global_build : MonoBehaviour {
	public ClassGlobalMapUnit recruit;
	public ClassGlobalMapUnit mercenary;
	private sc_global_unit script_unit;
	private sc_info script_info;
	// Use this for initialization
	void Start () {
		script_info = GameObject.Find ("Info").GetComponent<sc_info> ();
		script_unit = GetComponent<sc_global_unit> ();
		recruit = new ClassGlobalMapUnit ();
		mercenary = new ClassGlobalMapUnit ();
		AddRecruit ();
		AddMercenary ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void AddRecruit(){
		// Rescheduling first keeps the cycle going even when this round adds nothing.
		Invoke ("AddRecruit", Random.Range (300, 600));
		int r = Random.Range (0, 3);
		if (r == 0||recruit.unit.Count>0) {
						return;
				}
		int count = Random.Range (1, 5);
		ClassGlobalTypeUnit un_class = new ClassGlobalTypeUnit ();
		un_class.clan = script_unit.global_unit.old_clan;
		un_class.count = count;
		recruit.unit.Add (un_class);
		recruit.ColculateSolders ();
	}
	private void AddMercenary(){
		Invoke ("AddMercenary", Random.Range (300, 600));
		int r = Random.Range (0, 3);
		if (r == 0||mercenary.unit.Count>0) {
			return;
		}
		for(int i = 0; i<script_info.clan[script_unit.global_unit.old_clan].units.Length; i++){
			int add = Random.Range(0,2);
			if(add==0){
			int count = Random.Range (1, 5);
			ClassGlobalTypeUnit un_class = new ClassGlobalTypeUnit ();
			un_class.clan = script_unit.global_unit.old_clan;
			un_class.type = i;
			un_class.count = count;
			mercenary.unit.Add(un_class);
			}
		}
		mercenary.ColculateSolders ();
	}

}
