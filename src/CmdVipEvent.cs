/*
 * Declares four VIP event types with no fields, told apart only by type.
 */
using Net;
using Proto;
using ProtoBuf;
using ProtoBuf.Meta;

public class MiracleCmdVipBuyGiftResEvt
{  

}

public class MiracleCmdVipDataNtfEvt
{

}

public class MiracleCmdVipLevelCahangeNtfEvt
{

}

public class MiracleCmdVipTipsNtfEvt
{

}
