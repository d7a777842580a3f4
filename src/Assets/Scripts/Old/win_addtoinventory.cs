/*
 * Shows recently added items in a strip that drops its oldest entry every two seconds and hides
 * itself when the strip is empty. AddToInventory puts each id into both the player's inventory and
 * the strip, stopping at max_inventory, then shows the window, plays a sound and saves. The
 * strip's scale.x always tracks its item count.
 */
using UnityEngine;

public class win_addtoinventory : MonoBehaviour {
	//Object
	[SerializeField]
	private gui_inventory inventory;//Инвентарь
	[SerializeField]
	private sc_info script_info;//Скрипт информации
	[SerializeField]
	private sc_language script_language;//Скрипт языка
	[SerializeField]
	private windows script_windows;//Скрипт окон
	[SerializeField]
	private sc_player script_player;//Скрипт игрока
	[SerializeField]
	private sc_game script_game;//Скрипт игры
	private float reset_timer;

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		//Удаляем предмет
		if (inventory.objects.Count > 0) {
			reset_timer += Time.deltaTime;
			// reset_timer builds up only while the strip has items. Once it passes 2 seconds, the
			// oldest entry is removed and the timer restarts, so three items are gone after about
			// six seconds.
			if (reset_timer > 2) {
				inventory.objects.RemoveAt(0);
				inventory.scale.x = inventory.objects.Count;
				if (inventory.objects.Count <= 0) {//закрываем список
					gameObject.SetActive(false);
					inventory.Reset();
				}
				reset_timer = 0;
			}
		}
	}
	
	//Добавляем предметы
	public void AddToInventory(int[] _objects) {
		bool exit = false;
		for (int i = 0; i < _objects.Length; i++) {
			if (script_player.inventory.Count < script_player.max_inventory) {
				script_player.inventory.Add(_objects[i]);
				inventory.objects.Add(_objects[i]);
				inventory.scale.x = inventory.objects.Count;
			} else {
				script_windows.helpbox.Activate(1);
				// exit is true only when the very first id does not fit, so nothing was added and
				// the method returns without sound or saving. If earlier ids were added before the
				// limit, the method carries on.
				exit = i == 0;
				break;
			}
		}
		if(exit)return;
		if (inventory.objects.Count > 0 && !gameObject.active) {
			gameObject.SetActive(true);
		}
		//Звук
		audio.Play();
		script_game.Save();
	}
}
