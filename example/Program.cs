// Does Unity's part and no more: builds the pitch scene in code, hands the Twine source in
// as a TextAsset, and calls Awake, then Start, as Unity would.
using System.IO;
using UnityEngine;

GameObject twineObject = new GameObject();
TwineManager twine = twineObject.AddComponent<TwineManager>();
twine.twineSourceAsset = new TextAsset(File.ReadAllText(args.Length > 0 ? args[0] : "src/Assets/prototype/PitchManager/PitchVerbs.txt"));
PitchManager pitch = new GameObject().AddComponent<PitchManager>();
pitch.twineManager = twineObject;
// Twine's Awake parses the source that the pitch's Start then reads, so it comes first.
twine.Awake();
pitch.Start();
