/*
 * Serializable record of counts, squad width and height, a position and a create flag.
 */
using UnityEngine;

[System.Serializable]
public class ClassFS
{
    public int count;
    public int count_max;
    public int scr_count;
    public int squad_width;
    public int squad_height;
    public Vector2 pos;
    public bool create;

}
