using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the switch keys (0-9, a-z) and gives each combo of keys pressed together once they are
/// all released.
/// </summary>
public class KeyPairManager : MonoBehaviour {
	private const string keys = "0123456789abcdefghijklmnopqrstuvwxyz";

	/// <summary>
	/// Keys pressed while another is still down, in the order pressed.
	/// </summary>
	private List<char> combo = new List<char>();

	/// <summary>
	/// The combo once all its keys are released, if it holds two keys or more; otherwise null, as
	/// while keys are still down.
	/// </summary>
	public List<char> NewestCombo() {
		bool anyDown = false;
		foreach (char key in keys) {
			if (Input.GetKey(key.ToString())) {
				anyDown = true;
				if (!this.combo.Contains(key)) this.combo.Add(key);
			}
		}
		if (anyDown || this.combo.Count == 0) return null;

		List<char> released = this.combo;
		this.combo = new List<char>();
		return released.Count >= 2 ? released : null;
	}
}
