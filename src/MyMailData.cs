using System.Collections.Generic;
using Proto;

/// <summary>
/// One mail of the hero, kept between sessions by MiracleSaveManager (FileHelper writes it as
/// JSON), so it holds plain fields and has a parameterless constructor.
/// </summary>
public class MyMailData
{
	public ulong mailId;
	/// <summary>
	/// 发送时间（服务器秒）
	/// </summary>
	public uint createTime;
	public bool read;
	/// <summary>
	/// 附件已领取
	/// </summary>
	public bool itemGot;
	/// <summary>
	/// 置顶
	/// </summary>
	public bool topFlag;
	/// <summary>
	/// 官方邮件
	/// </summary>
	public bool officialFlag;
	public byte[] title;
	public byte[] content;
	/// <summary>
	/// 附件
	/// </summary>
	public List<MyMailItem> item = new List<MyMailItem>();

	public MyMailData()
	{
	}

	public MyMailData(MailData data)
	{
		this.mailId = data.mailId;
		this.createTime = data.createTime;
		this.read = data.read;
		this.itemGot = data.itemGot;
		this.topFlag = data.topFlag;
		this.officialFlag = data.officialFlag;
		this.title = data.title;
		this.content = data.content;
		for (int i = 0; i < data.item.Count; i++)
		{
			this.item.Add(new MyMailItem(data.item[i]));
		}
	}
}

/// <summary>
/// One attachment of a mail.
/// </summary>
public class MyMailItem
{
	public uint infoId;
	public uint num;
	public bool bind;

	public MyMailItem()
	{
	}

	public MyMailItem(MailItem item)
	{
		this.infoId = item.infoId;
		this.num = item.num;
		this.bind = item.bind;
	}
}
