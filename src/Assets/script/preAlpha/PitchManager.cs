/*
 * Generates sample story sentences from the parsed passages. Start builds the character set, takes
 * the passages and titles from the TwineManager on the linked object, relying on its Awake having
 * already filled them, and logs ten beats. Each beat picks a random character, draws one of its
 * domains, follows a random link from that domain passage to a verb passage, and then follows a
 * link from that verb passage to a second passage.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable()]
public class PitchManager : MonoBehaviour {
	public GameObject twineManager;
	public StoryCharacter[] scriptCharacters;
	public string[] twineTitles;
	public Dictionary<String,TwinePassage> twinePassages;
	public virtual bool FindTitle(String title) {
		if (Array.IndexOf(twineTitles, title) == -1) {
			Debug.Log("broken link: " + title);
			return (false);
		}
		return (true);
	}
	
	public virtual StoryCharacter GetCharacter() {
		return (scriptCharacters[UnityEngine.Random.Range(0, scriptCharacters.Length)]);
	}
	
	/// <summary>
	/// Returns the passage named by a random link of the passage titled getType. A link that names
	/// no known title is logged. If any non-empty link would resolve, the draw is retried
	/// recursively; otherwise it throws.
	/// </summary>
	public virtual TwinePassage GetVerb(String getType) {
		TwinePassage currentPassage = twinePassages[getType];
		var linkResult = currentPassage.GetRandomLink();
		if (linkResult != null && FindTitle(linkResult)) {
			TwinePassage next = twinePassages[linkResult];
			return (next);
		}
		else if (Array.Exists(currentPassage.links, (String link) => 0 < link.Length && Array.IndexOf(twineTitles, link) != -1)) {
			return (GetVerb(getType));
		}
		throw new InvalidOperationException("no good link in: " + getType);
	}
	
	public virtual StoryBeat WriteStoryBeat() {
		StoryCharacter role1 = GetCharacter();
		String verbsToPickFrom = role1.GetDomain();
		TwinePassage passage1 = GetVerb(verbsToPickFrom);
		// The verb passage's own links choose the second passage, and that passage's tags set the
		// beat kind.
		TwinePassage passage2 = GetVerb(passage1.title);
		Beat beatType = passage2.GetBeat();
		// The sentence joins _cn with the two passage titles, so placeholders such as %PP come
		// from those titles.
		String storyBeatText = role1._cn + " " + passage1.title + " " + passage2.title + ".";
		
		// replace pronouns
		storyBeatText = storyBeatText.Replace("%PP", role1._pp);
		storyBeatText = storyBeatText.Replace("%PN", role1._pn);
		storyBeatText = storyBeatText.Replace("%ON", role1._on);
		storyBeatText = storyBeatText.Replace("%FF", role1._ff);
		storyBeatText = storyBeatText.Replace("%NN", role1._nn);
		return (new StoryBeat(storyBeatText, beatType, role1));
	}
	
	public virtual void Start() {
		StoryCharacter duke = new StoryCharacter("Duke", "he", "his", "Herzog", "the group", "the undead", new String[] {"generic", "justice", "chaos"}, false);
		StoryCharacter herzog = new StoryCharacter("Herzog", "he", "his", "Duke", "his congregation", "the undead", new String[] {"generic", "gain", "order"}, false);
		StoryCharacter maggie = new StoryCharacter("Maggie", "she", "her", "Herzog", "the group", "the militia", new String[] {"generic", "justice", "order"}, false);
		StoryCharacter jil = new StoryCharacter("Bubonic Jil", "she", "her", "Maggie", "the militia", "the congregation", new String[] {"generic", "gain", "chaos"}, false);
		scriptCharacters = new StoryCharacter[] {duke,herzog,maggie,jil};
		twinePassages = twineManager.GetComponent<TwineManager>().GetPassages();
		twineTitles = twineManager.GetComponent<TwineManager>().GetTitles();
		for (int k = 0; k < 10; ++k) {
			Debug.Log(WriteStoryBeat()._text);
		}
	}
	
}
