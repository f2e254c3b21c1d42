public enum MailTab
{
	Inbox = 0,			//收件箱
	WriteMail = 1,		//写信
}
