/*
 * Declares one empty event type that carries no data beyond its type.
 */
using Net;
using Proto;
using ProtoBuf;

public class MiracleEquipEnchanceUpdateEvt
{

}
