/* 用户邮件表（user_mail）.
 * */
public class user_mail
{
    public int mail_id;
    public int user_id;
    public string title;
    public int senderId;
    public string sendername;
    public string content;
    public string sendTime;
    /// <summary>
    /// read holds DataConfig USER_MAIL_UNREAD (0) or USER_MAIL_READ (1), and MailData.Add always
    /// writes 0.
    /// </summary>
    public int read;
}
