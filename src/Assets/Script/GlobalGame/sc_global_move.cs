/*
 * Moves a unit across the global map and keeps its model in step with the ground under it. Go sets
 * a destination point or a target transform. Update scales the speed by unit count, and for the
 * player's unit at sea by fleet stats, then calls Move every frame, or in larger batched steps
 * while the unit is off camera. Move turns and steps the unit toward the current waypoint, target
 * or point, snaps it to the ground with a downward raycast, and swaps between the on-foot and ship
 * models by the ground's tag. With a NavMeshAgent the agent only plans the route: CreatePath
 * copies its corners into points, and Move walks them through NextNMAPoint.
 */
using UnityEngine;
using System.Collections.Generic;

public class sc_global_move : MonoBehaviour
{
    /// <summary>
    /// Corner positions of the last NavMeshAgent path, filled by CreatePath; nma_point indexes the
    /// one currently being walked to.
    /// </summary>
    public List<Vector3> points = new List<Vector3>();

    public bool move = false;
    public bool out_camera = false;
    public bool busy = false;
    public bool busy_to_stop = false;
    /// <summary>
    /// Live copy of the agent's path corners, refreshed every Update; the movement here walks
    /// points, not this array.
    /// </summary>
    public Vector3[] corners;
    /// <summary>
    /// timer adds up frame time until it reaches timer_temp, which is 0 on camera and timer_max
    /// plus up to 2 seconds off camera; delta_time is the span then handed to Move.
    /// </summary>
    public float timer = 0f;
    public float timer_max = 1f;
    public float timer_temp = 0f;
    public float delta_time = 0f;
    public float speed = 10f;
    public Transform target;
    public Vector3 target_position;
    private Vector3 point_position;
    /// <summary>
    /// True while the unit heads for point_position, a path waypoint, instead of target or
    /// target_position; Move gives it precedence over both.
    /// </summary>
    public bool have_point = false;
    private int old_point = 0;
    public int nma_point = 0;
    private Transform body;
    private Transform icon_player;
    private Transform icon_ship;
    private ClassPathPoint point = null;
    private sc_global_unit script_unit = null;
    private sc_global_unit script_target = null;
    private sc_global_unit script_target_build = null;
    private sc_global_bot script_bot = null;
    private sc_global_game script_game = null;
    private sc_global_anim script_anim = null;
    private NavMeshAgent script_nma = null;
    private float local_speed;

    /// <summary>
    /// 0 while the on-foot model shows, 1 while the ship model shows; changed only through
    /// ActivateIcon(int).
    /// </summary>
    private int icon_index = 0;

    void Start()
    {
        // CreateIcon must run here, before any Update, because it sets script_anim, which Update
        // writes every frame. The closing Move call grounds the unit and picks the land or water
        // model at once; local_speed is still 0 then, so the unit does not move forward.
        script_unit = GetComponent<sc_global_unit>();
        script_bot = GetComponent<sc_global_bot>();
        script_game = script_unit.script_game;
        if (!script_game) script_game = GameObject.Find("GlobalGame").GetComponent<sc_global_game>();
        if (GetComponent<NavMeshAgent>())
        {
            script_nma = GetComponent<NavMeshAgent>();
        }
        CreateIcon(script_unit.global_unit.icon);
        OutCamera(false);
        Move(Time.deltaTime);
    }

    void Update()
    {
        if (script_nma)
        {
            corners = script_nma.path.corners;
        }

        if (!script_game.pause)
        {
            // Bigger armies are slower: speed 10 with 200 units gives 10 / (1 + 1) = 5. For the
            // player's unit at sea this is scaled by overall_speed / 10 and, above
            // overall_capacity, divided by 1 + 0.05 per extra unit, so 20 units over capacity
            // halve it.
            local_speed = speed / (1 + script_unit.global_unit.unit_count/ 200f);
            if (script_unit.player && icon_index == 1)
            {
                local_speed *= script_unit.script_info.overall_speed * 0.1f;
                if (script_unit.global_unit.unit_count > script_unit.script_info.overall_capacity)
                    local_speed /= 1f + (script_unit.global_unit.unit_count - script_unit.script_info.overall_capacity) * 0.05f;
            }
            script_anim.speed = local_speed;
            if (move)
            {
                timer += Time.deltaTime;
                // On camera timer_temp is 0, so this fires every frame with that frame's delta.
                // Off camera it fires every 1 to 3 seconds and passes the whole accumulated time,
                // so the unit covers the same ground in fewer, larger steps.
                if (timer >= timer_temp)
                {
                    if(out_camera)
                    {
                        delta_time = timer;
                    }
                    else
                    {
                        delta_time = Time.deltaTime;
                    }
                    timer = 0;
                    Move(delta_time);
                }
            }
        }
    }

    void Move(float _delta_time)
    {
        RaycastHit hit;
        Vector3 local_target_position = target_position;

        // A target that has become hidden is dropped; target_position keeps its last known
        // position, so the unit still walks there.
        if (target && script_target && script_target.hide)
        {
            target = null;
            script_target = null;
        }

        // Waypoints win over everything; a live target is tracked each step and its position
        // stored in target_position for the arrival handling below.
        if(have_point)
        {
            local_target_position = point_position;
        }
        else if (target)
        {
            local_target_position = target.position;
            target_position = target.position;
        }

        Vector3 local_delta = local_target_position - transform.position;
        Vector3 local_rotation = Vector3.zero;
        // LookRotation is skipped for a zero offset, leaving yaw 0; only the yaw is changed, so
        // the unit stays upright.
        if (local_delta != Vector3.zero)
        {
            local_rotation = Quaternion.LookRotation(local_target_position - transform.position).eulerAngles;
        }
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, 
                                            local_rotation.y, 
                                            transform.eulerAngles.z);

        transform.position += transform.TransformDirection(Vector3.forward * local_speed * _delta_time);

        float local_distance = Vector3.Distance(local_target_position, transform.position);

        int local_scale = 0;
        if(target) local_scale = script_target.global_unit.scale;

        // The arrival radius is the target's scale (0 without a target) plus this step's length,
        // so a step that would pass the goal counts as arrival. Example: scale 2, speed 5 and
        // delta 0.1 give a radius of 2.5.
        if(local_distance < (local_scale + local_speed * _delta_time))
        {
            if(have_point)
            {
                NextNMAPoint();                
            }
            else
            {
                if (target)
                {
                    // Stops, places the unit scale units short of the target along its facing,
                    // then calls HitUnit on this unit's sc_global_unit.
                    Stop();
                    Vector3 local_position = target_position;
                    local_position += transform.TransformDirection(Vector3.back * local_scale);
                    transform.position = local_position;
                    script_unit.HitUnit(target);
                }
                else
                {
                    transform.position = local_target_position;
                    Stop();
                }
            }
        }

        // Casts down from 500 units above over 1000 units on the lm_global_unit mask to put the
        // unit on the surface. A water-tagged hit switches to the ship model and any other hit to
        // the on-foot model, but only when the mode actually changes.
        if(Physics.Raycast(transform.position + new Vector3(0,500,0), Vector3.down, out hit, 1000, script_game.lm_global_unit))
        {
            transform.position = new Vector3(transform.position.x,
                                             hit.point.y,
                                             transform.position.z);
            if(hit.transform.CompareTag("global_water"))
            {
                if(icon_index == 0)
                {
                    ActivateIcon(1);
                }
            }
            else
            {
                if (icon_index == 1)
                {
                    ActivateIcon(0);
                }
            }
        }
    }

    /// <summary>
    /// Picks the land or water model from the ground below without comparing with the current mode,
    /// so it also resets the models after CreateIcon rebuilds them.
    /// </summary>
    public void ActivateIcon()
    {
        RaycastHit hit;
        if (Physics.Raycast(transform.position + new Vector3(0, 500, 0), Vector3.down, out hit, 1000, script_game.lm_global_unit))
        {
            if (hit.transform.CompareTag("global_water"))
            {
                ActivateIcon(1);
            }
            else
            {
                ActivateIcon(0);
            }
        }
    }

    public void Go(Vector3 _position, Transform _target = null)
    {
        // A hidden unit is brought back out first, passing its previous target to Hide. With a
        // target, that target's current position overrides _position. When a NavMeshAgent exists a
        // waypoint path is planned as well; without one the unit walks straight.
        if(script_unit.hide)
        {
            Hide(false, target);
        }
        move = true;
        target = _target;
        target_position = _position;
        if (_target)
        {
            target_position = _target.position;
            script_target = _target.GetComponent<sc_global_unit>();
        }
        script_anim.run = true;
        if(script_nma)
        {
            GoNMA();
        }
    }

    public void Stop()
    {
        // busy_to_stop marks an order whose completion frees the unit; only then are the busy
        // flags cleared and the bot told through StopBusy.
        move = false;
        script_anim.Idle();
        have_point = false;
        if(busy_to_stop)
        {
            busy_to_stop = false;
            busy = false;
            if (script_bot)
            {
                script_bot.StopBusy();
            }
        }
    }

    /// <summary>
    /// Drops a point onto whatever collider lies below it, with no layer mask, unlike Move; if
    /// nothing is hit within 1000 units down from 500 above, the point comes back unchanged.
    /// </summary>
    Vector3 PositionNormal(Vector3 _position)
    {
        RaycastHit hit;
        if (Physics.Raycast(_position + new Vector3(0, 500, 0), Vector3.down, out hit, 1000))
        {
            _position = hit.point;
        }
        return _position;
    }

    /// <summary>
    /// Picks the path point closest to _position, but only within 50 units; if none qualifies,
    /// point and have_point stay as they were. The waypoint is a random spot in a square of
    /// half-side radius around that point, grounded by PositionNormal.
    /// </summary>
    void FindNearPoint(Vector3 _position)
    {
        bool find = false;
        float delta;
        float temp_delta = 50.0f;
        ClassPathPoint local_point = null;
        foreach (ClassPathPoint point in script_game.path)
        {
            delta = Vector3.Distance(_position, point._position);
            if (delta < temp_delta)
            {
                temp_delta = delta;
                local_point = point;
                find = true;
            }
        }

        if(find)
        {
            point = local_point;
            point_position = point._position + new Vector3(Random.Range(-point.radius, point.radius), 0,Random.Range(-point.radius, point.radius));
            point_position = PositionNormal(point_position);
            have_point = true;
        }
    }

    /// <summary>
    /// Steps from point to the neighbour whose direction makes the smallest angle with the
    /// direction to target_position, and stores the current index in old_point. Angles never exceed
    /// 180, so any neighbour beats the start value 360; with an empty near_point list, value_0
    /// stays 0 and path[0] is chosen.
    /// </summary>
    void NextPoint()
    {
        bool find = false;
        float delta;
        float temp_delta = 360.0f;
        int value_0 = 0;
        int value_1 = 0;
        
        foreach(int value in point.near_point)//поиск ближащего к цели поинта, если нашли ставим тригер истина
        {
            delta = Vector3.Angle(script_game.path[value]._position - point._position, target_position - point._position);
            if(delta < temp_delta)
            {
                temp_delta = delta;
                value_1 = value;
                find = true;
            }
        }
        if(find)
        {
            value_0 = value_1;
        }

        old_point = point.index;
        point = script_game.path[value_0];
        point_position = point._position + new Vector3(Random.Range(-point.radius, point.radius), 0, Random.Range(-point.radius, point.radius));
        point_position = PositionNormal(point_position);
    }

    /// <summary>
    /// Advances to the next corner until the last one; after the last, have_point goes false and
    /// Move heads straight for the target or target_position.
    /// </summary>
    void NextNMAPoint()
    {
        if (nma_point < points.Count - 1)
        {
            nma_point++;
            point_position = PositionNormal(points[nma_point]);
        }
        else
        {
            have_point = false;
        }
    }

    /// <summary>
    /// Checks the straight line to target_position at height 10. If something blocks it more than 1
    /// unit before the goal, a marker object with sc_test_point is left at the hit, and the route
    /// moves onto the path graph through the nearest path point and its best neighbour.
    /// </summary>
    void CanGo()
    {
        RaycastHit hit;
        bool check = false;
        check = Physics.Linecast(new Vector3(transform.position.x, 10, transform.position.z), new Vector3(target_position.x, 10, target_position.z), out hit);
        if (check && hit.distance < Vector3.Distance(transform.position, target_position) - 1.0f)
        {
            GameObject local_go = new GameObject();
            local_go.transform.position = hit.point;
            local_go.AddComponent(typeof(sc_test_point));
            FindNearPoint(hit.point);
            NextPoint();
        }
        else
        {
            have_point = false;
        }
    }

    /// <summary>
    /// The destination is set at height 5. CreatePath runs 0.05 s later because the agent may not
    /// have its path corners ready within the same call.
    /// </summary>
    void GoNMA()
    {
        script_nma.ResetPath();
        script_nma.destination = new Vector3(target_position.x, 5, target_position.z);
        Invoke("CreatePath", 0.05f);
    }

    /// <summary>
    /// While paused it retries every 0.05 s. A path of two corners or fewer is only start and end,
    /// so no waypoints are kept and Move walks straight. points[0] is the path start next to the
    /// unit, so it is reached almost at once and NextNMAPoint moves on to points[1].
    /// </summary>
    void CreatePath()
    {
        if(script_game.pause)
        { 
            Invoke("CreatePath", 0.05f); 
            return;
        }
        points.Clear();
        nma_point = 0;
        if (script_nma.path.corners.Length > 2)
        {
            for (int i = 0; i < script_nma.path.corners.Length; i++)
            {
                points.Add(script_nma.path.corners[i]);
            }

            point_position = PositionNormal(points[0]);
            have_point = true;
        }
        else
        {
            have_point = false;
        }
    }

    /// <summary>
    /// Squad 0 draws a random man icon from the old clan, any other squad a horse icon. The index
    /// is stored on global_unit before the models are rebuilt and the land or water model is
    /// picked.
    /// </summary>
    public void CreateDefaultIcon()
    {
        if(script_unit.global_unit.squad == 0)
        {
            script_unit.global_unit.icon = script_unit.script_info.clan[script_unit.global_unit.old_clan].icon_man[Random.Range(0, script_unit.script_info.clan[script_unit.global_unit.old_clan].icon_man.Length)];
        }
        else
        {
            script_unit.global_unit.icon = script_unit.script_info.clan[script_unit.global_unit.old_clan].icon_horse[Random.Range(0, script_unit.script_info.clan[script_unit.global_unit.old_clan].icon_horse.Length)];
        }

        CreateIcon(script_unit.global_unit.icon);
        ActivateIcon();
    }

    /// <summary>
    /// Replaces the on-foot model with script_info.icon[_icon] under the body child and rebinds
    /// script_anim to it, then builds a random ship of the unit's old clan, so every call rerolls
    /// the ship.
    /// </summary>
    public void CreateIcon(int _icon)
    {
        body = transform.FindChild("body");
        if (icon_player) Destroy(icon_player.gameObject);
        icon_player = Instantiate(script_unit.script_info.icon[_icon]) as Transform;
        icon_player.parent = body;
        icon_player.localPosition = Vector3.zero;
        icon_player.localEulerAngles = Vector3.zero;
        script_anim = icon_player.GetComponent<sc_global_anim>();
        CreateShip(script_unit.script_info.clan[script_unit.global_unit.old_clan].ships[Random.Range(0, script_unit.script_info.clan[script_unit.global_unit.old_clan].ships.Length)]);
    }

    /// <summary>
    /// The ship model starts inactive; ActivateIcon(int) shows it on water.
    /// </summary>
    public void CreateShip(int _ship)
    {
        if (icon_ship) Destroy(icon_ship.gameObject);
        icon_ship = Instantiate(script_unit.script_info.objects[_ship].objects[0]) as Transform;
        icon_ship.parent = body;
        icon_ship.localPosition = Vector3.zero;
        icon_ship.localEulerAngles = Vector3.zero;
        icon_ship.gameObject.SetActive(false);
    }

    /// <summary>
    /// Moves the unit into or out of a building: it always leaves the friend list of the last one,
    /// joins _target's list only when hiding, and clears the bot's enemy. A hidden unit loses its
    /// body and unit script, and power_index is 3 while hidden and 1 while visible before
    /// ColculateSolders runs.
    /// </summary>
    public void Hide(bool _hide, Transform _target)
    {
        if (script_target_build)
        {
            script_target_build.friend.Remove(transform);
        }
        if(_target)
        {
            script_target_build = _target.GetComponent<sc_global_unit>();
            if(_hide)
            {
                script_target_build.friend.Add(transform);
            }
        }
        if(GetComponent<sc_global_bot>())
        {
            GetComponent<sc_global_bot>().enemy = null;
        }
        body.gameObject.SetActive(!_hide);
        script_unit.enabled = !_hide;
        script_unit.hide = _hide;

        if (_hide)
        {
            script_unit.power_index = 3;
        }
        else
        {
            script_unit.power_index = 1;
        }
        script_unit.ColculateSolders();
    }

    /// <summary>
    /// The flag works the opposite way to Hide: true shows the body and sets per-frame movement,
    /// while false hides the body and switches to batched off-camera steps.
    /// </summary>
    public void HideIcon(bool _hide)
    {
        script_anim.Hide(_hide);
        body.gameObject.SetActive(_hide);
        OutCamera(!_hide);
    }

    /// <summary>
    /// Off camera the step interval is timer_max plus a random 0 to 2 seconds, which is 1 to 3
    /// seconds with the default, so off-screen units do not all step in the same frame.
    /// </summary>
    void OutCamera(bool _out)
    {
        out_camera = _out;
        if (out_camera)
        {
            timer_temp = timer_max + UnityEngine.Random.Range(0, 2.0f);
        }
        else
        {
            timer_temp = 0;
        }
    }

    /// <summary>
    /// Shows exactly one of the two models. When the player's unit boards a ship while over
    /// overall_capacity, window 12 opens with help_index 13.
    /// </summary>
    void ActivateIcon(int _index)
    {
        icon_index = _index; 
        if(icon_index == 0)
        {
            icon_player.gameObject.SetActive(true);
            icon_ship.gameObject.SetActive(false);
        }
        else if(icon_index == 1)
        {
            icon_ship.gameObject.SetActive(true);
            icon_player.gameObject.SetActive(false);
            if(script_unit.player && script_unit.global_unit.unit_count > script_unit.script_info.overall_capacity)
            {
                script_game.script_windows.help_index = 13;
                script_game.script_windows.ActivateWindow(true, 12, 0, true);
            }
        }
    }

}
