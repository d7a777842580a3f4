/*
 * Fills a grid of labels with the relation between pairs of clans from the clan array, and writes
 * those clan names into both header rows.
 */
using UnityEngine;
using System.Xml.Serialization;

public class gwn_unions : MonoBehaviour
{
	// Variables
	[SerializeField]private gui_button2 button_back;
	
	[SerializeField]private gui_label[] label;
	
	[SerializeField]private gui_label[] lab_clan_0;
	[SerializeField]private gui_label[] lab_clan_1;
	
	[SerializeField]private int[] clan;
	
	[SerializeField]private sc_language language;
	[SerializeField]private sc_info script_info;
	[SerializeField]private global_windows script_windows;
	
	// Use this for initialization
	void Start()
	{

	}
	
	// Update is called once per frame
	void Update()
	{
		int index0 = 0;
		int index1 = 0;

		// Labels are walked in order with index0 as the column and index1 as the row. With three
		// clans, labels 0 to 2 cover row 0 and labels 3 to 5 cover row 1. Respect 1 gives gray
		// caption 3, 0 gives blue caption 4, -1 gives red caption 5, and any other value leaves
		// the label unchanged.
		for(int i=0; i<label.Length; i++)
		{
			// A clan paired with itself gets an empty cell.
			if(clan[index0] == clan[index1])
			{
				label[i].text = string.Empty;
			}
			else if(script_info.clan[clan[index0]].respect[clan[index1]] == 1)
			{
				label[i].gui_style.normal.textColor = Color.gray;
				label[i].text = language.gwn_other.language[language.language].text[3];
			}
			else if(script_info.clan[clan[index0]].respect[clan[index1]] == 0)
			{
				label[i].gui_style.normal.textColor = Color.blue;
				label[i].text = language.gwn_other.language[language.language].text[4];
			}
			else if(script_info.clan[clan[index0]].respect[clan[index1]] == -1)
			{
				label[i].gui_style.normal.textColor = Color.red;
				label[i].text = language.gwn_other.language[language.language].text[5];
			}
			
			index0++;
			if(index0 >= clan.Length) 
			{
				index0 = 0;
				index1++;
			}
			// Once the rows run out, index1 goes back to 1, not 0.
			if(index1 >= clan.Length) 
			{
				index1 = 1;
			}
		}
		
		for(int i=0; i<lab_clan_0.Length; i++)
		{
			lab_clan_0[i].text = lab_clan_1[i].text = script_info.clan[clan[i]].name;
		}
		
		if(button_back.down_pressed)
		{
			script_windows.ActivateWindow(false, 0, 0, true);
		}
		
		button_back.text = language.menu_button.language[language.language].text[2];
	}
}
