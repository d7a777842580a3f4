using UnityEngine;

[System.Serializable]
public class ClassCastleType
{
    public int tex_body;
    public int tex_roof;
    public int roof;
}

/// <summary>
/// Builds the castle's look from type_castle: [0] picks the body material, [1] the roof material
/// and [2] the roof variant. It then places towers.
/// </summary>
public class sc_castle : MonoBehaviour
{
    // массив типов материалов, mat_body определяет строение - тела, mat_roof крышу крепости
    // roof объект, отвечает за отображение крыши у определенных типов,
    [SerializeField]
    private int tower;

    [SerializeField]
    private Transform[] towers;

    [SerializeField]
    private Transform[] tower_point;

    [SerializeField]
    private MeshRenderer castle_mesh;

    [SerializeField]
    private MeshRenderer[] body_meshes;

    // у этого ящика массив объектов, которые представляют крыши
    [SerializeField]
    private MeshRenderer[] roof_mesh;

    [SerializeField]
    private MeshRenderer[] roof_meshes;

    [SerializeField]
    private Transform[] roof;

    [SerializeField]
    private ClassCastleType[] type;

    [SerializeField]
    private string[] mat_body;

    [SerializeField]
    private string[] mat_roof;

    [SerializeField]
    private sc_fight script_fight;

    // несколько объектов и классов
    private sc_fight_info script_fi;
    private Material material_body;
    private Material material_roof;

    [SerializeField]
    private int[] type_castle = new int[4];

    void Start()
    {
        // Without a FightInfo object, the inspector values of type_castle and tower are used.
        if (GameObject.Find("FightInfo"))
            script_fi = GameObject.Find("FightInfo").GetComponent<sc_fight_info>();

        // CreateCastle must run first: the towers are given the materials it loads.
        CreateCastle();
        CreateTowers();
    }

    void Update()
    {

    }

    private void CreateCastle()
    {
        // если у object script  script_fi есть параметры, полный массив  переносится type_castle
        // load путь к основному и верхнему материалу
        if (script_fi)
        {
            // This copies the array reference, so type_castle and script_fi.type_castle are one
            // array.
            type_castle = script_fi.type_castle;
        }

        // mat_body and mat_roof hold Resources paths. type_castle[0] and [1] must be valid indexes
        // into them.
        material_body = Resources.Load(mat_body[type_castle[0]], typeof(Material)) as Material;
        material_roof = Resources.Load(mat_roof[type_castle[1]], typeof(Material)) as Material;
        // Когда каркас замка  существует, для него есть соответствующая текстура
        if (castle_mesh)
        {
            castle_mesh.renderer.material = material_body;
        }
        // если крыша объекта не равна нулю 
        // тогда он становится отличительным
        if (type_castle[2] != 0)
        {
            // и устанавливается текстура
            if (roof[type_castle[2]])
            {
                roof[type_castle[2]].gameObject.SetActive(true);
            }

            if (roof_mesh[type_castle[2]])
            {
                roof_mesh[type_castle[2]].renderer.material = material_roof;
            }
        }
        // На этом этапе  body_meshes массив объектов на замке применяется текстура
        for (int a = 0; a < body_meshes.Length; a++)
        {
            if (body_meshes[a])
            {
                body_meshes[a].renderer.material = material_body;
            }
        }
        // roof_meshes Массив элементов телосложения крыши и текстура
        for (int a = 0; a < roof_meshes.Length; a++)
        {
            if (roof_meshes[a])
            {
                roof_meshes[a].renderer.material = material_roof;
            }
        }
    }

    private void CreateTowers()
    {
        // если есть script_fi, для каждой ненулевой ячейки tower генерируется башня этого типа в своей точке
        if (script_fi)
        {
            for (int a = 0; a < script_fi.tower.Length; a++)
            {
                // An entry of 0 means no tower at that point. Any other value indexes towers, and
                // entry a uses tower_point[a].
                if (script_fi.tower[a] != 0)
                {
                    Transform new_tower = Instantiate(towers[script_fi.tower[a]], tower_point[a].position, tower_point[a].rotation) as Transform;
                    // The tower gets the castle's roof variant, its materials and the fight's
                    // tactic team.
                    new_tower.GetComponent<sc_tower>().SetTower(type_castle[2], material_body, material_roof, script_fight.tactic_team);
                }
            }
        }
        else
        {
            // иначе tower_point маркировку в регионе, который генерирует башню
            if (tower > 0)
            {
                // Without fight info, every point gets a tower of type tower, with roof variant 1.
                // A tower of 0 places none.
                for (int a = 0; a < tower_point.Length; a++)
                {
                    Transform new_tower = Instantiate(towers[tower], tower_point[a].position, tower_point[a].rotation) as Transform;
                    new_tower.GetComponent<sc_tower>().SetTower(1, material_body, material_roof, script_fight.tactic_team);
                }
            }
        }
    }
}
