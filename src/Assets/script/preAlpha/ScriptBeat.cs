/*
 * An empty MonoBehaviour whose Main method does nothing.
 */
using System;
using UnityEngine;

[Serializable()]
public class ScriptBeat : MonoBehaviour {

	public virtual void Main () 
	{
	
	}
	
}
