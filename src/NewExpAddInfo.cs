/*
 * Plain data holder pairing a level with an exppre integer.
 */
using UnityEngine;

public class NewExpAddInfo
{

    public int level;

    public int exppre;
}
