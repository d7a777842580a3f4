/*
 * Draws a scrollable panel of unit groups: each sc_global_unit in global_unit gives a header row
 * with its localized name and unit_count, one row per unit and one spare row, all below a top row
 * with a localized caption and the summed unit_count. Each OnGUI pass first adds up group heights
 * to size the scroll content, then walks the groups with a running top, tinting text with each
 * group's clan color, drawing labels with an optional shadow and highlighting the group at
 * select_num. Clicking a group plays a sound, stores its index in select_num and passes it to
 * script_windows.SelectList or, failing that, script_global_windows.SelectList with 0 as the
 * second argument. unit_count is rebuilt on every pass.
 */
using UnityEngine;
using System.Collections.Generic;
[ExecuteInEditMode]
public class gui_units_info : MonoBehaviour
{
    //script control
    [SerializeField]
    private int index;
    [SerializeField]
    private Vector2 scrollPosition;
    [SerializeField]
    private bool shadow;
    [SerializeField]
    private Texture2D texture;
    [SerializeField]
    private Texture2D texture_button;
    [SerializeField]
    private Texture2D texture_select;
    [SerializeField]
    private AudioClip sound;
    [SerializeField]
    private GUISkin skin_0;
    [SerializeField]
    private GUIStyle gui_style_text;
    [SerializeField]
    private sc_info script_info;//level_info从这里继承
    [SerializeField]
    private windows script_windows;
    [SerializeField]
    private global_windows script_global_windows;
    [SerializeField]
    private sc_language language;
    /// <summary>
    /// Each entry carries a ClassGlobalMapUnit in its global_unit field, from which the panel reads
    /// units, clan, name_index and unit_count.
    /// </summary>
    public List<sc_global_unit> global_unit = new List<sc_global_unit>();

    public int select_num;
    public int unit_count;
    [SerializeField]
    private float font_size = 1.0f;
    [SerializeField]
    private float shadow_size = 0.3f;
    [SerializeField]
    private Vector2 slot_size = new Vector2(0.1f, 0.1f);
    [SerializeField]
    private Vector2 scroll_size = new Vector2(0.1f, 0.1f);
    [SerializeField]
    private Vector2 back_round_size = new Vector2(0.01f, 0.01f);

    public void Reset()
    {//删除存档重置

        // An empty list rather than null, so OnGUI still runs after Reset and draws only the top
        // row.
        this.global_unit = new List<sc_global_unit>();
        select_num = 0;
        scrollPosition = Vector2.zero;
    }

    void OnGUI()
    {
        // At 1280x720 with shadow_size 0.3 the offset is 2000*0.0005*0.3 = 0.3 pixels.
        float shadow_offset_x = (Screen.width + Screen.height) * 0.0005f * this.shadow_size;
        Vector2 pos = new Vector2(Screen.width * transform.localPosition.x, Screen.height * transform.localPosition.y);//像素
        Vector2 slot = new Vector2(Screen.width * slot_size.x, Screen.height * slot_size.y);//像素
        Vector2 scroll = new Vector2(Screen.width * scroll_size.x, Screen.height * scroll_size.y);//像素
        Vector2 back_round = new Vector2(Screen.width * back_round_size.x, Screen.height * back_round_size.y);//像素
        Vector2 size = new Vector2(Screen.width * transform.localScale.x, Screen.height * transform.localScale.y);//像素
        if (texture)
        {
            GUI.DrawTexture(new Rect(pos.x - back_round.x, pos.y - back_round.y, size.x + scroll.x + back_round.x * 2, size.y + scroll.y + back_round.y * 2), texture);
        }
        if (skin_0)
        {
            GUI.skin = skin_0;
            skin_0.verticalScrollbar.fixedWidth = scroll.x;
            skin_0.verticalScrollbarThumb.fixedWidth = scroll.x;
            skin_0.horizontalScrollbar.fixedHeight = scroll.y;
            skin_0.horizontalScrollbarThumb.fixedHeight = scroll.y;
        }
        // Height starts with the caption row, then adds each group's unit rows plus two; groups of
        // 3 and 1 units give 1 + 5 + 3 = 9 rows.
        float _h = slot.y;
        for (int i = 0; i < this.global_unit.Count; i++)
        {
            _h += slot.y * (this.global_unit[i].global_unit.unit.Count + 2);
        }
        // Content width of 1 is narrower than the view, so only the vertical direction scrolls.
        scrollPosition = GUI.BeginScrollView(new Rect(pos.x, pos.y, size.x + scroll.x, size.y + scroll.y), scrollPosition, new Rect(0, 0, 1, _h));
        bool reset_button = GUI.Button(new Rect(0, 0, slot.x, slot.y), string.Empty);
        if (this.gui_style_text != null)
        {
            // top is the y of the current group block; it starts below the caption row and moves
            // down by each block's height.
            float top = slot.y;
            unit_count = 0;
            if (this.global_unit.Count > 0)
            {
                for (int n = 0; n < this.global_unit.Count; n++)
                {
                    ClassGlobalMapUnit _unit = this.global_unit[n].global_unit;

                    // Totals each group's stored unit_count, which can differ from its number of
                    // rows.
                    unit_count += this.global_unit[n].global_unit.unit_count;
                    // Unselected group buttons are tinted gray; the color is set back to white
                    // right after the button so labels keep their own color.
                    if (n == select_num)
                    {
                        GUI.color = Color.white;
                    }
                    else
                    {
                        GUI.color = Color.gray;
                    }
                    // One button spans the header, unit rows and spare row, so a click anywhere in
                    // the block selects the group.
                    bool _button = GUI.Button(new Rect(0, top, slot.x, slot.y * (_unit.unit.Count + 2)), string.Empty);
                    GUI.color = Color.white;
                    // Same integer-truncated formula as the single list: 1920x1080 and font_size 1
                    // give 20.
                    gui_style_text.fontSize = (int)((Screen.width + Screen.height) / 3 / 100 * (this.font_size + 1));
                    // Text takes the group's clan color with full alpha for its header and unit
                    // rows, until reset to white after the loop.
                    this.gui_style_text.normal.textColor = new Color(script_info.clan[_unit.clan].color.r, script_info.clan[_unit.clan].color.g, script_info.clan[_unit.clan].color.b);
                    for (int i = 0; i < _unit.unit.Count; i++)
                    {
                        {
                            // Row text is the localized type name joined to the clan nation with
                            // "-", plus "(count)" when count is above 1.
                            string _name = language.unit_type.language[language.language].text[script_info.clan[_unit.unit[i].clan].units[_unit.unit[i].type].name_index]
                                + "-"
                                + script_info.clan[_unit.unit[i].clan].nation;
                            if (_unit.unit[i].count > 1)
                            {
                                _name = _name + "(" + _unit.unit[i].count + ")";
                            }
                            // A lord row shows the group's localized name from name_index in place
                            // of type, nation and count.
                            if (_unit.unit[i].lord)
                            {
                                _name = language.unit_name.language[language.language].text[_unit.name_index];
                            }
                            if (this.texture_button)
                            {
                                // Backdrop is inset by a tenth of the slot width on each side (4/5
                                // wide) and is 9/10 of the row tall.
                                GUI.DrawTexture(new Rect(slot.x / 10, top + slot.y + slot.y * i, slot.x * 4 / 5, slot.y * 9 / 10), this.texture_button);
                            }
                            if (shadow)
                            {
                                GUI.color = Color.black;
                                GUI.Label(new Rect(0 + shadow_offset_x, top + slot.y + slot.y * i + shadow_offset_x, slot.x, slot.y), _name, gui_style_text);
                            }
                            GUI.color = Color.white;
                            // Unit rows start one slot below top, leaving the first row of the
                            // block for the header.
                            GUI.Label(new Rect(0, top + slot.y + slot.y * i, slot.x, slot.y), _name, gui_style_text);
                        }
                    }


                    // Moves select_num back to the last group when it points past the end of the
                    // list.
                    if (select_num >= this.global_unit.Count)
                    {//删除后重置
                        select_num = this.global_unit.Count - 1;
                    }
                    {
                        // Header text is the group's localized name followed by its unit_count in
                        // brackets.
                        string _name2 = language.unit_name.language[language.language].text[_unit.name_index] + "(" + _unit.unit_count + ")";
                        if (shadow)
                        {//影子 渲染
                            GUI.color = Color.black;
                            GUI.Label(new Rect(0 + shadow_offset_x, top + shadow_offset_x, slot.x, slot.y), _name2, gui_style_text);
                        }
                        GUI.color = Color.white;
                        GUI.Label(new Rect(0, top, slot.x, slot.y), _name2, gui_style_text);
                    }
                    if (n == select_num)
                    {
                        if (this.texture_select)
                        {
                            // Selection texture is drawn after the labels, over the whole block.
                            GUI.DrawTexture(new Rect(0, top, slot.x, slot.y * (_unit.unit.Count + 2)), texture_select);
                        }
                    }
                    // Advances by the same block height that was summed into _h, so the drawn
                    // blocks fill the scroll content.
                    top += slot.y * (_unit.unit.Count + 2);
                    if (_button)
                    {//点击
                        if (transform.audio)
                        {
                            transform.audio.Play();
                        }
                        else if (sound)
                        {
                            AudioSource.PlayClipAtPoint(sound, transform.position, 1);
                        }
                        select_num = n;
                        if (script_windows)
                        {
                            script_windows.SelectList(select_num);
                        }
                        else if (script_global_windows)
                        {
                            // The global window receives 0 as the second argument for every group.
                            script_global_windows.SelectList(select_num, 0);
                        }

                    }
                }
            }
            // Restores white text so the caption row is not drawn in the last group's clan color.
            this.gui_style_text.normal.textColor = Color.white;
            // The caption is drawn only when gwn_other has at least one language entry; it uses
            // entry 13 of the current language.
            if (language.gwn_other.language.Count > 0)
            {
                if (shadow)
                {
                    GUI.color = Color.black;
                    GUI.Label(new Rect(0 + shadow_offset_x, 0 + shadow_offset_x, slot.x, slot.y), language.gwn_other.language[language.language].text[13] + "(" + this.unit_count + ")", gui_style_text);
                }
                GUI.color = Color.white;
                GUI.Label(new Rect(0, 0, slot.x, slot.y), language.gwn_other.language[language.language].text[13] + "(" + this.unit_count + ")", gui_style_text);
            }
        }
        GUI.EndScrollView();
    }
}
