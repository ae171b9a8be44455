/* cap_guide_dialog
 * */
public class const_guide_dialog
{
    public int dialog_id;
    public int npc_id;
    public int npc_pos;
    public int step;
    public string content;
    /// <summary>
    /// isNewScene is stored as an int, not a bool.
    /// </summary>
    public int isNewScene;
}
