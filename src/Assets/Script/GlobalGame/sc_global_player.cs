/*
 * Turns the player's clicks and taps on the global map into orders for the player's unit and shows
 * a marker at the chosen spot. Update ignores taps on the screen margins, raycasts into the world,
 * and then either walks to the point, sends the unit toward the single unit found near it through
 * the game's GoTo, or opens a window listing several units to choose from. While an order has a
 * target, the marker follows that unit and scales with it. Save writes a fixed XML file.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Linq;

public class sc_global_player : MonoBehaviour 
{
    [SerializeField] gui_label lab_money;

    public Transform player;
    public Transform _camera;
    public Transform target;
    public Camera main_camera;
    public Texture2D[] texture;
    [SerializeField]
    public sc_global_move script_move = null;
    [SerializeField]
    public sc_global_unit script_unit = null;
    [SerializeField]
    global_windows script_windows = null;
    [SerializeField]
    sc_info script_info = null;
    sc_global_game script_game = null;
    int value_0 ; int value_1;


    void Start()
    {
        script_game = GameObject.Find("GlobalGame").GetComponent<sc_global_game>();
        _camera = GameObject.Find("Camera").transform;
        Load();
    }

    void Update()
    {
        if(!script_game.pause && player)
        {
            lab_money.text = script_info.money.ToString();
            if (Input.GetKeyDown(KeyCode.Mouse0) || Touch().magnitude > 0.0F)
            {
                Vector3 start_position = Vector3.zero;
                if (Input.GetKeyDown(KeyCode.Mouse0))
                {
                    start_position = Input.mousePosition;
                }
                else if (Touch().magnitude > 0.0F)
                {
                    start_position = Touch();
                }
                // Taps in the bottom eighth or the left fifteenth of the screen are ignored; on
                // 1920×1080 that means y ≤ 135 or x ≤ 128.
                if (start_position.y > Screen.height / 8 && start_position.x > Screen.width / 15)
                {
                    Ray ray = main_camera.ScreenPointToRay(start_position);
                    RaycastHit hit;

                    if (Physics.Raycast(ray, out hit, 5000, script_game.lm_global_unit))
                    {
                        // With a nav mesh, hits on the map border collider or above height 16 are
                        // not accepted as destinations.
                        if (script_game.nav_mesh)
                        {
                            if (hit.transform.tag == "map_collider" || hit.point.y > 16)
                                return;
                        }
                        target.gameObject.SetActive(false);
                        // No unit near the hit means a plain move, one unit means an order toward
                        // it through script_game.GoTo, and several go to window 7 for the player
                        // to pick from.
                        List<sc_global_unit> local_list = FindNearUnit(hit.point);
                        if (local_list.Count == 0)
                        {
                            script_move.Go(hit.point, null);
                        }
                        else if (local_list.Count == 1)
                        {
                            script_game.GoTo(transform, local_list[0].transform);
                        }
                        else
                        {
                            script_windows.unit_0 = local_list;
                            script_windows.ActivateWindow(true, 7, 0, true);
                        }
                        TargetVisual(hit.point);
                    }
                }
            }
            // Keeps the marker on a moving target, raised by a fifth of its scale and sized 1.5
            // times it, so scale 4 gives +0.8 height and size 6.
            if (player && script_move && script_move.target)
            {
                sc_global_unit local_script = script_move.target.GetComponent<sc_global_unit>();
                float local_scale = local_script.global_unit.scale;
                target.position = script_move.target.position + new Vector3(0, local_scale / 5, 0);
                target.localScale = new Vector3(local_scale, local_scale, local_scale) * 1.5f;
            }
        }
    }

    List<sc_global_unit> FindNearUnit(Vector3 _position)
    {
        // Candidates are other visible units with attack set, lying within 3 plus their own scale
        // of the point; a unit of scale 2 counts within 5.
        float local_max = 3;
        List<sc_global_unit> list = new List<sc_global_unit>();
        for(int i = 0; i < script_game.unit.Count; i++)
        {
            sc_global_unit local_script = script_game.unit[i].GetComponent<sc_global_unit>();
            if (script_game.unit[i] != player && !local_script.hide && local_script.global_unit.attack)
            {
                float local_distance = Vector3.Distance(_position, script_game.unit[i].position);
                if(local_distance < local_max + local_script.global_unit.scale) 
                {
                    list.Add(local_script);
                }
            }
        }
        return list;
    }

    Vector3 Touch()
    {
        // Returns the position of a touch that began this frame, the last one if there are
        // several; the zero vector means no new touch.
        Vector3 start_position = Vector3.zero;

        foreach (Touch touch in Input.touches)
        {
            Vector2 pos = touch.position;

            if (touch.phase == TouchPhase.Began)
            {
                start_position = pos;
            }
        }
        return start_position;
    }

    public void TargetVisual(Vector3 _position)
    {
        target.gameObject.SetActive(true);
        target.position = _position + new Vector3(0,1,0);
        target.localScale = new Vector3(2, 2, 2);
    }


    public void Save()
    {
        // Writes 600 unit elements, each with 10 solder children, all with fixed health 100 and
        // defence 50 rather than values taken from the game, to a path relative to the working
        // directory.
        XDocument local_document = new XDocument();
        XElement local_element = new XElement("root");

        for (int i = 0; i < 600; i++)
        {
            XAttribute local_attribute_0 = new XAttribute("health", 100);
            XAttribute local_attribute_1 = new XAttribute("defence", 50);

            XElement local_unit = new XElement("unit_" + i, local_attribute_0, local_attribute_1);
            for (int j = 0; j < 10; j++)
            {
                local_attribute_0 = new XAttribute("health", 100);
                local_attribute_1 = new XAttribute("defence", 50);
                XElement local_solder = new XElement("solder_" + j, local_attribute_0, local_attribute_1);

                local_unit.Add(local_solder);
            }

            local_element.Add(local_unit);
        }
        local_document.Add(local_element);
        System.IO.Directory.CreateDirectory("Assets/Data/Save"); // the folder may be missing
        local_document.Save("Assets/Data/Save/sv_file.xml");
    }

    void Load()
    {
    }

    void OnGUI()
    {
    }
}
