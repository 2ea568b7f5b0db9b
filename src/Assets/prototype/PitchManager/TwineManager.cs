/*
 * Turns a Twine source text asset into passages keyed by title. On Awake it reads the asset, runs
 * Parse, then copies the dictionary's keys into titles. Parse scans the text line by line: a line
 * starting with :: closes the current passage and opens a new one, and any other line is added to
 * the current passage's body.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable()]
public class TwineManager : MonoBehaviour {
	public TextAsset twineSourceAsset;
	public Dictionary<String,TwinePassage> passages = new Dictionary<String,TwinePassage>();
	public String[] titles = new String[]{};
	private String twineSource;
	public virtual void Parse() {
		TwinePassage twin = null;
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		String[] srcLines = twineSource.Split( '\n' );
		for (int i = 0; i < srcLines.Length; ++i) {
			if (srcLines[i].StartsWith("::")) {
				if (twin != null) {
					twin.body = sb.ToString();
					twin.FindLinks();
					passages.Add(twin.title, twin);
					sb = new System.Text.StringBuilder();
				}
				// Example: ':: walk [verb drama]' becomes ' walk [verb drama', which splits into
				// title 'walk' and tags {'verb','drama'}; a repeated title makes Dictionary.Add
				// throw.
				String[] title = srcLines[i].Substring(2).Replace("]", String.Empty).Split('[');
				twin = new TwinePassage();
				twin.title = title[0].Trim();
				if (1 < title.Length) {
					twin.tags = title[1].Trim().Split(' ');
				}
			}
			else if (twin != null) {
				sb.AppendLine(srcLines[i]);
			}
		}
		// The last passage has no header after it, so it is closed here.
		if (twin != null) {
			twin.body = sb.ToString();
			twin.FindLinks();
			passages.Add(twin.title, twin);
		}
	}
	
	public virtual Dictionary<String,TwinePassage> GetPassages() {
		return (passages);
	}
	
	public virtual String[] GetTitles() {
		return (titles);
	}
	
	public virtual void Awake() {
		twineSource = twineSourceAsset.text;
		Parse();
		titles = new String[passages.Count];
		passages.Keys.CopyTo(titles, 0);
	}
	
}
