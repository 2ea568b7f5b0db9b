/*
 * Holds a character's text fields, which story generation substitutes into placeholders, plus a
 * list of domain names from which one is drawn at random.
 */
using System;
using UnityEngine;

[Serializable()]
public class StoryCharacter  {
	public String _cn;
	public String _pp;
	public String _pn;
	public String _on;
	public String _ff;
	public String _nn;
	public String[] _dn;
	public bool _pl;
	
	public StoryCharacter (String cn, String pp, String pn, String on, String ff, String nn, String[] dn, bool pl)
	{
		this._cn=cn;
		this._pp=pp;
		this._pn=pn;
		this._on=on;
		this._ff=ff;
		this._nn=nn;
		this._dn=dn;
		this._pl=pl;
	}
	
	/// <summary>
	/// Range's int overload excludes its upper bound, so every index of _dn can be drawn.
	/// </summary>
	public virtual String GetDomain() {
		return (_dn[UnityEngine.Random.Range(0, _dn.Length)]);
	}
	
}
