// A plain stand-in for the Unity engine, which does not run here: only the members that
// src/Assets and the example call. It has no life-cycle; the host's part calls Awake and Start.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class MonoBehaviour {
	}
	
	public class GameObject {
		private List<MonoBehaviour> components = new List<MonoBehaviour>();
		
		public T AddComponent<T>() where T : MonoBehaviour, new() {
			T component = new T();
			components.Add(component);
			return (component);
		}
		
		public T GetComponent<T>() where T : MonoBehaviour {
			return ((T)components.Find((MonoBehaviour component) => component is T));
		}
	}
	
	public class TextAsset {
		public String text { get; }
		
		public TextAsset(String text) {
			this.text = text;
		}
	}
	
	public static class Debug {
		/// <summary>
		/// This writes only the message to standard output, which the tests capture; Unity's
		/// Debug.Log writes to its own log.
		/// </summary>
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}
	
	public static class Random {
		private static System.Random random = new System.Random();
		
		public static int Range(int min, int max) {
			return (random.Next(min, max));
		}
	}
}
