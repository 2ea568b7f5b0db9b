/*
 * Tests Twine parsing and pitch writing on the same two-object scene the example builds, with
 * inline or file-based Twine source. BuildScene stores the new managers in static fields that each
 * test reads. Logged captures Debug.Log output, which the stub writes to the console.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PitchTests {
	/// <summary>
	/// Shared by all tests; each BuildScene call replaces both fields, so a test sees only the
	/// scene it last built.
	/// </summary>
	private static TwineManager twine;
	private static PitchManager pitch;
	
	/// <summary>
	/// Calls Awake but not Start, so a test can fill the pitch fields itself or run Start under
	/// Logged.
	/// </summary>
	private static void BuildScene(String twee) {
		GameObject twineObject = new GameObject();
		twine = twineObject.AddComponent<TwineManager>();
		twine.twineSourceAsset = new TextAsset(twee);
		pitch = new GameObject().AddComponent<PitchManager>();
		pitch.twineManager = twineObject;
		twine.Awake();
	}
	
	private static String[] Logged(Action action) {
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try {
			action();
		}
		finally {
			// Console.Out is process-wide, so the old writer is restored even when the action
			// throws.
			Console.SetOut(console);
		}
		return (log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries));
	}
	
	[Fact]
	public void Awake_ParsesTitlesTagsLinksAndBeats() {
		BuildScene(":: start [domain]\n[[hits %NN]]\n[[runs]]\n:: hits %NN [verb extra]\n[[fast]]\n:: runs\nsome text\n:: fast [action]\n:: calm [break]\n:: tense [drama]\n");
		var passages = twine.GetPassages();
		Assert.Equal(new[] {"start", "hits %NN", "runs", "fast", "calm", "tense"}, twine.GetTitles());
		Assert.Equal(new[] {"verb", "extra"}, passages["hits %NN"].tags);
		// Empty link entries are dropped before comparing; passages without links are expected to
		// hold null.
		Assert.Equal(new[] {"hits %NN", "runs"}, passages["start"].links.Where(link => link.Length > 0));
		Assert.Equal(new[] {"fast"}, passages["hits %NN"].links.Where(link => link.Length > 0));
		Assert.Null(passages["runs"].links);
		Assert.Null(passages["fast"].links);
		Assert.Equal(Beat.Action, passages["fast"].GetBeat());
		Assert.Equal(Beat.Break, passages["calm"].GetBeat());
		Assert.Equal(Beat.Drama, passages["tense"].GetBeat());
		Assert.Equal(Beat.Drama, passages["runs"].GetBeat());
		// CRLF endings and a blank line must give the same single link.
		BuildScene(":: start [domain]\r\n[[hits %NN]]\r\n\r\n:: hits %NN [verb]\r\n");
		Assert.Equal(new[] {"hits %NN"}, twine.GetPassages()["start"].links.Where(link => link.Length > 0));
	}
	
	[Fact]
	public void WriteStoryBeat_FollowsGoodLinksPastBrokenOnes() {
		BuildScene(":: justice [domain]\n[[lost]]\n[[defends %FF from %NN]]\n:: defends %FF from %NN [verb]\n[[while %PP hides %PN face from %ON]]\n:: while %PP hides %PN face from %ON [break]\n:: chaos [domain]\n[[lost]]\n");
		StoryCharacter maggie = new StoryCharacter("Maggie", "she", "her", "Herzog", "the group", "the militia", new String[] {"justice"}, false);
		pitch.scriptCharacters = new StoryCharacter[] {maggie};
		pitch.twinePassages = twine.GetPassages();
		pitch.twineTitles = twine.GetTitles();
		bool found = true;
		Assert.Equal(new[] {"broken link: lost"}, Logged(() => found = pitch.FindTitle("lost")));
		Assert.False(found);
		StoryBeat beat = pitch.WriteStoryBeat();
		// %FF becomes "the group", %NN "the militia", %PP "she", %PN "her", %ON "Herzog"; the beat
		// comes from the break tag on the last passage.
		Assert.Equal("Maggie defends the group from the militia while she hides her face from Herzog.", beat._text);
		Assert.Equal(Beat.Break, beat._beat);
		Assert.Same(maggie, beat._role);
		// The "chaos" domain leads only to a broken link, so no verb can be found.
		Assert.Throws<InvalidOperationException>(() => pitch.GetVerb("chaos"));
	}
	
	[Fact]
	public void Start_LogsTenBeatsFromTheShippedSource() {
		// Read relative to the working directory.
		BuildScene(File.ReadAllText("PitchVerbs.txt"));
		String[] beats = Logged(pitch.Start);
		Assert.Equal(10, beats.Length);
		Assert.All(beats, beat => Assert.Contains(new[] {"Duke ", "Herzog ", "Maggie ", "Bubonic Jil "}, name => beat.StartsWith(name)));
		Assert.All(beats, beat => Assert.DoesNotContain("%", beat));
		Assert.All(beats, beat => Assert.EndsWith(".", beat));
	}
}
