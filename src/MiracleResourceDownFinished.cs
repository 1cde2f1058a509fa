/*
 * Declares one empty event type that carries no data beyond its type.
 */
using UnityEngine;
using Net;
using ProtoBuf;
using Proto;

public class MiracleResourceDownFinished
{
}
