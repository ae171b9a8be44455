/* 精灵阵眼表（cap_plant_array_eye）.
 * */
public class cap_plant_array_eye
{
    public int array_eye_id;
    public string array_eye_name;
    /// <summary>
    /// family is the field this array eye shares with the plant table.
    /// </summary>
    public int family;
    public string array_desc;
}
