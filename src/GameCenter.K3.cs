/*
 * GameCenter's part for the social managers: guild, chat, team, friends, mail.
 */
public partial class GameCenter
{
    public static GuildMng guildMng;

    public static ChatMng chatMng;

    public static TeamMng teamMng;

    public static MyFriendMng myFriendMng;

    public static NewMyFriendMng newMyFriendMng;

    public static MailBoxMng mailBoxMng;

    /// <summary>
    /// 创建社交相关的管理器（Awake中调用，在主角管理器之后）
    /// </summary>
    void CreateSocialMngs()
    {
        guildMng = GuildMng.CreateNew(mainPlayerMng);
        mainPlayerMng.guildMng = guildMng;
        chatMng = ChatMng.CreateNew();
        teamMng = TeamMng.CreateNew();
        myFriendMng = MyFriendMng.CreateNew();
        newMyFriendMng = NewMyFriendMng.CreateNew();
        mailBoxMng = MailBoxMng.CreateNew();
    }
}
