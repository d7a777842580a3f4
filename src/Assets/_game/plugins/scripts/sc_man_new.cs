/*
 * A humanoid fighter: Start copies stats from the assigned ClassGlobalUnit, adds the transform to
 * the game's unit and team lists, and CreateUnit rolls random body, armour, shield, weapons and an
 * optional horse from script_info's tables, parenting each model to a bone. A controller feeds
 * movement through Run and RotateTo every frame; Update turns that into animator values or horse
 * throttle and then clears it. A swing runs HitEnemy, then LineCast or RayCast, then the target's
 * Hit, which sends the blow to ShieldDamage or Damage. At zero health, Death unregisters the unit,
 * disables it and uses Invoke timers to settle and sink the body.
 */
using UnityEngine;
using System.Collections.Generic;

public class sc_man_new : MonoBehaviour
{
    /// <summary>
    /// Stat template read in Start (health, power, accuracy, level) and by CreateUnit, whose armour
    /// and body tables hold lists of object indexes to pick from.
    /// </summary>
    public ClassGlobalUnit unit;
    public ClassFU fight_unit;
    public List<ClassWeapon> weapon = new List<ClassWeapon>();
    public ClassWeapon weapon_current;
    /// <summary>
    /// Start sets health_max from the unit but leaves health at its own value.
    /// </summary>
    public int health = 100;
    public int health_max = 100;
    public int level = 1;
    /// <summary>
    /// Start sets this to level * 4, clamped to 20..90: level 3 gives 12, raised to 20; level 10
    /// gives 40.
    /// </summary>
    public int defence_num = 30;
    public float speed = 1;
    public float rotation_speed = 5;
    /// <summary>
    /// Replaced by the shield object's info[0] in CreateShield; ShieldDamage lowers it, and the
    /// shield breaks at zero or below.
    /// </summary>
    private int shield_health = 200;
    /// <summary>
    /// Added to the weapon's reach (info[1]) in LineCast and RayCast: 0.7 on foot, 1 when mounted
    /// (set in SetHorse).
    /// </summary>
    private float hit_distance = 0.7f;

    [HideInInspector]
    public float target_height = 1.3f;
    public Transform enemy;

    public bool player;
    public bool death;
    /// <summary>
    /// Read from the body object's value[0] in CreateUnit. When true, no separate hand, foot, hair
    /// or head meshes and no right-hand weapon models are created, the shield's "root" child is
    /// hidden, and a broken shield is destroyed here rather than passed to
    /// script_game.DestroyShield.
    /// </summary>
    public bool full;
    public bool old_fight;

    public bool horse;

    public bool have_shield;
    /// <summary>
    /// Start derives team_enemy as |team - 1|: team 0 gets 1, team 1 gets 0, team 2 gets 1.
    /// </summary>
    public int team;
    public int team_enemy;
    public int power;
    public int accuracy;
    public int weapon_index;
    public int kick;
    /// <summary>
    /// 0 lowers the shield and 1 raises it. The animator and shielding ease toward it, so a block
    /// in Hit only counts once shielding passes 0.5.
    /// </summary>
    public int shield_index;
    public int body_random;
    public int arrow;
    /// <summary>
    /// Sum of info[0] of the hat, body and hands objects; Damage divides by 1 + armor / 50, and the
    /// money reward grows with it.
    /// </summary>
    public float armor;
    public float rotation_ver;
    public float rotation_hor;
    public float shielding;
    /// <summary>
    /// Point Shoot aims the arrow at, measured from 1.5 units above the pivot.
    /// </summary>
    public Vector3 target_position;

    private Vector3 direction;
    private Vector3 direction_temp;
    private bool hit;
    private bool hit_horse;
    private bool arrow_active;
    /// <summary>
    /// Animation index passed by the last attacker through Hit, eased into the animator in Update.
    /// </summary>
    private int hit_index;
    private int hit_shield_index;
    /// <summary>
    /// Shield object index rolled in CreateUnit, kept so CreateCurrentShield can rebuild the same
    /// shield.
    /// </summary>
    private int shield_num;
    private float hit_timer;

    private float horse_steer;
    /// <summary>
    /// Time since the last check and total time of a mounted charge; see Update and HitHorseFalse.
    /// </summary>
    private float hit_horse_timer;
    private float hit_horse_timer_max;

    private Animator animator;
    private AudioSource audio_source;
    private CapsuleCollider capsule;

    public sc_info script_info;
    public sc_game script_game;
    [HideInInspector]
    public sc_fight script_fight;
    private sc_man_new script_enemy;
    public sc_horse script_horse;

    private Transform body;
    private Transform pelvus;
    private Transform spine_1;
    private Transform spine_2;
    private Transform foot_l;
    private Transform foot_r;
    private Transform fofearm_l;
    private Transform fofearm_r;
    private Transform hand_l;
    private Transform hand_r;
    private Transform item_l;
    private Transform item_r;
    private Transform point_0;
    private Transform shield_collider;
    [HideInInspector]
    public Transform shield;
    [HideInInspector]
    public Transform head;

    /// <summary>
    /// The five rolled item indexes (hat, left weapon, hands, shield, right weapon); a player kill
    /// adds one random entry to the inventory.
    /// </summary>
    private int[] realy_armor;

    private Transform _transform;
    private Rigidbody _rigidbody;

    void Start()
    {
        // Caches transform and rigidbody. CreateUnit replaces _rigidbody if it has to add one.
        _transform = transform;
        _rigidbody = rigidbody;
        if (!script_info) script_info =
          GameObject.Find("Info").GetComponent<sc_info>();
        if (!script_game) script_game =
          GameObject.Find("Game").GetComponent<sc_game>();
        animator = GetComponent<Animator>();
        animator.SetBool("old_fight", old_fight);
        // The outside-a-battle rule that follows relies on script_game.scrip_fight being unset
        // outside a battle.
        team_enemy = Mathf.Abs(team - 1);
        if (!script_game.scrip_fight && team == 1) team_enemy = 2; // outside a battle 1 fights 2 (training, underground)
        health_max = unit.health;
        power = unit.power;
        accuracy = unit.accuracy;
        level = unit.level;
        // Register before CreateUnit, because CreateHorse and Death work with these lists and the
        // player's state.
        script_game.units.Add(_transform);
        TeamRegister();
        // CreateUnit may call CreateHorse, which sets horse to true, so the SetHorse call below
        // also covers a horse rolled here.
        CreateUnit(unit);
        defence_num = Mathf.Clamp(level * 4, 20, 90);
        if (horse) SetHorse(horse);
    }

    void Update()
    {
        // Other scripts can change team at runtime; this moves the unit to the matching team list
        // on the next frame.
        if (team != team_registered) TeamRegister();
        if (!script_game.pause)
        {
            // The damped SetFloat eases the animator value toward shield_index; shielding keeps a
            // separate lerped copy that Hit reads.
            animator.SetFloat("shield", shield_index, 0.15f,
              1 * Time.deltaTime);
            shielding = Mathf.Lerp(shielding, shield_index, 5 * Time.deltaTime);

            if (script_horse)
            {
                // A rider does no physics movement of its own: it copies the horse bone's pose and
                // passes direction_temp as throttle, where x is the steer from RotateTo and z is
                // forward drive.
                transform.position = script_horse.bone.position;
                transform.eulerAngles = script_horse.bone.eulerAngles;
                script_horse.SetThrottle(new Vector3(direction_temp.x, 0,
                  direction_temp.z));
                horse_steer = 0;

                // A mounted charge started by HitHorse tests for a hit every 0.1 s until LineCast
                // or RayCast connects or a full second passes: after 0.35 s it has made three
                // checks.
                if (hit_horse)
                {
                    hit_horse_timer += Time.deltaTime;
                    hit_horse_timer_max += Time.deltaTime;
                    if (hit_horse_timer > 0.1f)
                    {
                        hit_horse_timer = 0;
                        HitEnemy(0);
                    }
                    if (hit_horse_timer_max > 1)
                    {
                        HitHorseFalse();
                    }
                }
            }
            else
            {
                // On foot, movement smooths toward input times speed at rate 3 per second, and the
                // animator gets the result as forward and sideways blend values.
                direction = Vector3.Lerp(direction, direction_temp * speed,
                  3 * Time.deltaTime);
                animator.SetFloat("direction_fwd", direction.z);
                animator.SetFloat("direction_bwd", direction.x);
                animator.SetFloat("hit_index", hit_index, 0.15f,
                  1 * Time.deltaTime);
                animator.SetFloat("hit_shield_index", hit_shield_index, 0.15f,
                  1 * Time.deltaTime);
                // An extra downward push while moving keeps the body on the ground.
                if (direction.magnitude > 0.2f)
                    _rigidbody.AddForce(Vector3.down * 5);
            }

            // Input is cleared every frame, so Run or RotateTo must be called again each frame or
            // the unit slows to a stop.
            direction_temp = Vector3.zero;

            // While a bow is drawn (BowReleaseSound sets arrow_active), the nocked arrow model is
            // turned to point at the left hand.
            if (weapon_current.temp_object &&
              weapon_current.temp_object.active && arrow_active)
            {
                weapon_current.temp_object.eulerAngles =
                  Quaternion.LookRotation(hand_l.position -
                  weapon_current.temp_object.position).eulerAngles;
            }
        }
    }

    /// <summary>
    /// Turns the unit toward a world yaw in degrees: steering for a horse, a smooth turn on foot.
    /// </summary>
    public void RotateTo(float _rotation)
    {
        if (script_horse)
        {
            // Signed difference to the horse's heading, scaled so 30 degrees gives full steer: 15
            // degrees off gives 0.5, and 45 degrees gives 1.5, clamped to 1.
            float rotation = Functions.AngleSingle180(_rotation -
              script_horse.transform.eulerAngles.y);
            horse_steer = Mathf.Clamp(rotation / 30, -1, 1);
            // Only x is written and z is kept, so Run sets direction_temp first and this then adds
            // the steer.
            direction_temp = new Vector3(horse_steer,
              0, direction_temp.z);
        }
        else
        {
            // Slerp by rotation_speed * deltaTime, keeping only the yaw so any x and z tilt stays
            // unchanged.
            Vector3 angles = Quaternion.Slerp(_transform.rotation,
              Quaternion.Euler(0, _rotation, 0),
              rotation_speed * Time.deltaTime).eulerAngles;
            _transform.eulerAngles = new Vector3(_transform.eulerAngles.x, angles.y,
              _transform.eulerAngles.z);
        }
    }
    /// <summary>
    /// Stores the aim angles and eases them into the animator; this does not rotate the transform.
    /// </summary>
    public void RotateVer(float _rotation_ver, float _rotation_hor = 0)
    {
        rotation_ver = _rotation_ver;
        rotation_hor = _rotation_hor;
        animator.SetFloat("rotation_ver", rotation_ver, 0.5f,
          5 * Time.deltaTime);
        animator.SetFloat("rotation_hor", rotation_hor, 0.5f,
          5 * Time.deltaTime);
    }

    /// <summary>
    /// Sets this frame's movement input; Update consumes and clears it.
    /// </summary>
    public void Run(Vector3 _direction, float _rotation, bool _rotate = true)
    {
        direction_temp = _direction;
        if (_rotate) RotateTo(_rotation);
    }

    /// <summary>
    /// Lowers health from a blow. _position is the impact point, with Vector3.zero meaning unknown,
    /// and _killer gets the experience and loot rewards.
    /// </summary>
    public void Damage(float _power, Vector3 _position, int _material,
      sc_man_new _killer)
    {
        if (!death)
        {
            // per grows as the impact point drops below 1.9 above the pivot: a hit at 1.9 gives 0
            // and full damage, a hit at 0.9 gives 1 and half damage, and an unknown point counts
            // as 1.
            float per = (_transform.position.y + 1.9f - _position.y);
            if (_position == Vector3.zero) per = 1;
            // Example: _power 20, armor 50, per 1 gives a roll of 20..30, halved by armour and
            // halved again by height, so 5..7.5.
            float pow = (Random.Range(_power, _power * 1.5f) / (1 +
              (armor / 50))) / (1 + per);
            // Damage to the player is scaled by a third of 1 + difficulty, so difficulty 2 leaves
            // it unchanged.
            if (player) pow *= 0.3333f * (1 + script_info.difficulty);

            if (_killer && _killer.player)
            {
                // Experience counts only damage up to the remaining health, then integer divided
                // by 10: 45 gives 4.
                float exp = Mathf.Clamp(pow, 0, health);
                script_game.AddExperience((int)exp / 10);
            }

            // The fraction is dropped, so a blow under 1 takes no health.
            health -= (int)pow;

            DamageSound(_material);

            if (health <= 0)
            {
                if (_killer)
                {
                    if (_killer.player)
                    {
                        // Random.Range on ints excludes the top value: armor 20 and level 2 give
                        // 60..79, doubled.
                        if (script_game.add_money_kill)
                            script_game.transform.GetComponent<sc_player>().AddMoney(Random.Range(50 +
                              (int)armor / 2, 60 + (int)armor) * level, true);
                        script_game.AddExperience(level * 7);
                        script_game.AddToInventoryDeath(realy_armor[Random.Range
                          (0, realy_armor.Length)]);
                    }
                    else if (script_fight)
                    {
                        script_fight.AddExperience(_killer.fight_unit,
                          level * 20);
                    }
                }
                Death();
            }
        }
    }

    /// <summary>
    /// Runs once per unit, from Damage at zero health or from outside callers. It switches the body
    /// to a ragdoll-like physics state and removes the unit from every active list.
    /// </summary>
    public void Death()
    {
        death = true;
        animator.SetBool("death", true);
        // The bot controller is destroyed so it stops driving a dead body.
        if (GetComponent<sc_bot_new>())
            Destroy(GetComponent<sc_bot_new>());
        if (player) script_game.PlayerDeath();
        // The flat, non-trigger capsule lets the body fall and lie on the ground until
        // ColliderFalse removes physics.
        _rigidbody.isKinematic = false;
        collider.isTrigger = false;
        capsule.height = 0.03f;
        capsule.center = new Vector3(0, 0.03f, 0);
        Invoke("ColliderFalse", 1);
        // Disabling the component stops Update, so animation input and horse control end here.
        enabled = false;
        // Non-players are destroyed after 20 s; the player's body stays.
        if (!player) Destroy(gameObject, 20);
        Invoke("DeathProcess", 5);
        // unit.man picks the male or female death sound set.
        if (unit.man)
        {
            AudioSource.PlayClipAtPoint(script_game.sound_man_death[Random.Range
              (0, script_game.sound_man_death.Length)], _transform.position, 1);
        }
        else
        {
            AudioSource.PlayClipAtPoint(script_game.sound_woman_death[Random.Range
              (0, script_game.sound_woman_death.Length)], _transform.position, 1);
        }

        if (script_fight)
            script_fight.DeathUnit(fight_unit);

        if (script_horse)
            script_horse.ManDeath();

        script_game.units.Remove(_transform);
        // team_registered, not team, names the list the unit is actually in.
        if (team_registered >= 0) script_game.team_units[team_registered]._transform.Remove(_transform);
        script_game.death_units.Add(_transform);
    }

    /// <summary>
    /// Drops the mounted state: levels the rider and restores foot values through SetHorse.
    /// </summary>
    public void HorseDeath()
    {
        horse = false;
        script_horse = null;
        transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);
        SetHorse(false);
        if (player) script_game.script_player.SetHorse(false);
    }

    /// <summary>
    /// Checks once a second until the body moves slower than 0.5 units per second, then removes its
    /// rigidbody and collider so the corpse stays still.
    /// </summary>
    void ColliderFalse()
    {
        if (_rigidbody.velocity.magnitude < 0.5f)
        {
            Destroy(_rigidbody);
            Destroy(collider);
        }
        else Invoke("ColliderFalse", 1);
    }

    public void RemoveClasses()
    {
    }

    /// <summary>
    /// Starts an attack only when none is running. It lowers the shield first and picks a random
    /// animation from the weapon's list, or the weapon's horse animation when mounted.
    /// </summary>
    public void Kick()
    {
        if (kick == 0)
        {
            Shield(0);
            kick = weapon_current.anim[Random.Range(0, weapon_current.anim.Count)];
            if (horse) kick = weapon_current.horse_anim;
            animator.SetInteger("kick", kick);
        }
    }

    public void KickFalse()
    {
        kick = 0;
        animator.SetInteger("kick", kick);
    }

    /// <summary>
    /// Called by an attacker's LineCast or RayCast. It decides whether the shield blocks, then
    /// plays hit animations; _killer must be non-null, since its position is read at once.
    /// </summary>
    public void Hit(float _power, Vector3 _position, int _material,
      sc_man_new _killer, int _index)
    {
        hit_index = _index;
        float rotation = Quaternion.LookRotation(_killer.transform.position -
          _transform.position).eulerAngles.y;
        // Unsigned angle between this unit's facing and the direction to the attacker: 0 means the
        // attacker is straight ahead.
        float angle = Functions.AngleSingle180Abs(rotation -
          _transform.eulerAngles.y);
        int shield_percent = 1;
        // With a shield the block test always passes. Without one, Random.Range(0, 3) gives 0, 1
        // or 2, so two blows in three can still be parried.
        if (!have_shield) shield_percent = Random.Range(0, 3);

        // A block needs the shield mostly raised and the attacker within 60 degrees of the facing.
        // The shield then takes half the power, while an unblocked blow deals double power to
        // Damage.
        if (shielding > 0.5f && angle < 60 && shield_percent != 0)
        {
            ShieldDamage((int)_power / 2, _material);
            hit_shield_index = 1;
        }
        else
        {
            if (!have_shield) Shield(0);
            Damage(_power * 2, _position, _material, _killer);
            hit_shield_index = 0;

            // Directed death
            if (angle < 90) animator.SetFloat("death_dir", 1);
            else animator.SetFloat("death_dir", 0);
        }

        animator.SetBool("hit", true);
        // A second Hit inside the 0.8 s before HitFalse also sets double_hit; any hit cancels the
        // unit's own attack through KickFalse.
        if (hit) animator.SetBool("double_hit", true);
        Invoke("HitFalse", 0.8f);
        KickFalse();
        hit = true;
    }

    public void HitFalse()
    {
        hit = false;
        animator.SetBool("hit", false);
        animator.SetBool("double_hit", false);
    }

    /// <summary>
    /// -1 toggles the shield; 0 or 1 sets it. The condition is read as (shield shown) || (not
    /// mounted), and only weapon type 0 (right-hand weapons in AddWeapon) can shield, ending any
    /// attack first.
    /// </summary>
    public void Shield(int _shield = -1)
    {
        if (shield && shield.gameObject.active || !horse)
        {
            if (weapon_current.type == 0)
            {
                if (kick != 0) KickFalse();
                if (_shield >= 0)
                {
                    shield_index = _shield;
                }
                else
                {
                    if (shield_index == 0)
                        shield_index = 1;
                    else
                        shield_index = 0; 
                }
            }
        }
    }

    /// <summary>
    /// Gives a level-based chance to trigger DefenceEnemyTrue: 20 + 3 * level percent, halved by
    /// integer division without a shield, so level 5 gives 35, or 17.
    /// </summary>
    public void DefenceEnemy()
    {
        int rand = Random.Range(0, 100);
        int percent = 20 + level * 3;
        if (!have_shield) percent /= 2;
        if (rand < percent)
        {
          DefenceEnemyTrue();
        }
    }

    /// <summary>
    /// Plays an attack cry, and if a non-player enemy stands within 3 units, raises that enemy's
    /// shield.
    /// </summary>
    public void DefenceEnemyTrue()
    {
        AttackSound();
        // script_enemy and enemy are set together in Enemy, which must be called before this.
        if (enemy && !script_enemy.player)
        {
            float distance = Vector3.Distance(_transform.position, enemy.position);
            if (distance < 3)
            {
                script_enemy.Shield(1);
            }
        }
    }

    /// <summary>
    /// A swing's hit test: it aims at the assigned enemy, and a player on foot falls back to a
    /// straight-ahead ray.
    /// </summary>
    void HitEnemy(int _hit)
    {
        if (!damage) return;
        bool ray_hit = false;
        if (enemy)
        {
            float direction = Quaternion.LookRotation(enemy.position -
              _transform.position).eulerAngles.y;
            float angle = Functions.AngleSingle180Abs(direction -
              _transform.eulerAngles.y);
            // The line cast only runs when the enemy is within 45 degrees of the facing. It goes
            // from chest height (1.3) to the enemy's target_height.
            if (angle < 45) ray_hit = LineCast(_transform.position +
              new Vector3(0, 1.3f, 0), enemy.position +
              new Vector3(0, script_enemy.target_height, 0), _hit);
        }
        if (!horse && player)
        {
            if (!enemy || !ray_hit)
                RayCast(_transform.position + new Vector3(0, 1.3f, 0),
                  _transform, _hit);
        }
    }

    /// <summary>
    /// Returns true only when the blow landed on the enemy or on an enemy-team horse. Anything else
    /// blocking the line within reach absorbs the swing.
    /// </summary>
    public bool LineCast(Vector3 _pos_0, Vector3 _pos_1, int _hit)
    {
        bool result = false;
        if (enemy)
        {
            RaycastHit hit;
            bool ray = Physics.Linecast(_pos_0, _pos_1, out hit,
              script_game.layer_mask_kick);
            // Reach is weapon info[1] plus hit_distance: a 1.0 weapon reaches 1.7 on foot and 2.0
            // mounted.
            if (ray && hit.distance < weapon_current.info.info[1] + hit_distance)
            {
                float power_plus = 2;
                // Power is info[0] + power * power_plus. Example: info[0] 10, power 5, horse speed
                // 3 gives 10 + 5 * 5 = 35.
                if (script_horse) power_plus = 2 + script_horse.rigidbody.velocity.magnitude;
                if (hit.transform == enemy)
                {
                    script_enemy.Hit(weapon_current.info.info[0] +
                      power * power_plus, hit.point, weapon_current.info.physic_material,
                      this, _hit);
                    result = true;
                }
                else
                {
                    // Horses are found by the "horse" tag on the hit object's root, and only other
                    // teams' horses take damage.
                    if (hit.transform.root.tag == "horse")
                    {
                        sc_horse shorse = hit.transform.root.GetComponent<sc_horse>();
                        if (shorse.team != team)
                        {
                            shorse.Damage(weapon_current.info.info[0] +
                              power * power_plus, weapon_current.info.physic_material);
                            result = true;
                        }
                    }
                }

                // A landed blow ends a mounted charge.
                if (result && horse) HitHorseFalse();
            }
        }
        return result;
    }

    /// <summary>
    /// Hits whatever is straight ahead of _dir within reach. It returns whether the ray hit
    /// anything at all, while result only decides whether the charge ends.
    /// </summary>
    public bool RayCast(Vector3 _pos, Transform _dir, int _hit, int _power = 1)
    {
        RaycastHit hit;
        sc_man_new script = null;
        bool result = false;
        bool ray = Physics.Raycast(_pos, _dir.TransformDirection(Vector3.forward),
          out hit, weapon_current.info.info[1] + hit_distance,
          script_game.layer_mask_kick);
        if (ray)
        {
            float power_plus = 2;
            // _power scales how much horse speed adds to the blow; with the default 1 this matches
            // LineCast.
            if (script_horse) power_plus += script_horse.rigidbody.velocity.magnitude * _power;
            if (hit.transform.GetComponent<sc_man_new>())
            {
                script = hit.transform.GetComponent<sc_man_new>();
                if (script && script.team != team)
                {
                    script.Hit(weapon_current.info.info[0] + power * power_plus,
                      hit.point, weapon_current.info.physic_material, this, _hit);
                    result = true;
                }
            }
            else
            {
                if (hit.transform.root.tag == "horse")
                {
                    sc_horse shorse = hit.transform.root.GetComponent<sc_horse>();
                    if (shorse.team != team)
                    {
                        shorse.Damage(weapon_current.info.info[0] +
                          power * power_plus, weapon_current.info.physic_material);
                        result = true;
                    }
                }
                else result = HitThing(hit.transform.root);
            }

            // Once something is damaged while mounted, the charge ends and the shield drops.
            if (result && horse)
            {
                HitHorseFalse();
                Shield(0);
            }
        }
        return ray;
    }

    /// <summary>
    /// Starts a mounted charge: one check now, then repeated checks from Update.
    /// </summary>
    void HitHorse()
    {
        hit_horse = true;
        HitEnemy(0);
    }

    void HitHorseFalse()
    {
        hit_horse_timer = 0;
        hit_horse_timer_max = 0;
        hit_horse = false;
    }

    /// <summary>
    /// A rider's collider becomes a trigger and its rigidbody kinematic, since the horse carries
    /// it; reach and target height switch with it.
    /// </summary>
    void SetHorse(bool _horse)
    {
        animator.SetBool("horse", _horse);
        collider.isTrigger = _horse;
        rigidbody.isKinematic = _horse;
        if (!_horse) KickFalse();
        if (_horse) { hit_distance = 1; target_height = 0.8f; }
        else { hit_distance = 0.7f; target_height = 1.3f; }
    }



    /// <summary>
    /// Releases an arrow: the held arrow model is hidden and script_game.AttackArcher launches the
    /// shot.
    /// </summary>
    void Shoot()
    {
        arrow_active = false;
        if (weapon_current.temp_object)
            weapon_current.temp_object.gameObject.SetActive(false);
        Vector3 rotation = Quaternion.LookRotation(target_position -
          (_transform.position + new Vector3(0, 1.5f, 0))).eulerAngles;
        script_game.AttackArcher(this, _transform.position +
          new Vector3(0, 1.5f, 0), rotation, (int)(weapon_current.info.info[0] *
          2.8f) + accuracy + power, accuracy, arrow);
        BowShootSound();
    }

    void ActivateArrow()
    {
        if (weapon_current.temp_object)
            weapon_current.temp_object.gameObject.SetActive(true);
    }

    /// <summary>
    /// Both the transform and the script are stored, because LineCast and DefenceEnemyTrue read
    /// script_enemy.
    /// </summary>
    public void Enemy(sc_man_new _script)
    {
        script_enemy = _script;
        enemy = _script.transform;
    }

    /// <summary>
    /// The blocked part of a blow: the shield's sound set is picked by the weapon's material index;
    /// without a shield the weapon-hit sound plays instead.
    /// </summary>
    public void ShieldDamage(int _power, int _material)
    {
        if (have_shield)
        {
            if (shield)
            {
                AudioSource.PlayClipAtPoint(script_game.sound_shield_damage[_material].
                  sound[Random.Range(0, script_game.sound_shield_damage[_material].sound.Count)],
                  _transform.position);
                shield_health -= Random.Range(_power, _power / 3);
                // A broken shield is lowered, removed and cleared from the animator, so later
                // blows go straight to Damage.
                if (shield_health <= 0)
                {
                    Shield(0);
                    if (!full) script_game.DestroyShield(shield);
                    else Destroy(shield.gameObject);
                    animator.SetBool("have_shield", false);
                    have_shield = false;
                }
            }
        }
        else
        {
            AudioSource.PlayClipAtPoint(script_game.sound_weapon_hit[_material].
              sound[Random.Range(0, script_game.sound_weapon_hit[_material].sound.Count)],
              _transform.position);
        }
    }

    void AttackSound()
    {
        if (unit.man)
        {
            AudioSource.PlayClipAtPoint(script_game.sound_man_attack[
              Random.Range(0, script_game.sound_man_attack.Length)],
              _transform.position);
        }
        else
        {
            AudioSource.PlayClipAtPoint(script_game.sound_woman_attack[
              Random.Range(0, script_game.sound_woman_attack.Length)],
              _transform.position);
        }
    }

    /// <summary>
    /// Plays the material's impact sound and, half the time, a voice reaction 0.5 s later.
    /// </summary>
    void DamageSound(int _material)
    {
        AudioSource.PlayClipAtPoint(script_game.sound_damage[_material].
          sound[Random.Range(0, script_game.sound_damage[_material].sound.Count)],
          _transform.position);
        int rand = Random.Range(0, 2);
        if (rand == 0) Invoke("HitSound", 0.5f);
    }

    void HitSound()
    {
        if (unit.man)
        {
            AudioSource.PlayClipAtPoint(script_game.sound_man_damage[
              Random.Range(0, script_game.sound_man_damage.Length)],
              _transform.position);
        }
        else
        {
            AudioSource.PlayClipAtPoint(script_game.sound_woman_damage[
              Random.Range(0, script_game.sound_woman_damage.Length)],
              _transform.position);
        }
    }

    /// <summary>
    /// Runs when the bow is drawn; it sets arrow_active so Update keeps orienting the nocked arrow.
    /// </summary>
    void BowReleaseSound()
    {
        arrow_active = true;
        AudioSource.PlayClipAtPoint(script_game.sound_release_bow[
          Random.Range(0, script_game.sound_release_bow.Length)], _transform.position);
    }

    void BowShootSound()
    {
        AudioSource.PlayClipAtPoint(script_game.sound_shot_bow[
          Random.Range(0, script_game.sound_shot_bow.Length)], _transform.position);
    }

    /// <summary>
    /// Builds the unit's look and gear from random picks in _unit's tables. It needs script_info
    /// and script_game to be set, and body_random to index a body object.
    /// </summary>
    public void CreateUnit(ClassGlobalUnit _unit)
    {
        #region CONSTRUCTOR
        // Adds physics only if the prefab has none: an 80 kg body that cannot tip over.
        if (!rigidbody)
        {
            _rigidbody = gameObject.AddComponent<Rigidbody>();
            _rigidbody.mass = 80;
            _rigidbody.angularDrag = 20;
            _rigidbody.freezeRotation = true;
        }

        if (!collider)
        {
            capsule = gameObject.AddComponent<CapsuleCollider>();
            capsule.radius = 0.03f;
            capsule.height = 0.18f;
            capsule.center = new Vector3(0, 0.085f, 0);
        }
        else capsule = gameObject.GetComponent<CapsuleCollider>();

        // The locals head, shield and horse hide the fields of the same names, so this.head is the
        // bone and CreateShield and CreateHorse get indexes.
        int head = 1;
        if (_unit.body.Length > 0)
            head = _unit.body[0].value[Random.Range(0, _unit.body[0].value.Length)];

        int hair = 1;
        if (_unit.body.Length > 0)
            hair = _unit.body[1].value[Random.Range(0, _unit.body[1].value.Length)];

        // Each armour slot holds a list of object indexes, and one is picked at random per slot; 0
        // means nothing in that slot.
        realy_armor = new int[5];

        int hat = _unit.armor[0].value[Random.Range(0, _unit.armor[0].value.Length)];
        int hands = _unit.armor[2].value[Random.Range(0, _unit.armor[2].value.Length)];
        int shield = _unit.armor[3].value[Random.Range(0, _unit.armor[3].value.Length)];
        int weap_r = _unit.armor[4].value[Random.Range(0, _unit.armor[4].value.Length)];
        int weap_l = _unit.armor[5].value[Random.Range(0, _unit.armor[5].value.Length)];
        int horse = _unit.armor[6].value[Random.Range(0, _unit.armor[6].value.Length)];

        realy_armor[0] = hat;
        realy_armor[1] = weap_l;
        realy_armor[2] = hands;
        realy_armor[3] = shield;
        realy_armor[4] = weap_r;
        shield_num = shield;
        // A zero hands index is replaced by 101 before it is used for the leg pieces and the
        // armour sum.
        if (hands == 0) hands = 101;

        full = script_info.objects[body_random].value[0];

        // find bones
        FindBones(transform);

        // Separate hand and leg pieces are added only for a body that is not full and whose type2
        // is 0.
        if (!full && script_info.objects[body_random].type2 == 0)
        {
            // create armor
            CreateArmor(script_info.hand[0], null, 0, hand_l);
            CreateArmor(script_info.hand[1], null, 0, hand_r);
            CreateArmor(null, script_info.objects[hands], 0, foot_l);
            CreateArmor(null, script_info.objects[hands], 1, foot_r);
        }

        // A hat is placed on the head bone; with no hat, coloured hair is added, and the player
        // always gets hair colour 7.
        if (hat > 0)
        {
            CreateArmor(null, script_info.objects[hat], 0, this.head);
        }
        else if (hair > 0 && !full && script_info.objects[body_random].type2 == 0)
        {
            Transform hair_new = CreateArmor(script_info.hair[hair], null, 0, this.head);
            Color col = script_game.color_hair[Random.Range(0, script_game.color_hair.Length)];
            if (player) col = script_game.color_hair[7];
            hair_new.GetChild(0).renderer.material.color = col;
            hair_new.GetChild(1).renderer.material.color = col;
        }

        // The bare head mesh is added when there is no hat or the hat object's value[0] is set.
        if (script_info.objects[hat].value[0] || hat == 0)
        {
            if (!full && script_info.objects[body_random].type2 == 0)
            {
                CreateArmor(script_info.head[head], null, 0, this.head);
            }
        }

        armor += script_info.objects[hat].info[0];
        armor += script_info.objects[body_random].info[0];
        armor += script_info.objects[hands].info[0];
        CreateShield(shield);

        // The right-hand weapon goes in slot 0 and the left-hand weapon (bow type) next, and slot
        // 0 is selected. A zero index adds nothing, so the slot numbers shift.
        AddWeapon(weap_r, 0);
        AddWeapon(weap_l, 1);

        WeaponSelect(0);

        // A horse is added only in a field fight: a fight must exist, not be a castle fight, and
        // allow horses.
        if (horse != 0 && script_fight && !script_fight.castle && script_fight.horses)
            CreateHorse(script_info.objects[horse]);
        #endregion
    }

    /// <summary>
    /// Does nothing when the index is 0 or a shield already exists, so calling it again will not
    /// create a second shield.
    /// </summary>
    public void CreateShield(int _index)
    {
        if (_index > 0 && !shield)
        {
            shield_health = (int)script_info.objects[_index].info[0];
            shield = CreateArmor(null, script_info.objects[_index], 0, fofearm_l);
            shield_collider = shield.FindChild("collider");
            if (full) shield.FindChild("root").gameObject.SetActive(false);
        }
    }

    public void CreateCurrentShield()
    {
        CreateShield(shield_num);
    }

    /// <summary>
    /// Spawns the horse at the rider, loading the prefab from Resources on first use and caching
    /// it. The horse takes its team, health, speed and quickness from info[0..2].
    /// </summary>
    void CreateHorse(ClassObject _object_class)
    {
        horse = true;
        Transform obj = _object_class.objects[0];
        if (!obj)
        {
            obj = Resources.Load(_object_class.objects_name[0], typeof(Transform)) as Transform;
            _object_class.objects[0] = obj;
        }
        Transform new_transform = (Transform)Instantiate(obj,
          transform.position, transform.rotation);
        script_horse = new_transform.GetComponent<sc_horse>();
        script_horse.script_game = script_game;
        script_horse.script_man = this;
        script_horse.team = team;
        script_horse.health_max = (int)_object_class.info[0];
        script_horse.speed = _object_class.info[1];
        script_horse.quckly = _object_class.info[2];
        if (player) script_game.script_player.SetHorse(true);
    }

    /// <summary>
    /// Type 0 is a right-hand weapon; type 1 adds a left-hand model, a model on the back bone and a
    /// hidden right-hand temp_object that Shoot and ActivateArrow toggle. Index 0 adds nothing.
    /// </summary>
    public void AddWeapon(int _index, int _type)
    {
        if (_index != 0)
        {
            Transform temp;
            ClassWeapon temp_class = new ClassWeapon();
            if (_type == 0 && !full)
            {
                temp = CreateArmor(null, script_info.objects[_index], 0, item_r);
                temp_class.objects.Add(temp);
            }
            else if (_type == 1)
            {
                if (!full)
                {
                    temp = CreateArmor(null, script_info.objects[_index], 0, item_l);
                    temp_class.objects.Add(temp);
                    temp = CreateArmor(null, script_info.objects[_index], 1, spine_2);
                    temp_class.objects.Add(temp);
                }
                temp = CreateArmor(null, script_info.objects[_index], 2, item_r);
                temp_class.temp_object = temp;
                temp.localEulerAngles = new Vector3(0, 0, 0);
                temp.gameObject.SetActive(false);
            }
            temp_class.type = _type;
            temp_class.index = _index;
            temp_class.info = script_info.objects[_index];
            // Attack animations come from script_info by the object's type2 and are copied so Kick
            // can pick from them.
            temp_class.horse_anim = script_info.weapon_horse_anim[script_info.objects[_index].type2];
            for (int i = 0; i < script_info.weapon_anim[script_info.objects[_index].type2].value.Length; i++)
            {
                temp_class.anim.Add(script_info.weapon_anim[script_info.objects[_index].type2].value[i]);
            }
            weapon.Add(temp_class);
        }
    }

    /// <summary>
    /// Shows only the chosen weapon's models and hides every temp_object. It sets the shield and
    /// the animator weapon type, and _index must be a valid slot.
    /// </summary>
    public void WeaponSelect(int _index)
    {
        if (weapon.Count <= 0) return;
        for (int i = 0; i < weapon.Count; i++)
        {
            for (int j = 0; j < weapon[i].objects.Count; j++)
            {
                if (i == _index && weapon[i].objects[j])
                    weapon[i].objects[j].gameObject.SetActive(true);
                else if (weapon[i].objects[j])
                    weapon[i].objects[j].gameObject.SetActive(false);
                if (weapon[i].temp_object)
                    weapon[i].temp_object.gameObject.SetActive(false);
            }
        }
        if (shield)
        {
            // Weapon type2 values 0, 1 and 4 show the shield; any other type hides it.
            if (weapon[_index].info.type2 == 0 ||
             weapon[_index].info.type2 == 4 || weapon[_index].info.type2 == 1)
            {
                shield.gameObject.SetActive(true);
                animator.SetBool("have_shield", true);
                have_shield = true;
            }
            else if (weapon[_index].info.type2 != 1)
            {
                shield.gameObject.SetActive(false);
                animator.SetBool("have_shield", false);
                have_shield = false;
            }
        }
        script_game.WeaponSelect(transform.position);
        weapon_current = weapon[_index];
        weapon_index = _index;
        animator.SetInteger("weapon", weapon_current.type);
    }

    /// <summary>
    /// Destroys the slot's models (never the shield), removes the slot and selects the next index,
    /// wrapping to 0.
    /// </summary>
    public void WeaponDelete(int _index)
    {
        for (int i = 0; i < weapon[_index].objects.Count; i++)
        {
            if (weapon[_index].objects[i] && weapon[_index].objects[i] != shield)
                Destroy(weapon[_index].objects[i].gameObject);
        }
        weapon.RemoveAt(_index);
        weapon_index = weapon_index + 1 < weapon.Count ? weapon_index + 1 : 0;
        WeaponSelect(weapon_index);
    }

    public void ShieldDelete()
    {
        animator.SetBool("have_shield", false);
        have_shield = false;
        if (shield) Destroy(shield.gameObject);
    }

    /// <summary>
    /// Weapons can only be switched while not attacking and with the shield down; the index wraps
    /// both ways.
    /// </summary>
    public void NextWeapon(bool _next)
    {
        if (kick == 0 && shield_index == 0)
        {
            if (_next)
            {
                weapon_index++;
                if (weapon_index >= weapon.Count)
                    weapon_index = 0;
            }
            else
            {
                weapon_index--;
                if (weapon_index < 0)
                    weapon_index = weapon.Count - 1;
            }
            WeaponSelect(weapon_index);
        }
    }

    /// <summary>
    /// Needs this exact bone hierarchy under the unit: one missing name makes the next chained
    /// FindChild throw a NullReferenceException.
    /// </summary>
    void FindBones(Transform _unit)
    {
        pelvus = _unit.FindChild("abdomen");
        spine_1 = pelvus.FindChild("spine");
        foot_l = pelvus.FindChild("thigh.L").FindChild("calf.L");
        foot_r = pelvus.FindChild("thigh.R").FindChild("calf.R");
        spine_2 = spine_1.FindChild("thorax");
        head = spine_2.FindChild("head");
        fofearm_l = spine_2.FindChild("shoulder.L").FindChild("upperarm.L").FindChild("forearm.L");
        fofearm_r = spine_2.FindChild("shoulder.R").FindChild("upperarm.R").FindChild("forearm.R");
        hand_l = fofearm_l.FindChild("hand.L");
        hand_r = fofearm_r.FindChild("hand.R");
        item_l = hand_l.FindChild("item.L");
        item_r = hand_r.FindChild("item.R");
        point_0 = spine_1.FindChild("point_0");
    }

    /// <summary>
    /// Picks the model in this order: the passed _object, the cached object in the class, then a
    /// Resources.Load saved back into the cache. The copy is parented to _bone with zeroed local
    /// position and rotation.
    /// </summary>
    public Transform CreateArmor(Transform _object,
        ClassObject _object_class, int _object_index, Transform _bone)
    {
        Transform new_object;
        if (_object) new_object = _object;
        else if (_object_class.objects[_object_index])
        {
            new_object = _object_class.objects[_object_index];
        }
        else
        {
            new_object = Resources.Load(_object_class.objects_name[_object_index],
              typeof(Transform)) as Transform;
            _object_class.objects[_object_index] = new_object;
        }
        Transform new_transform = Instantiate(new_object) as Transform;
        new_transform.parent = _bone;
        new_transform.localPosition = Vector3.zero;
        new_transform.localEulerAngles = Vector3.zero;
        return new_transform;
    }

    public void HitTarget(Transform _bullet, Transform _hit)
    {
        script_game.HitTarget(transform, _bullet, _hit);
    }

    /// <summary>
    /// Reschedules itself every 0.1 s and sinks the body 0.05 units a second. A non-player is
    /// destroyed at 20 s, so after about 15 s of sinking it has dropped about 0.75.
    /// </summary>
    void DeathProcess()
    {
        Invoke("DeathProcess", 0.1f);
        transform.position += new Vector3(0, -0.005f, 0);
    }

    // what the town's code asks of a soldier (the old sc_man's flags): swinging, dealing damage (off in the
    // underground's stands), a bet on him, wanted by the guards
    [HideInInspector]
    public bool attack;
    [HideInInspector]
    public bool damage = true;
    [HideInInspector]
    public bool bet;
    [HideInInspector]
    public bool wanted;
    [HideInInspector]
    public float wanted_timer;
    /// <summary>
    /// -1 means not in any list yet, so the first TeamRegister only adds.
    /// </summary>
    private int team_registered = -1;

    // the team's list of units holds him under his current team (the town's scripts change it); team -1 is in none
    void TeamRegister()
    {
        // The unit leaves the old list before joining the new one, so it sits in at most one team
        // list.
        if (team_registered >= 0) script_game.team_units[team_registered]._transform.Remove(transform);
        team_registered = team;
        if (team >= 0) script_game.team_units[team]._transform.Add(transform);
    }

    // a blow on a thing: wood to chop (sc_object), game to hunt (sc_animal)
    bool HitThing(Transform _thing)
    {
        if (_thing.GetComponent<sc_object>())
        {
            // Wood takes half the weapon damage and game takes full damage, each pushed along this
            // unit's facing; any other object gives false.
            _thing.GetComponent<sc_object>().Damage(weapon_current.info.info[0] / 2, transform.TransformDirection(Vector3.forward));
            return true;
        }
        if (_thing.GetComponent<sc_animal>())
        {
            _thing.GetComponent<sc_animal>().Damage(weapon_current.info.info[0], transform.TransformDirection(Vector3.forward));
            return true;
        }
        return false;
    }
}
