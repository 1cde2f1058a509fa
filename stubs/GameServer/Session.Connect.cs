// Stand-in of the game's world and game servers: staying connected, the maps, the lines and the notices.
using System.Text;
using Proto;

namespace GameServer
{
	public partial class Session
	{
		// The LanguageInfo row of a notice typed into the stand-in ("{0}": the ticker and a system tip).
		private const int NoticeText = 90017001;

		/// <summary>
		/// A system notice with the text as its one field.
		/// </summary>
		public void SendNotice(string text)
		{
			CmdChatSysTipNtf notice = new CmdChatSysTipNtf();
			notice.msgId = NoticeText;
			ChatField field = new ChatField();
			field.@string = new ChatFieldString();
			field.@string.str = Encoding.UTF8.GetBytes(text);
			notice.field.Add(field);
			notice.time = World.Now();
			notice.isNotice = true;
			this.Send((ushort)CmdChat.CmdChat_SysTipNtf, notice);
		}
	}
}
