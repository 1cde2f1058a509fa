/*
 * Gives each type T one lazily created shared instance, built through its parameterless
 * constructor when first read.
 */
using System;

public class Singleton<T> where T : new ()
{
	private static T instance;
	
	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				if (default (T) != null) 
				{
					instance = default (T);	
				}
				else
				{
					instance = Activator.CreateInstance<T> ();
				}
			}
			return instance;
		}
	}
}
