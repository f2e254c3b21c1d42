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
        chatMng = ChatMng.CreateNew();
        teamMng = TeamMng.CreateNew();
        myFriendMng = MyFriendMng.CreateNew();
        newMyFriendMng = NewMyFriendMng.CreateNew();
        mailBoxMng = MailBoxMng.CreateNew();
        MainPlayerMng.OnCreateNew -= CreateGuildMng;
        MainPlayerMng.OnCreateNew += CreateGuildMng;
    }

    /// <summary>
    /// 主角信息建好（进入游戏）时创建或重建公会管理器
    /// </summary>
    static void CreateGuildMng()
    {
        guildMng = GuildMng.CreateNew(mainPlayerMng);
        mainPlayerMng.guildMng = guildMng;
    }
}
