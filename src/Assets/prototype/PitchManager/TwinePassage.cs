/*
 * Stores one parsed passage and answers questions about its tags. FindLinks runs after the body is
 * set and turns each body line of a domain or verb passage into a link name, which GetRandomLink
 * later draws from.
 */
using System;
using UnityEngine;

[Serializable()]
public class TwinePassage  {
	public String title;
	public String[] tags;
	public String body;
	public String[] links;
	public virtual bool CheckTag(String txt) {
		if (tags == null) {
			return (false);
		}
		for (int i = 0; i < tags.Length; ++i) {
			if (txt == tags[i]) {
				return (true);
			}
		}
		return (false);
	}
	
	public virtual void FindLinks() {
		if (CheckTag("domain") || CheckTag("verb")) {
			links = body.Split( '\n' );
			for (int i = 0; i < links.Length; ++i) {
				links[i] = links[i].Trim();
				if (3 < links[i].Length) {
					// Strips two characters from each end, so '[[walk]]' becomes 'walk'; lines of
					// three characters or fewer are only trimmed.
					links[i] = links[i].Substring(2, links[i].Length-4);
				}
			}
		}
	}
	
	public virtual String GetRandomLink() {
		String result = null;
		if (0 < links.Length) {
			int linkNum = UnityEngine.Random.Range(0, links.Length);
			result = links[linkNum];
			// Empty entries, such as the blank one left by the body's final line break, come back
			// as null.
			return ((0 >= result.Length)? null : result);
		}
		return (null);
	}
	
	public virtual void DebugPassage() {
		Debug.Log(title);
		for (int i = 0; i < tags.Length; ++i) {
			Debug.Log(tags[i]);
		}
		Debug.Log(body);
		for (int i = 0; i < links.Length; ++i) {
			Debug.Log(links[i]);
		}
	}
	
	public virtual Beat GetBeat() {
		// Passages with none of the three tags fall back to Drama; when several are present, the
		// order of the checks decides.
		Beat beatType = default(Beat);
		
		if (CheckTag("drama")) {
			beatType = Beat.Drama;
		}
		else if (CheckTag("action")) {
			beatType = Beat.Action;
		}
		else if (CheckTag("break")) {
			beatType = Beat.Break;
		}
		return (beatType);
	}
	
}
