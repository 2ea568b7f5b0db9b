/*
 * Holds one generated sentence of story text with its beat kind and the character it was built
 * from.
 */
using System;
using UnityEngine;

[Serializable()]
public class StoryBeat  {
	public String _text;
	public Beat _beat;
	public StoryCharacter _role;
	
	public StoryBeat (String text, Beat beat, StoryCharacter role)
	{
		this._text=text;
		this._beat=beat;
		this._role=role;
	}
	
}
