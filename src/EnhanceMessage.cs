/*
 * Builds outgoing packets for equipment enhancement actions and one rune action. Each class
 * overrides GetData to serialize the caller's request object with protobuf-net into a MemoryStream
 * and copy out the written bytes as the body. It then passes that body, with a fixed 16-bit
 * command id from Proto.CmdEnhance or Proto.CmdRune, to Net.MessageHelper.Instance.MakePacket and
 * returns the result. The classes keep no fields, and the only shared object is the MessageHelper
 * singleton, so each call stands alone and the builders can be used in any order.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;

/// <summary>
/// Passes its own type as the argument of Message&lt;&gt;, a pattern every builder in these files
/// follows.
/// </summary>
public class EnhanceMessage : Message<EnhanceMessage>
{
    /// <summary>
    /// The name in angle brackets declares a method type parameter and does not refer to a proto
    /// class of that name. The body is therefore serialized as whatever type the caller supplies,
    /// while the command id stays fixed, so the caller is what ties the body type to
    /// CmdEnhance_EnhanceReq.
    /// </summary>
    public override byte[] GetData<CmdEnhanceEnhanceReq>(CmdEnhanceEnhanceReq req)
    {
        // The stream is disposed when the using block exits, after the return value has already
        // been built. The returned packet does not depend on the stream.
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdEnhanceEnhanceReq>(ms, req);
            // ToArray copies only the bytes written, not the buffer's spare capacity. For example,
            // if the internal buffer has grown to 256 bytes but 12 were written, the body is
            // exactly 12 bytes long.
            byte[] body = ms.ToArray();
            // The enum member is narrowed to ushort, the id type passed to MakePacket. In C#'s
            // default unchecked context, a value above 65535 would wrap, for example 70000 becomes
            // 4464.
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdEnhance.CmdEnhance_EnhanceReq, body);
            return data;
        }
    }
}
/// <summary>
/// Differs from EnhanceMessage only in the command id stamped on the body; the enum member keeps
/// the LeveUp spelling.
/// </summary>
public class EnhanceLevelUpMessage : Message<EnhanceLevelUpMessage>
{
    public override byte[] GetData<CmdEnhanceEnhanceLeveUpReq>(CmdEnhanceEnhanceLeveUpReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdEnhanceEnhanceLeveUpReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdEnhance.CmdEnhance_EnhanceLeveUpReq, body);
            return data;
        }
    }
}
/// <summary>
/// Despite the Append name, the packet is tagged with CmdEnhance_PowerOnReq. The class name and the
/// command id are linked only here.
/// </summary>
public class EquipAppendMessage : Message<EquipAppendMessage>
{
    public override byte[] GetData<CmdEnhancePowerOnReq>(CmdEnhancePowerOnReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdEnhancePowerOnReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdEnhance.CmdEnhance_PowerOnReq, body);
            return data;
        }
    }
}
/// <summary>
/// Two refine builders exist side by side: this one sends CmdEnhance_RefineReq, and
/// EquipNewRefineMessage sends CmdEnhance_EnhanceNewRefineReq. Choosing the class chooses which id
/// the receiver sees.
/// </summary>
public class EquipRefineMessage : Message<EquipRefineMessage>
{
    public override byte[] GetData<CmdEnhanceRefineReq>(CmdEnhanceRefineReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdEnhanceRefineReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdEnhance.CmdEnhance_RefineReq, body);
            return data;
        }
    }
}


public class EquipNewRefineMessage : Message<EquipNewRefineMessage>
{
    public override byte[] GetData<CmdEnhanceEnhanceNewRefineReq>(CmdEnhanceEnhanceNewRefineReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdEnhanceEnhanceNewRefineReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdEnhance.CmdEnhance_EnhanceNewRefineReq, body);
            return data;
        }
    }
}


/// <summary>
/// Named like a request, but it is the packet builder; the request object itself arrives as the
/// GetData argument.
/// </summary>
public class EnhanceExtAttrRefineReq : Message<EnhanceExtAttrRefineReq>
{

    public override byte[] GetData<CmdEnhanceExtAttrRefineReq>(CmdEnhanceExtAttrRefineReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdEnhanceExtAttrRefineReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdEnhance.CmdEnhance_ExtAttrRefineReq, body);
            return data;
        }
    }
}

public class EnhanceStepUpReq : Message<EnhanceStepUpReq>
{
    public override byte[] GetData<CmdEnhance_StepUpReq>(CmdEnhance_StepUpReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdEnhance_StepUpReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdEnhance.CmdEnhance_StepUpReq, body);
            return data;
        }
    }
}

public class ArchangelAdvanceReq : Message<ArchangelAdvanceReq>
{
    public override byte[] GetData<CmdEnhance_ArchangelAdvanceReq>(CmdEnhance_ArchangelAdvanceReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdEnhance_ArchangelAdvanceReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdEnhance.CmdEnhance_ArchangelAdvanceReq, body);
            return data;
        }
    }
}

public class EnhancColorUpReq : Message<EnhancColorUpReq>
{
    public override byte[] GetData<CmdEnhance_ColorUpReq>(CmdEnhance_ColorUpReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdEnhance_ColorUpReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdEnhance.CmdEnhance_ColorUpReq, body);
            return data;
        }
    }
}

/// <summary>
/// ExtFresh and SpecialFresh below are separate builders with separate ids, even though their steps
/// are identical.
/// </summary>
public class EnhancExtFreshReq : Message<EnhancExtFreshReq>
{ 
    public override byte[] GetData<CmdEnhance_ExtFreshReq>(CmdEnhance_ExtFreshReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdEnhance_ExtFreshReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdEnhance.CmdEnhance_ExtFreshReq, body);
            return data;
        }
    }
}

public class EnhancSpecialFreshReq : Message<EnhancSpecialFreshReq> 
{
    public override byte[] GetData<CmdEnhance_SpecialFreshReq>(CmdEnhance_SpecialFreshReq req)
    { 
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdEnhance_SpecialFreshReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdEnhance.CmdEnhance_SpecialFreshReq, body);
            return data;
        }
    }
}

/// <summary>
/// The only class in this file whose id comes from Proto.CmdRune rather than Proto.CmdEnhance.
/// </summary>
public class RuneStepUpReq : Message<RuneStepUpReq>
{
    public override byte[] GetData<CmdRune_StepUpReq>(CmdRune_StepUpReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdRune_StepUpReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdRune.CmdRune_StepUpReq, body);
            return data;
        }
    }
}
