/* 游戏公告（cap_notice）.
 * */
public class notice
{
    public int notice_id;
    public string content;
    /// <summary>
    /// NoticeData compares popup with DataConfig USER_NOTICE_POP (1) and sets it to
    /// USER_NOTICE_NO_POP (0) for known ids.
    /// </summary>
    public int popup;
    public string imageName;
    public string title;
    public int backgroundImgId;
}
