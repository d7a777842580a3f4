using UnityEngine; using System; using System.IO; using System.Collections; using System.Collections.Generic; public class gwn_map : MonoBehaviour {

// Окно - карта

// GUI элементы
[SerializeField] private gui_button2 button_ok; // кнопка Ok
[SerializeField] private gui_button2 button_zoom_plus; // кнопка зума приблизить
[SerializeField] private gui_button2 button_zoom_minus; // кнопка зума удалить
[SerializeField] private gui_button_active button_target; // кнопка цели, цель ставиться при передвижении при нажатии мыши на карту
[SerializeField] private Camera _camera; // камера
[SerializeField] private GUIStyle gui_style; // стиль надписей

// Глобальные окна и скрипты
[SerializeField] private global_windows script_windows; // скрипт глобального окна
[SerializeField] private sc_language language;  // скрипт языков
[SerializeField] private sc_global_player script_player; // играок игровой
[SerializeField] private sc_global_game script_game; // glogal_game
[SerializeField] private sc_icon_player script_icon_player; // иконка игрока
[SerializeField] private Transform icon_target; // иконка цели

// Переменные
[SerializeField] private Vector2 size_x_max =new Vector2(220f,430f);
[SerializeField] private Vector2 size_y_max =new Vector2(220f,430f);
/// <summary>
/// x is the smallest orthographic size and y the largest; x also scales panning, so at size 40 with
/// x 20 a drag moves the camera twice as far.
/// </summary>
[SerializeField] private Vector2 distance = new Vector2(20,100);
private Vector2 view; // повороты
private Vector3 rotation;
private bool target;
bool mobile = true;

// -----
void Start() { 	// Стартовая функция. Выполняется один раз перед обновлениями.
	mobile = true;
}

void Update() { // Обновление. Выполняется каждый кадр

// получаем движения мыши
		view = GetRotation();

// Если нажата кнопка OK - закрываем
if (button_ok.down_pressed)
{button_target.pressed = false; // отключаем кнопку цели
		 script_windows.ActivateWindow(false);}

		 //  либо зум
		if (button_zoom_plus.pressed &&  _camera.orthographicSize > distance.x)		// если нажата кнопка - зум приблизить
		{_camera.orthographicSize -= Time.deltaTime * 100;}
		else
		if (button_zoom_minus.pressed &&  _camera.orthographicSize < distance.y)		// если нажата кнопка - зум удалить
		{_camera.orthographicSize += Time.deltaTime * 100;}


		// передвижение карты
		if (!button_zoom_plus.pressed && !button_zoom_minus.pressed && !button_target.pressed)
		{	if (mobile) // эмулируем движения на мыше - на мобильном
			{if (view.magnitude > 0) // если есть движения мыши
			_camera.transform.position +=new Vector3(-view.x * (_camera.orthographicSize/distance.x), 
			0, -view.y  * (_camera.orthographicSize/distance.x));
			}
			else
			if (	Input.GetKey(KeyCode.Mouse0))
			_camera.transform.position +=new Vector3(Input.GetAxis("Mouse Y") * (_camera.orthographicSize/distance.x),
			0, -Input.GetAxis("Mouse X") * (_camera.orthographicSize/distance.x));


			// ограничиваем переменную позиции
			if (_camera.transform.position.x > size_x_max.x)
				_camera.transform.position = new Vector3(size_x_max.x, _camera.transform.position.y, _camera.transform.position.z);
			if (_camera.transform.position.x < size_x_max.y)
				_camera.transform.position = new Vector3(size_x_max.y, _camera.transform.position.y, _camera.transform.position.z);

			if (_camera.transform.position.z > size_y_max.x)
				_camera.transform.position = new Vector3(_camera.transform.position.x, _camera.transform.position.y, size_y_max.x);
			if (_camera.transform.position.z < size_y_max.y)
				_camera.transform.position = new Vector3(_camera.transform.position.x, _camera.transform.position.y, size_y_max.y);
		}
		else
		if (!button_zoom_plus.pressed && !button_zoom_minus.pressed && button_target.pressed) // если нажата кнопка цели
		{  // изменяем целевое направление для юнита
			// GetKeyDown is true only on the frame of the click, and Touch() is non-zero only on a
			// touch that has just begun, so one press sets one target.
			if (Input.GetKeyDown(KeyCode.Mouse0)	|| Touch().magnitude > 0)
			{
				Vector3 _p = Vector3.zero;
				
				if (Input.GetKeyDown(KeyCode.Mouse0))	
			_p = Input.mousePosition;
			else
				if (Touch().magnitude > 0)	
			_p = Touch();

			if (_p.y > Screen.height/7) // нажат ниже кнопки маштабирования карты
			{
			// Touch() flipped y to a top-left origin, so it is flipped back here because
			// ScreenPointToRay expects a bottom-left origin; mouse positions are used as they are.
			Ray ray2 = _camera.ScreenPointToRay(Input.GetKeyDown(KeyCode.Mouse0) ? _p : new Vector3(_p.x, Screen.height - _p.y, 0));
			RaycastHit hit2;

			// Only colliders in lm_global_unit within 5000 units are hit; a miss leaves the target
			// unchanged.
			if (Physics.Raycast(ray2, out hit2,5000,script_game.lm_global_unit))
			{
			script_player.target.position = hit2.point;
			ActivateTarget();
			script_player.script_move.Go(hit2.point);
			}
			}
			}  
		}

} // ----- Конец обновления. Конец скрипта.

/// <summary>
/// LateUpdate runs after Update, so Update reads the touch delta from the previous frame. With no
/// touches the delta is zero and the map stays still.
/// </summary>
void LateUpdate()
{		// определяем поворот мыши
		rotation = Vector3.zero;
		foreach (Touch t in Input.touches)							// и определяем повороты
			{rotation = t.deltaPosition;break;} 
}


/// <summary>
/// Scales the drag to the screen size, then clamps it to ±2, e.g. a 10 px drag on an 800 px wide
/// screen gives 5 and is clamped to 2.
/// </summary>
Vector2 GetRotation() // функция, определяющая поворот мыши, корректировка
{
Vector2 r = rotation; // разделяем значения на координаты
r.x = r.x * 400 / Screen.width; 
r.y = r.y * 100 / Screen.height; 
r.x = Mathf.Clamp(r.x,-2f,2f);
r.y = Mathf.Clamp(r.y,-2f,2f); 
return r; 
}

// получаем точку нажатия
Vector3 Touch()
{Vector3 _point = Vector3.zero;
foreach (Touch t in Input.touches)							// и определяем повороты
		{	// получаем координаты нажатия
		Vector2 point =  t.position;
		point.y = Screen.height - point.y;

			if (t.phase == TouchPhase.Began) // если первое нажатие
			_point  = point;
		}
	return _point;
}

// при установки цели
void ActivateTarget()
{	
icon_target.position = script_player.target.position; // назначаем положение иконке цели по полжению цели юнита

	// The target icon is shown only while the target is more than 50 units from the player unit.
	if (Vector3.Distance(script_game.script_unit.transform.position, script_player.target.position) > 50 )	
	icon_target.gameObject.SetActive(true);
	else
	icon_target.gameObject.SetActive(false);
}

/// <summary>
/// The camera keeps its height and is centred over the player on x and z.
/// </summary>
public void Activate()
{
	//  устанавливаем камеру рядом с игроком
	_camera.transform.position = new Vector3(script_player.player.position.x, _camera.transform.position.y, script_player.player.position.z);
	view = Vector3.zero;
	script_icon_player.target = script_game.script_unit.transform;
	ActivateTarget();
}

void OnGUI()
{
// Указатели юнитов


for (int a = 0; a <script_game.unit.Count; a++)
	{
	sc_global_unit _unit = script_game.unit[a].GetComponent<sc_global_unit>();
    // Horizontal distance only; this local shadows the zoom limits field of the same name.
    float distance = Vector3.Distance(
	new Vector3( _unit.transform.position.x, 0,  _unit.transform.position.z), 
	new Vector3( _camera.transform.position.x, 0,  _camera.transform.position.z));

	// Labels are drawn only for units whose type is not 0 and that have attack set, within twice
	// the orthographic size, e.g. within 100 at size 50.
	if (_unit.global_unit.type != 0 &&  _unit.global_unit.attack && 
	distance < _camera.orthographicSize*2)
	{	Vector3 r = script_game.unit[a].position; // иконка - выше юнита
		GUI.depth = 50;

	// The label sits 3 units above the unit plus half its scale.
	Vector3 _p = _camera.WorldToScreenPoint(r + new Vector3(0, 3+ _unit.global_unit.scale/2,0));
	Vector3 tu = _camera.transform.InverseTransformPoint(r + new Vector3(0, 3 +  _unit.global_unit.scale/2,0)); 
        // WorldToScreenPoint still returns coordinates for points behind the camera, so those
        // points are skipped here.
        if (tu.z > 0) // если юнит перед камерой
	{
	string _name = _unit.global_unit.name;
	// A positive name_index uses the translated name; otherwise the stored name is used as it is.
	if (_unit.global_unit.name_index >0)
	_name = language.unit_name.language[language.language].text[_unit.global_unit.name_index];

	string _txt = _name + "-" + _unit.global_unit.unit_count;

	script_game.DrawText(_p + new Vector3(0,0,0), _txt, 0,
	new Color( _unit.color.r, _unit.color.g, _unit.color.b));}
	}
  }
}
}
