/*
 * Declares MiracleUIRefine, a MonoBehaviour that has no members or behavior.
 */
using UnityEngine;
using System;
using Proto;

using Object = UnityEngine.Object;

public class MiracleUIRefine : MonoBehaviour
{
}
