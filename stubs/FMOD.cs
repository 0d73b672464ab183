// Plain stand-in for the FMOD audio engine and its Unity integration (FMOD.Studio, FMODUnity):
// it plays nothing; each sound started or stopped is written to standard output with its event path.
using System;
using UnityEngine;

namespace FMODUnity {
	[AttributeUsage(AttributeTargets.Field)]
	public class EventRefAttribute : Attribute {
	}

	public static class RuntimeManager {
		public static void PlayOneShot(string path, Vector3 position) {
			Console.WriteLine("Sound played: " + path);
		}

		public static FMOD.Studio.EventInstance CreateInstance(string path) {
			return new FMOD.Studio.EventInstance(path);
		}
	}

	public static class RuntimeUtils {
		public static Vector3 To3DAttributes(GameObject go) {
			return go.transform.position;
		}
	}
}

namespace FMOD.Studio {
	public enum STOP_MODE { ALLOWFADEOUT }

	public struct EventInstance {
		readonly string path;
		string parameter;

		public EventInstance(string path) {
			this.path = path;
		}

		public void setParameterValue(string name, float value) {
			parameter += " " + name + "=" + value;
		}

		public void set3DAttributes(Vector3 position) {
		}

		public void start() {
			Console.WriteLine("Sound started: " + path + parameter);
		}

		public void stop(STOP_MODE mode) {
			Console.WriteLine("Sound stopped: " + path + " " + mode);
		}

		public void release() {
		}
	}
}
